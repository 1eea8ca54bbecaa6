/*
 * Compares each pick list that RateTableDetailCollection loads with its source. Node sources and
 * units of measure are checked against the XML settings in the config folder beside the test
 * binaries. Rate code values are checked against codes the test adds itself. Meter sizes are
 * checked against four Billing rows with different effective and expiry dates, read back through
 * MeterSizes, which loads a fresh collection each time. A last load with the add flag set must
 * leave the same four sizes in Billing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Welririx.Billing;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Resources.RateTable;
using Xunit;

namespace Welririx.Resources.RateTable.Tests
{
	/// <summary>
	/// That collection is defined with DisableParallelization, so this test never runs at the same
	/// time as tests that point WELRIRIX_CONFIG at another copy of the settings.
	/// </summary>
	[Collection("RateTable settings")]
	public class PickListTests
	{
		private readonly IAccessUser _user = TestData.NewUser();

		[Fact]
		public void EachPickListHoldsTheRowsOfItsSource()
		{
			RateTableDetailCollection nodes = (RateTableDetailCollection)ServerApplication.NewComponent<IRateTableDetailCollection>(_user);
			XElement rateTable = Settings("RateTable"), units = Settings("UnitsOfMeasure");
			DataTable list;

			// Node sources of a rate code type, as the settings list them.
			foreach (Tuple<RateCodeType, string> type in new[] { Tuple.Create(RateCodeType.BUILDINGPERMITS, "BuildingPermits"), Tuple.Create(RateCodeType.SERVICEBASED, "ServiceBased") })
			{
				Assert.True(nodes.LoadCommonSourceList(type.Item1, out list).IsSuccess);
				// Each Source element's attribute values, joined by "|", must equal one row's
				// column values joined the same way and in the same order. The list's column order
				// therefore follows the attribute order in the settings.
				Assert.Equal(rateTable.Element(type.Item2).Elements("Source").Select(s => string.Join("|", s.Attributes().Select(a => a.Value))), Rows(list, "|"));
			}

			// Units of measure of an element.
			foreach (string kind in new[] { "VOLUME", "AREA" })
			{
				Assert.True(nodes.LoadUOMList(kind, out list).IsSuccess);
				// Single throws unless exactly one Units element has the matching Kind attribute.
				Assert.Equal(units.Elements("Units").Single(u => (string)u.Attribute("Kind") == kind).Elements("Unit").Select(u => (string)u.Attribute("Name")), Rows(list, "|"));
			}

			// Distinct values of a column named by CommonID: the rate codes added are listed once each, in order.
			IRateCode first = TestData.AddRateCode(_user, RateCodeType.LICENSE), second = TestData.AddRateCode(_user, RateCodeType.LICENSE);
			DataSet values = null;
			// values starts out null and is filled by the call through the ref parameter.
			Assert.True(nodes.LoadNodeDetailList("Resources.RateTable", "RateCode.RateCode", null, ref values).IsSuccess);
			List<string> codes = Rows(values.Tables[0], "").ToList();
			// The list equals its own distinct, ordinally sorted copy only if it holds no
			// duplicates and is already in ascending ordinal order.
			Assert.Equal(codes.Distinct().OrderBy(c => c, StringComparer.Ordinal), codes);
			Assert.Contains(first.RateCode, codes);
			Assert.Contains(second.RateCode, codes);

			// Billing's meter sizes: current ones only, or expired and future ones too.
			double size = new Random().Next(100000, 999999);
			DateTime now = DateTime.Now;
			// The four rows are: current (started 10 days ago, expires in 10), expired yesterday,
			// starting in 10 days with no expiry, and started 10 days ago with no expiry.
			AddMeterSize(size, now.AddDays(-10), now.AddDays(10));
			AddMeterSize(size + 0.25, now.AddDays(-10), now.AddDays(-1));
			AddMeterSize(size + 0.5, now.AddDays(10), NullDefault.DateTimeDefault);
			AddMeterSize(size + 0.75, now.AddDays(-10), NullDefault.DateTimeDefault);
			Assert.Equal(new[] { size, size + 0.75 }, MeterSizes(false, false, size));
			Assert.Equal(new[] { size, size + 0.25, size + 0.5, size + 0.75 }, MeterSizes(true, true, size));

			// Loaded sizes that Billing already has are not added to it again.
			DataSet meters = null;
			// The sixth argument is true only here; MeterSizes passes false. The following check
			// expects the same four sizes, with no second copy of any of them.
			Assert.True(nodes.LoadNodeDetailListForMeters("Billing", "MeterSize.MeterSize", null, true, true, true, ref meters).IsSuccess);
			Assert.Equal(new[] { size, size + 0.25, size + 0.5, size + 0.75 }, MeterSizes(true, true, size));
		}

		private static XElement Settings(string name)
		{
			// Reads from the config folder under the base directory, not from a folder that
			// WELRIRIX_CONFIG may name.
			return XDocument.Load(Path.Combine(AppContext.BaseDirectory, "config", name + ".xml")).Root;
		}

		private static IEnumerable<string> Rows(DataTable table, string separator)
		{
			// string.Join calls ToString on each item, so a DBNull column becomes an empty string
			// in the joined row.
			return table.Rows.Cast<DataRow>().Select(r => string.Join(separator, r.ItemArray));
		}

		private void AddMeterSize(double size, DateTime effective, DateTime expire)
		{
			MeterSize meterSize = (MeterSize)ServerApplication.NewComponent<IMeterSize>(_user);
			((IMeterSize)meterSize).MeterSize = size;
			meterSize.EffectiveDate = effective;
			meterSize.ExpireDate = expire;
			Result result = meterSize.Add();
			Assert.True(result.IsSuccess, result.Description);
		}

		/// <summary>The pick list's meter sizes from <paramref name="from"/> up to one above it (the ones this test added).</summary>
		private double[] MeterSizes(bool showExpired, bool showFuture, double from)
		{
			RateTableDetailCollection nodes = (RateTableDetailCollection)ServerApplication.NewComponent<IRateTableDetailCollection>(_user);
			DataSet meters = null;
			Result result = nodes.LoadNodeDetailListForMeters("Billing", "MeterSize.MeterSize", null, showExpired, showFuture, false, ref meters);
			Assert.True(result.IsSuccess, result.Description);
			// With a base of 123456, rows from 123456 through 123456.75 are kept and 123457 is
			// dropped. The list's own row order is kept, and the expected arrays depend on it.
			return meters.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r[0])).Where(s => s >= from && s < from + 1).ToArray();
		}
	}
}
