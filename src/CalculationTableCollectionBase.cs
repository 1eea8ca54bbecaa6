using System;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using ComponentCollection = Welririx.Core.Business.ComponentCollection;
using Component = Welririx.Core.Business.Component;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Diagnostics;
using Welririx.Core.IO;
using Welririx.Security.AccessControl;
using Welririx.Utility.Exceptions;

namespace Welririx.Resources.RateTable
{
    /// <summary>
    /// Generated collection of CalculationTable objects.
    /// <para>Version 8.4.0.1510</para>
    /// View the <see href="Resources_RateTable_CalculationTable_ClassDiagram.htm">Resources_RateTable_CalculationTable_ClassDiagram</see>
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Code Generator Rev 8.4.0.0", "8.4.0.0")]
	public class CalculationTableCollectionBase : ComponentCollection, ICalculationTableCollectionBase
    {
        private CalculationTableBase.CalculationTableBaseData _calculationTableBaseData = new CalculationTableBase.CalculationTableBaseData();

        /// <summary>
        /// This class represents the collection of CalculationTable objects and implements the
        /// ICalculationTableCollectionBase interface.
        /// </summary>
        public CalculationTableCollectionBase()
        {
            m_sTableName = "CalculationTable";
            this.KeyColumns.Add(new DBRef(m_sTableName, "CALCULATIONTABLEKEY"));
            SetDefaultValues();
        }

        /// <summary>
        /// This class represents the collection of CalculationTable objects and implements the
        /// ICalculationTableCollectionBase interface.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public CalculationTableCollectionBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            m_sTableName = "CalculationTable";
            this.KeyColumns.Add(new DBRef(m_sTableName, "CALCULATIONTABLEKEY"));
            SetDefaultValues();
        }

		/// <summary>
        /// Get the childtype of this component collection. To be used only for Reflection. 
        /// It is used to add records to the collection when the collection is loaded.
        /// </summary>
        protected override string ChildMoniker
        {
            get
            {
                return "Welririx.Resources.RateTable.CalculationTable";
            }
        }

        /// <summary>
        /// Gets and sets the value of the CalculationTableKey property of the object. Represents the unique
        /// identifier for every row in the table...from required attribute calculationtablekey
        /// </summary>
        public virtual System.Int64 CalculationTableKey
        {
            get
            {
                return _calculationTableBaseData.CALCULATIONTABLEKEY;
            }
            set
            {
                bool bChildModified = false;
                bool bPropChanged = false;
                if (_calculationTableBaseData.CALCULATIONTABLEKEY != value)
                {
                    _calculationTableBaseData.SetDirty("CALCULATIONTABLEKEY");
                    bPropChanged = true;
                    IsValid = false;
                    IsLoaded = false;
                    bChildModified = true;
                }
                if (Component.IsEmptyValue(value))
                {
                    _calculationTableBaseData.SetNull("CALCULATIONTABLEKEY");
                    _calculationTableBaseData.CALCULATIONTABLEKEY = NullDefault.LongDefault;
                }
                else
                {
                    _calculationTableBaseData.SetNotNull("CALCULATIONTABLEKEY");
                    _calculationTableBaseData.CALCULATIONTABLEKEY = value;
                }
                if (bChildModified)
                {
                    NotifyParent();
                }
                if (bPropChanged)
                {
                    InternalOnPropertyChanged("CALCULATIONTABLEKEY", _calculationTableBaseData.CALCULATIONTABLEKEY);
                }
            }
        }

        /// <summary>
        /// Gets and sets the value of the RateTable property of the object. The key of the rate table setup
	    /// this calculation table belongs to.
        /// </summary>
        public virtual System.Int32 RateTable
        {
            get
            {
                if (CanAutoLoad("RATETABLESETUPKEY"))
                {
                    LoadByKey();
                }
				return _calculationTableBaseData.RATETABLESETUPKEY;
            }
            set
            {
				if (CanAutoLoad("RATETABLESETUPKEY"))
                {
                    LoadByKey();
                }
                bool bPropChanged = false;
                if (_calculationTableBaseData.RATETABLESETUPKEY != value)
                {
                    _calculationTableBaseData.SetDirty("RATETABLESETUPKEY");
                    bPropChanged = true;
                }
                if (Component.IsEmptyValue(value))
                {
                    _calculationTableBaseData.SetNull("RATETABLESETUPKEY");
                    _calculationTableBaseData.RATETABLESETUPKEY = NullDefault.IntDefault;
                }
                else
                {
                    _calculationTableBaseData.SetNotNull("RATETABLESETUPKEY");
					_calculationTableBaseData.RATETABLESETUPKEY = value;
                }
                if (bPropChanged)
                {
					InternalOnPropertyChanged("RATETABLESETUPKEY", _calculationTableBaseData.RATETABLESETUPKEY);
                }
            }
        }

		#region Properties
        /// <summary>
        /// Gets the system license.
        /// </summary>
        public override string SystemLicense
        {
            get { return string.Empty; }
        }

		/// <summary>
        /// Gets the underlying data store
        /// </summary>
        [ClientVisibility(ClientVisibility.VisibilityLevel.Framework)]
        public override IComponentData UnderlyingDataStore
        {
            get
            {
                return _calculationTableBaseData;
            }
        }
		#endregion

		#region CalculationTableBase overrides
		/// <summary>
        /// This function returns a data value based on a data field name.
        /// </summary>
        /// <param name="name">The name of the data field to get the value</param>
        /// <returns>The value of the data field</returns>
        public override object GetDataValue(string name)
        {
            object data = null;

            switch (name.ToUpper())
            {
                    case "CALCULATIONTABLEKEY":
                        data = _calculationTableBaseData.CALCULATIONTABLEKEY;
                        break;

                    case "RATETABLESETUPKEY":
                        if (CanAutoLoad(name))
                        {
                            LoadByKey();
                        }
                        data = _calculationTableBaseData.RATETABLESETUPKEY;
                        break;

                default:
                    data = base.GetDataValue(name);
                    break;
            }
            return data;
        }

        /// <summary>
        /// This function gets the schema table for this data access component.
        /// </summary>
        /// <param name="oTable">The output DBSchemaTable object</param>
        /// <returns>ClientError or Success result</returns>
        public static Result GetSchemaTable(out SchemaTable oTable)
        {
            return CalculationTableBase.GetSchemaTable(out oTable);
        }

        /// <summary>
        /// This function gets the schema table for this data access component.
        /// </summary>
        /// <param name="oTable">The output DBSchemaTable object</param>
        protected override Result GetTheSchemaTable(out SchemaTable oTable)
        {
            oTable = null;
            return CalculationTableBase.GetSchemaTable(out oTable);
        }

	    /// <summary>
        /// This function sets the value of a data field.
        /// </summary>
        /// <param name="name">The name of the data field to set the value</param>
        /// <param name="value">The value to set the data field</param>
        /// <returns>ClientError or Success result</returns>
        public override Result SetDataValue(string name, object value)
        {
            Result oResult = Result.Success;

            switch (name.ToUpper())
            {
                case "CALCULATIONTABLEKEY":

                    if (value is System.Int64)
                    {
                        if ((System.Int64)value != _calculationTableBaseData.CALCULATIONTABLEKEY)
                        {
                            _calculationTableBaseData.SetDirty("CALCULATIONTABLEKEY");
                            IsValid = false;
                            IsLoaded = false;
                            _calculationTableBaseData.CALCULATIONTABLEKEY = (System.Int64)value;
                            NotifyParent();
                            InternalOnPropertyChanged("CALCULATIONTABLEKEY", _calculationTableBaseData.CALCULATIONTABLEKEY);
                        }

                        if (Component.IsEmptyValue(value))
                        {
                            _calculationTableBaseData.SetNull("CALCULATIONTABLEKEY");
                        }
                        else
                        {
                            _calculationTableBaseData.SetNotNull("CALCULATIONTABLEKEY");
                        }
                    }
                    else
                    {
                        oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int64", Convert.ToString(value)));
                    }
                    break;

                case "RATETABLESETUPKEY":

                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is System.Int32)
                    {
                        if ((System.Int32)value != _calculationTableBaseData.RATETABLESETUPKEY)
                        {
                            _calculationTableBaseData.SetDirty("RATETABLESETUPKEY");
                            _calculationTableBaseData.RATETABLESETUPKEY = (System.Int32)value;
                            InternalOnPropertyChanged("RATETABLESETUPKEY", _calculationTableBaseData.RATETABLESETUPKEY);
                        }

                        if (Component.IsEmptyValue(value))
                        {
                            _calculationTableBaseData.SetNull("RATETABLESETUPKEY");
                        }
                        else
                        {
                            _calculationTableBaseData.SetNotNull("RATETABLESETUPKEY");
                        }
                    }
                    else
                    {
                        oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
                    }
                    break;

                default:
                    oResult = base.SetDataValue(name, value);
                    break;
            }

            return oResult;
        }

        /// <summary>
        /// This function turns off dirty checking on all data fields and sets the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            _calculationTableBaseData.ADDBY = NullDefault.StringDefault;
            _calculationTableBaseData.ADDDTTM = NullDefault.DateTimeDefault;
            _calculationTableBaseData.CALCULATIONTABLEKEY = NullDefault.LongDefault;
            _calculationTableBaseData.CYCLEDAYS = NullDefault.IntDefault;
            _calculationTableBaseData.FORMULAINPUT = NullDefault.DecimalDefault;
            _calculationTableBaseData.FORMULALAST = "N";
            _calculationTableBaseData.FORMULANAME = NullDefault.StringDefault;
            _calculationTableBaseData.FORMULAOUTPUT = NullDefault.DecimalDefault;
            _calculationTableBaseData.FORMULAUSED = "N";
            _calculationTableBaseData.MAXIMUMCHARGE = 0;
            _calculationTableBaseData.MAXIMUMUSED = "N";
            _calculationTableBaseData.MINIMUMCHARGE = 0;
            _calculationTableBaseData.MINIMUMUSED = "N";
            _calculationTableBaseData.MODBY = NullDefault.StringDefault;
            _calculationTableBaseData.MODDTTM = NullDefault.DateTimeDefault;
            _calculationTableBaseData.PRORATED = "N";
            _calculationTableBaseData.RATETABLESETUPKEY = NullDefault.IntDefault;
            _calculationTableBaseData.USAGEDAYS = NullDefault.IntDefault;
            _calculationTableBaseData.USEFORPRORATING = 1;
            _calculationTableBaseData.USEOVERAGE = "N";
            base.SetDefaultValues();
        }
		#endregion
    }
}
