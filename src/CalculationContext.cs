using System;
using System.Xml.Serialization;
using Welririx.Core;
using Welririx.Utility;
using Welririx.Utility.Exceptions;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Diagnostics;
using Welririx.Core.MonikerService;
using Welririx.Core.AccessControl;
using Welririx.Core.Business.Queries;
using Welririx.Security.AccessControl;
using Welririx.Core.IO;
using Welririx.Core.Data.Schema;



using System.Diagnostics.CodeAnalysis;
using Welririx.Core.Attributes;

using System.Linq.Expressions;


using Welririx.Billing;

namespace Welririx.Resources.RateTable
{
    /// <summary>
    /// <para>Version 8.4.0.1510</para>
    /// </summary>
    public class CalculationContext
        : ICalculationContext
    {
        public IBillRun BillRunInProcess { get; set; }

        /// <summary>
        /// Not set by the constructor; it stays null until the caller assigns the detail being
        /// calculated.
        /// </summary>
        public IRateTableDetail RateDetailInProcess { get; set; }

        /// <summary>
        /// Used for proportional attributes that need to base their calculation on the total charge created by the parent node.
        /// </summary>
        public double TotalChargeAmount { get; set; }

        /// <summary>
        /// Used for proportional attributes that need to base their calculation on the total charge created by the previous node.
        /// </summary>
        public double LastNodeAmount { get; set; }

        /// <summary>
        /// Both running amounts start at zero, so proportional attributes on the first node see no
        /// charge carried over from an earlier calculation.
        /// </summary>
        public CalculationContext(IBillRun billRunInProcess)
        {
            BillRunInProcess = billRunInProcess;
            TotalChargeAmount = 0;
            LastNodeAmount = 0;
        }
    }
}
