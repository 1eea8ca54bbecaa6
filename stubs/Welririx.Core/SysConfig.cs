// Stand-in for the Welririx.Core system settings behind ServerApplication.SysConfig: date display format.
using System;
using System.Globalization;

namespace Welririx.Core
{
    public class SysConfig
    {
        /// <summary>The date as MM/dd/yyyy (invariant culture).</summary>
        public string FormatToShortDateString(DateTime date)
        {
            return date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }
    }
}
