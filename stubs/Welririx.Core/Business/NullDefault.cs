// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Business.NullDefault): the values a field holds while it is NULL.
using System;

namespace Welririx.Core.Business
{
	public static class NullDefault
	{
		public static readonly int IntDefault = 0;
		public static readonly long LongDefault = 0L;
		public static readonly string StringDefault = string.Empty;
		public static readonly decimal DecimalDefault = 0m;
		public static readonly double DoubleDefault = 0d;
		public static readonly bool BoolDefault = false;
		public static readonly DateTime DateTimeDefault = DateTime.MinValue;
	}
}
