// Stand-in for the Billing module (Welririx.Billing.MeterSize, Billing's METERSIZE table): one meter size that
// RateTableDetailCollection reads for the node editor's pick list and adds for asset meter sizes missing from it.
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Billing
{
	public class MeterSize : Component, IMeterSize
	{
		private static SchemaTable _schemaTable;
		private readonly MeterSizeData _data = new MeterSizeData();

		public MeterSize()
		{
			m_sTableName = "METERSIZE";
			KeyColumns.Add(new DBRef(m_sTableName, "METERSIZEKEY"));
		}

		public DateTime EffectiveDate
		{
			get { AutoLoad(); return _data.EFFECTIVEDATE; }
			set { SetColumn("EFFECTIVEDATE", value); }
		}

		public DateTime ExpireDate
		{
			get { AutoLoad(); return _data.EXPIREDATE; }
			set { SetColumn("EXPIREDATE", value); }
		}

		double IMeterSize.MeterSize
		{
			get { AutoLoad(); return _data.METERSIZE; }
			set { SetColumn("METERSIZE", value); }
		}

		public override IComponentData UnderlyingDataStore
		{
			get { return _data; }
		}

		public static Result GetSchemaTable(out SchemaTable table)
		{
			if (_schemaTable == null)
			{
				SchemaTable schema = new SchemaTable { Name = "METERSIZE", Owner = "Billing", CommonID = "MeterSize", ProductFamily = "Billing", HasNullRec = true, Moniker = "Welririx.Billing.MeterSize", TableType = TableType.Base };
				foreach (string[] column in new[] {
					new[] { "METERSIZEKEY", "MeterSizeKey", "I", "" }, new[] { "METERSIZE", "MeterSize", "F", "" }, new[] { "ASSETTYPE", "AssetType", "V", "" },
					new[] { "EFFECTIVEDATE", "EffectiveDate", "T", "" }, new[] { "EXPIREDATE", "ExpireDate", "T", "" },
					new[] { "ADDBY", "AddedBy", "V", "" }, new[] { "ADDDTTM", "AddedDateTime", "T", "GETDATE()" },
					new[] { "MODBY", "LastModifiedBy", "V", "" }, new[] { "MODDTTM", "LastModifiedDateTime", "T", "" } })
					schema.Columns.Add(column[0], new SchemaColumn { Name = column[0], CommonID = column[1], DataType = column[2], ParentObject = schema, DefaultValue = column[3] });
				((SchemaColumn)schema.Columns["METERSIZEKEY"]).Key = "PRIMARY";
				schema.PrimaryKeyColl.Add("METERSIZEKEY");
				_schemaTable = schema;
			}
			table = _schemaTable;
			return Result.Success;
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			return GetSchemaTable(out oTable);
		}

		public class MeterSizeData : ComponentData<MeterSizeData>
		{
			public int METERSIZEKEY;
			public double METERSIZE;
			public string ASSETTYPE;
			public DateTime EFFECTIVEDATE;
			public DateTime EXPIREDATE;
			public string ADDBY;
			public DateTime ADDDTTM;
			public string MODBY;
			public DateTime MODDTTM;

			public MeterSizeData() : base(9)
			{
			}

			protected override void Copy(MeterSizeData from, MeterSizeData to)
			{
				to.METERSIZEKEY = from.METERSIZEKEY;
				to.METERSIZE = from.METERSIZE;
				to.ASSETTYPE = from.ASSETTYPE;
				to.EFFECTIVEDATE = from.EFFECTIVEDATE;
				to.EXPIREDATE = from.EXPIREDATE;
				to.ADDBY = from.ADDBY;
				to.ADDDTTM = from.ADDDTTM;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
			}
		}
	}
}
