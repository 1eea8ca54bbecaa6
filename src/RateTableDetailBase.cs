using System;
using System.CodeDom.Compiler;
using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Resources.RateTable
{
	[GeneratedCode("Component Generator Rev 8.4.0.0", "8.4.0.0"), Serializable]
	public abstract class RateTableDetailBase : Component, IRateTableDetailBase
	{
		#region Private Data
		protected static SchemaTable m_SchemaTable;
		private static object m_SchemaTableSync = new object();
		private RateTableDetailBaseData _rateTableDetailBaseData = new RateTableDetailBaseData();
		[GeneratedCode("Component Generator Rev 8.4.0.0", "8.4.0.0"), Serializable]
		public class RateTableDetailBaseData : ComponentData<RateTableDetailBaseData>
		{
			public string ADDBY;
			public DateTime ADDDTTM;
			public int BRANCHKEY;
			public double CONVERSIONFACTOR;
			public int CYCLEDAYS;
			public DateTime EFFECTIVEDATE;
			public DateTime EFFECTIVETODATE;
			public int FINALCYCLEDAYS;
			public int FORMULAKEY;
			public string ISRATECHANGEPRORATIONDISABLED;
			public decimal MAXIMUMCHARGE;
			public decimal MINIMUMCHARGE;
			public string MODBY;
			public DateTime MODDTTM;
			public string MONIKER;
			public string NODENAME;
			public string NODESOURCE;
			public int NUMBEROFSTEPS;
			public int PARENTVALUE;
			public string PRORATEBASEFLAG;
			public string PRORATECYCLEBILLS;
			public string PRORATESTEPSFLAG;
			public string RANGEVALUE;
			public double RATEFORSTEP1;
			public double RATEFORSTEP10;
			public double RATEFORSTEP2;
			public double RATEFORSTEP3;
			public double RATEFORSTEP4;
			public double RATEFORSTEP5;
			public double RATEFORSTEP6;
			public double RATEFORSTEP7;
			public double RATEFORSTEP8;
			public double RATEFORSTEP9;
			public int RATEPERUNIT;
			public double RATESTEP1;
			public double RATESTEP10;
			public double RATESTEP2;
			public double RATESTEP3;
			public double RATESTEP4;
			public double RATESTEP5;
			public double RATESTEP6;
			public double RATESTEP7;
			public double RATESTEP8;
			public double RATESTEP9;
			public int RATETABLEDETAILKEY;
			public int RATETABLESETUPKEY;
			public int RATETYPE;
			public string RECURRINGFLAG;
			public string ROUNDPRORATESTEPS;
			public string ROUNDUP;
			public int SORTORDER;
			public string UOM;
			public int USEFORPRORATING;
			public string USEOVERAGE;
			public decimal VALUE;
			public RateTableDetailBaseData() : base(55)
			{
			} // RateTableDetailBase.RateTableDetailBaseData.RateTableDetailBaseData

			public override int GetColumnIndex(string name)
			{
				int result = - 1;
				switch (name.ToUpper())
				{
					case "ADDBY": 
						result = 0;
						break;
					case "ADDDTTM": 
						result = 1;
						break;
					case "BRANCHKEY": 
						result = 2;
						break;
					case "CONVERSIONFACTOR": 
						result = 3;
						break;
					case "CYCLEDAYS": 
						result = 4;
						break;
					case "EFFECTIVEDATE": 
						result = 5;
						break;
					case "EFFECTIVETODATE": 
						result = 6;
						break;
					case "FINALCYCLEDAYS": 
						result = 7;
						break;
					case "FORMULAKEY": 
						result = 8;
						break;
					case "ISRATECHANGEPRORATIONDISABLED": 
						result = 9;
						break;
					case "MAXIMUMCHARGE": 
						result = 10;
						break;
					case "MINIMUMCHARGE": 
						result = 11;
						break;
					case "MODBY": 
						result = 12;
						break;
					case "MODDTTM": 
						result = 13;
						break;
					case "MONIKER": 
						result = 14;
						break;
					case "NODENAME": 
						result = 15;
						break;
					case "NODESOURCE": 
						result = 16;
						break;
					case "NUMBEROFSTEPS": 
						result = 17;
						break;
					case "PARENTVALUE": 
						result = 18;
						break;
					case "PRORATEBASEFLAG": 
						result = 19;
						break;
					case "PRORATECYCLEBILLS": 
						result = 20;
						break;
					case "PRORATESTEPSFLAG": 
						result = 21;
						break;
					case "RANGEVALUE": 
						result = 22;
						break;
					case "RATEFORSTEP1": 
						result = 23;
						break;
					case "RATEFORSTEP10": 
						result = 24;
						break;
					case "RATEFORSTEP2": 
						result = 25;
						break;
					case "RATEFORSTEP3": 
						result = 26;
						break;
					case "RATEFORSTEP4": 
						result = 27;
						break;
					case "RATEFORSTEP5": 
						result = 28;
						break;
					case "RATEFORSTEP6": 
						result = 29;
						break;
					case "RATEFORSTEP7": 
						result = 30;
						break;
					case "RATEFORSTEP8": 
						result = 31;
						break;
					case "RATEFORSTEP9": 
						result = 32;
						break;
					case "RATEPERUNIT": 
						result = 33;
						break;
					case "RATESTEP1": 
						result = 34;
						break;
					case "RATESTEP10": 
						result = 35;
						break;
					case "RATESTEP2": 
						result = 36;
						break;
					case "RATESTEP3": 
						result = 37;
						break;
					case "RATESTEP4": 
						result = 38;
						break;
					case "RATESTEP5": 
						result = 39;
						break;
					case "RATESTEP6": 
						result = 40;
						break;
					case "RATESTEP7": 
						result = 41;
						break;
					case "RATESTEP8": 
						result = 42;
						break;
					case "RATESTEP9": 
						result = 43;
						break;
					case "RATETABLEDETAILKEY": 
						result = 44;
						break;
					case "RATETABLESETUPKEY": 
						result = 45;
						break;
					case "RATETYPE": 
						result = 46;
						break;
					case "RECURRINGFLAG": 
						result = 47;
						break;
					case "ROUNDPRORATESTEPS": 
						result = 48;
						break;
					case "ROUNDUP": 
						result = 49;
						break;
					case "SORTORDER": 
						result = 50;
						break;
					case "UOM": 
						result = 51;
						break;
					case "USEFORPRORATING": 
						result = 52;
						break;
					case "USEOVERAGE": 
						result = 53;
						break;
					case "VALUE": 
						result = 54;
						break;
				} // end switch
				return result;
			} // RateTableDetailBase.RateTableDetailBaseData.GetColumnIndex

			protected override void Copy(RateTableDetailBaseData from, RateTableDetailBaseData to)
			{
				to.ADDBY = from.ADDBY;
				to.ADDDTTM = from.ADDDTTM;
				to.BRANCHKEY = from.BRANCHKEY;
				to.CONVERSIONFACTOR = from.CONVERSIONFACTOR;
				to.CYCLEDAYS = from.CYCLEDAYS;
				to.EFFECTIVEDATE = from.EFFECTIVEDATE;
				to.EFFECTIVETODATE = from.EFFECTIVETODATE;
				to.FINALCYCLEDAYS = from.FINALCYCLEDAYS;
				to.FORMULAKEY = from.FORMULAKEY;
				to.ISRATECHANGEPRORATIONDISABLED = from.ISRATECHANGEPRORATIONDISABLED;
				to.MAXIMUMCHARGE = from.MAXIMUMCHARGE;
				to.MINIMUMCHARGE = from.MINIMUMCHARGE;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
				to.MONIKER = from.MONIKER;
				to.NODENAME = from.NODENAME;
				to.NODESOURCE = from.NODESOURCE;
				to.NUMBEROFSTEPS = from.NUMBEROFSTEPS;
				to.PARENTVALUE = from.PARENTVALUE;
				to.PRORATEBASEFLAG = from.PRORATEBASEFLAG;
				to.PRORATECYCLEBILLS = from.PRORATECYCLEBILLS;
				to.PRORATESTEPSFLAG = from.PRORATESTEPSFLAG;
				to.RANGEVALUE = from.RANGEVALUE;
				to.RATEFORSTEP1 = from.RATEFORSTEP1;
				to.RATEFORSTEP10 = from.RATEFORSTEP10;
				to.RATEFORSTEP2 = from.RATEFORSTEP2;
				to.RATEFORSTEP3 = from.RATEFORSTEP3;
				to.RATEFORSTEP4 = from.RATEFORSTEP4;
				to.RATEFORSTEP5 = from.RATEFORSTEP5;
				to.RATEFORSTEP6 = from.RATEFORSTEP6;
				to.RATEFORSTEP7 = from.RATEFORSTEP7;
				to.RATEFORSTEP8 = from.RATEFORSTEP8;
				to.RATEFORSTEP9 = from.RATEFORSTEP9;
				to.RATEPERUNIT = from.RATEPERUNIT;
				to.RATESTEP1 = from.RATESTEP1;
				to.RATESTEP10 = from.RATESTEP10;
				to.RATESTEP2 = from.RATESTEP2;
				to.RATESTEP3 = from.RATESTEP3;
				to.RATESTEP4 = from.RATESTEP4;
				to.RATESTEP5 = from.RATESTEP5;
				to.RATESTEP6 = from.RATESTEP6;
				to.RATESTEP7 = from.RATESTEP7;
				to.RATESTEP8 = from.RATESTEP8;
				to.RATESTEP9 = from.RATESTEP9;
				to.RATETABLEDETAILKEY = from.RATETABLEDETAILKEY;
				to.RATETABLESETUPKEY = from.RATETABLESETUPKEY;
				to.RATETYPE = from.RATETYPE;
				to.RECURRINGFLAG = from.RECURRINGFLAG;
				to.ROUNDPRORATESTEPS = from.ROUNDPRORATESTEPS;
				to.ROUNDUP = from.ROUNDUP;
				to.SORTORDER = from.SORTORDER;
				to.UOM = from.UOM;
				to.USEFORPRORATING = from.USEFORPRORATING;
				to.USEOVERAGE = from.USEOVERAGE;
				to.VALUE = from.VALUE;
			} // RateTableDetailBase.RateTableDetailBaseData.Copy
		} // end RateTableDetailBase.RateTableDetailBaseData
		#endregion

		#region Constructors
		public RateTableDetailBase()
		{
			m_sTableName = "RATETABLEDETAIL";
			KeyColumns.Add(new DBRef(m_sTableName, "RATETABLEDETAILKEY"));

			// Base linkages
			ParentLinkages.Add(new DBParentLinkage("BRANCHKEY", "RATETABLEDETAILKEY", "RATETABLEDETAIL"));
			ParentLinkages.Add(new DBParentLinkage("RATETABLESETUPKEY", "RATETBLKEY", "RATETBL"));

			SetDefaultValues();
		} // end RateTableDetailBase.RateTableDetailBase

		public RateTableDetailBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context): base(info, context)
		{
			m_sTableName = "RATETABLEDETAIL";
			KeyColumns.Add(new DBRef(m_sTableName, "RATETABLEDETAILKEY"));
			ParentLinkages.Add(new DBParentLinkage("BRANCHKEY", "RATETABLEDETAILKEY", "RATETABLEDETAIL"));
			ParentLinkages.Add(new DBParentLinkage("RATETABLESETUPKEY", "RATETBLKEY", "RATETBL"));

			SetDefaultValues();
		} // end RateTableDetailBase.RateTableDetailBase
		#endregion

		#region Public Properties
		public virtual IRateTableDetail Branch
		{
			get
			{
				if (CanAutoLoad("BRANCHKEY"))
					LoadByKey();

				if (_rateTableDetailBaseData.BRANCHKEY == NullDefault.IntDefault)
				{
					_rateTableDetailBaseData.BRANCHKEY = 1;
					_rateTableDetailBaseData.SetNotNull("BRANCHKEY");
				}

				Result result = null;
				IComponent objComponent = null;

				result = GetChild("Welririx.Resources.RateTable.RateTableDetail", "Branch", ref objComponent, true);
				if (result[0].Code == 30)
				{
					((IRateTableDetailBase)objComponent).RateTableDetailKey = _rateTableDetailBaseData.BRANCHKEY;
				}
				else if (objComponent != null)
				{
					_rateTableDetailBaseData.BRANCHKEY = ((IRateTableDetailBase)objComponent).RateTableDetailKey;
					InternalOnPropertyChanged("BRANCHKEY", _rateTableDetailBaseData.BRANCHKEY);
				} // did find a child

				return (IRateTableDetail)objComponent;
			} // end get
			set
			{
				if (CanAutoLoad("BRANCHKEY"))
					LoadByKey();

				bool PriorToNotify = false;
				if (((value == null) && (_rateTableDetailBaseData.BRANCHKEY != NullDefault.IntDefault)) || ((value != null) && (_rateTableDetailBaseData.BRANCHKEY != ((IRateTableDetailBase)value).RateTableDetailKey)))
				{
					_rateTableDetailBaseData.SetDirty("BRANCHKEY");
					PriorToNotify = true;
				}

				if ((value == null) || ((IRateTableDetailBase)value).RateTableDetailKey == 0)
				{
					RemoveChild("Welririx.Resources.RateTable.RateTableDetail", "Branch");
					_rateTableDetailBaseData.BRANCHKEY = 1;
				} else {
					SetChild("Welririx.Resources.RateTable.RateTableDetail", "Branch", (IComponent)value);
					_rateTableDetailBaseData.BRANCHKEY = ((IRateTableDetailBase)value).RateTableDetailKey;
				}

				_rateTableDetailBaseData.SetNotNull("BRANCHKEY");
				if (PriorToNotify)
					InternalOnPropertyChanged("BRANCHKEY", _rateTableDetailBaseData.BRANCHKEY);
			} // set
		} // end RateTableDetailBase.Branch

		public virtual IRateTableDetailCollection ChildDetails
		{
			get
			{
				IComponent objComponent;
				Result result = GetChild("Welririx.Resources.RateTable.RateTableDetailCollection", "ChildDetails", out objComponent);
				if (result[0].Code == 30)
					((IRateTableDetailCollectionBase)objComponent).Branch = _rateTableDetailBaseData.RATETABLEDETAILKEY;
				return (IRateTableDetailCollection)objComponent;
			} // end get
		} // end RateTableDetailBase.ChildDetails

		public virtual double ConversionFactor
		{
			get
			{
				if (CanAutoLoad("CONVERSIONFACTOR"))
					LoadByKey();

				return _rateTableDetailBaseData.CONVERSIONFACTOR;
			} // end get
			set
			{
				if (CanAutoLoad("CONVERSIONFACTOR"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.CONVERSIONFACTOR != value)
				{
					_rateTableDetailBaseData.SetDirty("CONVERSIONFACTOR");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("CONVERSIONFACTOR");
					_rateTableDetailBaseData.CONVERSIONFACTOR = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("CONVERSIONFACTOR");
					_rateTableDetailBaseData.CONVERSIONFACTOR = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("CONVERSIONFACTOR", _rateTableDetailBaseData.CONVERSIONFACTOR);
			} // end set
		} // end RateTableDetailBase.ConversionFactor

		public virtual int CycleDays
		{
			get
			{
				if (CanAutoLoad("CYCLEDAYS"))
					LoadByKey();

				return _rateTableDetailBaseData.CYCLEDAYS;
			} // end get
			set
			{
				if (CanAutoLoad("CYCLEDAYS"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.CYCLEDAYS != value)
				{
					_rateTableDetailBaseData.SetDirty("CYCLEDAYS");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("CYCLEDAYS");
					_rateTableDetailBaseData.CYCLEDAYS = NullDefault.IntDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("CYCLEDAYS");
					_rateTableDetailBaseData.CYCLEDAYS = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("CYCLEDAYS", _rateTableDetailBaseData.CYCLEDAYS);
			} // end set
		} // end RateTableDetailBase.CycleDays

		public virtual DateTime EffectiveDate
		{
			get
			{
				if (CanAutoLoad("EFFECTIVEDATE"))
					LoadByKey();

				return _rateTableDetailBaseData.EFFECTIVEDATE;
			} // end get
			set
			{
				if (CanAutoLoad("EFFECTIVEDATE"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.EFFECTIVEDATE != value)
				{
					_rateTableDetailBaseData.SetDirty("EFFECTIVEDATE");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("EFFECTIVEDATE");
					_rateTableDetailBaseData.EFFECTIVEDATE = NullDefault.DateTimeDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("EFFECTIVEDATE");
					_rateTableDetailBaseData.EFFECTIVEDATE = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("EFFECTIVEDATE", _rateTableDetailBaseData.EFFECTIVEDATE);
			} // end set
		} // end RateTableDetailBase.EffectiveDate

		public virtual DateTime EffectiveToDate
		{
			get
			{
				if (CanAutoLoad("EFFECTIVETODATE"))
					LoadByKey();

				return _rateTableDetailBaseData.EFFECTIVETODATE;
			} // end get
			set
			{
				if (CanAutoLoad("EFFECTIVETODATE"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.EFFECTIVETODATE != value)
				{
					_rateTableDetailBaseData.SetDirty("EFFECTIVETODATE");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("EFFECTIVETODATE");
					_rateTableDetailBaseData.EFFECTIVETODATE = NullDefault.DateTimeDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("EFFECTIVETODATE");
					_rateTableDetailBaseData.EFFECTIVETODATE = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("EFFECTIVETODATE", _rateTableDetailBaseData.EFFECTIVETODATE);
			} // end set
		} // end RateTableDetailBase.EffectiveToDate

		public virtual int FinalCycleDays
		{
			get
			{
				if (CanAutoLoad("FINALCYCLEDAYS"))
					LoadByKey();

				return _rateTableDetailBaseData.FINALCYCLEDAYS;
			} // end get
			set
			{
				if (CanAutoLoad("FINALCYCLEDAYS"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.FINALCYCLEDAYS != value)
				{
					_rateTableDetailBaseData.SetDirty("FINALCYCLEDAYS");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("FINALCYCLEDAYS");
					_rateTableDetailBaseData.FINALCYCLEDAYS = NullDefault.IntDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("FINALCYCLEDAYS");
					_rateTableDetailBaseData.FINALCYCLEDAYS = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("FINALCYCLEDAYS", _rateTableDetailBaseData.FINALCYCLEDAYS);
			} // end set
		} // end RateTableDetailBase.FinalCycleDays

		public virtual IEventHandler Formula
		{
			get
			{
				if (CanAutoLoad("FORMULAKEY"))
					LoadByKey();

				if (_rateTableDetailBaseData.FORMULAKEY == NullDefault.IntDefault)
				{
					_rateTableDetailBaseData.FORMULAKEY = 1;
					_rateTableDetailBaseData.SetNotNull("FORMULAKEY");
				}

				Result result = null;
				IComponent objComponent = null;

				result = GetChild("Welririx.Core.EventHandler", "Formula", ref objComponent, true);
				if (result[0].Code == 30)
				{
					((IEventHandlerBase)objComponent).HandlerKey = _rateTableDetailBaseData.FORMULAKEY;
				}
				else if (objComponent != null)
				{
					_rateTableDetailBaseData.FORMULAKEY = ((IEventHandlerBase)objComponent).HandlerKey;
					InternalOnPropertyChanged("FORMULAKEY", _rateTableDetailBaseData.FORMULAKEY);
				} // did find a child

				return (IEventHandler)objComponent;
			} // end get
			set
			{
				if (CanAutoLoad("FORMULAKEY"))
					LoadByKey();

				bool PriorToNotify = false;
				if (((value == null) && (_rateTableDetailBaseData.FORMULAKEY != NullDefault.IntDefault)) || ((value != null) && (_rateTableDetailBaseData.FORMULAKEY != ((IEventHandlerBase)value).HandlerKey)))
				{
					_rateTableDetailBaseData.SetDirty("FORMULAKEY");
					PriorToNotify = true;
				}

				if ((value == null) || ((IEventHandlerBase)value).HandlerKey == 0)
				{
					RemoveChild("Welririx.Core.EventHandler", "Formula");
					_rateTableDetailBaseData.FORMULAKEY = 1;
				} else {
					SetChild("Welririx.Core.EventHandler", "Formula", (IComponent)value);
					_rateTableDetailBaseData.FORMULAKEY = ((IEventHandlerBase)value).HandlerKey;
				}

				_rateTableDetailBaseData.SetNotNull("FORMULAKEY");
				if (PriorToNotify)
					InternalOnPropertyChanged("FORMULAKEY", _rateTableDetailBaseData.FORMULAKEY);
			} // set
		} // end RateTableDetailBase.Formula

		public virtual bool IsProrateBase
		{
			get
			{
				if (CanAutoLoad("PRORATEBASEFLAG"))
					LoadByKey();

				return _rateTableDetailBaseData.PRORATEBASEFLAG == "Y";
			} // end get
			set
			{
				if (CanAutoLoad("PRORATEBASEFLAG"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.PRORATEBASEFLAG != (value ? "Y" : "N"))
				{
					_rateTableDetailBaseData.SetDirty("PRORATEBASEFLAG");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("PRORATEBASEFLAG");
					_rateTableDetailBaseData.PRORATEBASEFLAG = "N";
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("PRORATEBASEFLAG");
					_rateTableDetailBaseData.PRORATEBASEFLAG = value ? "Y" : "N";
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("PRORATEBASEFLAG", _rateTableDetailBaseData.PRORATEBASEFLAG);
			} // end set
		} // end RateTableDetailBase.IsProrateBase

		public virtual bool IsProrateCycleBills
		{
			get
			{
				if (CanAutoLoad("PRORATECYCLEBILLS"))
					LoadByKey();

				return _rateTableDetailBaseData.PRORATECYCLEBILLS == "Y";
			} // end get
			set
			{
				if (CanAutoLoad("PRORATECYCLEBILLS"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.PRORATECYCLEBILLS != (value ? "Y" : "N"))
				{
					_rateTableDetailBaseData.SetDirty("PRORATECYCLEBILLS");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("PRORATECYCLEBILLS");
					_rateTableDetailBaseData.PRORATECYCLEBILLS = "N";
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("PRORATECYCLEBILLS");
					_rateTableDetailBaseData.PRORATECYCLEBILLS = value ? "Y" : "N";
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("PRORATECYCLEBILLS", _rateTableDetailBaseData.PRORATECYCLEBILLS);
			} // end set
		} // end RateTableDetailBase.IsProrateCycleBills

		public virtual bool IsProrateSteps
		{
			get
			{
				if (CanAutoLoad("PRORATESTEPSFLAG"))
					LoadByKey();

				return _rateTableDetailBaseData.PRORATESTEPSFLAG == "Y";
			} // end get
			set
			{
				if (CanAutoLoad("PRORATESTEPSFLAG"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.PRORATESTEPSFLAG != (value ? "Y" : "N"))
				{
					_rateTableDetailBaseData.SetDirty("PRORATESTEPSFLAG");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("PRORATESTEPSFLAG");
					_rateTableDetailBaseData.PRORATESTEPSFLAG = "N";
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("PRORATESTEPSFLAG");
					_rateTableDetailBaseData.PRORATESTEPSFLAG = value ? "Y" : "N";
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("PRORATESTEPSFLAG", _rateTableDetailBaseData.PRORATESTEPSFLAG);
			} // end set
		} // end RateTableDetailBase.IsProrateSteps

		public virtual bool IsRateChangeProrationDisabled
		{
			get
			{
				if (CanAutoLoad("ISRATECHANGEPRORATIONDISABLED"))
					LoadByKey();

				return _rateTableDetailBaseData.ISRATECHANGEPRORATIONDISABLED == "Y";
			} // end get
			set
			{
				if (CanAutoLoad("ISRATECHANGEPRORATIONDISABLED"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.ISRATECHANGEPRORATIONDISABLED != (value ? "Y" : "N"))
				{
					_rateTableDetailBaseData.SetDirty("ISRATECHANGEPRORATIONDISABLED");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("ISRATECHANGEPRORATIONDISABLED");
					_rateTableDetailBaseData.ISRATECHANGEPRORATIONDISABLED = "N";
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("ISRATECHANGEPRORATIONDISABLED");
					_rateTableDetailBaseData.ISRATECHANGEPRORATIONDISABLED = value ? "Y" : "N";
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("ISRATECHANGEPRORATIONDISABLED", _rateTableDetailBaseData.ISRATECHANGEPRORATIONDISABLED);
			} // end set
		} // end RateTableDetailBase.IsRateChangeProrationDisabled

		public virtual bool IsRecurring
		{
			get
			{
				if (CanAutoLoad("RECURRINGFLAG"))
					LoadByKey();

				return _rateTableDetailBaseData.RECURRINGFLAG == "Y";
			} // end get
			set
			{
				if (CanAutoLoad("RECURRINGFLAG"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RECURRINGFLAG != (value ? "Y" : "N"))
				{
					_rateTableDetailBaseData.SetDirty("RECURRINGFLAG");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RECURRINGFLAG");
					_rateTableDetailBaseData.RECURRINGFLAG = "N";
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RECURRINGFLAG");
					_rateTableDetailBaseData.RECURRINGFLAG = value ? "Y" : "N";
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RECURRINGFLAG", _rateTableDetailBaseData.RECURRINGFLAG);
			} // end set
		} // end RateTableDetailBase.IsRecurring

		public virtual bool IsRoundProrateSteps
		{
			get
			{
				if (CanAutoLoad("ROUNDPRORATESTEPS"))
					LoadByKey();

				return _rateTableDetailBaseData.ROUNDPRORATESTEPS == "Y";
			} // end get
			set
			{
				if (CanAutoLoad("ROUNDPRORATESTEPS"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.ROUNDPRORATESTEPS != (value ? "Y" : "N"))
				{
					_rateTableDetailBaseData.SetDirty("ROUNDPRORATESTEPS");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("ROUNDPRORATESTEPS");
					_rateTableDetailBaseData.ROUNDPRORATESTEPS = "N";
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("ROUNDPRORATESTEPS");
					_rateTableDetailBaseData.ROUNDPRORATESTEPS = value ? "Y" : "N";
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("ROUNDPRORATESTEPS", _rateTableDetailBaseData.ROUNDPRORATESTEPS);
			} // end set
		} // end RateTableDetailBase.IsRoundProrateSteps

		public virtual decimal MaximumCharge
		{
			get
			{
				if (CanAutoLoad("MAXIMUMCHARGE"))
					LoadByKey();

				return _rateTableDetailBaseData.MAXIMUMCHARGE;
			} // end get
			set
			{
				if (CanAutoLoad("MAXIMUMCHARGE"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.MAXIMUMCHARGE != value)
				{
					_rateTableDetailBaseData.SetDirty("MAXIMUMCHARGE");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("MAXIMUMCHARGE");
					_rateTableDetailBaseData.MAXIMUMCHARGE = NullDefault.DecimalDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("MAXIMUMCHARGE");
					_rateTableDetailBaseData.MAXIMUMCHARGE = Math.Round(value, 4);
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("MAXIMUMCHARGE", _rateTableDetailBaseData.MAXIMUMCHARGE);
			} // end set
		} // end RateTableDetailBase.MaximumCharge

		public virtual decimal MinimumCharge
		{
			get
			{
				if (CanAutoLoad("MINIMUMCHARGE"))
					LoadByKey();

				return _rateTableDetailBaseData.MINIMUMCHARGE;
			} // end get
			set
			{
				if (CanAutoLoad("MINIMUMCHARGE"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.MINIMUMCHARGE != value)
				{
					_rateTableDetailBaseData.SetDirty("MINIMUMCHARGE");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("MINIMUMCHARGE");
					_rateTableDetailBaseData.MINIMUMCHARGE = NullDefault.DecimalDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("MINIMUMCHARGE");
					_rateTableDetailBaseData.MINIMUMCHARGE = Math.Round(value, 4);
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("MINIMUMCHARGE", _rateTableDetailBaseData.MINIMUMCHARGE);
			} // end set
		} // end RateTableDetailBase.MinimumCharge

		public virtual string Moniker
		{
			get
			{
				if (CanAutoLoad("MONIKER"))
					LoadByKey();

				return _rateTableDetailBaseData.MONIKER;
			} // end get
			set
			{
				if (CanAutoLoad("MONIKER"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.MONIKER != value)
				{
					_rateTableDetailBaseData.SetDirty("MONIKER");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("MONIKER");
					_rateTableDetailBaseData.MONIKER = NullDefault.StringDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("MONIKER");
					_rateTableDetailBaseData.MONIKER = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("MONIKER", _rateTableDetailBaseData.MONIKER);
			} // end set
		} // end RateTableDetailBase.Moniker

		public virtual string NodeName
		{
			get
			{
				if (CanAutoLoad("NODENAME"))
					LoadByKey();

				return _rateTableDetailBaseData.NODENAME;
			} // end get
			set
			{
				if (CanAutoLoad("NODENAME"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.NODENAME != value)
				{
					_rateTableDetailBaseData.SetDirty("NODENAME");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("NODENAME");
					_rateTableDetailBaseData.NODENAME = NullDefault.StringDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("NODENAME");
					_rateTableDetailBaseData.NODENAME = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("NODENAME", _rateTableDetailBaseData.NODENAME);
			} // end set
		} // end RateTableDetailBase.NodeName

		public virtual string NodeSource
		{
			get
			{
				if (CanAutoLoad("NODESOURCE"))
					LoadByKey();

				return _rateTableDetailBaseData.NODESOURCE;
			} // end get
			set
			{
				if (CanAutoLoad("NODESOURCE"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.NODESOURCE != value)
				{
					_rateTableDetailBaseData.SetDirty("NODESOURCE");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("NODESOURCE");
					_rateTableDetailBaseData.NODESOURCE = NullDefault.StringDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("NODESOURCE");
					_rateTableDetailBaseData.NODESOURCE = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("NODESOURCE", _rateTableDetailBaseData.NODESOURCE);
			} // end set
		} // end RateTableDetailBase.NodeSource

		public virtual int NumberOfSteps
		{
			get
			{
				if (CanAutoLoad("NUMBEROFSTEPS"))
					LoadByKey();

				return _rateTableDetailBaseData.NUMBEROFSTEPS;
			} // end get
			set
			{
				if (CanAutoLoad("NUMBEROFSTEPS"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.NUMBEROFSTEPS != value)
				{
					_rateTableDetailBaseData.SetDirty("NUMBEROFSTEPS");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("NUMBEROFSTEPS");
					_rateTableDetailBaseData.NUMBEROFSTEPS = NullDefault.IntDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("NUMBEROFSTEPS");
					_rateTableDetailBaseData.NUMBEROFSTEPS = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("NUMBEROFSTEPS", _rateTableDetailBaseData.NUMBEROFSTEPS);
			} // end set
		} // end RateTableDetailBase.NumberOfSteps

		public virtual RateDetailParentValue ParentValue
		{
			get
			{
				if (CanAutoLoad("PARENTVALUE"))
					LoadByKey();

				return (RateDetailParentValue)_rateTableDetailBaseData.PARENTVALUE;
			} // end get
			set
			{
				bool PriorToNotify = false;
				if (CanAutoLoad("PARENTVALUE"))
					LoadByKey();

				if (_rateTableDetailBaseData.PARENTVALUE != (int)value)
				{
					_rateTableDetailBaseData.SetDirty("PARENTVALUE");
					PriorToNotify = true;
				}

				if ((int)value == 0)
				{
					_rateTableDetailBaseData.SetNull("PARENTVALUE");
					_rateTableDetailBaseData.PARENTVALUE = NullDefault.IntDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("PARENTVALUE");
					_rateTableDetailBaseData.PARENTVALUE = (int)value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("PARENTVALUE", _rateTableDetailBaseData.PARENTVALUE);
			} // end set
		} // end RateTableDetailBase.ParentValue

		public virtual bool RangeValue
		{
			get
			{
				if (CanAutoLoad("RANGEVALUE"))
					LoadByKey();

				return _rateTableDetailBaseData.RANGEVALUE == "Y";
			} // end get
			set
			{
				if (CanAutoLoad("RANGEVALUE"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RANGEVALUE != (value ? "Y" : "N"))
				{
					_rateTableDetailBaseData.SetDirty("RANGEVALUE");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RANGEVALUE");
					_rateTableDetailBaseData.RANGEVALUE = "N";
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RANGEVALUE");
					_rateTableDetailBaseData.RANGEVALUE = value ? "Y" : "N";
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RANGEVALUE", _rateTableDetailBaseData.RANGEVALUE);
			} // end set
		} // end RateTableDetailBase.RangeValue

		public virtual double RateForStep1
		{
			get
			{
				if (CanAutoLoad("RATEFORSTEP1"))
					LoadByKey();

				return _rateTableDetailBaseData.RATEFORSTEP1;
			} // end get
			set
			{
				if (CanAutoLoad("RATEFORSTEP1"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATEFORSTEP1 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATEFORSTEP1");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATEFORSTEP1");
					_rateTableDetailBaseData.RATEFORSTEP1 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATEFORSTEP1");
					_rateTableDetailBaseData.RATEFORSTEP1 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATEFORSTEP1", _rateTableDetailBaseData.RATEFORSTEP1);
			} // end set
		} // end RateTableDetailBase.RateForStep1

		public virtual double RateForStep10
		{
			get
			{
				if (CanAutoLoad("RATEFORSTEP10"))
					LoadByKey();

				return _rateTableDetailBaseData.RATEFORSTEP10;
			} // end get
			set
			{
				if (CanAutoLoad("RATEFORSTEP10"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATEFORSTEP10 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATEFORSTEP10");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATEFORSTEP10");
					_rateTableDetailBaseData.RATEFORSTEP10 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATEFORSTEP10");
					_rateTableDetailBaseData.RATEFORSTEP10 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATEFORSTEP10", _rateTableDetailBaseData.RATEFORSTEP10);
			} // end set
		} // end RateTableDetailBase.RateForStep10

		public virtual double RateForStep2
		{
			get
			{
				if (CanAutoLoad("RATEFORSTEP2"))
					LoadByKey();

				return _rateTableDetailBaseData.RATEFORSTEP2;
			} // end get
			set
			{
				if (CanAutoLoad("RATEFORSTEP2"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATEFORSTEP2 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATEFORSTEP2");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATEFORSTEP2");
					_rateTableDetailBaseData.RATEFORSTEP2 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATEFORSTEP2");
					_rateTableDetailBaseData.RATEFORSTEP2 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATEFORSTEP2", _rateTableDetailBaseData.RATEFORSTEP2);
			} // end set
		} // end RateTableDetailBase.RateForStep2

		public virtual double RateForStep3
		{
			get
			{
				if (CanAutoLoad("RATEFORSTEP3"))
					LoadByKey();

				return _rateTableDetailBaseData.RATEFORSTEP3;
			} // end get
			set
			{
				if (CanAutoLoad("RATEFORSTEP3"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATEFORSTEP3 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATEFORSTEP3");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATEFORSTEP3");
					_rateTableDetailBaseData.RATEFORSTEP3 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATEFORSTEP3");
					_rateTableDetailBaseData.RATEFORSTEP3 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATEFORSTEP3", _rateTableDetailBaseData.RATEFORSTEP3);
			} // end set
		} // end RateTableDetailBase.RateForStep3

		public virtual double RateForStep4
		{
			get
			{
				if (CanAutoLoad("RATEFORSTEP4"))
					LoadByKey();

				return _rateTableDetailBaseData.RATEFORSTEP4;
			} // end get
			set
			{
				if (CanAutoLoad("RATEFORSTEP4"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATEFORSTEP4 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATEFORSTEP4");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATEFORSTEP4");
					_rateTableDetailBaseData.RATEFORSTEP4 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATEFORSTEP4");
					_rateTableDetailBaseData.RATEFORSTEP4 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATEFORSTEP4", _rateTableDetailBaseData.RATEFORSTEP4);
			} // end set
		} // end RateTableDetailBase.RateForStep4

		public virtual double RateForStep5
		{
			get
			{
				if (CanAutoLoad("RATEFORSTEP5"))
					LoadByKey();

				return _rateTableDetailBaseData.RATEFORSTEP5;
			} // end get
			set
			{
				if (CanAutoLoad("RATEFORSTEP5"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATEFORSTEP5 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATEFORSTEP5");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATEFORSTEP5");
					_rateTableDetailBaseData.RATEFORSTEP5 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATEFORSTEP5");
					_rateTableDetailBaseData.RATEFORSTEP5 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATEFORSTEP5", _rateTableDetailBaseData.RATEFORSTEP5);
			} // end set
		} // end RateTableDetailBase.RateForStep5

		public virtual double RateForStep6
		{
			get
			{
				if (CanAutoLoad("RATEFORSTEP6"))
					LoadByKey();

				return _rateTableDetailBaseData.RATEFORSTEP6;
			} // end get
			set
			{
				if (CanAutoLoad("RATEFORSTEP6"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATEFORSTEP6 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATEFORSTEP6");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATEFORSTEP6");
					_rateTableDetailBaseData.RATEFORSTEP6 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATEFORSTEP6");
					_rateTableDetailBaseData.RATEFORSTEP6 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATEFORSTEP6", _rateTableDetailBaseData.RATEFORSTEP6);
			} // end set
		} // end RateTableDetailBase.RateForStep6

		public virtual double RateForStep7
		{
			get
			{
				if (CanAutoLoad("RATEFORSTEP7"))
					LoadByKey();

				return _rateTableDetailBaseData.RATEFORSTEP7;
			} // end get
			set
			{
				if (CanAutoLoad("RATEFORSTEP7"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATEFORSTEP7 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATEFORSTEP7");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATEFORSTEP7");
					_rateTableDetailBaseData.RATEFORSTEP7 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATEFORSTEP7");
					_rateTableDetailBaseData.RATEFORSTEP7 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATEFORSTEP7", _rateTableDetailBaseData.RATEFORSTEP7);
			} // end set
		} // end RateTableDetailBase.RateForStep7

		public virtual double RateForStep8
		{
			get
			{
				if (CanAutoLoad("RATEFORSTEP8"))
					LoadByKey();

				return _rateTableDetailBaseData.RATEFORSTEP8;
			} // end get
			set
			{
				if (CanAutoLoad("RATEFORSTEP8"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATEFORSTEP8 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATEFORSTEP8");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATEFORSTEP8");
					_rateTableDetailBaseData.RATEFORSTEP8 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATEFORSTEP8");
					_rateTableDetailBaseData.RATEFORSTEP8 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATEFORSTEP8", _rateTableDetailBaseData.RATEFORSTEP8);
			} // end set
		} // end RateTableDetailBase.RateForStep8

		public virtual double RateForStep9
		{
			get
			{
				if (CanAutoLoad("RATEFORSTEP9"))
					LoadByKey();

				return _rateTableDetailBaseData.RATEFORSTEP9;
			} // end get
			set
			{
				if (CanAutoLoad("RATEFORSTEP9"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATEFORSTEP9 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATEFORSTEP9");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATEFORSTEP9");
					_rateTableDetailBaseData.RATEFORSTEP9 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATEFORSTEP9");
					_rateTableDetailBaseData.RATEFORSTEP9 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATEFORSTEP9", _rateTableDetailBaseData.RATEFORSTEP9);
			} // end set
		} // end RateTableDetailBase.RateForStep9

		public virtual int RatePerUnit
		{
			get
			{
				if (CanAutoLoad("RATEPERUNIT"))
					LoadByKey();

				return _rateTableDetailBaseData.RATEPERUNIT;
			} // end get
			set
			{
				if (CanAutoLoad("RATEPERUNIT"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATEPERUNIT != value)
				{
					_rateTableDetailBaseData.SetDirty("RATEPERUNIT");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATEPERUNIT");
					_rateTableDetailBaseData.RATEPERUNIT = NullDefault.IntDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATEPERUNIT");
					_rateTableDetailBaseData.RATEPERUNIT = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATEPERUNIT", _rateTableDetailBaseData.RATEPERUNIT);
			} // end set
		} // end RateTableDetailBase.RatePerUnit

		public virtual double RateStep1
		{
			get
			{
				if (CanAutoLoad("RATESTEP1"))
					LoadByKey();

				return _rateTableDetailBaseData.RATESTEP1;
			} // end get
			set
			{
				if (CanAutoLoad("RATESTEP1"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATESTEP1 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATESTEP1");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATESTEP1");
					_rateTableDetailBaseData.RATESTEP1 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATESTEP1");
					_rateTableDetailBaseData.RATESTEP1 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATESTEP1", _rateTableDetailBaseData.RATESTEP1);
			} // end set
		} // end RateTableDetailBase.RateStep1

		public virtual double RateStep10
		{
			get
			{
				if (CanAutoLoad("RATESTEP10"))
					LoadByKey();

				return _rateTableDetailBaseData.RATESTEP10;
			} // end get
			set
			{
				if (CanAutoLoad("RATESTEP10"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATESTEP10 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATESTEP10");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATESTEP10");
					_rateTableDetailBaseData.RATESTEP10 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATESTEP10");
					_rateTableDetailBaseData.RATESTEP10 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATESTEP10", _rateTableDetailBaseData.RATESTEP10);
			} // end set
		} // end RateTableDetailBase.RateStep10

		public virtual double RateStep2
		{
			get
			{
				if (CanAutoLoad("RATESTEP2"))
					LoadByKey();

				return _rateTableDetailBaseData.RATESTEP2;
			} // end get
			set
			{
				if (CanAutoLoad("RATESTEP2"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATESTEP2 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATESTEP2");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATESTEP2");
					_rateTableDetailBaseData.RATESTEP2 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATESTEP2");
					_rateTableDetailBaseData.RATESTEP2 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATESTEP2", _rateTableDetailBaseData.RATESTEP2);
			} // end set
		} // end RateTableDetailBase.RateStep2

		public virtual double RateStep3
		{
			get
			{
				if (CanAutoLoad("RATESTEP3"))
					LoadByKey();

				return _rateTableDetailBaseData.RATESTEP3;
			} // end get
			set
			{
				if (CanAutoLoad("RATESTEP3"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATESTEP3 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATESTEP3");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATESTEP3");
					_rateTableDetailBaseData.RATESTEP3 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATESTEP3");
					_rateTableDetailBaseData.RATESTEP3 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATESTEP3", _rateTableDetailBaseData.RATESTEP3);
			} // end set
		} // end RateTableDetailBase.RateStep3

		public virtual double RateStep4
		{
			get
			{
				if (CanAutoLoad("RATESTEP4"))
					LoadByKey();

				return _rateTableDetailBaseData.RATESTEP4;
			} // end get
			set
			{
				if (CanAutoLoad("RATESTEP4"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATESTEP4 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATESTEP4");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATESTEP4");
					_rateTableDetailBaseData.RATESTEP4 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATESTEP4");
					_rateTableDetailBaseData.RATESTEP4 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATESTEP4", _rateTableDetailBaseData.RATESTEP4);
			} // end set
		} // end RateTableDetailBase.RateStep4

		public virtual double RateStep5
		{
			get
			{
				if (CanAutoLoad("RATESTEP5"))
					LoadByKey();

				return _rateTableDetailBaseData.RATESTEP5;
			} // end get
			set
			{
				if (CanAutoLoad("RATESTEP5"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATESTEP5 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATESTEP5");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATESTEP5");
					_rateTableDetailBaseData.RATESTEP5 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATESTEP5");
					_rateTableDetailBaseData.RATESTEP5 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATESTEP5", _rateTableDetailBaseData.RATESTEP5);
			} // end set
		} // end RateTableDetailBase.RateStep5

		public virtual double RateStep6
		{
			get
			{
				if (CanAutoLoad("RATESTEP6"))
					LoadByKey();

				return _rateTableDetailBaseData.RATESTEP6;
			} // end get
			set
			{
				if (CanAutoLoad("RATESTEP6"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATESTEP6 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATESTEP6");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATESTEP6");
					_rateTableDetailBaseData.RATESTEP6 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATESTEP6");
					_rateTableDetailBaseData.RATESTEP6 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATESTEP6", _rateTableDetailBaseData.RATESTEP6);
			} // end set
		} // end RateTableDetailBase.RateStep6

		public virtual double RateStep7
		{
			get
			{
				if (CanAutoLoad("RATESTEP7"))
					LoadByKey();

				return _rateTableDetailBaseData.RATESTEP7;
			} // end get
			set
			{
				if (CanAutoLoad("RATESTEP7"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATESTEP7 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATESTEP7");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATESTEP7");
					_rateTableDetailBaseData.RATESTEP7 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATESTEP7");
					_rateTableDetailBaseData.RATESTEP7 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATESTEP7", _rateTableDetailBaseData.RATESTEP7);
			} // end set
		} // end RateTableDetailBase.RateStep7

		public virtual double RateStep8
		{
			get
			{
				if (CanAutoLoad("RATESTEP8"))
					LoadByKey();

				return _rateTableDetailBaseData.RATESTEP8;
			} // end get
			set
			{
				if (CanAutoLoad("RATESTEP8"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATESTEP8 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATESTEP8");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATESTEP8");
					_rateTableDetailBaseData.RATESTEP8 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATESTEP8");
					_rateTableDetailBaseData.RATESTEP8 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATESTEP8", _rateTableDetailBaseData.RATESTEP8);
			} // end set
		} // end RateTableDetailBase.RateStep8

		public virtual double RateStep9
		{
			get
			{
				if (CanAutoLoad("RATESTEP9"))
					LoadByKey();

				return _rateTableDetailBaseData.RATESTEP9;
			} // end get
			set
			{
				if (CanAutoLoad("RATESTEP9"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.RATESTEP9 != value)
				{
					_rateTableDetailBaseData.SetDirty("RATESTEP9");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATESTEP9");
					_rateTableDetailBaseData.RATESTEP9 = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATESTEP9");
					_rateTableDetailBaseData.RATESTEP9 = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATESTEP9", _rateTableDetailBaseData.RATESTEP9);
			} // end set
		} // end RateTableDetailBase.RateStep9

		public virtual int RateTableDetailKey
		{
			get
			{
				return _rateTableDetailBaseData.RATETABLEDETAILKEY;
			} // end get
			set
			{
				bool PriorToNotify = false;
				bool PriorToNotifyPropertyChanged = false;
				if (_rateTableDetailBaseData.RATETABLEDETAILKEY != value)
				{
					_rateTableDetailBaseData.SetDirty("RATETABLEDETAILKEY");
					PriorToNotifyPropertyChanged = true;
					IsValid = false;
					IsLoaded = false;
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("RATETABLEDETAILKEY");
					_rateTableDetailBaseData.RATETABLEDETAILKEY = NullDefault.IntDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATETABLEDETAILKEY");
					_rateTableDetailBaseData.RATETABLEDETAILKEY = value;
				}
				if (PriorToNotify)
					NotifyParent();
				if (PriorToNotifyPropertyChanged)
					InternalOnPropertyChanged("RATETABLEDETAILKEY", _rateTableDetailBaseData.RATETABLEDETAILKEY);
			} // end set
		} // end RateTableDetailBase.RateTableDetailKey

		public virtual IRateTableSetup RateTableSetup
		{
			get
			{
				if (CanAutoLoad("RATETABLESETUPKEY"))
					LoadByKey();

				if (_rateTableDetailBaseData.RATETABLESETUPKEY == NullDefault.IntDefault)
				{
					_rateTableDetailBaseData.RATETABLESETUPKEY = 1;
					_rateTableDetailBaseData.SetNotNull("RATETABLESETUPKEY");
				}

				Result result = null;
				IComponent objComponent = null;

				result = GetChild("Welririx.Resources.RateTable.RateTableSetup", "RateTableSetup", ref objComponent, true);
				if (result[0].Code == 30)
				{
					((IRateTableSetupBase)objComponent).RateTableSetupKey = _rateTableDetailBaseData.RATETABLESETUPKEY;
				}
				else if (objComponent != null)
				{
					_rateTableDetailBaseData.RATETABLESETUPKEY = ((IRateTableSetupBase)objComponent).RateTableSetupKey;
					InternalOnPropertyChanged("RATETABLESETUPKEY", _rateTableDetailBaseData.RATETABLESETUPKEY);
				} // did find a child

				return (IRateTableSetup)objComponent;
			} // end get
			set
			{
				if (CanAutoLoad("RATETABLESETUPKEY"))
					LoadByKey();

				bool PriorToNotify = false;
				if (((value == null) && (_rateTableDetailBaseData.RATETABLESETUPKEY != NullDefault.IntDefault)) || ((value != null) && (_rateTableDetailBaseData.RATETABLESETUPKEY != ((IRateTableSetupBase)value).RateTableSetupKey)))
				{
					_rateTableDetailBaseData.SetDirty("RATETABLESETUPKEY");
					PriorToNotify = true;
				}

				if ((value == null) || ((IRateTableSetupBase)value).RateTableSetupKey == 0)
				{
					RemoveChild("Welririx.Resources.RateTable.RateTableSetup", "RateTableSetup");
					_rateTableDetailBaseData.RATETABLESETUPKEY = 1;
				} else {
					SetChild("Welririx.Resources.RateTable.RateTableSetup", "RateTableSetup", (IComponent)value);
					_rateTableDetailBaseData.RATETABLESETUPKEY = ((IRateTableSetupBase)value).RateTableSetupKey;
				}

				_rateTableDetailBaseData.SetNotNull("RATETABLESETUPKEY");
				if (PriorToNotify)
					InternalOnPropertyChanged("RATETABLESETUPKEY", _rateTableDetailBaseData.RATETABLESETUPKEY);
			} // set
		} // end RateTableDetailBase.RateTableSetup

		public virtual RateTableRateType RateType
		{
			get
			{
				if (CanAutoLoad("RATETYPE"))
					LoadByKey();

				return (RateTableRateType)_rateTableDetailBaseData.RATETYPE;
			} // end get
			set
			{
				bool PriorToNotify = false;
				if (CanAutoLoad("RATETYPE"))
					LoadByKey();

				if (_rateTableDetailBaseData.RATETYPE != (int)value)
				{
					_rateTableDetailBaseData.SetDirty("RATETYPE");
					PriorToNotify = true;
				}

				if ((int)value == 0)
				{
					_rateTableDetailBaseData.SetNull("RATETYPE");
					_rateTableDetailBaseData.RATETYPE = NullDefault.IntDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("RATETYPE");
					_rateTableDetailBaseData.RATETYPE = (int)value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("RATETYPE", _rateTableDetailBaseData.RATETYPE);
			} // end set
		} // end RateTableDetailBase.RateType

		public virtual bool RoundUp
		{
			get
			{
				if (CanAutoLoad("ROUNDUP"))
					LoadByKey();

				return _rateTableDetailBaseData.ROUNDUP == "Y";
			} // end get
			set
			{
				if (CanAutoLoad("ROUNDUP"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.ROUNDUP != (value ? "Y" : "N"))
				{
					_rateTableDetailBaseData.SetDirty("ROUNDUP");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("ROUNDUP");
					_rateTableDetailBaseData.ROUNDUP = "N";
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("ROUNDUP");
					_rateTableDetailBaseData.ROUNDUP = value ? "Y" : "N";
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("ROUNDUP", _rateTableDetailBaseData.ROUNDUP);
			} // end set
		} // end RateTableDetailBase.RoundUp

		public virtual int SortOrder
		{
			get
			{
				if (CanAutoLoad("SORTORDER"))
					LoadByKey();

				return _rateTableDetailBaseData.SORTORDER;
			} // end get
			set
			{
				if (CanAutoLoad("SORTORDER"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.SORTORDER != value)
				{
					_rateTableDetailBaseData.SetDirty("SORTORDER");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("SORTORDER");
					_rateTableDetailBaseData.SORTORDER = NullDefault.IntDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("SORTORDER");
					_rateTableDetailBaseData.SORTORDER = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("SORTORDER", _rateTableDetailBaseData.SORTORDER);
			} // end set
		} // end RateTableDetailBase.SortOrder

		public virtual string UOM
		{
			get
			{
				if (CanAutoLoad("UOM"))
					LoadByKey();

				return _rateTableDetailBaseData.UOM;
			} // end get
			set
			{
				if (CanAutoLoad("UOM"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.UOM != value)
				{
					_rateTableDetailBaseData.SetDirty("UOM");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("UOM");
					_rateTableDetailBaseData.UOM = NullDefault.StringDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("UOM");
					_rateTableDetailBaseData.UOM = value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("UOM", _rateTableDetailBaseData.UOM);
			} // end set
		} // end RateTableDetailBase.UOM

		public virtual UseForProrating UseForProrating
		{
			get
			{
				if (CanAutoLoad("USEFORPRORATING"))
					LoadByKey();

				return (UseForProrating)_rateTableDetailBaseData.USEFORPRORATING;
			} // end get
			set
			{
				bool PriorToNotify = false;
				if (CanAutoLoad("USEFORPRORATING"))
					LoadByKey();

				if (_rateTableDetailBaseData.USEFORPRORATING != (int)value)
				{
					_rateTableDetailBaseData.SetDirty("USEFORPRORATING");
					PriorToNotify = true;
				}

				if ((int)value == 0)
				{
					_rateTableDetailBaseData.SetNull("USEFORPRORATING");
					_rateTableDetailBaseData.USEFORPRORATING = NullDefault.IntDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("USEFORPRORATING");
					_rateTableDetailBaseData.USEFORPRORATING = (int)value;
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("USEFORPRORATING", _rateTableDetailBaseData.USEFORPRORATING);
			} // end set
		} // end RateTableDetailBase.UseForProrating

		public virtual bool UseOverage
		{
			get
			{
				if (CanAutoLoad("USEOVERAGE"))
					LoadByKey();

				return _rateTableDetailBaseData.USEOVERAGE == "Y";
			} // end get
			set
			{
				if (CanAutoLoad("USEOVERAGE"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.USEOVERAGE != (value ? "Y" : "N"))
				{
					_rateTableDetailBaseData.SetDirty("USEOVERAGE");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("USEOVERAGE");
					_rateTableDetailBaseData.USEOVERAGE = "N";
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("USEOVERAGE");
					_rateTableDetailBaseData.USEOVERAGE = value ? "Y" : "N";
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("USEOVERAGE", _rateTableDetailBaseData.USEOVERAGE);
			} // end set
		} // end RateTableDetailBase.UseOverage

		public virtual decimal Value
		{
			get
			{
				if (CanAutoLoad("VALUE"))
					LoadByKey();

				return _rateTableDetailBaseData.VALUE;
			} // end get
			set
			{
				if (CanAutoLoad("VALUE"))
					LoadByKey();

				bool PriorToNotify = false;
				if (_rateTableDetailBaseData.VALUE != value)
				{
					_rateTableDetailBaseData.SetDirty("VALUE");
					PriorToNotify = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableDetailBaseData.SetNull("VALUE");
					_rateTableDetailBaseData.VALUE = NullDefault.DecimalDefault;
				}
				else
				{
					_rateTableDetailBaseData.SetNotNull("VALUE");
					_rateTableDetailBaseData.VALUE = Math.Round(value, 4);
				}
				if (PriorToNotify)
					InternalOnPropertyChanged("VALUE", _rateTableDetailBaseData.VALUE);
			} // end set
		} // end RateTableDetailBase.Value

		[ClientVisibility(ClientVisibility.VisibilityLevel.Subsystem)]
		public override IComponentData UnderlyingDataStore
		{
			get
			{
				return _rateTableDetailBaseData;
			} // end get
		} // end RateTableDetailBase.UnderlyingDataStore

		public override bool IsEffective
		{
			get
			{
				return EffectiveDate == NullDefault.DateTimeDefault || EffectiveDate.Date <= DateTime.Now.Date;
			} // end get
		} // end RateTableDetailBase.IsEffective

		public override string SystemLicense
		{
			get
			{
				return "";
			} 
		}

		#endregion
		#region Protected Methods
		protected override Result CheckAllRequired()
		{
			Result result = Result.Success;

			result = base.CheckAllRequired();

			IsProrateBase = IsProrateBase;
			IsProrateSteps = IsProrateSteps;
			IsRateChangeProrationDisabled = IsRateChangeProrationDisabled;
			IsRecurring = IsRecurring;

			if (IsNull("NODENAME"))
			{
				result = result.Add(new Result((int)(RateTableDetailErrors.RateTableDetailErrorCodes.ERR_ISREQD_RATETABLEDETAIL_NODENAME), ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", "NodeName", "RateTableDetail")));
			}
			if (IsNull("NODESOURCE"))
			{
				result = result.Add(new Result((int)(RateTableDetailErrors.RateTableDetailErrorCodes.ERR_ISREQD_RATETABLEDETAIL_NODESOURCE), ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", "NodeSource", "RateTableDetail")));
			}
			return result;
		} // end RateTableDetailBase.CheckAllRequired

		protected override Result CheckChildrenInDatabase()
		{
			Result result = Result.Success;
			Result recordResult = Result.Success;

			result = base.CheckChildrenInDatabase();

			if (Branch != null)
			{
				recordResult = ((IComponent)Branch).CheckInDatabase();

				if (!recordResult.IsSuccess)
				{
					result = result.Add(new Result((int)(RateTableDetailErrors.RateTableDetailErrorCodes.ERR_RECORDINVALID_RATETABLEDETAIL_BRANCHKEY), ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidRecord", "Branch")));
					result = result.Add(recordResult);
				}
				else if (IsDirty("BRANCHKEY") && !((IComponent)Branch).IsEffective && ((IReadOnlyComponent)Branch).IsLoaded)
				{
					result = result.Add(new Result(2029, ResultSeverity.Error, LoadLocalString("Component_ErrorNotEffective", "Branch")));
				}
				else
				{
					Branch = Branch;
				}
			}
			if (Formula != null)
			{
				recordResult = ((IComponent)Formula).CheckInDatabase();

				if (!recordResult.IsSuccess)
				{
					result = result.Add(new Result((int)(RateTableDetailErrors.RateTableDetailErrorCodes.ERR_RECORDINVALID_RATETABLEDETAIL_FORMULAKEY), ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidRecord", "Formula")));
					result = result.Add(recordResult);
				}
				else if (IsDirty("FORMULAKEY") && !((IComponent)Formula).IsEffective && ((IReadOnlyComponent)Formula).IsLoaded)
				{
					result = result.Add(new Result(2029, ResultSeverity.Error, LoadLocalString("Component_ErrorNotEffective", "Formula")));
				}
				else
				{
					Formula = Formula;
				}
			}
			if (RateTableSetup != null)
			{
				recordResult = ((IComponent)RateTableSetup).CheckInDatabase();

				if (!recordResult.IsSuccess)
				{
					result = result.Add(new Result((int)(RateTableDetailErrors.RateTableDetailErrorCodes.ERR_RECORDINVALID_RATETABLEDETAIL_RATETABLESETUPKEY), ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidRecord", "RateTableSetup")));
					result = result.Add(recordResult);
				}
				else if (IsDirty("RATETABLESETUPKEY") && !((IComponent)RateTableSetup).IsEffective && ((IReadOnlyComponent)RateTableSetup).IsLoaded)
				{
					result = result.Add(new Result(2029, ResultSeverity.Error, LoadLocalString("Component_ErrorNotEffective", "RateTableSetup")));
				}
				else
				{
					RateTableSetup = RateTableSetup;
				}
			}
			return result;
		} // end RateTableDetailBase.CheckChildrenInDatabase
		#endregion
		#region Public Methods
		public override object GetDataValue(string name)
		{
			object result = null;

			switch (name.ToUpper())
			{
				case "ADDBY": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.ADDBY;
					break;
				case "ADDDTTM": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.ADDDTTM;
					break;
				case "BRANCHKEY": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.BRANCHKEY;
					break;
				case "CONVERSIONFACTOR": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.CONVERSIONFACTOR;
					break;
				case "CYCLEDAYS": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.CYCLEDAYS;
					break;
				case "EFFECTIVEDATE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.EFFECTIVEDATE;
					break;
				case "EFFECTIVETODATE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.EFFECTIVETODATE;
					break;
				case "FINALCYCLEDAYS": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.FINALCYCLEDAYS;
					break;
				case "FORMULAKEY": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.FORMULAKEY;
					break;
				case "ISRATECHANGEPRORATIONDISABLED": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.ISRATECHANGEPRORATIONDISABLED;
					break;
				case "MAXIMUMCHARGE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.MAXIMUMCHARGE;
					break;
				case "MINIMUMCHARGE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.MINIMUMCHARGE;
					break;
				case "MODBY": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.MODBY;
					break;
				case "MODDTTM": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.MODDTTM;
					break;
				case "MONIKER": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.MONIKER;
					break;
				case "NODENAME": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.NODENAME;
					break;
				case "NODESOURCE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.NODESOURCE;
					break;
				case "NUMBEROFSTEPS": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.NUMBEROFSTEPS;
					break;
				case "PARENTVALUE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.PARENTVALUE;
					break;
				case "PRORATEBASEFLAG": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.PRORATEBASEFLAG;
					break;
				case "PRORATECYCLEBILLS": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.PRORATECYCLEBILLS;
					break;
				case "PRORATESTEPSFLAG": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.PRORATESTEPSFLAG;
					break;
				case "RANGEVALUE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RANGEVALUE;
					break;
				case "RATEFORSTEP1": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATEFORSTEP1;
					break;
				case "RATEFORSTEP10": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATEFORSTEP10;
					break;
				case "RATEFORSTEP2": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATEFORSTEP2;
					break;
				case "RATEFORSTEP3": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATEFORSTEP3;
					break;
				case "RATEFORSTEP4": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATEFORSTEP4;
					break;
				case "RATEFORSTEP5": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATEFORSTEP5;
					break;
				case "RATEFORSTEP6": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATEFORSTEP6;
					break;
				case "RATEFORSTEP7": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATEFORSTEP7;
					break;
				case "RATEFORSTEP8": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATEFORSTEP8;
					break;
				case "RATEFORSTEP9": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATEFORSTEP9;
					break;
				case "RATEPERUNIT": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATEPERUNIT;
					break;
				case "RATESTEP1": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATESTEP1;
					break;
				case "RATESTEP10": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATESTEP10;
					break;
				case "RATESTEP2": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATESTEP2;
					break;
				case "RATESTEP3": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATESTEP3;
					break;
				case "RATESTEP4": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATESTEP4;
					break;
				case "RATESTEP5": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATESTEP5;
					break;
				case "RATESTEP6": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATESTEP6;
					break;
				case "RATESTEP7": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATESTEP7;
					break;
				case "RATESTEP8": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATESTEP8;
					break;
				case "RATESTEP9": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATESTEP9;
					break;
				case "RATETABLEDETAILKEY": 
					result = _rateTableDetailBaseData.RATETABLEDETAILKEY;
					break;
				case "RATETABLESETUPKEY": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATETABLESETUPKEY;
					break;
				case "RATETYPE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RATETYPE;
					break;
				case "RECURRINGFLAG": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.RECURRINGFLAG;
					break;
				case "ROUNDPRORATESTEPS": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.ROUNDPRORATESTEPS;
					break;
				case "ROUNDUP": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.ROUNDUP;
					break;
				case "SORTORDER": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.SORTORDER;
					break;
				case "UOM": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.UOM;
					break;
				case "USEFORPRORATING": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.USEFORPRORATING;
					break;
				case "USEOVERAGE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.USEOVERAGE;
					break;
				case "VALUE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					result = _rateTableDetailBaseData.VALUE;
					break;
				default: 
					result = base.GetDataValue(name);
					break;
			} // end switch

			return result;
		} // end RateTableDetailBase.GetDataValue

		public static Result GetFKRelationships(ref RelationPool oFKRelationships)
		{
			Result result = Result.Success;
			if (!oFKRelationships.ContainsKey("FK_DETAIL_PARENT1"))
			{
				CRelation Relation = new CRelation();
				Relation.Name = "FK_DETAIL_PARENT";
				Relation.FromProdFamAndTable = "Resources.RateTable.RATETABLEDETAIL";
				Relation.FromKey = "BRANCHKEY";
				Relation.ToProdFamAndTable = "Resources.RateTable.RATETABLEDETAIL";
				Relation.ToKey = "RATETABLEDETAILKEY";
				Relation.CommonID = "ChildDetails";
				oFKRelationships.Add("FK_DETAIL_PARENT1", Relation);
			}

			if (!oFKRelationships.ContainsKey("FK_RATETABLEDETAIL_FVAL1"))
			{
				CRelation Relation = new CRelation();
				Relation.Name = "FK_RATETABLEDETAIL_FVAL";
				Relation.FromProdFamAndTable = "Resources.RateTable.RATETABLEDETAIL";
				Relation.FromKey = "FORMULAKEY";
				Relation.ToProdFamAndTable = "Core.EVENTHANDLER";
				Relation.ToKey = "HANDLERKEY";
				Relation.CommonID = "RateTableDetails";
				oFKRelationships.Add("FK_RATETABLEDETAIL_FVAL1", Relation);
			}

			if (!oFKRelationships.ContainsKey("FK_RATETABLEDETAIL_SETUPKEY1"))
			{
				CRelation Relation = new CRelation();
				Relation.Name = "FK_RATETABLEDETAIL_SETUPKEY";
				Relation.FromProdFamAndTable = "Resources.RateTable.RATETABLEDETAIL";
				Relation.FromKey = "RATETABLESETUPKEY";
				Relation.ToProdFamAndTable = "Resources.RateTable.RATETBL";
				Relation.ToKey = "RATETBLKEY";
				Relation.CommonID = "RateTableDetails";
				oFKRelationships.Add("FK_RATETABLEDETAIL_SETUPKEY1", Relation);
			}

			return result;
		} // end RateTableDetailBase.GetFKRelationships

		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			Result result = Result.Success;
			if (m_SchemaTable == null)
			{
				lock(m_SchemaTableSync)
				{
					if (m_SchemaTable == null)
					{
						oTable = new SchemaTable();
						oTable.Name = "RATETABLEDETAIL";
						oTable.Owner = "Resources_RateTable";
						oTable.CommonID = "RateTableDetail";
						oTable.ProductFamily = "Resources.RateTable";
						oTable.HasNullRec = true;
						oTable.Moniker = "Welririx.Resources.RateTable.RateTableDetail";
						oTable.TableType = TableType.TABLE;

						SchemaColumn column;

						// ADDBY
						column = new SchemaColumn();
						column.Name = "ADDBY";
						column.CommonID = "AddedBy";
						column.DataType = "V";
						column.ParentObject = oTable;
						column.Length = 30;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("ADDBY", column);

						// ADDDTTM
						column = new SchemaColumn();
						column.Name = "ADDDTTM";
						column.CommonID = "AddedDateTime";
						column.DataType = "T";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "GETDATE()";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("ADDDTTM", column);

						// BRANCHKEY
						column = new SchemaColumn();
						column.Name = "BRANCHKEY";
						column.CommonID = "Branch";
						column.DataType = "I";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "1";
						column.HasCheckConstraint = false;
						column.FKey = "Resources.RateTable.RATETABLEDETAIL";
						column.FKeyAsCommonID = "Resources.RateTable.RateTableDetail";
						column.FKeyColName = "RATETABLEDETAILKEY";
						oTable.Columns.Add("BRANCHKEY", column);

						// CONVERSIONFACTOR
						column = new SchemaColumn();
						column.Name = "CONVERSIONFACTOR";
						column.CommonID = "ConversionFactor";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "1";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("CONVERSIONFACTOR", column);

						// CYCLEDAYS
						column = new SchemaColumn();
						column.Name = "CYCLEDAYS";
						column.CommonID = "CycleDays";
						column.DataType = "I";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("CYCLEDAYS", column);

						// EFFECTIVEDATE
						column = new SchemaColumn();
						column.Name = "EFFECTIVEDATE";
						column.CommonID = "EffectiveDate";
						column.DataType = "T";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("EFFECTIVEDATE", column);

						// EFFECTIVETODATE
						column = new SchemaColumn();
						column.Name = "EFFECTIVETODATE";
						column.CommonID = "EffectiveToDate";
						column.DataType = "T";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("EFFECTIVETODATE", column);

						// FINALCYCLEDAYS
						column = new SchemaColumn();
						column.Name = "FINALCYCLEDAYS";
						column.CommonID = "FinalCycleDays";
						column.DataType = "I";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("FINALCYCLEDAYS", column);

						// FORMULAKEY
						column = new SchemaColumn();
						column.Name = "FORMULAKEY";
						column.CommonID = "Formula";
						column.DataType = "I";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "1";
						column.HasCheckConstraint = false;
						column.FKey = "Core.EVENTHANDLER";
						column.FKeyAsCommonID = "Core.EventHandler";
						column.FKeyColName = "HANDLERKEY";
						oTable.Columns.Add("FORMULAKEY", column);

						// PRORATEBASEFLAG
						column = new SchemaColumn();
						column.Name = "PRORATEBASEFLAG";
						column.CommonID = "IsProrateBase";
						column.DataType = "V";
						column.ParentObject = oTable;
						column.Length = 1;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "N";
						column.HasCheckConstraint = true;
						oTable.Columns.Add("PRORATEBASEFLAG", column);

						// PRORATECYCLEBILLS
						column = new SchemaColumn();
						column.Name = "PRORATECYCLEBILLS";
						column.CommonID = "IsProrateCycleBills";
						column.DataType = "V";
						column.ParentObject = oTable;
						column.Length = 1;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "N";
						column.HasCheckConstraint = true;
						oTable.Columns.Add("PRORATECYCLEBILLS", column);

						// PRORATESTEPSFLAG
						column = new SchemaColumn();
						column.Name = "PRORATESTEPSFLAG";
						column.CommonID = "IsProrateSteps";
						column.DataType = "V";
						column.ParentObject = oTable;
						column.Length = 1;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "N";
						column.HasCheckConstraint = true;
						oTable.Columns.Add("PRORATESTEPSFLAG", column);

						// ISRATECHANGEPRORATIONDISABLED
						column = new SchemaColumn();
						column.Name = "ISRATECHANGEPRORATIONDISABLED";
						column.CommonID = "IsRateChangeProrationDisabled";
						column.DataType = "V";
						column.ParentObject = oTable;
						column.Length = 1;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "N";
						column.HasCheckConstraint = true;
						oTable.Columns.Add("ISRATECHANGEPRORATIONDISABLED", column);

						// RECURRINGFLAG
						column = new SchemaColumn();
						column.Name = "RECURRINGFLAG";
						column.CommonID = "IsRecurring";
						column.DataType = "V";
						column.ParentObject = oTable;
						column.Length = 1;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "N";
						column.HasCheckConstraint = true;
						oTable.Columns.Add("RECURRINGFLAG", column);

						// ROUNDPRORATESTEPS
						column = new SchemaColumn();
						column.Name = "ROUNDPRORATESTEPS";
						column.CommonID = "IsRoundProrateSteps";
						column.DataType = "V";
						column.ParentObject = oTable;
						column.Length = 1;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "Y";
						column.HasCheckConstraint = true;
						oTable.Columns.Add("ROUNDPRORATESTEPS", column);

						// MODBY
						column = new SchemaColumn();
						column.Name = "MODBY";
						column.CommonID = "LastModifiedBy";
						column.DataType = "V";
						column.ParentObject = oTable;
						column.Length = 30;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("MODBY", column);

						// MODDTTM
						column = new SchemaColumn();
						column.Name = "MODDTTM";
						column.CommonID = "LastModifiedDateTime";
						column.DataType = "T";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("MODDTTM", column);

						// MAXIMUMCHARGE
						column = new SchemaColumn();
						column.Name = "MAXIMUMCHARGE";
						column.CommonID = "MaximumCharge";
						column.DataType = "C";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("MAXIMUMCHARGE", column);

						// MINIMUMCHARGE
						column = new SchemaColumn();
						column.Name = "MINIMUMCHARGE";
						column.CommonID = "MinimumCharge";
						column.DataType = "C";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("MINIMUMCHARGE", column);

						// MONIKER
						column = new SchemaColumn();
						column.Name = "MONIKER";
						column.CommonID = "Moniker";
						column.DataType = "V";
						column.ParentObject = oTable;
						column.Length = 100;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("MONIKER", column);

						// NODENAME
						column = new SchemaColumn();
						column.Name = "NODENAME";
						column.CommonID = "NodeName";
						column.DataType = "V";
						column.ParentObject = oTable;
						column.Length = 35;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("NODENAME", column);

						// NODESOURCE
						column = new SchemaColumn();
						column.Name = "NODESOURCE";
						column.CommonID = "NodeSource";
						column.DataType = "V";
						column.ParentObject = oTable;
						column.Length = 255;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "RateTableDetail";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("NODESOURCE", column);

						// NUMBEROFSTEPS
						column = new SchemaColumn();
						column.Name = "NUMBEROFSTEPS";
						column.CommonID = "NumberOfSteps";
						column.DataType = "I";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "1";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("NUMBEROFSTEPS", column);

						// PARENTVALUE
						column = new SchemaColumn();
						column.Name = "PARENTVALUE";
						column.CommonID = "ParentValue";
						column.DataType = "I";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "1";
						column.HasCheckConstraint = true;
						oTable.Columns.Add("PARENTVALUE", column);

						// RANGEVALUE
						column = new SchemaColumn();
						column.Name = "RANGEVALUE";
						column.CommonID = "RangeValue";
						column.DataType = "V";
						column.ParentObject = oTable;
						column.Length = 1;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "N";
						column.HasCheckConstraint = true;
						oTable.Columns.Add("RANGEVALUE", column);

						// RATEFORSTEP1
						column = new SchemaColumn();
						column.Name = "RATEFORSTEP1";
						column.CommonID = "RateForStep1";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATEFORSTEP1", column);

						// RATEFORSTEP10
						column = new SchemaColumn();
						column.Name = "RATEFORSTEP10";
						column.CommonID = "RateForStep10";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATEFORSTEP10", column);

						// RATEFORSTEP2
						column = new SchemaColumn();
						column.Name = "RATEFORSTEP2";
						column.CommonID = "RateForStep2";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATEFORSTEP2", column);

						// RATEFORSTEP3
						column = new SchemaColumn();
						column.Name = "RATEFORSTEP3";
						column.CommonID = "RateForStep3";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATEFORSTEP3", column);

						// RATEFORSTEP4
						column = new SchemaColumn();
						column.Name = "RATEFORSTEP4";
						column.CommonID = "RateForStep4";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATEFORSTEP4", column);

						// RATEFORSTEP5
						column = new SchemaColumn();
						column.Name = "RATEFORSTEP5";
						column.CommonID = "RateForStep5";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATEFORSTEP5", column);

						// RATEFORSTEP6
						column = new SchemaColumn();
						column.Name = "RATEFORSTEP6";
						column.CommonID = "RateForStep6";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATEFORSTEP6", column);

						// RATEFORSTEP7
						column = new SchemaColumn();
						column.Name = "RATEFORSTEP7";
						column.CommonID = "RateForStep7";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATEFORSTEP7", column);

						// RATEFORSTEP8
						column = new SchemaColumn();
						column.Name = "RATEFORSTEP8";
						column.CommonID = "RateForStep8";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATEFORSTEP8", column);

						// RATEFORSTEP9
						column = new SchemaColumn();
						column.Name = "RATEFORSTEP9";
						column.CommonID = "RateForStep9";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATEFORSTEP9", column);

						// RATEPERUNIT
						column = new SchemaColumn();
						column.Name = "RATEPERUNIT";
						column.CommonID = "RatePerUnit";
						column.DataType = "I";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "1";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATEPERUNIT", column);

						// RATESTEP1
						column = new SchemaColumn();
						column.Name = "RATESTEP1";
						column.CommonID = "RateStep1";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATESTEP1", column);

						// RATESTEP10
						column = new SchemaColumn();
						column.Name = "RATESTEP10";
						column.CommonID = "RateStep10";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATESTEP10", column);

						// RATESTEP2
						column = new SchemaColumn();
						column.Name = "RATESTEP2";
						column.CommonID = "RateStep2";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATESTEP2", column);

						// RATESTEP3
						column = new SchemaColumn();
						column.Name = "RATESTEP3";
						column.CommonID = "RateStep3";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATESTEP3", column);

						// RATESTEP4
						column = new SchemaColumn();
						column.Name = "RATESTEP4";
						column.CommonID = "RateStep4";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATESTEP4", column);

						// RATESTEP5
						column = new SchemaColumn();
						column.Name = "RATESTEP5";
						column.CommonID = "RateStep5";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATESTEP5", column);

						// RATESTEP6
						column = new SchemaColumn();
						column.Name = "RATESTEP6";
						column.CommonID = "RateStep6";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATESTEP6", column);

						// RATESTEP7
						column = new SchemaColumn();
						column.Name = "RATESTEP7";
						column.CommonID = "RateStep7";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATESTEP7", column);

						// RATESTEP8
						column = new SchemaColumn();
						column.Name = "RATESTEP8";
						column.CommonID = "RateStep8";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATESTEP8", column);

						// RATESTEP9
						column = new SchemaColumn();
						column.Name = "RATESTEP9";
						column.CommonID = "RateStep9";
						column.DataType = "F";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("RATESTEP9", column);

						// RATETABLEDETAILKEY
						column = new SchemaColumn();
						column.Name = "RATETABLEDETAILKEY";
						column.CommonID = "RateTableDetailKey";
						column.DataType = "I";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "";
						column.HasCheckConstraint = false;
						column.Key = "PRIMARY";
						column.RefTable = "ZEQ_RATETABLEDETAIL";
						oTable.PrimaryKeyColl.Add("RATETABLEDETAILKEY");
						oTable.Columns.Add("RATETABLEDETAILKEY", column);

						// RATETABLESETUPKEY
						column = new SchemaColumn();
						column.Name = "RATETABLESETUPKEY";
						column.CommonID = "RateTableSetup";
						column.DataType = "I";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "1";
						column.HasCheckConstraint = false;
						column.FKey = "Resources.RateTable.RATETBL";
						column.FKeyAsCommonID = "Resources.RateTable.RateTableSetup";
						column.FKeyColName = "RATETBLKEY";
						oTable.Columns.Add("RATETABLESETUPKEY", column);

						// RATETYPE
						column = new SchemaColumn();
						column.Name = "RATETYPE";
						column.CommonID = "RateType";
						column.DataType = "I";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "1";
						column.HasCheckConstraint = true;
						oTable.Columns.Add("RATETYPE", column);

						// ROUNDUP
						column = new SchemaColumn();
						column.Name = "ROUNDUP";
						column.CommonID = "RoundUp";
						column.DataType = "V";
						column.ParentObject = oTable;
						column.Length = 1;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "N";
						column.HasCheckConstraint = true;
						oTable.Columns.Add("ROUNDUP", column);

						// SORTORDER
						column = new SchemaColumn();
						column.Name = "SORTORDER";
						column.CommonID = "SortOrder";
						column.DataType = "I";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("SORTORDER", column);

						// UOM
						column = new SchemaColumn();
						column.Name = "UOM";
						column.CommonID = "UOM";
						column.DataType = "V";
						column.ParentObject = oTable;
						column.Length = 20;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "Cubic Feet";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("UOM", column);

						// USEFORPRORATING
						column = new SchemaColumn();
						column.Name = "USEFORPRORATING";
						column.CommonID = "UseForProrating";
						column.DataType = "I";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "1";
						column.HasCheckConstraint = true;
						oTable.Columns.Add("USEFORPRORATING", column);

						// USEOVERAGE
						column = new SchemaColumn();
						column.Name = "USEOVERAGE";
						column.CommonID = "UseOverage";
						column.DataType = "V";
						column.ParentObject = oTable;
						column.Length = 1;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "N";
						column.HasCheckConstraint = true;
						oTable.Columns.Add("USEOVERAGE", column);

						// VALUE
						column = new SchemaColumn();
						column.Name = "VALUE";
						column.CommonID = "Value";
						column.DataType = "C";
						column.ParentObject = oTable;
						column.Length = 0;
						column.UseSearchOrder = 0;
						column.ShowSearchOrder = 0;
						column.DefaultValue = "0";
						column.HasCheckConstraint = false;
						oTable.Columns.Add("VALUE", column);

						// Mark the shared object as being loaded
						m_SchemaTable = oTable;
					} // end if (m_SchemaTable == null)
				} // end lock
			} // end if (m_SchemaTable == null)
			oTable = m_SchemaTable;

			return result;
		} // end RateTableDetailBase.GetSchemaTable

		public static string GetTableNameOfChildCollection(string sFKCommonID)
		{
			if (sFKCommonID.CompareTo("ChildDetails") == 0)
			{
				return "Resources.RateTable.RateTableDetail";
			}

			return null;
		} // end RateTableDetailBase.GetTableNameOfChildCollection
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			Result result = Result.Success;
			oTable = null;
			result = GetSchemaTable(out oTable);
			if (result.IsSuccess)
			{
				result = AppendParentClassColumnsToSchema(ref oTable);
			} // end if result.IsSuccess

			return result;
		} // end RateTableDetailBase.GetTheSchemaTable

		public override Result SetDataValue(string name, object value)
		{
			Result result = Result.Success;

			switch (name.ToUpper())
			{
				case "ADDBY": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is string)
					{
						if ((string)value != _rateTableDetailBaseData.ADDBY)
						{
							_rateTableDetailBaseData.SetDirty("ADDBY");
							_rateTableDetailBaseData.ADDBY = (string)value;
							InternalOnPropertyChanged("ADDBY", _rateTableDetailBaseData.ADDBY);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("ADDBY");
						else
							_rateTableDetailBaseData.SetNotNull("ADDBY");
					} // end if value is string
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "ADDDTTM": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is DateTime)
					{
						if ((DateTime)value != _rateTableDetailBaseData.ADDDTTM)
						{
							_rateTableDetailBaseData.SetDirty("ADDDTTM");
							_rateTableDetailBaseData.ADDDTTM = (DateTime)value;
							InternalOnPropertyChanged("ADDDTTM", _rateTableDetailBaseData.ADDDTTM);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("ADDDTTM");
						else
							_rateTableDetailBaseData.SetNotNull("ADDDTTM");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", Convert.ToString(value)));
					}
					break;
				case "BRANCHKEY": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is int)
					{
						if ((int)value != _rateTableDetailBaseData.BRANCHKEY)
						{
							_rateTableDetailBaseData.SetDirty("BRANCHKEY");
							_rateTableDetailBaseData.BRANCHKEY = (int)value;
							InternalOnPropertyChanged("BRANCHKEY", _rateTableDetailBaseData.BRANCHKEY);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("BRANCHKEY");
						else
							_rateTableDetailBaseData.SetNotNull("BRANCHKEY");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				case "CONVERSIONFACTOR": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.CONVERSIONFACTOR)
						{
							_rateTableDetailBaseData.SetDirty("CONVERSIONFACTOR");
							_rateTableDetailBaseData.CONVERSIONFACTOR = (double)value;
							InternalOnPropertyChanged("CONVERSIONFACTOR", _rateTableDetailBaseData.CONVERSIONFACTOR);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("CONVERSIONFACTOR");
						else
							_rateTableDetailBaseData.SetNotNull("CONVERSIONFACTOR");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "CYCLEDAYS": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is int)
					{
						if ((int)value != _rateTableDetailBaseData.CYCLEDAYS)
						{
							_rateTableDetailBaseData.SetDirty("CYCLEDAYS");
							_rateTableDetailBaseData.CYCLEDAYS = (int)value;
							InternalOnPropertyChanged("CYCLEDAYS", _rateTableDetailBaseData.CYCLEDAYS);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("CYCLEDAYS");
						else
							_rateTableDetailBaseData.SetNotNull("CYCLEDAYS");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				case "EFFECTIVEDATE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is DateTime)
					{
						if ((DateTime)value != _rateTableDetailBaseData.EFFECTIVEDATE)
						{
							_rateTableDetailBaseData.SetDirty("EFFECTIVEDATE");
							_rateTableDetailBaseData.EFFECTIVEDATE = (DateTime)value;
							InternalOnPropertyChanged("EFFECTIVEDATE", _rateTableDetailBaseData.EFFECTIVEDATE);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("EFFECTIVEDATE");
						else
							_rateTableDetailBaseData.SetNotNull("EFFECTIVEDATE");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", Convert.ToString(value)));
					}
					break;
				case "EFFECTIVETODATE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is DateTime)
					{
						if ((DateTime)value != _rateTableDetailBaseData.EFFECTIVETODATE)
						{
							_rateTableDetailBaseData.SetDirty("EFFECTIVETODATE");
							_rateTableDetailBaseData.EFFECTIVETODATE = (DateTime)value;
							InternalOnPropertyChanged("EFFECTIVETODATE", _rateTableDetailBaseData.EFFECTIVETODATE);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("EFFECTIVETODATE");
						else
							_rateTableDetailBaseData.SetNotNull("EFFECTIVETODATE");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", Convert.ToString(value)));
					}
					break;
				case "FINALCYCLEDAYS": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is int)
					{
						if ((int)value != _rateTableDetailBaseData.FINALCYCLEDAYS)
						{
							_rateTableDetailBaseData.SetDirty("FINALCYCLEDAYS");
							_rateTableDetailBaseData.FINALCYCLEDAYS = (int)value;
							InternalOnPropertyChanged("FINALCYCLEDAYS", _rateTableDetailBaseData.FINALCYCLEDAYS);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("FINALCYCLEDAYS");
						else
							_rateTableDetailBaseData.SetNotNull("FINALCYCLEDAYS");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				case "FORMULAKEY": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is int)
					{
						if ((int)value != _rateTableDetailBaseData.FORMULAKEY)
						{
							_rateTableDetailBaseData.SetDirty("FORMULAKEY");
							_rateTableDetailBaseData.FORMULAKEY = (int)value;
							InternalOnPropertyChanged("FORMULAKEY", _rateTableDetailBaseData.FORMULAKEY);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("FORMULAKEY");
						else
							_rateTableDetailBaseData.SetNotNull("FORMULAKEY");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				case "ISRATECHANGEPRORATIONDISABLED": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is string)
					{
						if ((string)value != _rateTableDetailBaseData.ISRATECHANGEPRORATIONDISABLED)
						{
							_rateTableDetailBaseData.SetDirty("ISRATECHANGEPRORATIONDISABLED");
							_rateTableDetailBaseData.ISRATECHANGEPRORATIONDISABLED = (string)value;
							InternalOnPropertyChanged("ISRATECHANGEPRORATIONDISABLED", _rateTableDetailBaseData.ISRATECHANGEPRORATIONDISABLED);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("ISRATECHANGEPRORATIONDISABLED");
						else
							_rateTableDetailBaseData.SetNotNull("ISRATECHANGEPRORATIONDISABLED");
					} // end if value is string
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "MAXIMUMCHARGE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is decimal)
					{
						if ((decimal)value != _rateTableDetailBaseData.MAXIMUMCHARGE)
						{
							_rateTableDetailBaseData.SetDirty("MAXIMUMCHARGE");
							_rateTableDetailBaseData.MAXIMUMCHARGE = Math.Round((decimal)value, 4);
							InternalOnPropertyChanged("MAXIMUMCHARGE", _rateTableDetailBaseData.MAXIMUMCHARGE);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("MAXIMUMCHARGE");
						else
							_rateTableDetailBaseData.SetNotNull("MAXIMUMCHARGE");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Decimal", Convert.ToString(value)));
					}
					break;
				case "MINIMUMCHARGE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is decimal)
					{
						if ((decimal)value != _rateTableDetailBaseData.MINIMUMCHARGE)
						{
							_rateTableDetailBaseData.SetDirty("MINIMUMCHARGE");
							_rateTableDetailBaseData.MINIMUMCHARGE = Math.Round((decimal)value, 4);
							InternalOnPropertyChanged("MINIMUMCHARGE", _rateTableDetailBaseData.MINIMUMCHARGE);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("MINIMUMCHARGE");
						else
							_rateTableDetailBaseData.SetNotNull("MINIMUMCHARGE");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Decimal", Convert.ToString(value)));
					}
					break;
				case "MODBY": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is string)
					{
						if ((string)value != _rateTableDetailBaseData.MODBY)
						{
							_rateTableDetailBaseData.SetDirty("MODBY");
							_rateTableDetailBaseData.MODBY = (string)value;
							InternalOnPropertyChanged("MODBY", _rateTableDetailBaseData.MODBY);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("MODBY");
						else
							_rateTableDetailBaseData.SetNotNull("MODBY");
					} // end if value is string
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "MODDTTM": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is DateTime)
					{
						if ((DateTime)value != _rateTableDetailBaseData.MODDTTM)
						{
							_rateTableDetailBaseData.SetDirty("MODDTTM");
							_rateTableDetailBaseData.MODDTTM = (DateTime)value;
							InternalOnPropertyChanged("MODDTTM", _rateTableDetailBaseData.MODDTTM);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("MODDTTM");
						else
							_rateTableDetailBaseData.SetNotNull("MODDTTM");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", Convert.ToString(value)));
					}
					break;
				case "MONIKER": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is string)
					{
						if ((string)value != _rateTableDetailBaseData.MONIKER)
						{
							_rateTableDetailBaseData.SetDirty("MONIKER");
							_rateTableDetailBaseData.MONIKER = (string)value;
							InternalOnPropertyChanged("MONIKER", _rateTableDetailBaseData.MONIKER);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("MONIKER");
						else
							_rateTableDetailBaseData.SetNotNull("MONIKER");
					} // end if value is string
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "NODENAME": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is string)
					{
						if ((string)value != _rateTableDetailBaseData.NODENAME)
						{
							_rateTableDetailBaseData.SetDirty("NODENAME");
							_rateTableDetailBaseData.NODENAME = (string)value;
							InternalOnPropertyChanged("NODENAME", _rateTableDetailBaseData.NODENAME);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("NODENAME");
						else
							_rateTableDetailBaseData.SetNotNull("NODENAME");
					} // end if value is string
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "NODESOURCE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is string)
					{
						if ((string)value != _rateTableDetailBaseData.NODESOURCE)
						{
							_rateTableDetailBaseData.SetDirty("NODESOURCE");
							_rateTableDetailBaseData.NODESOURCE = (string)value;
							InternalOnPropertyChanged("NODESOURCE", _rateTableDetailBaseData.NODESOURCE);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("NODESOURCE");
						else
							_rateTableDetailBaseData.SetNotNull("NODESOURCE");
					} // end if value is string
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "NUMBEROFSTEPS": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is int)
					{
						if ((int)value != _rateTableDetailBaseData.NUMBEROFSTEPS)
						{
							_rateTableDetailBaseData.SetDirty("NUMBEROFSTEPS");
							_rateTableDetailBaseData.NUMBEROFSTEPS = (int)value;
							InternalOnPropertyChanged("NUMBEROFSTEPS", _rateTableDetailBaseData.NUMBEROFSTEPS);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("NUMBEROFSTEPS");
						else
							_rateTableDetailBaseData.SetNotNull("NUMBEROFSTEPS");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				// ParentValue is an enum
				case "PARENTVALUE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is RateDetailParentValue)
					{
						SetProperty("ParentValue", value);
						break; // from switch
					}
					if (value is int)
					{
						if ((int)value != _rateTableDetailBaseData.PARENTVALUE)
						{
							_rateTableDetailBaseData.SetDirty("PARENTVALUE");
							_rateTableDetailBaseData.PARENTVALUE = (int)value;
							InternalOnPropertyChanged("PARENTVALUE", _rateTableDetailBaseData.PARENTVALUE);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("PARENTVALUE");
						else
							_rateTableDetailBaseData.SetNotNull("PARENTVALUE");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				case "PRORATEBASEFLAG": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is string)
					{
						if ((string)value != _rateTableDetailBaseData.PRORATEBASEFLAG)
						{
							_rateTableDetailBaseData.SetDirty("PRORATEBASEFLAG");
							_rateTableDetailBaseData.PRORATEBASEFLAG = (string)value;
							InternalOnPropertyChanged("PRORATEBASEFLAG", _rateTableDetailBaseData.PRORATEBASEFLAG);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("PRORATEBASEFLAG");
						else
							_rateTableDetailBaseData.SetNotNull("PRORATEBASEFLAG");
					} // end if value is string
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "PRORATECYCLEBILLS": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is string)
					{
						if ((string)value != _rateTableDetailBaseData.PRORATECYCLEBILLS)
						{
							_rateTableDetailBaseData.SetDirty("PRORATECYCLEBILLS");
							_rateTableDetailBaseData.PRORATECYCLEBILLS = (string)value;
							InternalOnPropertyChanged("PRORATECYCLEBILLS", _rateTableDetailBaseData.PRORATECYCLEBILLS);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("PRORATECYCLEBILLS");
						else
							_rateTableDetailBaseData.SetNotNull("PRORATECYCLEBILLS");
					} // end if value is string
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "PRORATESTEPSFLAG": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is string)
					{
						if ((string)value != _rateTableDetailBaseData.PRORATESTEPSFLAG)
						{
							_rateTableDetailBaseData.SetDirty("PRORATESTEPSFLAG");
							_rateTableDetailBaseData.PRORATESTEPSFLAG = (string)value;
							InternalOnPropertyChanged("PRORATESTEPSFLAG", _rateTableDetailBaseData.PRORATESTEPSFLAG);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("PRORATESTEPSFLAG");
						else
							_rateTableDetailBaseData.SetNotNull("PRORATESTEPSFLAG");
					} // end if value is string
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "RANGEVALUE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is string)
					{
						if ((string)value != _rateTableDetailBaseData.RANGEVALUE)
						{
							_rateTableDetailBaseData.SetDirty("RANGEVALUE");
							_rateTableDetailBaseData.RANGEVALUE = (string)value;
							InternalOnPropertyChanged("RANGEVALUE", _rateTableDetailBaseData.RANGEVALUE);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RANGEVALUE");
						else
							_rateTableDetailBaseData.SetNotNull("RANGEVALUE");
					} // end if value is string
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "RATEFORSTEP1": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATEFORSTEP1)
						{
							_rateTableDetailBaseData.SetDirty("RATEFORSTEP1");
							_rateTableDetailBaseData.RATEFORSTEP1 = (double)value;
							InternalOnPropertyChanged("RATEFORSTEP1", _rateTableDetailBaseData.RATEFORSTEP1);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATEFORSTEP1");
						else
							_rateTableDetailBaseData.SetNotNull("RATEFORSTEP1");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATEFORSTEP10": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATEFORSTEP10)
						{
							_rateTableDetailBaseData.SetDirty("RATEFORSTEP10");
							_rateTableDetailBaseData.RATEFORSTEP10 = (double)value;
							InternalOnPropertyChanged("RATEFORSTEP10", _rateTableDetailBaseData.RATEFORSTEP10);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATEFORSTEP10");
						else
							_rateTableDetailBaseData.SetNotNull("RATEFORSTEP10");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATEFORSTEP2": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATEFORSTEP2)
						{
							_rateTableDetailBaseData.SetDirty("RATEFORSTEP2");
							_rateTableDetailBaseData.RATEFORSTEP2 = (double)value;
							InternalOnPropertyChanged("RATEFORSTEP2", _rateTableDetailBaseData.RATEFORSTEP2);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATEFORSTEP2");
						else
							_rateTableDetailBaseData.SetNotNull("RATEFORSTEP2");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATEFORSTEP3": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATEFORSTEP3)
						{
							_rateTableDetailBaseData.SetDirty("RATEFORSTEP3");
							_rateTableDetailBaseData.RATEFORSTEP3 = (double)value;
							InternalOnPropertyChanged("RATEFORSTEP3", _rateTableDetailBaseData.RATEFORSTEP3);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATEFORSTEP3");
						else
							_rateTableDetailBaseData.SetNotNull("RATEFORSTEP3");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATEFORSTEP4": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATEFORSTEP4)
						{
							_rateTableDetailBaseData.SetDirty("RATEFORSTEP4");
							_rateTableDetailBaseData.RATEFORSTEP4 = (double)value;
							InternalOnPropertyChanged("RATEFORSTEP4", _rateTableDetailBaseData.RATEFORSTEP4);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATEFORSTEP4");
						else
							_rateTableDetailBaseData.SetNotNull("RATEFORSTEP4");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATEFORSTEP5": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATEFORSTEP5)
						{
							_rateTableDetailBaseData.SetDirty("RATEFORSTEP5");
							_rateTableDetailBaseData.RATEFORSTEP5 = (double)value;
							InternalOnPropertyChanged("RATEFORSTEP5", _rateTableDetailBaseData.RATEFORSTEP5);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATEFORSTEP5");
						else
							_rateTableDetailBaseData.SetNotNull("RATEFORSTEP5");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATEFORSTEP6": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATEFORSTEP6)
						{
							_rateTableDetailBaseData.SetDirty("RATEFORSTEP6");
							_rateTableDetailBaseData.RATEFORSTEP6 = (double)value;
							InternalOnPropertyChanged("RATEFORSTEP6", _rateTableDetailBaseData.RATEFORSTEP6);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATEFORSTEP6");
						else
							_rateTableDetailBaseData.SetNotNull("RATEFORSTEP6");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATEFORSTEP7": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATEFORSTEP7)
						{
							_rateTableDetailBaseData.SetDirty("RATEFORSTEP7");
							_rateTableDetailBaseData.RATEFORSTEP7 = (double)value;
							InternalOnPropertyChanged("RATEFORSTEP7", _rateTableDetailBaseData.RATEFORSTEP7);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATEFORSTEP7");
						else
							_rateTableDetailBaseData.SetNotNull("RATEFORSTEP7");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATEFORSTEP8": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATEFORSTEP8)
						{
							_rateTableDetailBaseData.SetDirty("RATEFORSTEP8");
							_rateTableDetailBaseData.RATEFORSTEP8 = (double)value;
							InternalOnPropertyChanged("RATEFORSTEP8", _rateTableDetailBaseData.RATEFORSTEP8);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATEFORSTEP8");
						else
							_rateTableDetailBaseData.SetNotNull("RATEFORSTEP8");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATEFORSTEP9": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATEFORSTEP9)
						{
							_rateTableDetailBaseData.SetDirty("RATEFORSTEP9");
							_rateTableDetailBaseData.RATEFORSTEP9 = (double)value;
							InternalOnPropertyChanged("RATEFORSTEP9", _rateTableDetailBaseData.RATEFORSTEP9);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATEFORSTEP9");
						else
							_rateTableDetailBaseData.SetNotNull("RATEFORSTEP9");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATEPERUNIT": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is int)
					{
						if ((int)value != _rateTableDetailBaseData.RATEPERUNIT)
						{
							_rateTableDetailBaseData.SetDirty("RATEPERUNIT");
							_rateTableDetailBaseData.RATEPERUNIT = (int)value;
							InternalOnPropertyChanged("RATEPERUNIT", _rateTableDetailBaseData.RATEPERUNIT);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATEPERUNIT");
						else
							_rateTableDetailBaseData.SetNotNull("RATEPERUNIT");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				case "RATESTEP1": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATESTEP1)
						{
							_rateTableDetailBaseData.SetDirty("RATESTEP1");
							_rateTableDetailBaseData.RATESTEP1 = (double)value;
							InternalOnPropertyChanged("RATESTEP1", _rateTableDetailBaseData.RATESTEP1);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATESTEP1");
						else
							_rateTableDetailBaseData.SetNotNull("RATESTEP1");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATESTEP10": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATESTEP10)
						{
							_rateTableDetailBaseData.SetDirty("RATESTEP10");
							_rateTableDetailBaseData.RATESTEP10 = (double)value;
							InternalOnPropertyChanged("RATESTEP10", _rateTableDetailBaseData.RATESTEP10);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATESTEP10");
						else
							_rateTableDetailBaseData.SetNotNull("RATESTEP10");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATESTEP2": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATESTEP2)
						{
							_rateTableDetailBaseData.SetDirty("RATESTEP2");
							_rateTableDetailBaseData.RATESTEP2 = (double)value;
							InternalOnPropertyChanged("RATESTEP2", _rateTableDetailBaseData.RATESTEP2);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATESTEP2");
						else
							_rateTableDetailBaseData.SetNotNull("RATESTEP2");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATESTEP3": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATESTEP3)
						{
							_rateTableDetailBaseData.SetDirty("RATESTEP3");
							_rateTableDetailBaseData.RATESTEP3 = (double)value;
							InternalOnPropertyChanged("RATESTEP3", _rateTableDetailBaseData.RATESTEP3);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATESTEP3");
						else
							_rateTableDetailBaseData.SetNotNull("RATESTEP3");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATESTEP4": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATESTEP4)
						{
							_rateTableDetailBaseData.SetDirty("RATESTEP4");
							_rateTableDetailBaseData.RATESTEP4 = (double)value;
							InternalOnPropertyChanged("RATESTEP4", _rateTableDetailBaseData.RATESTEP4);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATESTEP4");
						else
							_rateTableDetailBaseData.SetNotNull("RATESTEP4");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATESTEP5": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATESTEP5)
						{
							_rateTableDetailBaseData.SetDirty("RATESTEP5");
							_rateTableDetailBaseData.RATESTEP5 = (double)value;
							InternalOnPropertyChanged("RATESTEP5", _rateTableDetailBaseData.RATESTEP5);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATESTEP5");
						else
							_rateTableDetailBaseData.SetNotNull("RATESTEP5");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATESTEP6": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATESTEP6)
						{
							_rateTableDetailBaseData.SetDirty("RATESTEP6");
							_rateTableDetailBaseData.RATESTEP6 = (double)value;
							InternalOnPropertyChanged("RATESTEP6", _rateTableDetailBaseData.RATESTEP6);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATESTEP6");
						else
							_rateTableDetailBaseData.SetNotNull("RATESTEP6");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATESTEP7": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATESTEP7)
						{
							_rateTableDetailBaseData.SetDirty("RATESTEP7");
							_rateTableDetailBaseData.RATESTEP7 = (double)value;
							InternalOnPropertyChanged("RATESTEP7", _rateTableDetailBaseData.RATESTEP7);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATESTEP7");
						else
							_rateTableDetailBaseData.SetNotNull("RATESTEP7");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATESTEP8": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATESTEP8)
						{
							_rateTableDetailBaseData.SetDirty("RATESTEP8");
							_rateTableDetailBaseData.RATESTEP8 = (double)value;
							InternalOnPropertyChanged("RATESTEP8", _rateTableDetailBaseData.RATESTEP8);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATESTEP8");
						else
							_rateTableDetailBaseData.SetNotNull("RATESTEP8");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATESTEP9": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is double)
					{
						if ((double)value != _rateTableDetailBaseData.RATESTEP9)
						{
							_rateTableDetailBaseData.SetDirty("RATESTEP9");
							_rateTableDetailBaseData.RATESTEP9 = (double)value;
							InternalOnPropertyChanged("RATESTEP9", _rateTableDetailBaseData.RATESTEP9);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATESTEP9");
						else
							_rateTableDetailBaseData.SetNotNull("RATESTEP9");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Double", Convert.ToString(value)));
					}
					break;
				case "RATETABLEDETAILKEY": 
					if (value is int)
					{
						if ((int)value != _rateTableDetailBaseData.RATETABLEDETAILKEY)
						{
							_rateTableDetailBaseData.SetDirty("RATETABLEDETAILKEY");
							IsValid = false;
							IsLoaded = false;
							_rateTableDetailBaseData.RATETABLEDETAILKEY = (int)value;
							NotifyParent();
							InternalOnPropertyChanged("RATETABLEDETAILKEY", _rateTableDetailBaseData.RATETABLEDETAILKEY);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATETABLEDETAILKEY");
						else
							_rateTableDetailBaseData.SetNotNull("RATETABLEDETAILKEY");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				case "RATETABLESETUPKEY": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is int)
					{
						if ((int)value != _rateTableDetailBaseData.RATETABLESETUPKEY)
						{
							_rateTableDetailBaseData.SetDirty("RATETABLESETUPKEY");
							_rateTableDetailBaseData.RATETABLESETUPKEY = (int)value;
							InternalOnPropertyChanged("RATETABLESETUPKEY", _rateTableDetailBaseData.RATETABLESETUPKEY);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATETABLESETUPKEY");
						else
							_rateTableDetailBaseData.SetNotNull("RATETABLESETUPKEY");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				// RateType is an enum
				case "RATETYPE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is RateTableRateType)
					{
						SetProperty("RateType", value);
						break; // from switch
					}
					if (value is int)
					{
						if ((int)value != _rateTableDetailBaseData.RATETYPE)
						{
							_rateTableDetailBaseData.SetDirty("RATETYPE");
							_rateTableDetailBaseData.RATETYPE = (int)value;
							InternalOnPropertyChanged("RATETYPE", _rateTableDetailBaseData.RATETYPE);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RATETYPE");
						else
							_rateTableDetailBaseData.SetNotNull("RATETYPE");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				case "RECURRINGFLAG": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is string)
					{
						if ((string)value != _rateTableDetailBaseData.RECURRINGFLAG)
						{
							_rateTableDetailBaseData.SetDirty("RECURRINGFLAG");
							_rateTableDetailBaseData.RECURRINGFLAG = (string)value;
							InternalOnPropertyChanged("RECURRINGFLAG", _rateTableDetailBaseData.RECURRINGFLAG);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("RECURRINGFLAG");
						else
							_rateTableDetailBaseData.SetNotNull("RECURRINGFLAG");
					} // end if value is string
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "ROUNDPRORATESTEPS": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is string)
					{
						if ((string)value != _rateTableDetailBaseData.ROUNDPRORATESTEPS)
						{
							_rateTableDetailBaseData.SetDirty("ROUNDPRORATESTEPS");
							_rateTableDetailBaseData.ROUNDPRORATESTEPS = (string)value;
							InternalOnPropertyChanged("ROUNDPRORATESTEPS", _rateTableDetailBaseData.ROUNDPRORATESTEPS);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("ROUNDPRORATESTEPS");
						else
							_rateTableDetailBaseData.SetNotNull("ROUNDPRORATESTEPS");
					} // end if value is string
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "ROUNDUP": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is string)
					{
						if ((string)value != _rateTableDetailBaseData.ROUNDUP)
						{
							_rateTableDetailBaseData.SetDirty("ROUNDUP");
							_rateTableDetailBaseData.ROUNDUP = (string)value;
							InternalOnPropertyChanged("ROUNDUP", _rateTableDetailBaseData.ROUNDUP);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("ROUNDUP");
						else
							_rateTableDetailBaseData.SetNotNull("ROUNDUP");
					} // end if value is string
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "SORTORDER": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is int)
					{
						if ((int)value != _rateTableDetailBaseData.SORTORDER)
						{
							_rateTableDetailBaseData.SetDirty("SORTORDER");
							_rateTableDetailBaseData.SORTORDER = (int)value;
							InternalOnPropertyChanged("SORTORDER", _rateTableDetailBaseData.SORTORDER);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("SORTORDER");
						else
							_rateTableDetailBaseData.SetNotNull("SORTORDER");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				case "UOM": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is string)
					{
						if ((string)value != _rateTableDetailBaseData.UOM)
						{
							_rateTableDetailBaseData.SetDirty("UOM");
							_rateTableDetailBaseData.UOM = (string)value;
							InternalOnPropertyChanged("UOM", _rateTableDetailBaseData.UOM);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("UOM");
						else
							_rateTableDetailBaseData.SetNotNull("UOM");
					} // end if value is string
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				// UseForProrating is an enum
				case "USEFORPRORATING": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is UseForProrating)
					{
						SetProperty("UseForProrating", value);
						break; // from switch
					}
					if (value is int)
					{
						if ((int)value != _rateTableDetailBaseData.USEFORPRORATING)
						{
							_rateTableDetailBaseData.SetDirty("USEFORPRORATING");
							_rateTableDetailBaseData.USEFORPRORATING = (int)value;
							InternalOnPropertyChanged("USEFORPRORATING", _rateTableDetailBaseData.USEFORPRORATING);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("USEFORPRORATING");
						else
							_rateTableDetailBaseData.SetNotNull("USEFORPRORATING");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				case "USEOVERAGE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is string)
					{
						if ((string)value != _rateTableDetailBaseData.USEOVERAGE)
						{
							_rateTableDetailBaseData.SetDirty("USEOVERAGE");
							_rateTableDetailBaseData.USEOVERAGE = (string)value;
							InternalOnPropertyChanged("USEOVERAGE", _rateTableDetailBaseData.USEOVERAGE);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("USEOVERAGE");
						else
							_rateTableDetailBaseData.SetNotNull("USEOVERAGE");
					} // end if value is string
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "VALUE": 
					if (CanAutoLoad(name))
						LoadByKey();
					
					if (value is decimal)
					{
						if ((decimal)value != _rateTableDetailBaseData.VALUE)
						{
							_rateTableDetailBaseData.SetDirty("VALUE");
							_rateTableDetailBaseData.VALUE = Math.Round((decimal)value, 4);
							InternalOnPropertyChanged("VALUE", _rateTableDetailBaseData.VALUE);
						} // end if record not the same as property
						if (IsEmptyValue(value))
							_rateTableDetailBaseData.SetNull("VALUE");
						else
							_rateTableDetailBaseData.SetNotNull("VALUE");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Decimal", Convert.ToString(value)));
					}
					break;
				default: 
					result = base.SetDataValue(name, value);
					break;
			} // end switch

			return result;
		} // end RateTableDetailBase.SetDataValue

		public override void SetDefaultValues()
		{
			_rateTableDetailBaseData.ADDBY = NullDefault.StringDefault;
			_rateTableDetailBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_rateTableDetailBaseData.BRANCHKEY = NullDefault.IntDefault;
			_rateTableDetailBaseData.CONVERSIONFACTOR = 1;
			_rateTableDetailBaseData.CYCLEDAYS = 0;
			_rateTableDetailBaseData.EFFECTIVEDATE = NullDefault.DateTimeDefault;
			_rateTableDetailBaseData.EFFECTIVETODATE = NullDefault.DateTimeDefault;
			_rateTableDetailBaseData.FINALCYCLEDAYS = 0;
			_rateTableDetailBaseData.FORMULAKEY = NullDefault.IntDefault;
			_rateTableDetailBaseData.ISRATECHANGEPRORATIONDISABLED = "N";
			_rateTableDetailBaseData.MAXIMUMCHARGE = 0;
			_rateTableDetailBaseData.MINIMUMCHARGE = 0;
			_rateTableDetailBaseData.MODBY = NullDefault.StringDefault;
			_rateTableDetailBaseData.MODDTTM = NullDefault.DateTimeDefault;
			_rateTableDetailBaseData.MONIKER = NullDefault.StringDefault;
			_rateTableDetailBaseData.NODENAME = NullDefault.StringDefault;
			_rateTableDetailBaseData.NODESOURCE = "RateTableDetail";
			_rateTableDetailBaseData.NUMBEROFSTEPS = 1;
			_rateTableDetailBaseData.PARENTVALUE = 1;
			_rateTableDetailBaseData.PRORATEBASEFLAG = "N";
			_rateTableDetailBaseData.PRORATECYCLEBILLS = "N";
			_rateTableDetailBaseData.PRORATESTEPSFLAG = "N";
			_rateTableDetailBaseData.RANGEVALUE = "N";
			_rateTableDetailBaseData.RATEFORSTEP1 = 0;
			_rateTableDetailBaseData.RATEFORSTEP10 = 0;
			_rateTableDetailBaseData.RATEFORSTEP2 = 0;
			_rateTableDetailBaseData.RATEFORSTEP3 = 0;
			_rateTableDetailBaseData.RATEFORSTEP4 = 0;
			_rateTableDetailBaseData.RATEFORSTEP5 = 0;
			_rateTableDetailBaseData.RATEFORSTEP6 = 0;
			_rateTableDetailBaseData.RATEFORSTEP7 = 0;
			_rateTableDetailBaseData.RATEFORSTEP8 = 0;
			_rateTableDetailBaseData.RATEFORSTEP9 = 0;
			_rateTableDetailBaseData.RATEPERUNIT = 1;
			_rateTableDetailBaseData.RATESTEP1 = 0;
			_rateTableDetailBaseData.RATESTEP10 = 0;
			_rateTableDetailBaseData.RATESTEP2 = 0;
			_rateTableDetailBaseData.RATESTEP3 = 0;
			_rateTableDetailBaseData.RATESTEP4 = 0;
			_rateTableDetailBaseData.RATESTEP5 = 0;
			_rateTableDetailBaseData.RATESTEP6 = 0;
			_rateTableDetailBaseData.RATESTEP7 = 0;
			_rateTableDetailBaseData.RATESTEP8 = 0;
			_rateTableDetailBaseData.RATESTEP9 = 0;
			_rateTableDetailBaseData.RATETABLEDETAILKEY = NullDefault.IntDefault;
			_rateTableDetailBaseData.RATETABLESETUPKEY = NullDefault.IntDefault;
			_rateTableDetailBaseData.RATETYPE = 1;
			_rateTableDetailBaseData.RECURRINGFLAG = "N";
			_rateTableDetailBaseData.ROUNDPRORATESTEPS = "Y";
			_rateTableDetailBaseData.ROUNDUP = "N";
			_rateTableDetailBaseData.SORTORDER = 0;
			_rateTableDetailBaseData.UOM = "Cubic Feet";
			_rateTableDetailBaseData.USEFORPRORATING = 1;
			_rateTableDetailBaseData.USEOVERAGE = "N";
			_rateTableDetailBaseData.VALUE = 0;
			base.SetDefaultValues();
		} // end RateTableDetailBase.SetDefaultValues
		#endregion
	} // end class RateTableDetailBase
} // end namespace Welririx.Resources.RateTable
