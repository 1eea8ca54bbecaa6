/*
 * Builds node trees under fresh rate tables and checks how RateTableDetailCollection saves,
 * renumbers, loads, validates and removes them. Sort orders are checked through Tree, which gives
 * name:order pairs in the collection's order. Effective dates decide which version of a node is
 * loaded when CloneRateTableEffective is set. Several steps depend on earlier ones in the same
 * test, so their order matters.
 */
using System;
using System.Linq;
using Welririx.Core;
using Xunit;
using static Welririx.Resources.RateTable.Tests.QueryTestData;

namespace Welririx.Resources.RateTable.Tests
{
	[Collection("Queries")]
	public class RateTableDetailCollectionTests
	{
		[Fact]
		public void NodeTreeIsAddedSortedLoadedValidatedAndRemoved()
		{
			var user = User();
			RateTableSetup setup = Setup(user);
			int key = setup.RateTableSetupKey;
			RateTableDetailCollection nodes = (RateTableDetailCollection)ServerApplication.NewComponent<IRateTableDetailCollection>(user);
			Ok(nodes.Add(NewNode(user, setup, 1, "B")));
			Ok(nodes.Add(NewNode(user, setup, 1, "A")));
			Ok(nodes.AddRateTableDetailNodes(key, "OTHER"));
			Ok(nodes.LoadParentRateTableDetails(key, 1));
			// B was added before A, yet A gets sort order 1, so saving numbers top-level nodes by
			// name.
			Assert.Equal(new[] { "A:1", "B:2" }, Tree(nodes));

			int a = NodeKeys(nodes)[0];
			Node(user, setup, a, "A2");
			IRateTableDetail a1 = Node(user, setup, a, "A1");
			RateTableDetailCollection defaults = (RateTableDetailCollection)ServerApplication.NewComponent<IRateTableDetailCollection>(user);
			// AddDefaultNode puts an OTHER default node for a1 into the defaults collection; the
			// parameterless Add then saves it.
			Ok(defaults.AddDefaultNode(ref a1, "OTHER"));
			Ok(defaults.Add());
			// Renumbers the whole tree depth first: A:1, then its children A1:2, A2:3 and OTHER:4,
			// then B:5. A1 comes before A2 by name, although A2 was added first.
			Ok(nodes.SortRateTableDetailNodes(key, 1, 1, "OTHER"));
			Ok(nodes.LoadChildRateTableDetails(key, a, "OTHER"));
			Assert.Equal(new[] { "A1:2", "A2:3", "OTHER:4" }, Tree(nodes));
			Ok(nodes.LoadParentRateTableDetails(key, 1));
			Assert.Equal(new[] { "A:1", "B:5" }, Tree(nodes));
			Ok(nodes.LoadDefaultNodes(key, a, "OTHER"));
			Assert.Equal(new[] { "OTHER:4" }, Tree(nodes));

			bool exists;
			// With no key to leave out, A1 with the table's January date exists under a. Three
			// years later it does not, and passing a1's own key leaves it out, so it does not
			// exist either.
			Ok(nodes.ValidateNodeNameAndEffectiveDate(key, 0, a, "A1", Jan, out exists));
			Assert.True(exists);
			Ok(nodes.ValidateNodeNameAndEffectiveDate(key, 0, a, "A1", Jan.AddYears(3), out exists));
			Assert.False(exists);
			Ok(nodes.ValidateNodeNameAndEffectiveDate(key, a1.RateTableDetailKey, a, "A1", Jan, out exists));
			Assert.False(exists);
			a1.NewEffectiveDate = Jan;
			// True when the new date equals the saved January date, false one day later.
			Ok(nodes.ValidateRateTableDetailEffectiveDate(a1, out exists));
			Assert.True(exists);
			a1.NewEffectiveDate = Jan.AddDays(1);
			Ok(nodes.ValidateRateTableDetailEffectiveDate(a1, out exists));
			Assert.False(exists);

			RateTableDetail laterB = NewNode(user, setup, 1, "B");
			laterB.EffectiveDate = new DateTime(2024, 3, 1);
			Ok(laterB.Add());
			nodes.CloneRateTableEffective = new DateTime(2024, 4, 1);
			Ok(nodes.LoadParentRateTableDetails(key, 1));
			// With a clone date of 1 April, the load returns A and the March version of B instead
			// of the January B.
			Assert.Equal(new[] { a, laterB.RateTableDetailKey }, NodeKeys(nodes).OrderBy(k => k));

			Ok(nodes.RemoveRateTableDetailNodes(key, a, "OTHER"));
			Assert.True(nodes.LoadChildRateTableDetails(key, a, "OTHER").IsNoDataFound);
			nodes.CloneRateTableEffective = Welririx.Core.Business.NullDefault.DateTimeDefault;
			Ok(nodes.LoadParentRateTableDetails(key, 1));
			// A and its children are gone, and the remaining B rows are renumbered 1 and 2, with
			// the March version first.
			Assert.Equal(new[] { "B:1", "B:2" }, Tree(nodes));
			Assert.Equal(laterB.RateTableDetailKey, NodeKeys(nodes)[0]);
		}

		[Fact]
		public void ChildNodesAreLoadedWithTheRangeValueDefaultNodes()
		{
			var user = User();
			RateTableSetup setup = Setup(user);
			RateTableDetail branch = Node(user, setup, 1, "A", 1);
			Node(user, setup, branch.RateTableDetailKey, "C", 2);
			foreach (int sortOrder in new[] { 3, 4 })
			{
				RateTableDetail range = NewNode(user, setup, branch.RateTableDetailKey, "OTHER");
				range.SortOrder = sortOrder;
				range.RangeValue = true;
				// Both OTHER nodes are range-value nodes sharing the name, and both are loaded
				// with C, in sort order.
				Ok(range.Add());
			}
			RateTableDetailCollection nodes = (RateTableDetailCollection)ServerApplication.NewComponent<IRateTableDetailCollection>(user);
			Ok(nodes.LoadChildRateTableDetails(setup.RateTableSetupKey, branch.RateTableDetailKey, "OTHER"));
			Assert.Equal(new[] { "C:2", "OTHER:3", "OTHER:4" }, Tree(nodes));
		}

		[Fact]
		public void SecondVersionOfANewNodeInTheSameCallKeepsItsOwnDate()
		{
			var user = User();
			RateTableSetup setup = Setup(user);
			RateTableDetailCollection nodes = (RateTableDetailCollection)ServerApplication.NewComponent<IRateTableDetailCollection>(user);
			foreach (DateTime effective in new[] { new DateTime(2024, 4, 1), new DateTime(2024, 8, 1) })
			{
				RateTableDetail kappa = NewNode(user, setup, 1, "Kappa");
				kappa.EffectiveDate = effective;
				Ok(nodes.Add(kappa));
			}
			Ok(nodes.AddRateTableDetailNodes(setup.RateTableSetupKey, "OTHER"));
			Ok(nodes.LoadParentRateTableDetails(setup.RateTableSetupKey, 1));
			// The first has no sibling of its name and takes the table's date; the second keeps its own.
			Assert.Equal(new[] { Jan, new DateTime(2024, 8, 1) }, nodes.Cast<RateTableDetail>().Select(n => n.EffectiveDate).OrderBy(d => d));
		}
	}
}
