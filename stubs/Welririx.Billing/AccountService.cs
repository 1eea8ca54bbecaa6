// Stand-in for the Billing module's account service (Welririx.Billing.AccountService): the service being billed, handed
// to ProcessUtility with its measured data (ConsumptionData, one row a meter reading, with the columns ProcessUtility
// reads), its quantity and garbage fields, its start and stop dates and the calculation context the rate table fills.
// Node sources "AccountService.<Property>" read the properties the caller sets on it (ServiceCode is set from the code).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Welririx.Core.Business;
using Welririx.Resources.RateTable;

namespace Welririx.Billing
{
	public class AccountService : BillingComponent, IAccountService
	{
		private readonly DataTable _consumptionData = new DataTable("CONSUMPTION");
		private readonly List<IAccountQuantityField> _quantityFields = new List<IAccountQuantityField>();
		private readonly List<IAccountGarbageField> _garbageFields = new List<IAccountGarbageField>();

		public AccountService(IAccount account, string serviceCode, object key) : base("Welririx.Billing.AccountService", key)
		{
			Account = account;
			ServiceOptions = new ServiceOptions(serviceCode);
			this["ServiceCode"] = serviceCode;
			CalculationContext = new CalculationContext(null);
			StartDateTime = NullDefault.DateTimeDefault;
			StopDateTime = NullDefault.DateTimeDefault;
			_consumptionData.Columns.Add("COMPKEY", typeof(int));
			_consumptionData.Columns.Add("METERSZ", typeof(double));
			_consumptionData.Columns.Add("READINGKEY", typeof(int));
			_consumptionData.Columns.Add("MOVEINREADINGKEY", typeof(int));
			_consumptionData.Columns.Add("BLUSAGECUBICFT", typeof(double));
			_consumptionData.Columns.Add("CONSUMPTIONPERCENTAGE", typeof(double));
			_consumptionData.Columns.Add("SUBTRACTIVE", typeof(string));
		}

		public IAccount Account { get; private set; }
		public IServiceOptions ServiceOptions { get; private set; }
		public ICalculationContext CalculationContext { get; private set; }
		public DateTime StartDateTime { get; set; }
		public DateTime StopDateTime { get; set; }

		public DataTable ConsumptionData
		{
			get { return _consumptionData; }
		}

		public List<IAccountQuantityField> AccountQuantityFields
		{
			get { return _quantityFields; }
		}

		public List<IAccountGarbageField> AccountGarbageFields
		{
			get { return _garbageFields; }
		}

		ICollection IAccountService.AccountQuantityFields
		{
			get { return _quantityFields; }
		}

		ICollection IAccountService.AccountGarbageFields
		{
			get { return _garbageFields; }
		}
	}
}
