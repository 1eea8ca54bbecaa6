/*
 * Builds a top node with two children and checks child, clone and sort-order queries on it. It
 * then searches by name, clones the node with its children to a later date and renames the
 * original so the tree is renumbered. Separately, it checks that a unit outside the settings
 * blocks Add and Update. A second test writes such a unit straight into the database to make a
 * child unsaveable, then checks that the parent's failed update leaves no transaction open.
 */
using System;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Data;
using Xunit;
using static Welririx.Resources.RateTable.Tests.QueryTestData;

namespace Welririx.Resources.RateTable.Tests
{
	[Collection("Queries")]
	public class RateTableDetailTests
	{
		[Fact]
		public void NodeIsCheckedSearchedClonedWithChildrenAndResorted()
		{
			var user = User();
			RateTableSetup setup = Setup(user);
			int key = setup.RateTableSetupKey;
			string name = Unique("N");
			RateTableDetail node = Node(user, setup, 1, name, 1);
			RateTableDetail child = Node(user, setup, node.RateTableDetailKey, "C", 2);
			RateTableDetail other = Node(user, setup, node.RateTableDetailKey, "OTHER", 3);

			bool flag;
			Ok(node.CheckForChildren(key, node.RateTableDetailKey, out flag));
			Assert.True(flag);
			Ok(child.CheckForChildren(key, child.RateTableDetailKey, out flag));
			Assert.False(flag);
			// Before cloning, CheckForClonedNodes reports false for this name while
			// CheckClonedRateTableDetailNodes reports true.
			Ok(node.CheckForClonedNodes(key, name, 1, out flag));
			Assert.False(flag);
			Ok(node.CheckClonedRateTableDetailNodes(key, node.RateTableDetailKey, name, 1, out flag));
			Assert.True(flag);
			int max;
			// 3 is OTHER's sort order, the highest in this table.
			Ok(node.GetMaxSortOrderKey(key, out max));
			Assert.Equal(3, max);
			RateTableDetail loaded = (RateTableDetail)ServerApplication.NewComponent<IRateTableDetail>(user);
			Ok(loaded.LoadDefaultNode(key, node.RateTableDetailKey, "OTHER"));
			Assert.Equal(other.RateTableDetailKey, loaded.RateTableDetailKey);

			DataSet rows;
			Ok(node.SearchByNodeName(name, out rows));
			DataRow row = rows.Tables[0].Rows.Cast<DataRow>().Single();
			// The row holds the node's key, its branch (1, the top), the setup key and the rate
			// code type as an int.
			Assert.Equal(new object[] { node.RateTableDetailKey, 1, key, (int)RateCodeType.Water },
				new[] { row["RATETABLEDETAILKEY"], row["Branch.RateTableDetailKey"], row["RateTableSetup.RateTableSetupKey"], row["RateTableSetup.RateCode.CodeType"] });

			node.NewEffectiveDate = new DateTime(2024, 6, 1);
			// Clones the node and its children to 1 June and renumbers the tree; after that,
			// CheckForClonedNodes reports true.
			Ok(node.CloneNodeAndSortTree(false, "OTHER"));
			Ok(node.CheckForClonedNodes(key, name, 1, out flag));
			Assert.True(flag);
			RateTableDetailCollection nodes = (RateTableDetailCollection)ServerApplication.NewComponent<IRateTableDetailCollection>(user);
			Ok(nodes.LoadChildRateTableDetails(key, 1, "OTHER"));
			int clone = NodeKeys(nodes).Single(k => k != node.RateTableDetailKey);
			// Under the top, the clone comes before the original.
			Assert.Equal(new[] { clone, node.RateTableDetailKey }, NodeKeys(nodes));
			Ok(nodes.LoadChildRateTableDetails(key, clone, "OTHER"));
			// The clone's children are copies of C and OTHER and keep sort orders 2 and 3.
			Assert.Equal(new[] { "C:2", "OTHER:3" }, Tree(nodes));

			node.NodeName = "0" + name;
			Ok(node.UpdateNodeAndSortTree("OTHER"));
			Ok(nodes.LoadParentRateTableDetails(key, 1));
			// The renamed original now sorts first ("0" comes before the name's first letter) and
			// takes 1, with its children at 2 and 3. That moves the clone, still under the old
			// name, to 4.
			Assert.Equal(new[] { "0" + name + ":1", name + ":4" }, Tree(nodes));

			RateTableDetail bad = NewNode(user, setup, 1, "Bad");
			bad.UOM = "Furlongs";
			// "Furlongs" is not a unit in the settings, so both saving a new node and updating an
			// existing one fail.
			Assert.False(bad.Add().IsSuccess);
			node.UOM = "Furlongs";
			Assert.False(node.Update().IsSuccess);
		}

		[Fact]
		public void ParentUpdateFailsAndEndsItsTransactionWhenAChildCannotTakeItsDate()
		{
			var user = User();
			RateTableSetup setup = Setup(user);
			RateTableDetail parent = Node(user, setup, 1, Unique("P"), 1);
			RateTableDetail other = Node(user, setup, parent.RateTableDetailKey, "OTHER", 2);
			// The child's unit has since been taken out of the settings, so the child cannot be saved.
			int rows;
			DBParameterCollection parameters = new DBParameterCollection();
			parameters.Add(new DBParameter("@key", other.RateTableDetailKey));
			// Writing the unit with plain SQL skips the library's unit check.
			Ok(DataServices.ExecNonQuery(user.GetProvider(), "UPDATE resources_ratetable.RATETABLEDETAIL SET UOM = 'Furlongs' WHERE RATETABLEDETAILKEY = @key", parameters, out rows));

			parent.EffectiveDate = new DateTime(2024, 5, 1);
			// Changing the parent's date also tries to save its child OTHER, whose unit is not
			// valid, so the update fails.
			Assert.False(parent.Update().IsSuccess);
			// No transaction is left open: what the user adds next is seen by another user.
			IRateCode code = TestData.AddRateCode(user, RateCodeType.Water);
			IRateCode seen = ServerApplication.NewComponent<IRateCode>(User());
			seen.RateCodeKey = code.RateCodeKey;
			Assert.False(seen.LoadByKey().IsNoDataFound);
		}
	}
}
