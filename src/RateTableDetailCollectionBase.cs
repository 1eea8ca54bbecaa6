using System;
using System.Collections;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
using Welririx;
using Welririx.Core;
using Welririx.CommonUtil;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using ComponentCollection = Welririx.Core.Business.ComponentCollection;
using Welririx.Core.Security;
using Welririx.Localization;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.MetaData;
using Welririx.Core.Business.TypeConverters;
using Welririx.Core.SubTypes;
using Welririx.Core.Security.Permissions;

namespace Welririx.Resources.RateTable
{
	/// <summary>
	/// This class represents the object layer for RATETABLEDETAIL.
	///</summary>
	[System.CodeDom.Compiler.GeneratedCode("Example Vendor Product Suite Rev 8.4.0.0", "8.4.0.0")]
	public
	class RateTableDetailCollectionBase : ComponentCollection, IRateTableDetailCollectionBase
	{
		//constructors
		public RateTableDetailCollectionBase()
		{
			m_sTableName = @"RATETABLEDETAIL";
			KeyColumns.Add(new DBRef(m_sTableName, @"RATETABLEDETAILKEY"));
			ParentLinkages.Add(new DBParentLinkage(@"BRANCHKEY", @"RATETABLEDETAILKEY", @"RATETABLEDETAIL"));
			ParentLinkages.Add(new DBParentLinkage(@"RATETABLESETUPKEY", @"RATETBLKEY", @"RATETBL"));
			SetDefaultValues();

		}//end RateTableDetailCollectionBase

		public RateTableDetailCollectionBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			m_sTableName = @"RATETABLEDETAIL";
			KeyColumns.Add(new DBRef(m_sTableName, @"RATETABLEDETAILKEY"));
			ParentLinkages.Add(new DBParentLinkage(@"BRANCHKEY", @"RATETABLEDETAILKEY", @"RATETABLEDETAIL"));
			ParentLinkages.Add(new DBParentLinkage(@"RATETABLESETUPKEY", @"RATETBLKEY", @"RATETBL"));
			SetDefaultValues();
		} //end RateTableDetailCollectionBase

		protected override string ChildMoniker
		{
			get { return "Welririx.Resources.RateTable.RateTableDetail"; }
		}

		#region Custom fields
        RateTableDetailBase.RateTableDetailBaseData _rateTableDetailBaseData = new RateTableDetailBase.RateTableDetailBaseData();
		#endregion

		#region CollectionBase Properties
		public virtual int Branch
		{
			get
			{
				if (CanAutoLoad(@"BRANCHKEY"))
					LoadByKey();

				return _rateTableDetailBaseData.BRANCHKEY;
			}
			set
			{
				if (CanAutoLoad(@"BRANCHKEY"))
					LoadByKey();

				bool bPropertyChanged = false;
				if (_rateTableDetailBaseData.BRANCHKEY != value)
				{
					_rateTableDetailBaseData.SetDirty(@"BRANCHKEY");
					bPropertyChanged = true;
				}
				if (IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull(@"BRANCHKEY");
					_rateTableDetailBaseData.BRANCHKEY = NullDefault.IntDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull(@"BRANCHKEY");
					_rateTableDetailBaseData.BRANCHKEY = value;
				}
				if (bPropertyChanged)
					InternalOnPropertyChanged(@"BRANCHKEY", _rateTableDetailBaseData.BRANCHKEY);
			} // set
		} // end Branch

		public virtual int RateTableDetailKey
		{
			get
			{
				return _rateTableDetailBaseData.RATETABLEDETAILKEY;
			}
			set
			{
				bool bPropertyChanged = false;
				bool bIsConstraintChanged = false;
				if (_rateTableDetailBaseData.RATETABLEDETAILKEY != value)
				{
					_rateTableDetailBaseData.SetDirty(@"RATETABLEDETAILKEY");
					bIsConstraintChanged = true;
					IsValid = false;
					IsLoaded = false;
					bPropertyChanged = true;
				}
				if (IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull(@"RATETABLEDETAILKEY");
					_rateTableDetailBaseData.RATETABLEDETAILKEY = NullDefault.IntDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull(@"RATETABLEDETAILKEY");
					_rateTableDetailBaseData.RATETABLEDETAILKEY = value;
				}
				if (bPropertyChanged)
					NotifyParent();
				if (bIsConstraintChanged)
					InternalOnPropertyChanged(@"RATETABLEDETAILKEY", _rateTableDetailBaseData.RATETABLEDETAILKEY);
			} // set
		} // end RateTableDetailKey

		public virtual int RateTableSetup
		{
			get
			{
				if (CanAutoLoad(@"RATETABLESETUPKEY"))
					LoadByKey();

				return _rateTableDetailBaseData.RATETABLESETUPKEY;
			}
			set
			{
				if (CanAutoLoad(@"RATETABLESETUPKEY"))
					LoadByKey();

				bool bPropertyChanged = false;
				if (_rateTableDetailBaseData.RATETABLESETUPKEY != value)
				{
					_rateTableDetailBaseData.SetDirty(@"RATETABLESETUPKEY");
					bPropertyChanged = true;
				}
				if (IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull(@"RATETABLESETUPKEY");
					_rateTableDetailBaseData.RATETABLESETUPKEY = NullDefault.IntDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull(@"RATETABLESETUPKEY");
					_rateTableDetailBaseData.RATETABLESETUPKEY = value;
				}
				if (bPropertyChanged)
					InternalOnPropertyChanged(@"RATETABLESETUPKEY", _rateTableDetailBaseData.RATETABLESETUPKEY);
			} // set
		} // end RateTableSetup

		public override string SystemLicense
		{
			get { return @""; }
		} // end SystemLicense

		[ClientVisibility(ClientVisibility.VisibilityLevel.ComponentCanRead)]
		public override IComponentData UnderlyingDataStore
		{
			get
			{
				return _rateTableDetailBaseData;
			}
		}

		/// <summary>
		/// Looks up the value for the name passed.
		/// </summary>
		/// <param name="name">Name of column or property to look up value for.</param>
		/// <returns>Value for column passed.</returns>
		public override object GetDataValue(string name)
		{
			object value = null;
			switch (name.ToUpper())
			{
				case "BRANCHKEY":
				{
					if (CanAutoLoad(name))
						LoadByKey();

					value = _rateTableDetailBaseData.BRANCHKEY;
					break;
				}
				case "RATETABLEDETAILKEY":
				{
					value = _rateTableDetailBaseData.RATETABLEDETAILKEY;
					break;
				}
				case "RATETABLESETUPKEY":
				{
					if (CanAutoLoad(name))
						LoadByKey();

					value = _rateTableDetailBaseData.RATETABLESETUPKEY;
					break;
				}
				default:
				{
					value = base.GetDataValue(name);
					break;
				}
			}
			return value;
		}

		/// <summary>
		/// Returns the SchemaTable object for the RATETABLEDETAIL table
		/// </summary>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			return RateTableDetailBase.GetSchemaTable(out oTable);
		}

		/// <summary>
		/// Returns the SchemaTable object for the RATETABLEDETAIL table
		/// </summary>
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			oTable = null;
			return RateTableDetailBase.GetSchemaTable(out oTable);
		}

		/// <summary>
		/// Sets the value for the name and value passed.
		/// </summary>
		/// <param name="name">Name of column or property to set value for.</param>
		/// <param name="value">Value for column or property to set.</param>
		public override Result SetDataValue(string name, object value)
		{
			Result result = Result.Success;
			switch (name.ToUpper())
			{
				case "BRANCHKEY":
				{
					if (CanAutoLoad(name))
						LoadByKey();

					if (value is int)
					{
						if ((int)value != _rateTableDetailBaseData.BRANCHKEY)
						{
							_rateTableDetailBaseData.SetDirty(@"BRANCHKEY");
							_rateTableDetailBaseData.BRANCHKEY = (int)value;
							InternalOnPropertyChanged("BRANCHKEY", _rateTableDetailBaseData.BRANCHKEY);
						}
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull(@"BRANCHKEY");
						else
							_rateTableDetailBaseData.SetNotNull(@"BRANCHKEY");
					}
					else
						result = new Result(28011,ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue",name,"System.Int32",Convert.ToString(value) ));
					break;
				}
				case "RATETABLEDETAILKEY":
				{
					if (value is int)
					{
						if ((int)value != _rateTableDetailBaseData.RATETABLEDETAILKEY)
						{
							_rateTableDetailBaseData.SetDirty(@"RATETABLEDETAILKEY");
							IsValid = false;
							IsLoaded = false;
							_rateTableDetailBaseData.RATETABLEDETAILKEY = (int)value;
							NotifyParent();
							InternalOnPropertyChanged("RATETABLEDETAILKEY", _rateTableDetailBaseData.RATETABLEDETAILKEY);
						}
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull(@"RATETABLEDETAILKEY");
						else
							_rateTableDetailBaseData.SetNotNull(@"RATETABLEDETAILKEY");
					}
					else
						result = new Result(28011,ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue",name,"System.Int32",Convert.ToString(value) ));
					break;
				}
				case "RATETABLESETUPKEY":
				{
					if (CanAutoLoad(name))
						LoadByKey();

					if (value is int)
					{
						if ((int)value != _rateTableDetailBaseData.RATETABLESETUPKEY)
						{
							_rateTableDetailBaseData.SetDirty(@"RATETABLESETUPKEY");
							_rateTableDetailBaseData.RATETABLESETUPKEY = (int)value;
							InternalOnPropertyChanged("RATETABLESETUPKEY", _rateTableDetailBaseData.RATETABLESETUPKEY);
						}
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull(@"RATETABLESETUPKEY");
						else
							_rateTableDetailBaseData.SetNotNull(@"RATETABLESETUPKEY");
					}
					else
						result = new Result(28011,ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue",name,"System.Int32",Convert.ToString(value) ));
					break;
				}
				default:
				{
					result = base.SetDataValue(name, value);
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Sets values to defaults as defined in the database schema.
		/// </summary>
		public override void SetDefaultValues()
		{
			this._rateTableDetailBaseData.ADDBY = NullDefault.StringDefault;
			this._rateTableDetailBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			this._rateTableDetailBaseData.BRANCHKEY = NullDefault.IntDefault;
			this._rateTableDetailBaseData.CONVERSIONFACTOR = 1d;
			this._rateTableDetailBaseData.CYCLEDAYS = 0;
			this._rateTableDetailBaseData.EFFECTIVEDATE = NullDefault.DateTimeDefault;
			this._rateTableDetailBaseData.EFFECTIVETODATE = NullDefault.DateTimeDefault;
			this._rateTableDetailBaseData.FINALCYCLEDAYS = 0;
			this._rateTableDetailBaseData.FORMULAKEY = NullDefault.IntDefault;
			this._rateTableDetailBaseData.ISRATECHANGEPRORATIONDISABLED = "N";
			this._rateTableDetailBaseData.MAXIMUMCHARGE = 0m;
			this._rateTableDetailBaseData.MINIMUMCHARGE = 0m;
			this._rateTableDetailBaseData.MODBY = NullDefault.StringDefault;
			this._rateTableDetailBaseData.MODDTTM = NullDefault.DateTimeDefault;
			this._rateTableDetailBaseData.MONIKER = NullDefault.StringDefault;
			this._rateTableDetailBaseData.NODENAME = NullDefault.StringDefault;
			this._rateTableDetailBaseData.NODESOURCE = "RateTableDetail";
			this._rateTableDetailBaseData.NUMBEROFSTEPS = 1;
			this._rateTableDetailBaseData.PARENTVALUE = 1;
			this._rateTableDetailBaseData.PRORATEBASEFLAG = "N";
			this._rateTableDetailBaseData.PRORATECYCLEBILLS = "N";
			this._rateTableDetailBaseData.PRORATESTEPSFLAG = "N";
			this._rateTableDetailBaseData.RANGEVALUE = "N";
			this._rateTableDetailBaseData.RATEFORSTEP1 = 0d;
			this._rateTableDetailBaseData.RATEFORSTEP10 = 0d;
			this._rateTableDetailBaseData.RATEFORSTEP2 = 0d;
			this._rateTableDetailBaseData.RATEFORSTEP3 = 0d;
			this._rateTableDetailBaseData.RATEFORSTEP4 = 0d;
			this._rateTableDetailBaseData.RATEFORSTEP5 = 0d;
			this._rateTableDetailBaseData.RATEFORSTEP6 = 0d;
			this._rateTableDetailBaseData.RATEFORSTEP7 = 0d;
			this._rateTableDetailBaseData.RATEFORSTEP8 = 0d;
			this._rateTableDetailBaseData.RATEFORSTEP9 = 0d;
			this._rateTableDetailBaseData.RATEPERUNIT = 1;
			this._rateTableDetailBaseData.RATESTEP1 = 0d;
			this._rateTableDetailBaseData.RATESTEP10 = 0d;
			this._rateTableDetailBaseData.RATESTEP2 = 0d;
			this._rateTableDetailBaseData.RATESTEP3 = 0d;
			this._rateTableDetailBaseData.RATESTEP4 = 0d;
			this._rateTableDetailBaseData.RATESTEP5 = 0d;
			this._rateTableDetailBaseData.RATESTEP6 = 0d;
			this._rateTableDetailBaseData.RATESTEP7 = 0d;
			this._rateTableDetailBaseData.RATESTEP8 = 0d;
			this._rateTableDetailBaseData.RATESTEP9 = 0d;
			this._rateTableDetailBaseData.RATETABLEDETAILKEY = NullDefault.IntDefault;
			this._rateTableDetailBaseData.RATETABLESETUPKEY = NullDefault.IntDefault;
			this._rateTableDetailBaseData.RATETYPE = 1;
			this._rateTableDetailBaseData.RECURRINGFLAG = "N";
			this._rateTableDetailBaseData.ROUNDPRORATESTEPS = "Y";
			this._rateTableDetailBaseData.ROUNDUP = "N";
			this._rateTableDetailBaseData.SORTORDER = 0;
			this._rateTableDetailBaseData.UOM = "Cubic Feet";
			this._rateTableDetailBaseData.USEFORPRORATING = 1;
			this._rateTableDetailBaseData.USEOVERAGE = "N";
			this._rateTableDetailBaseData.VALUE = 0m;
			base.SetDefaultValues();
		}
		#endregion
	} // end class RateTableDetailCollectionBase
} // end namespace Welririx.Resources.RateTable
