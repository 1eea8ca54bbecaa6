using System;
using System.ComponentModel;
using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Resources.RateTable
{
    /// <summary>
    /// The clsCalculationTable.cs class is used to create an object that represents a CalculationTable table and implements the 
    /// ICalculationTable Interface.
    /// View the <see href="Resources_RateTable_CalculationTable_ClassDiagram.htm">Resources_RateTable_CalculationTable_ClassDiagram</see>
    /// </summary>
    [Serializable()]
    public class CalculationTable : CalculationTableBase, ICalculationTable
    {
        /// <summary>
        /// Each operation has its own savepoint name, and the same name must be passed to begin,
        /// commit and rollback within one method so all three act on the same savepoint.
        /// </summary>
        private const string AddSavePoint = "A_1063_4574";
        private const string UpdateSavePoint = "U_1063_4574";
        private const string DeleteSavePoint = "D_1063_4574";

        /// <summary>
        /// Constructor for the CalculationTable object
        /// </summary>
        public CalculationTable()
        {
        }

        /// <summary>
        /// Constructor for the CalculationTable object used during serialization.
        /// </summary>
        public CalculationTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #region IComponent Members
        /// <summary>
        /// This function inserts a new row into the database table with the current state of the component.
        /// </summary>
        public override Result Add()
        {
            Result oResult = Result.Success;

            // Save the database table state in the transaction savepoint
            oResult = BeginTransaction(AddSavePoint);
            // If the savepoint cannot be started, nothing is attempted or rolled back and the
            // begin result is returned.
            if (oResult.IsSuccess)
            {
                try
                {
                    oResult = AddInternal();
                    if (oResult.IsSuccess)
                    {
                        oResult = CommitTransaction(AddSavePoint);
                    }
                    else
                    {
                        // The failed result is kept and the rollback result is added to it, so the
                        // caller sees both the cause and the outcome of undoing it.
                        oResult = oResult.Add(RollBackTransaction(AddSavePoint));
                    }
                }
                catch (Exception ex)
                {
                    // Roll back before recording the exception; oResult still holds the last
                    // result obtained before the throw, so it is carried along too.
                    oResult = oResult.Add(RollBackTransaction(AddSavePoint));
                    // Each operation adds its own error code, so the caller can tell whether Add,
                    // Update or Delete threw.
                    oResult = oResult.Add(new Result(2031L, ResultSeverity.Error, ex));
                }
            }
            return oResult;
        }

        /// <summary>
        /// This function updates the database table with the current state of the component.
        /// </summary>
        public override Result Update()
        {
            Result oResult = Result.Success;

            // Save the database table state in the transaction savepoint
            oResult = BeginTransaction(UpdateSavePoint);
            if (oResult.IsSuccess)
            {
                try
                {
                    oResult = UpdateInternal();
                    if (oResult.IsSuccess)
                    {
                        // The commit result replaces the update's success, so a failed commit is
                        // what the caller gets back.
                        oResult = CommitTransaction(UpdateSavePoint);
                    }
                    else
                    {
                        oResult = oResult.Add(RollBackTransaction(UpdateSavePoint));
                    }
                }
                catch (Exception ex)
                {
                    oResult = oResult.Add(RollBackTransaction(UpdateSavePoint));
                    oResult = oResult.Add(new Result(2032L, ResultSeverity.Error, ex));
                }
            }
            return oResult;
        }

        /// <summary>
        /// This function removes the database record associated with the key properties of this object.
        /// </summary>
        public override Result Delete()
        {
            Result oResult = Result.Success;

            // Save the database table state in the transaction savepoint
            oResult = BeginTransaction(DeleteSavePoint);
            if (oResult.IsSuccess)
            {
                try
                {
                    oResult = DeleteInternal();
                    if (oResult.IsSuccess)
                    {
                        oResult = CommitTransaction(DeleteSavePoint);
                    }
                    else
                    {
                        oResult = oResult.Add(RollBackTransaction(DeleteSavePoint));
                    }
                }
                catch (Exception ex)
                {
                    oResult = oResult.Add(RollBackTransaction(DeleteSavePoint));
                    oResult = oResult.Add(new Result(2033L, ResultSeverity.Error, ex));
                }
            }
            return oResult;
        }
        #endregion
    }
}
