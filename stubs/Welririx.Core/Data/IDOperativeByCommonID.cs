// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.IDOperativeByCommonID): a column named by CommonID path,
// fetched, compared with a value, or sorted by.
namespace Welririx.Core.Data
{
	public class IDOperativeByCommonID : IDOperative
	{
		public IDOperativeByCommonID(string productFamily, string commonId)
		{
			ProductFamily = productFamily;
			CommonID = commonId;
		}

		public IDOperativeByCommonID(string productFamily, string commonId, ComparisonOperator op, object value) : this(productFamily, commonId)
		{
			Operator = op;
			Value = value;
			IsCondition = true;
		}

		public IDOperativeByCommonID(string productFamily, string commonId, OrderByDirection direction) : this(productFamily, commonId)
		{
			Direction = direction;
		}

		public string ProductFamily { get; private set; }
		public string CommonID { get; private set; }
		public ComparisonOperator Operator { get; private set; }
		public object Value { get; private set; }
		public bool IsCondition { get; private set; }
		public OrderByDirection Direction { get; private set; }
	}
}
