namespace Welririx.Resources.RateTable
{
	using System;
	using System.Xml.Serialization;
	using System.ComponentModel;
	using Welririx.Core;
	using Welririx.Core.Business;
	using ComponentCollection = Welririx.Core.Business.ComponentCollection;
	using Welririx.Core.Data;
	using Welririx.Core.Util;

	using Welririx.Extensibility;

	/// <summary>
	/// Represents a collection of Component objects.
	/// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Sample Code Generator Rev 8.4.0.0", "8.4.0.0")]
	public class CalculationDetailCollectionBase : ComponentCollection, ICalculationDetailCollectionBase
	{
		#region Property accessors

		private CalculationDetailBase.CalculationDetailBaseData _calculationDetailBaseData = new CalculationDetailBase.CalculationDetailBaseData();

		public CalculationDetailCollectionBase () 
			: base ()
		{
			m_sTableName = @"CalculationDetail";
			KeyColumns.Add (new DBRef(m_sTableName, "CALCULATIONDETAILKEY"));
			ParentLinkages.Add (new Welririx.Core.Data.DBParentLinkage( "CALCULATIONTABLE", "CALCULATIONTABLEKEY", "CalculationTable" )); 

			SetDefaultValues();
		}

		public CalculationDetailCollectionBase (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base (info, context)
		{
			m_sTableName = @"CalculationDetail";
			KeyColumns.Add (new DBRef(m_sTableName, "CALCULATIONDETAILKEY"));
			ParentLinkages.Add (new Welririx.Core.Data.DBParentLinkage( "CALCULATIONTABLE", "CALCULATIONTABLEKEY", "CalculationTable" )); 

			SetDefaultValues();
		}

		/// <summary>
		/// Gets/sets the CALCULATIONDETAILKEY value.
		/// </summary>
		public virtual System.Int64 CalculationDetailKey 
		{
			get
			{
				return _calculationDetailBaseData.CALCULATIONDETAILKEY;
			}
			set
			{
				bool l_notifyParent = false;
				bool l_isDirty = false;
				if (_calculationDetailBaseData.CALCULATIONDETAILKEY != value)
				{
					_calculationDetailBaseData.SetDirty("CALCULATIONDETAILKEY");
					l_isDirty = true;

					IsValid = false;
                    IsLoaded = false;

					l_notifyParent = true;
				}

				if (IsEmptyValue(value))
				{
					_calculationDetailBaseData.SetNull("CALCULATIONDETAILKEY");
					_calculationDetailBaseData.CALCULATIONDETAILKEY = NullDefault.LongDefault;
				}
				else
				{
					_calculationDetailBaseData.SetNotNull("CALCULATIONDETAILKEY");
					_calculationDetailBaseData.CALCULATIONDETAILKEY = value;
				}

				if (l_notifyParent)
                {
                    NotifyParent();
                }

				if (l_isDirty)
				{
					InternalOnPropertyChanged("CALCULATIONDETAILKEY", _calculationDetailBaseData.CALCULATIONDETAILKEY);
				}
			}
		}
		/// <summary>
		/// Gets/sets the CALCULATIONTABLE value.
		/// </summary>
		public virtual System.Int64 CalculationTable 
		{
			get
			{
				if (CanAutoLoad("CALCULATIONTABLE"))
				{
					LoadByKey();
				}
				return _calculationDetailBaseData.CALCULATIONTABLE;
			}
			set
			{
				if (CanAutoLoad("CALCULATIONTABLE"))
				{
					LoadByKey();
				}

				bool l_isDirty = false;
				if (_calculationDetailBaseData.CALCULATIONTABLE != value)
				{
					_calculationDetailBaseData.SetDirty("CALCULATIONTABLE");
					l_isDirty = true;

				}

				if (IsEmptyValue(value))
				{
					_calculationDetailBaseData.SetNull("CALCULATIONTABLE");
					_calculationDetailBaseData.CALCULATIONTABLE = NullDefault.LongDefault;
				}
				else
				{
					_calculationDetailBaseData.SetNotNull("CALCULATIONTABLE");
					_calculationDetailBaseData.CALCULATIONTABLE = value;
				}

				if (l_isDirty)
				{
					InternalOnPropertyChanged("CALCULATIONTABLE", _calculationDetailBaseData.CALCULATIONTABLE);
				}
			}
		}
        #endregion

        public override string SystemLicense
        {
            get
            {
                return "";
            }
        }

        [Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Application)]
        public override Welririx.Core.Business.IComponentData UnderlyingDataStore
        {
            get
            {
                return _calculationDetailBaseData;
            }
        }

        protected override string ChildMoniker
        {
            get { return @"Welririx.Resources.RateTable.CalculationDetail"; }
        }

        #region Methods

        public override object GetDataValue(string name)
        {
            object retval = null;
            switch (name.ToUpper())
            {

				case @"CALCULATIONDETAILKEY":
					retval = _calculationDetailBaseData.CALCULATIONDETAILKEY;
					break;
				case @"CALCULATIONTABLE":
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					retval = _calculationDetailBaseData.CALCULATIONTABLE;
					break;
				default:
                    retval = base.GetDataValue(name);
                    break;
            }
            return retval;
		}

		public static Welririx.Core.Result GetSchemaTable(out SchemaTable oTable)
		{
			return CalculationDetailBase.GetSchemaTable(out oTable);
		}

		/// <summary>
		/// Returns the SchemaTable for this Table.
		/// </summary>
        protected override Welririx.Core.Result GetTheSchemaTable(out SchemaTable oTable)
		{
			oTable = null;
			return CalculationDetailBase.GetSchemaTable(out oTable);
		}

		public override Result SetDataValue(string name, object value)
        {
            Result l_result = Result.Success;

            switch (name.ToUpper())
            {

				case @"CALCULATIONDETAILKEY":
					if (value is System.Int64)
					{
						if (((System.Int64)value) != _calculationDetailBaseData.CALCULATIONDETAILKEY)
						{
							_calculationDetailBaseData.SetDirty("CALCULATIONDETAILKEY");
							IsValid = false;
                            IsLoaded = false;
							_calculationDetailBaseData.CALCULATIONDETAILKEY = (System.Int64)value;

							NotifyParent();

							InternalOnPropertyChanged("CALCULATIONDETAILKEY", _calculationDetailBaseData.CALCULATIONDETAILKEY);
						}

						if (IsEmptyValue(value))
						{
						    _calculationDetailBaseData.SetNull("CALCULATIONDETAILKEY");
						}
						else
						{
							_calculationDetailBaseData.SetNotNull("CALCULATIONDETAILKEY");
						}
					}
					else
					{
						l_result = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, @"System.Int64", Convert.ToString(value)));
					}
				break;
				case @"CALCULATIONTABLE":
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					if (value is System.Int64)
					{
						if (((System.Int64)value) != _calculationDetailBaseData.CALCULATIONTABLE)
						{
							_calculationDetailBaseData.SetDirty("CALCULATIONTABLE");
							_calculationDetailBaseData.CALCULATIONTABLE = (System.Int64)value;

							InternalOnPropertyChanged("CALCULATIONTABLE", _calculationDetailBaseData.CALCULATIONTABLE);
						}

						if (IsEmptyValue(value))
						{
						    _calculationDetailBaseData.SetNull("CALCULATIONTABLE");
						}
						else
						{
							_calculationDetailBaseData.SetNotNull("CALCULATIONTABLE");
						}
					}
					else
					{
						l_result = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, @"System.Int64", Convert.ToString(value)));
					}
				break;
				default:
                    l_result = base.SetDataValue(name, value);
                    break;
            }
            return l_result;
        }

		public override void SetDefaultValues()
		{
			_calculationDetailBaseData.ADDBY = NullDefault.StringDefault;
			_calculationDetailBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_calculationDetailBaseData.BASEBILLABLEUSAGE = 0;
			_calculationDetailBaseData.CALCULATIONDETAILKEY = NullDefault.LongDefault;
			_calculationDetailBaseData.CALCULATIONTABLE = NullDefault.LongDefault;
			_calculationDetailBaseData.CONVERTEDUNITS = 0;
			_calculationDetailBaseData.DAYSBETWEENREADS = 0;
			_calculationDetailBaseData.EFFDATE = NullDefault.DateTimeDefault;
			_calculationDetailBaseData.EFFTODATE = NullDefault.DateTimeDefault;
			_calculationDetailBaseData.FULLAMT = NullDefault.DecimalDefault;
			_calculationDetailBaseData.ISPRORATESTEPSRATECHANGE = "N";
			_calculationDetailBaseData.MODBY = NullDefault.StringDefault;
			_calculationDetailBaseData.MODDTTM = NullDefault.DateTimeDefault;
			_calculationDetailBaseData.NUMBEROFSTEPS = 1;
			_calculationDetailBaseData.PRORATEAMT = NullDefault.DecimalDefault;
			_calculationDetailBaseData.RATETABLEDETAILKEY = NullDefault.IntDefault;
			_calculationDetailBaseData.RTCHG1 = NullDefault.DecimalDefault;
			_calculationDetailBaseData.RTCHG10 = NullDefault.DecimalDefault;
			_calculationDetailBaseData.RTCHG2 = NullDefault.DecimalDefault;
			_calculationDetailBaseData.RTCHG3 = NullDefault.DecimalDefault;
			_calculationDetailBaseData.RTCHG4 = NullDefault.DecimalDefault;
			_calculationDetailBaseData.RTCHG5 = NullDefault.DecimalDefault;
			_calculationDetailBaseData.RTCHG6 = NullDefault.DecimalDefault;
			_calculationDetailBaseData.RTCHG7 = NullDefault.DecimalDefault;
			_calculationDetailBaseData.RTCHG8 = NullDefault.DecimalDefault;
			_calculationDetailBaseData.RTCHG9 = NullDefault.DecimalDefault;
			_calculationDetailBaseData.RTMAXCHG = NullDefault.DecimalDefault;
			_calculationDetailBaseData.RTMINCHG = NullDefault.DecimalDefault;
			_calculationDetailBaseData.RTPRORATESTEP1 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTPRORATESTEP10 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTPRORATESTEP2 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTPRORATESTEP3 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTPRORATESTEP4 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTPRORATESTEP5 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTPRORATESTEP6 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTPRORATESTEP7 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTPRORATESTEP8 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTPRORATESTEP9 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTRATECODE = NullDefault.StringDefault;
			_calculationDetailBaseData.RTSTDDAYS = NullDefault.IntDefault;
			_calculationDetailBaseData.RTUNIT = NullDefault.IntDefault;
			_calculationDetailBaseData.RTUOM = NullDefault.StringDefault;
			_calculationDetailBaseData.RTUSG1 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTUSG10 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTUSG2 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTUSG3 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTUSG4 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTUSG5 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTUSG6 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTUSG7 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTUSG8 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTUSG9 = NullDefault.DoubleDefault;
			_calculationDetailBaseData.RTUSGDAYS = NullDefault.IntDefault;
			_calculationDetailBaseData.SRVUSGDAYS = NullDefault.IntDefault;
			_calculationDetailBaseData.TOTALBILLABLEUSAGE = 0;
			_calculationDetailBaseData.TOTALUSAGEDAYS = 0;
			_calculationDetailBaseData.USEFORPRORATING = 1;

			base.SetDefaultValues();
		}

		#endregion
	}
}
