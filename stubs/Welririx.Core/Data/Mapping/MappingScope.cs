// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.Mapping.MappingScope): declared with only the members this library calls.
namespace Welririx.Core.Data.Mapping
{
	public enum MappingScope
	{
		Current
	}
}
