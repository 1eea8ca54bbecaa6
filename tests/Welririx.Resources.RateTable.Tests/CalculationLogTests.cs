using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Welririx.CDR.Building;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Resources.RateTable;
using Xunit;

namespace Welririx.Resources.RateTable.Tests
{
	/// <summary>Tests that read the settings, one of which points WELRIRIX_CONFIG elsewhere: they run alone, one at a time.</summary>
	[CollectionDefinition("Settings", DisableParallelization = true)]
	public class SettingsCollection
	{
	}

	[Collection("Settings")]
	public class CalculationLogTests
	{
		[Fact]
		public void CalculationStepsAreWrittenToTheLogFileOnlyWhenTheDestinationIsFile()
		{
			IAccessUser user = TestData.NewUser();
			DateTime effective = new DateTime(2024, 1, 1);
			IRateCode code = TestData.AddRateCode(user, RateCodeType.BUILDINGPERMITS);
			RateTableSetup table = TestData.AddTable(user, code, effective);
			RateTableDetail node = TestData.AddNode(user, table, null, "OTHER", "BuildingApplication.Valuation", RateTableRateType.PerUnit, 0.02, effective);
			node.Moniker = "Welririx.CDR.Building.BuildingApplication";
			Assert.True(node.Update().IsSuccess);

			string folder = Path.Combine(Path.GetTempPath(), TestData.Unique("ratetable-config-"));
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
				Assert.Equal(20m, Calculate(user, code, effective));
				Assert.Empty(LogLines(logFile, code.RateCode));

				SetLogDestination(folder, "FILE", logFile);
				Assert.Equal(20m, Calculate(user, code, effective));
				string[] lines = LogLines(logFile, code.RateCode);
				Assert.All(lines, l => Assert.Matches(@"^[^\t]+\t\(BuildingApplication 7\)\(Table " + code.RateCode + " 01/01/2024\\)", l));
				Assert.Contains(lines, l => l.Contains("(Detail OTHER 01/01/2024) : Begin Calculating Charge, Input=1000"));
				Assert.Contains(lines, l => l.EndsWith(": End Processing, Total billed amount=20"));
			}
			finally
			{
				Environment.SetEnvironmentVariable("WELRIRIX_CONFIG", saved);
				Directory.Delete(folder, true);
			}
		}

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
			application["Valuation"] = 1000;
			ProcessCDR process = new ProcessCDR(user) { RateCode = code, EffectivePeriodBegin = effective, EffectivePeriodEnd = effective.AddMonths(1), FormulaComponent = application };
			Result result = process.ProcessRateTableForBatchProcess(application, new ArrayList());
			Assert.True(result.IsSuccess, result.ToString());
			return process.TotalChargeAmount;
		}

		private static string[] LogLines(string logFile, string rateCode)
		{
			return File.Exists(logFile) ? File.ReadAllLines(logFile).Where(l => l.Contains("(Table " + rateCode + " ")).ToArray() : new string[0];
		}
	}
}
