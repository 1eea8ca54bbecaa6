// Stand-in for the Billing module (Welririx.Billing.MeterSizeCollection): the meter sizes that
// RateTableDetailCollection adds to Billing's METERSIZE table, saved together by Add().
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Billing
{
	public class MeterSizeCollection : ComponentCollection, IMeterSizeCollection
	{
		private readonly MeterSize.MeterSizeData _data = new MeterSize.MeterSizeData();

		public MeterSizeCollection()
		{
			m_sTableName = "METERSIZE";
			KeyColumns.Add(new DBRef(m_sTableName, "METERSIZEKEY"));
		}

		protected override string ChildMoniker
		{
			get { return "Welririx.Billing.MeterSize"; }
		}

		public override IComponentData UnderlyingDataStore
		{
			get { return _data; }
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			return MeterSize.GetSchemaTable(out oTable);
		}
	}
}
