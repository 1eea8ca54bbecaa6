// Stand-in for the Welririx.Core component/ORM framework (date extensions of Welririx.Core.Extensions).
using System;

namespace Welririx.Core.Extensions
{
	public static class DateTimeExtensions
	{
		public static DateTime RemoveMilliseconds(this DateTime value)
		{
			return new DateTime(value.Ticks - value.Ticks % TimeSpan.TicksPerSecond, value.Kind);
		}
	}
}
