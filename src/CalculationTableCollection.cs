using System;
using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using System.Runtime.Serialization;

namespace Welririx.Resources.RateTable
{
    /// <summary>
    /// The CalculationTableCollection.cs class is used to create a collection of CalculationTable objects that represents 
    /// a CalculationTable table and implements the ICalculationTableCollection Interface.
    /// View the <see href="Resources_RateTable_CalculationTable_ClassDiagram.htm">Resources_RateTable_CalculationTable_ClassDiagram</see>
    /// </summary>
    [Serializable()]
    public class CalculationTableCollection : CalculationTableCollectionBase, ICalculationTableCollection
    {
        /// <summary>
        /// Constructor for the CalculationTableCollection object
        /// </summary>
        public CalculationTableCollection()
        {
        }

        /// <summary>
        /// Constructor for the CalculationTableCollection object used during serialization.
        /// </summary>
        public CalculationTableCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
