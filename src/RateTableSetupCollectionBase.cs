using System;
using System.Data;
using System.Data.Common;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Schema;
using System.Xml.Serialization;
using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Logging;

namespace Welririx.Resources.RateTable
{
	/// <summary>
	/// Summary description for RateTableSetupCollectionBase.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public class RateTableSetupCollectionBase : ComponentCollection, IRateTableSetupCollectionBase
	{
		// Component Collection variable
		private  RateTableSetupBase.RateTableSetupBaseData _rateTableSetupBaseData = new RateTableSetupBase.RateTableSetupBaseData();

		/// <summary>
		/// Standard Constructor
		/// </summary>
		public RateTableSetupCollectionBase()
		{
			m_sTableName = "RATETBL";
			this.KeyColumns.Add(new DBRef(m_sTableName,"RATETBLKEY"));
			this.IDColumns.Add(new DBRef(m_sTableName,"EFFDATE"));
			this.IDColumns.Add(new DBRef(m_sTableName,"RATECODEKEY"));

			this.ParentLinkages.Add(new DBParentLinkage("RATECODEKEY", "RATECODEKEY", "RATECODE"));

			SetDefaultValues();
		}
		/// <summary>
		/// Serializable Constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public RateTableSetupCollectionBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "RATETBL";
			this.KeyColumns.Add(new DBRef(m_sTableName,"RATETBLKEY"));
			this.IDColumns.Add(new DBRef(m_sTableName,"EFFDATE"));
			this.IDColumns.Add(new DBRef(m_sTableName,"RATECODEKEY"));

			this.ParentLinkages.Add(new DBParentLinkage("RATECODEKEY", "RATECODEKEY", "RATECODE"));

			SetDefaultValues();
		}

		/// <summary>
		/// Access to the ChildComponent Moniker.  Provides the 
		/// necessary information for a ComponentCollection to 
		/// build new ChildComponents upon Load and Refresh 
		/// </summary>
		/// <value></value>
		protected override string ChildMoniker
		{
			get
			{
				return "Welririx.Resources.RateTable.RateTableSetup";
			}
		}

		public virtual int Formula
		{
			get
			{
				if (base.CanAutoLoad("FORMULA"))
					LoadByKey();
				return _rateTableSetupBaseData.FORMULA;
			}
			set
			{
				if (base.CanAutoLoad("FORMULA"))
					LoadByKey();

				bool raisePropertyChangedEvent = false;
				if (_rateTableSetupBaseData.FORMULA != value)
				{
					_rateTableSetupBaseData.SetDirty("FORMULA");
					raisePropertyChangedEvent = true;
				}

				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableSetupBaseData.SetNull("FORMULA");
					_rateTableSetupBaseData.FORMULA = NullDefault.IntDefault;
				}
				else
				{
					_rateTableSetupBaseData.SetNotNull("FORMULA");
					_rateTableSetupBaseData.FORMULA = value;
				}


                if (raisePropertyChangedEvent)
                {
				    // Raise the OnPropertyChanged Event
				    base.InternalOnPropertyChanged("FORMULA", _rateTableSetupBaseData.FORMULA);
                }
						
			}
		}

		public virtual int RateCode
		{

			get
			{
				if (base.CanAutoLoad("RATECODEKEY"))
					LoadByKey();
				return _rateTableSetupBaseData.RATECODEKEY;
			}
			set
			{
				if (base.CanAutoLoad("RATECODEKEY"))
					LoadByKey();

				bool raisePropertyChangedEvent = false;
				if (_rateTableSetupBaseData.RATECODEKEY != value)
				{
					_rateTableSetupBaseData.SetDirty("RATECODEKEY");
					raisePropertyChangedEvent = true;
					IsValid = false;
					if (Welririx.Core.Business.Component.IsEmptyValue(value))
						this.RateTableSetupKey = NullDefault.IntDefault; 
				}
				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableSetupBaseData.SetNull("RATECODEKEY");
					_rateTableSetupBaseData.RATECODEKEY = NullDefault.IntDefault;
				}
				else
				{
					_rateTableSetupBaseData.SetNotNull("RATECODEKEY");
					_rateTableSetupBaseData.RATECODEKEY = value;
				}


                if (raisePropertyChangedEvent)
                {
				    // Raise the OnPropertyChanged Event
				    base.InternalOnPropertyChanged("RATECODEKEY", _rateTableSetupBaseData.RATECODEKEY);
                }
						
			}
		}

		public virtual int RateTableSetupKey
		{

			get
			{
				return _rateTableSetupBaseData.RATETBLKEY;
			}
			set
			{
                bool bDoNotify = false;
				bool raisePropertyChangedEvent = false;
				if (_rateTableSetupBaseData.RATETBLKEY != value)
				{
					_rateTableSetupBaseData.SetDirty("RATETBLKEY");
					raisePropertyChangedEvent = true;
					IsValid = false;  
					IsLoaded = false;
                    bDoNotify = true;
				}
				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_rateTableSetupBaseData.SetNull("RATETBLKEY");
					_rateTableSetupBaseData.RATETBLKEY = NullDefault.IntDefault;
				}
				else
				{
					_rateTableSetupBaseData.SetNotNull("RATETBLKEY");
					_rateTableSetupBaseData.RATETBLKEY = value;
				}

                if (bDoNotify == true)
                    NotifyParent();

                if (raisePropertyChangedEvent)
                {
				    // Raise the OnPropertyChanged Event
				    base.InternalOnPropertyChanged("RATETBLKEY", _rateTableSetupBaseData.RATETBLKEY);
                }
						
			}
		}
		#region IComponent Methods and Properties
		/// <summary>
		/// If there is a system license prefix for this component,
		/// it will be available here.  NOTE: If there is a 
		/// system license prefix, all of the keys for this component
		/// are expected to be prefaced with the prefix.
		/// 
		/// If this value is null or missing, assumption is that 
		/// all that is required for Security permission is column-
		/// based security.
		/// 
		/// Example: FN (for Finance)
		/// </summary>
		public override string SystemLicense
		{
			get
			{
				return "";
			}
		}

		/// <summary>
		/// Provides access to the underlying ComponentData object
		/// for this component
		/// </summary>
		[ClientVisibility(ClientVisibility.VisibilityLevel.InternalVisibility)]
		public override IComponentData UnderlyingDataStore
		{
			get
			{
				return _rateTableSetupBaseData;
			}
		}

		/// <summary>
		/// Gets the value of a data element from the component
		/// </summary>
		/// <param name="name">the data element name to set</param>
		/// <returns>its value (use stingbased indexer instead)</returns>
		public override object GetDataValue(string name)
		{
			object _result = null;

			switch (name.ToUpper())
			{
				case "FORMULA" :
					if (base.CanAutoLoad(name))
						this.LoadByKey();
					_result = _rateTableSetupBaseData.FORMULA;
					break;
				case "RATECODEKEY" :
					if (base.CanAutoLoad(name))
						this.LoadByKey();
					_result = _rateTableSetupBaseData.RATECODEKEY;
					break;
				case "RATETBLKEY" :
					_result = _rateTableSetupBaseData.RATETBLKEY;
					break;
				default:
					_result = base.GetDataValue(name);
					break;
			}
			return _result;
		}

		/// <summary>
		/// Provides access to the Schema Table for this component
		/// which contains information about the column widths
		/// and data types for the fields on this component
		/// </summary>
		/// <param name="oTable">returned DataTable</param>
		/// <returns>result of the operation</returns>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			return RateTableSetupBase.GetSchemaTable(out oTable);
		}

		/// <summary>
		/// Provides access to the Schema Table for this component
		/// which contains information about the column widths
		/// and data types for the fields on this component
		/// </summary>
		/// <param name="oTable">returned DataTable</param>
		/// <returns>result of the operation</returns>
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			oTable = null;
			return RateTableSetupBase.GetSchemaTable(out oTable);
		}

		/// <summary>
		/// Sets the value of the data element in the component
		/// </summary>
		/// <param name="name">the data element name to set</param>
		/// <param name="value">value to set it to (use stringbased version instead)</param>
		/// <returns>result of the operation (use the stringbased indexer instead)</returns>
		public override Result SetDataValue(string name, object value)
		{
			Result _result = Result.Success;

			switch (name.ToUpper())
			{
				case "FORMULA" :
					if (base.CanAutoLoad(name))
						this.LoadByKey();
					if (value is int)
					{
						if ((int) value != _rateTableSetupBaseData.FORMULA)
						{
							_rateTableSetupBaseData.SetDirty("FORMULA");
							_rateTableSetupBaseData.FORMULA = (int) value;
							// Raise the OnPropertyChanged Event
							base.InternalOnPropertyChanged("FORMULA", _rateTableSetupBaseData.FORMULA);
						}
						if (Welririx.Core.Business.Component.IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("FORMULA");
						else
							_rateTableSetupBaseData.SetNotNull("FORMULA");
					}
					else
						_result = new Result(28011L, ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.Int32", Convert.ToString(value)}));
					break;
				case "RATECODEKEY" :
					if (base.CanAutoLoad(name))
						this.LoadByKey();
					if (value is int)
					{
						if ((int) value != _rateTableSetupBaseData.RATECODEKEY)
						{
							_rateTableSetupBaseData.SetDirty("RATECODEKEY");
							IsValid = false;
							_rateTableSetupBaseData.RATECODEKEY = (int) value;
							// Raise the OnPropertyChanged Event
							base.InternalOnPropertyChanged("RATECODEKEY", _rateTableSetupBaseData.RATECODEKEY);
                            if (Welririx.Core.Business.Component.IsEmptyValue(value))
                                this.SetDataValue("RATETBLKEY", NullDefault.IntDefault);
						}
						if (Welririx.Core.Business.Component.IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("RATECODEKEY");
						else
							_rateTableSetupBaseData.SetNotNull("RATECODEKEY");
					}
					else
						_result = new Result(28011L, ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.Int32", Convert.ToString(value)}));
					break;
				case "RATETBLKEY" :
					if (value is int)
					{
						if ((int) value != _rateTableSetupBaseData.RATETBLKEY)
						{
							_rateTableSetupBaseData.SetDirty("RATETBLKEY");
							IsValid = false;
							IsLoaded = false;
							_rateTableSetupBaseData.RATETBLKEY = (int) value;
							NotifyParent();
							// Raise the OnPropertyChanged Event
							base.InternalOnPropertyChanged("RATETBLKEY", _rateTableSetupBaseData.RATETBLKEY);
						}
						if (Welririx.Core.Business.Component.IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("RATETBLKEY");
						else
							_rateTableSetupBaseData.SetNotNull("RATETBLKEY");
					}
					else
						_result = new Result(28011L, ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.Int32", Convert.ToString(value)}));
					break;
				default:
					_result = base.SetDataValue(name, value);
					break;
			}

			return _result;
		}

		/// <summary>
		/// Method to be overridden to set the default values for the updateable fields of this component
		/// </summary>
		public override void SetDefaultValues()
		{
			_rateTableSetupBaseData.ADDBY = NullDefault.StringDefault;
			_rateTableSetupBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_rateTableSetupBaseData.CYCLEDAYS = 0;
			_rateTableSetupBaseData.EFFDATE = NullDefault.DateTimeDefault;
			_rateTableSetupBaseData.FINALCYCLEDAYS = 0;
			_rateTableSetupBaseData.FORMULA = NullDefault.IntDefault;
			_rateTableSetupBaseData.FORMULALAST = "N";
			_rateTableSetupBaseData.ISPRORATED = "N";
			_rateTableSetupBaseData.MAXIMUMCHARGE = 0.0m;
			_rateTableSetupBaseData.MINIMUMCHARGE = NullDefault.DecimalDefault;
			_rateTableSetupBaseData.MODBY = NullDefault.StringDefault;
			_rateTableSetupBaseData.MODDTTM = NullDefault.DateTimeDefault;
			_rateTableSetupBaseData.NEWEFFECTIVEDATE = NullDefault.DateTimeDefault;
			_rateTableSetupBaseData.NUMBEROFDECIMALS = 8;
			_rateTableSetupBaseData.PERCENTINCREASE = NullDefault.DoubleDefault;
			_rateTableSetupBaseData.RATECODEKEY = NullDefault.IntDefault;
			_rateTableSetupBaseData.RATETBLKEY = NullDefault.IntDefault;
			_rateTableSetupBaseData.USEFORPRORATING = 1;
			_rateTableSetupBaseData.USEOVERAGE = "N";
			base.SetDefaultValues();
		}
		#endregion
	}
}
