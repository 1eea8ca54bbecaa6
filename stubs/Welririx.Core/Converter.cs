// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.Converter): null- and DBNull-safe casts.
using System;
using System.Globalization;

namespace Welririx.Core
{
	public static class Converter
	{
		private static bool IsNothing(object value)
		{
			return value == null || value == DBNull.Value || (value is string && ((string)value).Trim().Length == 0);
		}

		public static double CastToDouble(object value)
		{
			return IsNothing(value) ? 0d : System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
		}

		public static int CastToInt(object value)
		{
			return IsNothing(value) ? 0 : System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}

		public static string CastToString(object value)
		{
			return value == null || value == DBNull.Value ? string.Empty : System.Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public static decimal ConvertToDecimal(object value)
		{
			return IsNothing(value) ? 0m : System.Convert.ToDecimal(value, CultureInfo.InvariantCulture);
		}

		public static string ResultToString(Result result)
		{
			return result == null ? string.Empty : result.ToString();
		}
	}
}
