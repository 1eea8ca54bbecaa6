// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.ComparisonOperator): declared with only the members this library calls.
namespace Welririx.Core.Data
{
	public enum ComparisonOperator
	{
		BeginsWith,
		Equal,
		EqualTo,
		Equals,
		EqualsCaseInsensitive,
		EqualsOrIs,
		GreaterThan,
		InCollection,
		Is,
		IsNotNull,
		IsNull,
		LessThanOrEqual,
		Like,
		NotEqual,
		NotEqualTo,
		NotEquals,
		NotInCollection
	}
}
