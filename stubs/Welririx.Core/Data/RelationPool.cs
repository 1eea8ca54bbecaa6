// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Data.RelationPool): the foreign-key relations, by name.
using System.Collections.Generic;

namespace Welririx.Core.Data
{
	public class RelationPool : Dictionary<string, CRelation>
	{
	}
}
