/*
 * Checks that a rate table calculation writes its steps to a log file only when the RateTable.xml
 * settings give FILE as the log destination. The test builds a table with two flat-rate occupancy
 * nodes. It copies the config folder to a temporary folder, points WELRIRIX_CONFIG at that folder,
 * and rewrites the Log element before each calculation. After the EVENTLOG run, the log file must
 * hold no lines for this rate code. After the FILE run, it must hold tab-separated lines with a
 * recent timestamp and a prefix naming the application and the table. The finally block restores
 * the variable and deletes the folder.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Welririx.CDR.Building;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Resources.RateTable;
using Xunit;

namespace Welririx.Resources.RateTable.Tests
{
	/// <summary>
	/// Tests in one xUnit collection do not run in parallel, which matters here because the test
	/// changes a process-wide environment variable.
	/// </summary>
	[Collection("RateTable settings")]
	public class CalculationLogTests
	{
		[Fact]
		public void CalculationStepsAreWrittenToTheLogFileOnlyWhenTheDestinationIsFile()
		{
			IAccessUser user = TestData.NewUser();
			DateTime effective = new DateTime(2024, 1, 1);
			IRateCode code = TestData.AddRateCode(user, RateCodeType.BUILDINGPERMITS);
			RateTableSetup table = TestData.AddTable(user, code, effective);
			foreach (RateTableDetail node in new[] { TestData.AddNode(user, table, null, "B", "BuildingApplication.OccupancyType", RateTableRateType.FlatRate, 400, effective),
				TestData.AddNode(user, table, null, "OTHER", "BuildingApplication.OccupancyType", RateTableRateType.FlatRate, 250, effective) })
			{
				// The moniker is saved with a second Update after the node was added, and the
				// assertion stops the test if that save fails.
				node.Moniker = "Welririx.CDR.Building.BuildingApplication";
				Assert.True(node.Update().IsSuccess);
			}

			string folder = Path.Combine(Path.GetTempPath(), TestData.Unique("ratetable-config-"));
			// The log path is fixed under the test output folder, so lines from earlier runs can
			// remain; LogLines keeps only lines naming this test's rate code.
			string logFile = Path.Combine(AppContext.BaseDirectory, "logs", "RateTableCalculation.log");
			string saved = Environment.GetEnvironmentVariable("WELRIRIX_CONFIG");
			Directory.CreateDirectory(folder);
			try
			{
				foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "config"), "*.xml"))
					File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
				Environment.SetEnvironmentVariable("WELRIRIX_CONFIG", folder);

				// Another destination first (the log is set up once a process, when the destination is FILE).
				SetLogDestination(folder, "EVENTLOG", logFile);
				// The application's occupancy B matches node B, so the fee is 400 rather than
				// OTHER's 250.
				Assert.Equal(400m, Calculate(user, code, effective));
				Assert.Empty(LogLines(logFile, code.RateCode));

				SetLogDestination(folder, "FILE", logFile);
				Assert.Equal(400m, Calculate(user, code, effective));
				string[] lines = LogLines(logFile, code.RateCode);
				// The table date reads 01/01/2024 because SysConfig formats dates as MM/dd/yyyy in
				// the invariant culture.
				Assert.All(lines, l => Assert.StartsWith("(BuildingApplication 7)(Table " + code.RateCode + " 01/01/2024)", l.Split('\t')[1]));
				// The first field is a timestamp that must fall in the last five minutes, so a
				// leftover line from an earlier run would fail here.
				Assert.All(lines, l => Assert.InRange(DateTime.Parse(l.Split('\t')[0]), DateTime.Now.AddMinutes(-5), DateTime.Now));
				Assert.Contains(lines, l => l.EndsWith("(Detail B 01/01/2024) : Flat Rate Value = 400"));
				Assert.Contains(lines, l => l.EndsWith("(Detail B 01/01/2024) : Finished Calculating Charge for Rate table Details, Input=0, Output=400"));
				// The last matching line carries the total, taken from its first " : " separator
				// to the end.
				Assert.Equal(" : End Processing, Total billed amount=400", lines.Last().Substring(lines.Last().IndexOf(" : ")));
			}
			finally
			{
				Environment.SetEnvironmentVariable("WELRIRIX_CONFIG", saved);
				Directory.Delete(folder, true);
			}
		}

		/// <summary>
		/// Element returns null when the root has no Log child, so the copied RateTable.xml must
		/// already contain one.
		/// </summary>
		private static void SetLogDestination(string folder, string destination, string logFile)
		{
			string path = Path.Combine(folder, "RateTable.xml");
			XDocument settings = XDocument.Load(path);
			settings.Root.Element("Log").SetAttributeValue("Destination", destination);
			settings.Root.Element("Log").SetAttributeValue("LogFile", logFile);
			settings.Save(path);
		}

		private static decimal Calculate(IAccessUser user, IRateCode code, DateTime effective)
		{
			BuildingApplication application = new BuildingApplication(7);
			application["OccupancyType"] = "B";
			// The period runs from 1 March to 31 March 2024 (effective plus two months, then 30
			// more days), which is 31 days after the table's start.
			ProcessCDR process = new ProcessCDR(user) { RateCode = code, EffectivePeriodBegin = effective.AddMonths(2), EffectivePeriodEnd = effective.AddMonths(2).AddDays(30), NumberEffectiveDays = 31, NumberChargeDays = 31, FormulaComponent = application };
			Result result = process.ProcessRateTableForBatchProcess(application, new ArrayList());
			Assert.True(result.IsSuccess, result.ToString());
			return process.TotalChargeAmount;
		}

		private static string[] LogLines(string logFile, string rateCode)
		{
			// When no file exists this returns an empty array, so the EVENTLOG check passes before
			// any log was written; the trailing space after the code keeps a longer code with the
			// same start from matching.
			return File.Exists(logFile) ? File.ReadAllLines(logFile).Where(l => l.Contains("(Table " + rateCode + " ")).ToArray() : new string[0];
		}
	}
}
