namespace Welririx.Resources.RateTable
{
    using System;
    using System.CodeDom.Compiler;
    using Welririx.Core;
    using Welririx.Core.Attributes;
    using Welririx.Core.Business;
    using Welririx.Core.Data;
    using Welririx.Core.Validation;
    using Welririx.Core.Resource;
    using System.Runtime.Serialization;
    using Welririx.Core.Data.Serializer;
    using System.Xml.Serialization;
    

    [GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
    public abstract class RateTableSetupBase : Welririx.Core.Business.Component, IRateTableSetupBase
    {
		#region Constructors

		public RateTableSetupBase()
            : base()
        {
			m_sTableName = "RATETBL";
			KeyColumns.Add(new Welririx.Core.Data.DBRef(m_sTableName, "RATETBLKEY"));
			IDColumns.Add(new Welririx.Core.Data.DBRef(m_sTableName, "EFFDATE"));
			IDColumns.Add(new Welririx.Core.Data.DBRef(m_sTableName, "RATECODEKEY"));
			ParentLinkages.Add(new DBParentLinkage("RATECODEKEY", "RATECODEKEY", "RATECODE"));
			SetDefaultValues();
        }

        public RateTableSetupBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
			m_sTableName = "RATETBL";
			KeyColumns.Add(new Welririx.Core.Data.DBRef(m_sTableName, "RATETBLKEY"));
			IDColumns.Add(new Welririx.Core.Data.DBRef(m_sTableName, "EFFDATE"));
			IDColumns.Add(new Welririx.Core.Data.DBRef(m_sTableName, "RATECODEKEY"));
			ParentLinkages.Add(new DBParentLinkage("RATECODEKEY", "RATECODEKEY", "RATECODE"));
			SetDefaultValues();
        }

		#endregion //Constructors

		#region Private Variables

		private RateTableSetupBaseData _rateTableSetupBaseData = new RateTableSetupBaseData();

		[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
		public class RateTableSetupBaseData : Welririx.Core.Business.ComponentData<RateTableSetupBaseData>
        {
            public RateTableSetupBaseData() : base(19) { }

			public string ADDBY;
			public System.DateTime ADDDTTM;
			public int CYCLEDAYS;
			public System.DateTime EFFDATE;
			public int FINALCYCLEDAYS;
			public int FORMULA;
			public string FORMULALAST;
			public string ISPRORATED;
			public decimal MAXIMUMCHARGE;
			public decimal MINIMUMCHARGE;
			public string MODBY;
			public System.DateTime MODDTTM;
			public System.DateTime NEWEFFECTIVEDATE;
			public int NUMBEROFDECIMALS;
			public double PERCENTINCREASE;
			public int RATECODEKEY;
			public int RATETBLKEY;
			public int USEFORPRORATING;
			public string USEOVERAGE;

			#region ComponentData Methods

            public override int GetColumnIndex(String name)
            {
                int ret = -1;
                switch(name.ToUpper())
                {
                    case "ADDBY":
                        ret = 0;
                        break;
                    case "ADDDTTM":
                        ret = 1;
                        break;
                    case "CYCLEDAYS":
                        ret = 2;
                        break;
                    case "EFFDATE":
                        ret = 3;
                        break;
                    case "FINALCYCLEDAYS":
                        ret = 4;
                        break;
                    case "FORMULA":
                        ret = 5;
                        break;
                    case "FORMULALAST":
                        ret = 6;
                        break;
                    case "ISPRORATED":
                        ret = 7;
                        break;
                    case "MAXIMUMCHARGE":
                        ret = 8;
                        break;
                    case "MINIMUMCHARGE":
                        ret = 9;
                        break;
                    case "MODBY":
                        ret = 10;
                        break;
                    case "MODDTTM":
                        ret = 11;
                        break;
                    case "NEWEFFECTIVEDATE":
                        ret = 12;
                        break;
                    case "NUMBEROFDECIMALS":
                        ret = 13;
                        break;
                    case "PERCENTINCREASE":
                        ret = 14;
                        break;
                    case "RATECODEKEY":
                        ret = 15;
                        break;
                    case "RATETBLKEY":
                        ret = 16;
                        break;
                    case "USEFORPRORATING":
                        ret = 17;
                        break;
                    case "USEOVERAGE":
                        ret = 18;
                        break;
                }
                return ret;
            }

            protected override void Copy(RateTableSetupBaseData from, RateTableSetupBaseData to)
            {
                to.ADDBY = from.ADDBY;
                to.ADDDTTM = from.ADDDTTM;
                to.CYCLEDAYS = from.CYCLEDAYS;
                to.EFFDATE = from.EFFDATE;
                to.FINALCYCLEDAYS = from.FINALCYCLEDAYS;
                to.FORMULA = from.FORMULA;
                to.FORMULALAST = from.FORMULALAST;
                to.ISPRORATED = from.ISPRORATED;
                to.MAXIMUMCHARGE = from.MAXIMUMCHARGE;
                to.MINIMUMCHARGE = from.MINIMUMCHARGE;
                to.MODBY = from.MODBY;
                to.MODDTTM = from.MODDTTM;
                to.NEWEFFECTIVEDATE = from.NEWEFFECTIVEDATE;
                to.NUMBEROFDECIMALS = from.NUMBEROFDECIMALS;
                to.PERCENTINCREASE = from.PERCENTINCREASE;
                to.RATECODEKEY = from.RATECODEKEY;
                to.RATETBLKEY = from.RATETBLKEY;
                to.USEFORPRORATING = from.USEFORPRORATING;
                to.USEOVERAGE = from.USEOVERAGE;
            }
			#endregion //ComponentData Methods
        }

		#endregion //Private Variables

		#region Schema Methods

        protected static SchemaTable m_SchemaTable;
        private static object m_SchemaTableSync = new object();

        public static Result GetFKRelationships (ref RelationPool oFKRelationships)
        {
            Result result = Result.Success;

			if ( !(oFKRelationships.ContainsKey("RATETABLESETUPS1")) )
			{
				Welririx.Core.Data.CRelation cRelation =
					new Welririx.Core.Data.CRelation();
				cRelation.Name = "RATETABLESETUPS";
				cRelation.FromProdFamAndTable = "Resources.RateTable.RATETBL";
				cRelation.FromKey = "FORMULA";
				cRelation.ToProdFamAndTable = "Core.EVENTHANDLER";
				cRelation.ToKey = "HANDLERKEY";
				cRelation.CommonID = "RateTables";
				oFKRelationships.Add("RATETABLESETUPS1", cRelation);
			}


			if ( !(oFKRelationships.ContainsKey("FK_RATETABLESU_RATECODEKEY1")) )
			{
				Welririx.Core.Data.CRelation cRelation =
					new Welririx.Core.Data.CRelation();
				cRelation.Name = "FK_RATETABLESU_RATECODEKEY";
				cRelation.FromProdFamAndTable = "Resources.RateTable.RATETBL";
				cRelation.FromKey = "RATECODEKEY";
				cRelation.ToProdFamAndTable = "Resources.RateTable.RATECODE";
				cRelation.ToKey = "RATECODEKEY";
				cRelation.CommonID = "RateTableSetups";
				oFKRelationships.Add("FK_RATETABLESU_RATECODEKEY1", cRelation);
			}

			return result;
        }
            
        public static Result GetSchemaTable(out SchemaTable oTable)
        {
            Result result = Result.Success;
            if (m_SchemaTable == null)
            {
                lock (m_SchemaTableSync)
                    if (m_SchemaTable == null)
                    {

                        oTable = new SchemaTable();
						oTable.Name = "RATETBL";
						oTable.Owner = "Resources_RateTable";
						oTable.CommonID = "RateTableSetup";
						oTable.ProductFamily = "Resources.RateTable";
						oTable.HasNullRec = true;
						oTable.Moniker = "Welririx.Resources.RateTable.RateTableSetup";
						oTable.TableType = TableType.T;
						SchemaColumn sc;
						sc = new SchemaColumn();
						sc.Name = "ADDBY";
						sc.CommonID = "AddedBy";
						sc.DataType = "V";
						sc.ParentObject = oTable;
						sc.Length = 30;
						sc.UseSearchOrder = 0;
						sc.ShowSearchOrder = 0;
						sc.DefaultValue = "";
						sc.HasCheckConstraint = false;
						oTable.Columns.Add("ADDBY", sc);
						sc = new SchemaColumn();
						sc.Name = "ADDDTTM";
						sc.CommonID = "AddedDateTime";
						sc.DataType = "T";
						sc.ParentObject = oTable;
						sc.Length = 0;
						sc.UseSearchOrder = 0;
						sc.ShowSearchOrder = 0;
						sc.DefaultValue = "GETDATE()";
						sc.HasCheckConstraint = false;
						oTable.Columns.Add("ADDDTTM", sc);
						sc = new SchemaColumn();
						sc.Name = "CYCLEDAYS";
						sc.CommonID = "CycleDays";
						sc.DataType = "I";
						sc.ParentObject = oTable;
						sc.Length = 0;
						sc.UseSearchOrder = 0;
						sc.ShowSearchOrder = 0;
						sc.DefaultValue = "0";
						sc.HasCheckConstraint = false;
						oTable.Columns.Add("CYCLEDAYS", sc);
						sc = new SchemaColumn();
						sc.Name = "EFFDATE";
						sc.CommonID = "EffectiveDate";
						sc.DataType = "T";
						sc.ParentObject = oTable;
						sc.Length = 0;
						sc.UseSearchOrder = 0;
						sc.ShowSearchOrder = 0;
						sc.DefaultValue = "";
						sc.HasCheckConstraint = false;
						sc.Key = "UNIQUE";
						oTable.UniqueConstraintColl.Add("EffectiveDate");
						oTable.Columns.Add("EFFDATE", sc);
						sc = new SchemaColumn();
						sc.Name = "FINALCYCLEDAYS";
						sc.CommonID = "FinalCycleDays";
						sc.DataType = "I";
						sc.ParentObject = oTable;
						sc.Length = 0;
						sc.UseSearchOrder = 0;
						sc.ShowSearchOrder = 0;
						sc.DefaultValue = "0";
						sc.HasCheckConstraint = false;
						oTable.Columns.Add("FINALCYCLEDAYS", sc);
						sc = new SchemaColumn();
						sc.Name = "FORMULA";
						sc.CommonID = "Formula";
						sc.DataType = "I";
						sc.ParentObject = oTable;
						sc.Length = 0;
						sc.UseSearchOrder = 0;
						sc.ShowSearchOrder = 0;
						sc.DefaultValue = "1";
						sc.HasCheckConstraint = false;
						sc.FKey = "Core.EVENTHANDLER";
						sc.FKeyAsCommonID = "Core.EventHandler";
						sc.FKeyColName = "HANDLERKEY";
						oTable.Columns.Add("FORMULA", sc);
						sc = new SchemaColumn();
						sc.Name = "FORMULALAST";
						sc.CommonID = "FormulaLast";
						sc.DataType = "V";
						sc.ParentObject = oTable;
						sc.Length = 1;
						sc.UseSearchOrder = 0;
						sc.ShowSearchOrder = 0;
						sc.DefaultValue = "N";
						sc.HasCheckConstraint = true;
						oTable.Columns.Add("FORMULALAST", sc);
						sc = new SchemaColumn();
						sc.Name = "ISPRORATED";
						sc.CommonID = "IsProrated";
						sc.DataType = "V";
						sc.ParentObject = oTable;
						sc.Length = 1;
						sc.UseSearchOrder = 0;
						sc.ShowSearchOrder = 0;
						sc.DefaultValue = "N";
						sc.HasCheckConstraint = true;
						oTable.Columns.Add("ISPRORATED", sc);
						sc = new SchemaColumn();
						sc.Name = "MODBY";
						sc.CommonID = "LastModifiedBy";
						sc.DataType = "V";
						sc.ParentObject = oTable;
						sc.Length = 30;
						sc.UseSearchOrder = 0;
						sc.ShowSearchOrder = 0;
						sc.DefaultValue = "";
						sc.HasCheckConstraint = false;
						oTable.Columns.Add("MODBY", sc);
						sc = new SchemaColumn();
						sc.Name = "MODDTTM";
						sc.CommonID = "LastModifiedDateTime";
						sc.DataType = "T";
						sc.ParentObject = oTable;
						sc.Length = 0;
						sc.UseSearchOrder = 0;
						sc.ShowSearchOrder = 0;
						sc.DefaultValue = "";
						sc.HasCheckConstraint = false;
						oTable.Columns.Add("MODDTTM", sc);
						sc = new SchemaColumn();
						sc.Name = "MAXIMUMCHARGE";
						sc.CommonID = "MaximumCharge";
						sc.DataType = "C";
						sc.ParentObject = oTable;
						sc.Length = 4;
						sc.UseSearchOrder = 0;
						sc.ShowSearchOrder = 0;
						sc.DefaultValue = "0";
						sc.HasCheckConstraint = false;
						oTable.Columns.Add("MAXIMUMCHARGE", sc);
						sc = new SchemaColumn();
						sc.Name = "MINIMUMCHARGE";
						sc.CommonID = "MinimumCharge";
						sc.DataType = "C";
						sc.ParentObject = oTable;
						sc.Length = 30;
						sc.UseSearchOrder = 0;
						sc.ShowSearchOrder = 0;
						sc.DefaultValue = "";
						sc.HasCheckConstraint = false;
						oTable.Columns.Add("MINIMUMCHARGE", sc);
						sc = new SchemaColumn();
						sc.Name = "NEWEFFECTIVEDATE";
						sc.CommonID = "NewEffectiveDate";
						sc.DataType = "T";
						sc.ParentObject = oTable;
						sc.Length = 0;
						sc.UseSearchOrder = 0;
						sc.ShowSearchOrder = 0;
						sc.DefaultValue = "";
						sc.HasCheckConstraint = false;
						oTable.Columns.Add("NEWEFFECTIVEDATE", sc);
						sc = new SchemaColumn();
						sc.Name = "NUMBEROFDECIMALS";
						sc.CommonID = "NumberOfDecimals";
						sc.DataType = "I";
						sc.ParentObject = oTable;
						sc.Length = 0;
						sc.UseSearchOrder = 0;
						sc.ShowSearchOrder = 0;
						sc.DefaultValue = "8";
						sc.HasCheckConstraint = false;
						oTable.Columns.Add("NUMBEROFDECIMALS", sc);
						sc = new SchemaColumn();
						sc.Name = "PERCENTINCREASE";
						sc.CommonID = "PercentIncrease";
						sc.DataType = "F";
						sc.ParentObject = oTable;
						sc.Length = 0;
						sc.UseSearchOrder = 0;
						sc.ShowSearchOrder = 0;
						sc.DefaultValue = "";
						sc.HasCheckConstraint = false;
						oTable.Columns.Add("PERCENTINCREASE", sc);
						sc = new SchemaColumn();
						sc.Name = "RATECODEKEY";
						sc.CommonID = "RateCode";
						sc.DataType = "I";
						sc.ParentObject = oTable;
						sc.Length = 0;
						sc.UseSearchOrder = 0;
						sc.ShowSearchOrder = 0;
						sc.DefaultValue = "1";
						sc.HasCheckConstraint = false;
						sc.FKey = "Resources.RateTable.RATECODE";
						sc.FKeyAsCommonID = "Resources.RateTable.RateCode";
						sc.FKeyColName = "RATECODEKEY";
						sc.Key = "UNIQUE";
						oTable.UniqueConstraintColl.Add("RateCode");
						oTable.Columns.Add("RATECODEKEY", sc);
						sc = new SchemaColumn();
						sc.Name = "RATETBLKEY";
						sc.CommonID = "RateTableSetupKey";
						sc.DataType = "I";
						sc.ParentObject = oTable;
						sc.Length = 0;
						sc.UseSearchOrder = 0;
						sc.ShowSearchOrder = 0;
						sc.DefaultValue = "";
						sc.HasCheckConstraint = false;
						sc.Key = "PRIMARY";
						sc.RefTable = "ZEQ_RATETBL";
						oTable.PrimaryKeyColl.Add("RATETBLKEY");
						oTable.Columns.Add("RATETBLKEY", sc);
						sc = new SchemaColumn();
						sc.Name = "USEFORPRORATING";
						sc.CommonID = "UseForProrating";
						sc.DataType = "I";
						sc.ParentObject = oTable;
						sc.Length = 0;
						sc.UseSearchOrder = 0;
						sc.ShowSearchOrder = 0;
						sc.DefaultValue = "1";
						sc.HasCheckConstraint = true;
						oTable.Columns.Add("USEFORPRORATING", sc);
						sc = new SchemaColumn();
						sc.Name = "USEOVERAGE";
						sc.CommonID = "UseOverage";
						sc.DataType = "V";
						sc.ParentObject = oTable;
						sc.Length = 1;
						sc.UseSearchOrder = 0;
						sc.ShowSearchOrder = 0;
						sc.DefaultValue = "N";
						sc.HasCheckConstraint = true;
						oTable.Columns.Add("USEOVERAGE", sc);
						m_SchemaTable = oTable;
        			}
            }
            oTable = m_SchemaTable;

           return result;
        }

		public static string GetTableNameOfChildCollection(string sFKCommonID)
		{
            if (0 == sFKCommonID.CompareTo("RateTableDetails")) 
                return "Resources.RateTable.RateTableDetail";
            return null;
        }

        protected override Welririx.Core.Result GetTheSchemaTable(out Welririx.Core.Data.SchemaTable oTable)
		{
			Welririx.Core.Result result = Welririx.Core.Result.Success;

			oTable = null;

			result = RateTableSetupBase.GetSchemaTable(out oTable);

			if (result.IsSuccess)
				result = this.AppendParentClassColumnsToSchema(ref oTable);

			return result;
		}

		#endregion //Schema Methods

		#region Public Properties

		public virtual int CycleDays
		{
			get
			{
				if (CanAutoLoad("CYCLEDAYS"))
					LoadByKey();
				return _rateTableSetupBaseData.CYCLEDAYS;
			}
			set
			{
				if (CanAutoLoad("CYCLEDAYS"))
					LoadByKey();

				bool fireChanged = false;
				if (_rateTableSetupBaseData.CYCLEDAYS != value)
				{
					_rateTableSetupBaseData.SetDirty("CYCLEDAYS");
					fireChanged = true;
				}

				if (IsEmptyValue(value))
				{
					_rateTableSetupBaseData.SetNull("CYCLEDAYS");
					_rateTableSetupBaseData.CYCLEDAYS = NullDefault.IntDefault;
				}
				else
				{
					_rateTableSetupBaseData.SetNotNull("CYCLEDAYS");
		
					_rateTableSetupBaseData.CYCLEDAYS = value;
				}

				if (fireChanged)
					InternalOnPropertyChanged("CYCLEDAYS", _rateTableSetupBaseData.CYCLEDAYS);
			}
		}

		public virtual DateTime EffectiveDate
		{
			get
			{
				if (CanAutoLoad("EFFDATE"))
					LoadByKey();
				return _rateTableSetupBaseData.EFFDATE;
			}
			set
			{
				if (CanAutoLoad("EFFDATE"))
					LoadByKey();

				bool fireChanged = false;
				if (_rateTableSetupBaseData.EFFDATE != value)
				{
					_rateTableSetupBaseData.SetDirty("EFFDATE");
					fireChanged = true;
					IsValid = false;
					if (IsEmptyValue(value))
					{
						RateTableSetupKey = NullDefault.IntDefault;
					}
				}

				if (IsEmptyValue(value))
				{
					_rateTableSetupBaseData.SetNull("EFFDATE");
					_rateTableSetupBaseData.EFFDATE = NullDefault.DateTimeDefault;
				}
				else
				{
					_rateTableSetupBaseData.SetNotNull("EFFDATE");
		
					_rateTableSetupBaseData.EFFDATE = value;
				}

				if (fireChanged)
					InternalOnPropertyChanged("EFFDATE", _rateTableSetupBaseData.EFFDATE);
			}
		}

		public virtual int FinalCycleDays
		{
			get
			{
				if (CanAutoLoad("FINALCYCLEDAYS"))
					LoadByKey();
				return _rateTableSetupBaseData.FINALCYCLEDAYS;
			}
			set
			{
				if (CanAutoLoad("FINALCYCLEDAYS"))
					LoadByKey();

				bool fireChanged = false;
				if (_rateTableSetupBaseData.FINALCYCLEDAYS != value)
				{
					_rateTableSetupBaseData.SetDirty("FINALCYCLEDAYS");
					fireChanged = true;
				}

				if (IsEmptyValue(value))
				{
					_rateTableSetupBaseData.SetNull("FINALCYCLEDAYS");
					_rateTableSetupBaseData.FINALCYCLEDAYS = NullDefault.IntDefault;
				}
				else
				{
					_rateTableSetupBaseData.SetNotNull("FINALCYCLEDAYS");
		
					_rateTableSetupBaseData.FINALCYCLEDAYS = value;
				}

				if (fireChanged)
					InternalOnPropertyChanged("FINALCYCLEDAYS", _rateTableSetupBaseData.FINALCYCLEDAYS);
			}
		}

		public virtual Welririx.Core.IEventHandler Formula
        {
			get
			{
				if (CanAutoLoad("FORMULA"))
					LoadByKey();

				{
					if (_rateTableSetupBaseData.FORMULA == NullDefault.IntDefault)
					{
						_rateTableSetupBaseData.FORMULA = 1;
						_rateTableSetupBaseData.SetNotNull("FORMULA");
					}

					Result result;
					IComponent component = null;
					result = GetChild("Welririx.Core.EventHandler", "Formula", ref component, true);
					if (result[0].Code == 30)
					{
						((IEventHandlerBase)(Welririx.Core.IEventHandler)component).HandlerKey = _rateTableSetupBaseData.FORMULA;
					}else if (component != null)
					{
						_rateTableSetupBaseData.FORMULA = ((IEventHandlerBase)(Welririx.Core.IEventHandler)component).HandlerKey;
						InternalOnPropertyChanged("FORMULA", _rateTableSetupBaseData.FORMULA);
					}
					return ((Welririx.Core.IEventHandler)component);
				}
			}
			set
			{
				if (CanAutoLoad("FORMULA"))
					LoadByKey();

				bool fireChanged = false;
				if (value == null && _rateTableSetupBaseData.FORMULA != NullDefault.IntDefault
					|| value != null && _rateTableSetupBaseData.FORMULA != value.HandlerKey)
				{
					_rateTableSetupBaseData.SetDirty("FORMULA");
					fireChanged = true;
				}

				if (value == null || value.HandlerKey == 0)
				{
					RemoveChild("Welririx.Core.EventHandler", "Formula");
					_rateTableSetupBaseData.FORMULA = 1;
				}
				else
				{
					SetChild("Welririx.Core.EventHandler", "Formula", value);
					_rateTableSetupBaseData.FORMULA = value.HandlerKey;
				}


				_rateTableSetupBaseData.SetNotNull("FORMULA");

				if (fireChanged)
					InternalOnPropertyChanged("FORMULA", _rateTableSetupBaseData.FORMULA);
			}
        }

		public virtual Boolean FormulaLast
		{
			get
			{
				if (CanAutoLoad("FORMULALAST"))
					LoadByKey();
				return (_rateTableSetupBaseData.FORMULALAST == "Y");
			}
			set
			{
				if (CanAutoLoad("FORMULALAST"))
					LoadByKey();

				bool fireChanged = false;
				if (_rateTableSetupBaseData.FORMULALAST != (value?"Y":"N"))
				{
					_rateTableSetupBaseData.SetDirty("FORMULALAST");
					fireChanged = true;
				}

				if (IsEmptyValue(value))
				{
					_rateTableSetupBaseData.SetNull("FORMULALAST");
					_rateTableSetupBaseData.FORMULALAST = "N";
				}
				else
				{
					_rateTableSetupBaseData.SetNotNull("FORMULALAST");
		
					_rateTableSetupBaseData.FORMULALAST = (value?"Y":"N");
				}

				if (fireChanged)
					InternalOnPropertyChanged("FORMULALAST", _rateTableSetupBaseData.FORMULALAST);
			}
		}

		public virtual Boolean IsProrated
		{
			get
			{
				if (CanAutoLoad("ISPRORATED"))
					LoadByKey();
				return (_rateTableSetupBaseData.ISPRORATED == "Y");
			}
			set
			{
				if (CanAutoLoad("ISPRORATED"))
					LoadByKey();

				bool fireChanged = false;
				if (_rateTableSetupBaseData.ISPRORATED != (value?"Y":"N"))
				{
					_rateTableSetupBaseData.SetDirty("ISPRORATED");
					fireChanged = true;
				}

				if (IsEmptyValue(value))
				{
					_rateTableSetupBaseData.SetNull("ISPRORATED");
					_rateTableSetupBaseData.ISPRORATED = "N";
				}
				else
				{
					_rateTableSetupBaseData.SetNotNull("ISPRORATED");
		
					_rateTableSetupBaseData.ISPRORATED = (value?"Y":"N");
				}

				if (fireChanged)
					InternalOnPropertyChanged("ISPRORATED", _rateTableSetupBaseData.ISPRORATED);
			}
		}

		public virtual decimal MaximumCharge
		{
			get
			{
				if (CanAutoLoad("MAXIMUMCHARGE"))
					LoadByKey();
				return _rateTableSetupBaseData.MAXIMUMCHARGE;
			}
			set
			{
				if (CanAutoLoad("MAXIMUMCHARGE"))
					LoadByKey();

				bool fireChanged = false;
				if (_rateTableSetupBaseData.MAXIMUMCHARGE != value)
				{
					_rateTableSetupBaseData.SetDirty("MAXIMUMCHARGE");
					fireChanged = true;
				}

				if (IsEmptyValue(value))
				{
					_rateTableSetupBaseData.SetNull("MAXIMUMCHARGE");
					_rateTableSetupBaseData.MAXIMUMCHARGE = NullDefault.DecimalDefault;
				}
				else
				{
					_rateTableSetupBaseData.SetNotNull("MAXIMUMCHARGE");
		
					_rateTableSetupBaseData.MAXIMUMCHARGE = Math.Round(value,4);
				}

				if (fireChanged)
					InternalOnPropertyChanged("MAXIMUMCHARGE", _rateTableSetupBaseData.MAXIMUMCHARGE);
			}
		}

		public virtual decimal MinimumCharge
		{
			get
			{
				if (CanAutoLoad("MINIMUMCHARGE"))
					LoadByKey();
				return _rateTableSetupBaseData.MINIMUMCHARGE;
			}
			set
			{
				if (CanAutoLoad("MINIMUMCHARGE"))
					LoadByKey();

				bool fireChanged = false;
				if (_rateTableSetupBaseData.MINIMUMCHARGE != value)
				{
					_rateTableSetupBaseData.SetDirty("MINIMUMCHARGE");
					fireChanged = true;
				}

				if (IsEmptyValue(value))
				{
					_rateTableSetupBaseData.SetNull("MINIMUMCHARGE");
					_rateTableSetupBaseData.MINIMUMCHARGE = NullDefault.DecimalDefault;
				}
				else
				{
					_rateTableSetupBaseData.SetNotNull("MINIMUMCHARGE");
		
					_rateTableSetupBaseData.MINIMUMCHARGE = Math.Round(value,4);
				}

				if (fireChanged)
					InternalOnPropertyChanged("MINIMUMCHARGE", _rateTableSetupBaseData.MINIMUMCHARGE);
			}
		}

		public virtual DateTime NewEffectiveDate
		{
			get
			{
				if (CanAutoLoad("NEWEFFECTIVEDATE"))
					LoadByKey();
				return _rateTableSetupBaseData.NEWEFFECTIVEDATE;
			}
			set
			{
				if (CanAutoLoad("NEWEFFECTIVEDATE"))
					LoadByKey();

				bool fireChanged = false;
				if (_rateTableSetupBaseData.NEWEFFECTIVEDATE != value)
				{
					_rateTableSetupBaseData.SetDirty("NEWEFFECTIVEDATE");
					fireChanged = true;
				}

				if (IsEmptyValue(value))
				{
					_rateTableSetupBaseData.SetNull("NEWEFFECTIVEDATE");
					_rateTableSetupBaseData.NEWEFFECTIVEDATE = NullDefault.DateTimeDefault;
				}
				else
				{
					_rateTableSetupBaseData.SetNotNull("NEWEFFECTIVEDATE");
		
					_rateTableSetupBaseData.NEWEFFECTIVEDATE = value;
				}

				if (fireChanged)
					InternalOnPropertyChanged("NEWEFFECTIVEDATE", _rateTableSetupBaseData.NEWEFFECTIVEDATE);
			}
		}

		public virtual int NumberOfDecimals
		{
			get
			{
				if (CanAutoLoad("NUMBEROFDECIMALS"))
					LoadByKey();
				return _rateTableSetupBaseData.NUMBEROFDECIMALS;
			}
			set
			{
				if (CanAutoLoad("NUMBEROFDECIMALS"))
					LoadByKey();

				bool fireChanged = false;
				if (_rateTableSetupBaseData.NUMBEROFDECIMALS != value)
				{
					_rateTableSetupBaseData.SetDirty("NUMBEROFDECIMALS");
					fireChanged = true;
				}

				if (IsEmptyValue(value))
				{
					_rateTableSetupBaseData.SetNull("NUMBEROFDECIMALS");
					_rateTableSetupBaseData.NUMBEROFDECIMALS = NullDefault.IntDefault;
				}
				else
				{
					_rateTableSetupBaseData.SetNotNull("NUMBEROFDECIMALS");
		
					_rateTableSetupBaseData.NUMBEROFDECIMALS = value;
				}

				if (fireChanged)
					InternalOnPropertyChanged("NUMBEROFDECIMALS", _rateTableSetupBaseData.NUMBEROFDECIMALS);
			}
		}

		public virtual double PercentIncrease
		{
			get
			{
				if (CanAutoLoad("PERCENTINCREASE"))
					LoadByKey();
				return _rateTableSetupBaseData.PERCENTINCREASE;
			}
			set
			{
				if (CanAutoLoad("PERCENTINCREASE"))
					LoadByKey();

				bool fireChanged = false;
				if (_rateTableSetupBaseData.PERCENTINCREASE != value)
				{
					_rateTableSetupBaseData.SetDirty("PERCENTINCREASE");
					fireChanged = true;
				}

				if (IsEmptyValue(value))
				{
					_rateTableSetupBaseData.SetNull("PERCENTINCREASE");
					_rateTableSetupBaseData.PERCENTINCREASE = NullDefault.DoubleDefault;
				}
				else
				{
					_rateTableSetupBaseData.SetNotNull("PERCENTINCREASE");
		
					_rateTableSetupBaseData.PERCENTINCREASE = value;
				}

				if (fireChanged)
					InternalOnPropertyChanged("PERCENTINCREASE", _rateTableSetupBaseData.PERCENTINCREASE);
			}
		}

		public virtual IRateCode RateCode
        {
			get
			{
				if (CanAutoLoad("RATECODEKEY"))
					LoadByKey();

				{
					if (_rateTableSetupBaseData.RATECODEKEY == NullDefault.IntDefault)
					{
						_rateTableSetupBaseData.RATECODEKEY = 1;
						_rateTableSetupBaseData.SetNotNull("RATECODEKEY");
					}

					Result result;
					IComponent component = null;
					result = GetChild("Welririx.Resources.RateTable.RateCode", "RateCode", ref component, true);
					if (result[0].Code == 30)
					{
						((IRateCodeBase)(Welririx.Resources.RateTable.IRateCode)component).RateCodeKey = _rateTableSetupBaseData.RATECODEKEY;
					}else if (component != null)
					{
						_rateTableSetupBaseData.RATECODEKEY = ((IRateCodeBase)(Welririx.Resources.RateTable.IRateCode)component).RateCodeKey;
						InternalOnPropertyChanged("RATECODEKEY", _rateTableSetupBaseData.RATECODEKEY);
					}
					return ((Welririx.Resources.RateTable.IRateCode)component);
				}
			}
			set
			{
				if (CanAutoLoad("RATECODEKEY"))
					LoadByKey();

				bool fireChanged = false;
				if (value == null && _rateTableSetupBaseData.RATECODEKEY != NullDefault.IntDefault
					|| value != null && _rateTableSetupBaseData.RATECODEKEY != value.RateCodeKey)
				{
					_rateTableSetupBaseData.SetDirty("RATECODEKEY");
					fireChanged = true;
					IsValid = false;
					if (IsEmptyValue(value))
					{
						RateTableSetupKey = NullDefault.IntDefault;
					}
				}

				if (value == null || value.RateCodeKey == 0)
				{
					RemoveChild("Welririx.Resources.RateTable.RateCode", "RateCode");
					_rateTableSetupBaseData.RATECODEKEY = 1;
				}
				else
				{
					SetChild("Welririx.Resources.RateTable.RateCode", "RateCode", value);
					_rateTableSetupBaseData.RATECODEKEY = value.RateCodeKey;
				}


				_rateTableSetupBaseData.SetNotNull("RATECODEKEY");

				if (fireChanged)
					InternalOnPropertyChanged("RATECODEKEY", _rateTableSetupBaseData.RATECODEKEY);
			}
        }

		public virtual IRateTableDetailCollection RateTableDetails
        {
			get
			{
				IComponent component;
				Result result = GetChild("Welririx.Resources.RateTable.RateTableDetailCollection", "RateTableDetails", out component);
				if (result[0].Code == 30)
				{
					((IRateTableDetailCollectionBase)(Welririx.Resources.RateTable.IRateTableDetailCollection)component).RateTableSetup = _rateTableSetupBaseData.RATETBLKEY;
				}
				return ((Welririx.Resources.RateTable.IRateTableDetailCollection)component);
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

				bool fireParentChanged = false;
				bool fireChanged = false;
				if (_rateTableSetupBaseData.RATETBLKEY != value)
				{
					_rateTableSetupBaseData.SetDirty("RATETBLKEY");
					fireChanged = true;
					IsValid = false;
					IsLoaded = false;
					fireParentChanged = true;
				}


				if (IsEmptyValue(value))
				{
					_rateTableSetupBaseData.SetNull("RATETBLKEY");
					_rateTableSetupBaseData.RATETBLKEY = NullDefault.IntDefault;
				}
				else
				{
					_rateTableSetupBaseData.SetNotNull("RATETBLKEY");
		
					_rateTableSetupBaseData.RATETBLKEY = value;
				}

				if (fireParentChanged)
					NotifyParent();

				if (fireChanged)
					InternalOnPropertyChanged("RATETBLKEY", _rateTableSetupBaseData.RATETBLKEY);
			}
		}

		public virtual UseForProrating UseForProrating
		{
			get
			{
				if (CanAutoLoad("USEFORPRORATING"))
					LoadByKey();
				return (UseForProrating)_rateTableSetupBaseData.USEFORPRORATING;
			}
			set
			{
				bool fireChanged = false;
				if (CanAutoLoad("USEFORPRORATING"))
					LoadByKey();

				if (_rateTableSetupBaseData.USEFORPRORATING != (int)value)
				{
					_rateTableSetupBaseData.SetDirty("USEFORPRORATING");
					fireChanged = true;
				}

				if (value == 0)
				{
					_rateTableSetupBaseData.SetNull("USEFORPRORATING");
					_rateTableSetupBaseData.USEFORPRORATING = NullDefault.IntDefault;
				}
				else
				{
					_rateTableSetupBaseData.SetNotNull("USEFORPRORATING");
		
					_rateTableSetupBaseData.USEFORPRORATING = (int)value;
				}

				if (fireChanged)
					InternalOnPropertyChanged("USEFORPRORATING", _rateTableSetupBaseData.USEFORPRORATING);
			}
		}

		public virtual Boolean UseOverage
		{
			get
			{
				if (CanAutoLoad("USEOVERAGE"))
					LoadByKey();
				return (_rateTableSetupBaseData.USEOVERAGE == "Y");
			}
			set
			{
				if (CanAutoLoad("USEOVERAGE"))
					LoadByKey();

				bool fireChanged = false;
				if (_rateTableSetupBaseData.USEOVERAGE != (value?"Y":"N"))
				{
					_rateTableSetupBaseData.SetDirty("USEOVERAGE");
					fireChanged = true;
				}

				if (IsEmptyValue(value))
				{
					_rateTableSetupBaseData.SetNull("USEOVERAGE");
					_rateTableSetupBaseData.USEOVERAGE = "N";
				}
				else
				{
					_rateTableSetupBaseData.SetNotNull("USEOVERAGE");
		
					_rateTableSetupBaseData.USEOVERAGE = (value?"Y":"N");
				}

				if (fireChanged)
					InternalOnPropertyChanged("USEOVERAGE", _rateTableSetupBaseData.USEOVERAGE);
			}
		}

		#endregion //Public Properties
		
		#region Protected, Internal and Private Methods

		public override object GetDataValue(string name)
		{
			object value = null;
			switch(name.ToUpper())
			{
				case "ADDBY":
					if (CanAutoLoad(name))
						LoadByKey();
					value = _rateTableSetupBaseData.ADDBY;
					break;
				case "ADDDTTM":
					if (CanAutoLoad(name))
						LoadByKey();
					value = _rateTableSetupBaseData.ADDDTTM;
					break;
				case "CYCLEDAYS":
					if (CanAutoLoad(name))
						LoadByKey();
					value = _rateTableSetupBaseData.CYCLEDAYS;
					break;
				case "EFFDATE":
					if (CanAutoLoad(name))
						LoadByKey();
					value = _rateTableSetupBaseData.EFFDATE;
					break;
				case "FINALCYCLEDAYS":
					if (CanAutoLoad(name))
						LoadByKey();
					value = _rateTableSetupBaseData.FINALCYCLEDAYS;
					break;
				case "FORMULA":
					if (CanAutoLoad(name))
						LoadByKey();
					value = _rateTableSetupBaseData.FORMULA;
					break;
				case "FORMULALAST":
					if (CanAutoLoad(name))
						LoadByKey();
					value = _rateTableSetupBaseData.FORMULALAST;
					break;
				case "ISPRORATED":
					if (CanAutoLoad(name))
						LoadByKey();
					value = _rateTableSetupBaseData.ISPRORATED;
					break;
				case "MAXIMUMCHARGE":
					if (CanAutoLoad(name))
						LoadByKey();
					value = _rateTableSetupBaseData.MAXIMUMCHARGE;
					break;
				case "MINIMUMCHARGE":
					if (CanAutoLoad(name))
						LoadByKey();
					value = _rateTableSetupBaseData.MINIMUMCHARGE;
					break;
				case "MODBY":
					if (CanAutoLoad(name))
						LoadByKey();
					value = _rateTableSetupBaseData.MODBY;
					break;
				case "MODDTTM":
					if (CanAutoLoad(name))
						LoadByKey();
					value = _rateTableSetupBaseData.MODDTTM;
					break;
				case "NEWEFFECTIVEDATE":
					if (CanAutoLoad(name))
						LoadByKey();
					value = _rateTableSetupBaseData.NEWEFFECTIVEDATE;
					break;
				case "NUMBEROFDECIMALS":
					if (CanAutoLoad(name))
						LoadByKey();
					value = _rateTableSetupBaseData.NUMBEROFDECIMALS;
					break;
				case "PERCENTINCREASE":
					if (CanAutoLoad(name))
						LoadByKey();
					value = _rateTableSetupBaseData.PERCENTINCREASE;
					break;
				case "RATECODEKEY":
					if (CanAutoLoad(name))
						LoadByKey();
					value = _rateTableSetupBaseData.RATECODEKEY;
					break;
				case "RATETBLKEY":
					value = _rateTableSetupBaseData.RATETBLKEY;
					break;
				case "USEFORPRORATING":
					if (CanAutoLoad(name))
						LoadByKey();
					value = _rateTableSetupBaseData.USEFORPRORATING;
					break;
				case "USEOVERAGE":
					if (CanAutoLoad(name))
						LoadByKey();
					value = _rateTableSetupBaseData.USEOVERAGE;
					break;
				default:
					value = base.GetDataValue(name);
					break;
			}
			return value;
		}
		
		public override Result SetDataValue(string name,Object value)
		{
			Result result = Result.Success;
			switch(name.ToUpper())
			{
				case "ADDBY":
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is string)
					{
						if ((string)value != _rateTableSetupBaseData.ADDBY)
						{
							_rateTableSetupBaseData.SetDirty("ADDBY");
							_rateTableSetupBaseData.ADDBY = (string)value;
							InternalOnPropertyChanged("ADDBY", _rateTableSetupBaseData.ADDBY);
						}
						if (IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("ADDBY");
						else
							_rateTableSetupBaseData.SetNotNull("ADDBY");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", 
						    new string[] {name, "System.String", Convert.ToString(value)}));
					}
					break;
				case "ADDDTTM":
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is DateTime)
					{
						if ((DateTime)value != _rateTableSetupBaseData.ADDDTTM)
						{
							_rateTableSetupBaseData.SetDirty("ADDDTTM");
							_rateTableSetupBaseData.ADDDTTM = (DateTime)value;
							InternalOnPropertyChanged("ADDDTTM", _rateTableSetupBaseData.ADDDTTM);
						}
						if (IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("ADDDTTM");
						else
							_rateTableSetupBaseData.SetNotNull("ADDDTTM");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", 
						    new string[] {name, "System.DateTime", Convert.ToString(value)}));
					}
					break;
				case "CYCLEDAYS":
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is int)
					{
						if ((int)value != _rateTableSetupBaseData.CYCLEDAYS)
						{
							_rateTableSetupBaseData.SetDirty("CYCLEDAYS");
							_rateTableSetupBaseData.CYCLEDAYS = (int)value;
							InternalOnPropertyChanged("CYCLEDAYS", _rateTableSetupBaseData.CYCLEDAYS);
						}
						if (IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("CYCLEDAYS");
						else
							_rateTableSetupBaseData.SetNotNull("CYCLEDAYS");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", 
						    new string[] {name, "System.Int32", Convert.ToString(value)}));
					}
					break;
				case "EFFDATE":
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is DateTime)
					{
						if ((DateTime)value != _rateTableSetupBaseData.EFFDATE)
						{
							_rateTableSetupBaseData.SetDirty("EFFDATE");
							IsValid = false;
							_rateTableSetupBaseData.EFFDATE = (DateTime)value;
							InternalOnPropertyChanged("EFFDATE", _rateTableSetupBaseData.EFFDATE);
							if (IsEmptyValue(value))
							{
								SetDataValue("RATETBLKEY", NullDefault.IntDefault);
							}
						}
						if (IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("EFFDATE");
						else
							_rateTableSetupBaseData.SetNotNull("EFFDATE");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", 
						    new string[] {name, "System.DateTime", Convert.ToString(value)}));
					}
					break;
				case "FINALCYCLEDAYS":
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is int)
					{
						if ((int)value != _rateTableSetupBaseData.FINALCYCLEDAYS)
						{
							_rateTableSetupBaseData.SetDirty("FINALCYCLEDAYS");
							_rateTableSetupBaseData.FINALCYCLEDAYS = (int)value;
							InternalOnPropertyChanged("FINALCYCLEDAYS", _rateTableSetupBaseData.FINALCYCLEDAYS);
						}
						if (IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("FINALCYCLEDAYS");
						else
							_rateTableSetupBaseData.SetNotNull("FINALCYCLEDAYS");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", 
						    new string[] {name, "System.Int32", Convert.ToString(value)}));
					}
					break;
				case "FORMULA":
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is int)
					{
						if ((int)value != _rateTableSetupBaseData.FORMULA)
						{
							_rateTableSetupBaseData.SetDirty("FORMULA");
							_rateTableSetupBaseData.FORMULA = (int)value;
							InternalOnPropertyChanged("FORMULA", _rateTableSetupBaseData.FORMULA);
						}
						if (IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("FORMULA");
						else
							_rateTableSetupBaseData.SetNotNull("FORMULA");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", 
						    new string[] {name, "System.Int32", Convert.ToString(value)}));
					}
					break;
				case "FORMULALAST":
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is string)
					{
						if ((string)value != _rateTableSetupBaseData.FORMULALAST)
						{
							_rateTableSetupBaseData.SetDirty("FORMULALAST");
							_rateTableSetupBaseData.FORMULALAST = (string)value;
							InternalOnPropertyChanged("FORMULALAST", _rateTableSetupBaseData.FORMULALAST);
						}
						if (IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("FORMULALAST");
						else
							_rateTableSetupBaseData.SetNotNull("FORMULALAST");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", 
						    new string[] {name, "System.String", Convert.ToString(value)}));
					}
					break;
				case "ISPRORATED":
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is string)
					{
						if ((string)value != _rateTableSetupBaseData.ISPRORATED)
						{
							_rateTableSetupBaseData.SetDirty("ISPRORATED");
							_rateTableSetupBaseData.ISPRORATED = (string)value;
							InternalOnPropertyChanged("ISPRORATED", _rateTableSetupBaseData.ISPRORATED);
						}
						if (IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("ISPRORATED");
						else
							_rateTableSetupBaseData.SetNotNull("ISPRORATED");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", 
						    new string[] {name, "System.String", Convert.ToString(value)}));
					}
					break;
				case "MAXIMUMCHARGE":
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is decimal)
					{
						if ((decimal)value != _rateTableSetupBaseData.MAXIMUMCHARGE)
						{
							_rateTableSetupBaseData.SetDirty("MAXIMUMCHARGE");
							_rateTableSetupBaseData.MAXIMUMCHARGE = Math.Round((decimal)value,4);
							InternalOnPropertyChanged("MAXIMUMCHARGE", _rateTableSetupBaseData.MAXIMUMCHARGE);
						}
						if (IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("MAXIMUMCHARGE");
						else
							_rateTableSetupBaseData.SetNotNull("MAXIMUMCHARGE");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", 
						    new string[] {name, "System.Decimal", Convert.ToString(value)}));
					}
					break;
				case "MINIMUMCHARGE":
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is decimal)
					{
						if ((decimal)value != _rateTableSetupBaseData.MINIMUMCHARGE)
						{
							_rateTableSetupBaseData.SetDirty("MINIMUMCHARGE");
							_rateTableSetupBaseData.MINIMUMCHARGE = Math.Round((decimal)value,4);
							InternalOnPropertyChanged("MINIMUMCHARGE", _rateTableSetupBaseData.MINIMUMCHARGE);
						}
						if (IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("MINIMUMCHARGE");
						else
							_rateTableSetupBaseData.SetNotNull("MINIMUMCHARGE");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", 
						    new string[] {name, "System.Decimal", Convert.ToString(value)}));
					}
					break;
				case "MODBY":
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is string)
					{
						if ((string)value != _rateTableSetupBaseData.MODBY)
						{
							_rateTableSetupBaseData.SetDirty("MODBY");
							_rateTableSetupBaseData.MODBY = (string)value;
							InternalOnPropertyChanged("MODBY", _rateTableSetupBaseData.MODBY);
						}
						if (IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("MODBY");
						else
							_rateTableSetupBaseData.SetNotNull("MODBY");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", 
						    new string[] {name, "System.String", Convert.ToString(value)}));
					}
					break;
				case "MODDTTM":
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is DateTime)
					{
						if ((DateTime)value != _rateTableSetupBaseData.MODDTTM)
						{
							_rateTableSetupBaseData.SetDirty("MODDTTM");
							_rateTableSetupBaseData.MODDTTM = (DateTime)value;
							InternalOnPropertyChanged("MODDTTM", _rateTableSetupBaseData.MODDTTM);
						}
						if (IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("MODDTTM");
						else
							_rateTableSetupBaseData.SetNotNull("MODDTTM");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", 
						    new string[] {name, "System.DateTime", Convert.ToString(value)}));
					}
					break;
				case "NEWEFFECTIVEDATE":
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is DateTime)
					{
						if ((DateTime)value != _rateTableSetupBaseData.NEWEFFECTIVEDATE)
						{
							_rateTableSetupBaseData.SetDirty("NEWEFFECTIVEDATE");
							_rateTableSetupBaseData.NEWEFFECTIVEDATE = (DateTime)value;
							InternalOnPropertyChanged("NEWEFFECTIVEDATE", _rateTableSetupBaseData.NEWEFFECTIVEDATE);
						}
						if (IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("NEWEFFECTIVEDATE");
						else
							_rateTableSetupBaseData.SetNotNull("NEWEFFECTIVEDATE");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", 
						    new string[] {name, "System.DateTime", Convert.ToString(value)}));
					}
					break;
				case "NUMBEROFDECIMALS":
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is int)
					{
						if ((int)value != _rateTableSetupBaseData.NUMBEROFDECIMALS)
						{
							_rateTableSetupBaseData.SetDirty("NUMBEROFDECIMALS");
							_rateTableSetupBaseData.NUMBEROFDECIMALS = (int)value;
							InternalOnPropertyChanged("NUMBEROFDECIMALS", _rateTableSetupBaseData.NUMBEROFDECIMALS);
						}
						if (IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("NUMBEROFDECIMALS");
						else
							_rateTableSetupBaseData.SetNotNull("NUMBEROFDECIMALS");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", 
						    new string[] {name, "System.Int32", Convert.ToString(value)}));
					}
					break;
				case "PERCENTINCREASE":
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is double)
					{
						if ((double)value != _rateTableSetupBaseData.PERCENTINCREASE)
						{
							_rateTableSetupBaseData.SetDirty("PERCENTINCREASE");
							_rateTableSetupBaseData.PERCENTINCREASE = (double)value;
							InternalOnPropertyChanged("PERCENTINCREASE", _rateTableSetupBaseData.PERCENTINCREASE);
						}
						if (IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("PERCENTINCREASE");
						else
							_rateTableSetupBaseData.SetNotNull("PERCENTINCREASE");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", 
						    new string[] {name, "System.Double", Convert.ToString(value)}));
					}
					break;
				case "RATECODEKEY":
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is int)
					{
						if ((int)value != _rateTableSetupBaseData.RATECODEKEY)
						{
							_rateTableSetupBaseData.SetDirty("RATECODEKEY");
							IsValid = false;
							_rateTableSetupBaseData.RATECODEKEY = (int)value;
							InternalOnPropertyChanged("RATECODEKEY", _rateTableSetupBaseData.RATECODEKEY);
							if (IsEmptyValue(value))
							{
								SetDataValue("RATETBLKEY", NullDefault.IntDefault);
							}
						}
						if (IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("RATECODEKEY");
						else
							_rateTableSetupBaseData.SetNotNull("RATECODEKEY");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", 
						    new string[] {name, "System.Int32", Convert.ToString(value)}));
					}
					break;
				case "RATETBLKEY":
					if (value is int)
					{
						if ((int)value != _rateTableSetupBaseData.RATETBLKEY)
						{
							_rateTableSetupBaseData.SetDirty("RATETBLKEY");
							IsValid = false;
							IsLoaded = false;
							_rateTableSetupBaseData.RATETBLKEY = (int)value;
							NotifyParent();
							InternalOnPropertyChanged("RATETBLKEY", _rateTableSetupBaseData.RATETBLKEY);
						}
						if (IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("RATETBLKEY");
						else
							_rateTableSetupBaseData.SetNotNull("RATETBLKEY");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", 
						    new string[] {name, "System.Int32", Convert.ToString(value)}));
					}
					break;
				case "USEFORPRORATING":
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is UseForProrating)
					{
						SetProperty("UseForProrating", value);
					}
					else if (value is int)
					{
						if ((int)value != _rateTableSetupBaseData.USEFORPRORATING)
						{
							_rateTableSetupBaseData.SetDirty("USEFORPRORATING");
							_rateTableSetupBaseData.USEFORPRORATING = (int)value;
							InternalOnPropertyChanged("USEFORPRORATING", _rateTableSetupBaseData.USEFORPRORATING);
						}
						if (IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("USEFORPRORATING");
						else
							_rateTableSetupBaseData.SetNotNull("USEFORPRORATING");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", 
						    new string[] {name, "System.Int32", Convert.ToString(value)}));
					}
					break;
				case "USEOVERAGE":
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is string)
					{
						if ((string)value != _rateTableSetupBaseData.USEOVERAGE)
						{
							_rateTableSetupBaseData.SetDirty("USEOVERAGE");
							_rateTableSetupBaseData.USEOVERAGE = (string)value;
							InternalOnPropertyChanged("USEOVERAGE", _rateTableSetupBaseData.USEOVERAGE);
						}
						if (IsEmptyValue(value))
							_rateTableSetupBaseData.SetNull("USEOVERAGE");
						else
							_rateTableSetupBaseData.SetNotNull("USEOVERAGE");
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", 
						    new string[] {name, "System.String", Convert.ToString(value)}));
					}
					break;
				default:
					result = base.SetDataValue(name, value);
					break;
			}
			return result;
		}
		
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
			_rateTableSetupBaseData.MAXIMUMCHARGE = 0;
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

		public override bool IsEffective
		{
			get
			{
				if (this.EffectiveDate != NullDefault.DateTimeDefault)
					return (this.EffectiveDate.Date <= DateTime.Now.Date);
				else
					return true;
			}
		}


        public override string SystemLicense
        {
            get
            {
                return "";
            }
        }

		[ClientVisibility(ClientVisibility.VisibilityLevel.None)]
		public override IComponentData UnderlyingDataStore
		{
			get
			{
				return _rateTableSetupBaseData;
			}
		}


		protected override Welririx.Core.Result CheckAllRequired()
		{
		    Welririx.Core.Result result = Welririx.Core.Result.Success;
			Welririx.Core.Result checkResult = Welririx.Core.Result.Success;


			result = base.CheckAllRequired();
			FormulaLast = FormulaLast;
			IsProrated = IsProrated;
            if (RateCode != null) checkResult = RateCode.CheckRequiredIDs();
			if (RateCode == null || this.RateCode.IsNullRec || IsNull("RATECODEKEY") || !checkResult.IsSuccess)
			{
				result = result.Add(checkResult);
				result = result.Add(new Welririx.Core.Result(9327000, ResultSeverity.Severe, LoadLocalString("Component_ErrorRequired", new string[] {"RateCode", "RateTableSetup"})));
			}

			return result;
		}

		protected override Welririx.Core.Result CheckChildrenInDatabase()
		{
			Result result = Result.Success;
			Result internalResult = Result.Success;
			result = base.CheckChildrenInDatabase();

			if (Formula != null)
			{
				internalResult = Formula.CheckInDatabase();
				if (!internalResult.IsSuccess)
				{
					result = result.Add(new Result(2073002, ResultSeverity.Severe, LoadLocalString("Component_ErrorInvalidRecord", new string[] {"Formula"})));
					result = result.Add(internalResult);
				}
				else if (IsDirty("FORMULA") && !Formula.IsEffective && Formula.IsLoaded)
				{
					result = result.Add(new Result(2029, ResultSeverity.Severe, LoadLocalString("Component_ErrorNotEffective", new string[] {"Formula"})));
				}
				else
				{
					this.Formula = this.Formula;
				}

			}
			if (RateCode != null)
			{
				internalResult = RateCode.CheckInDatabase();
				if (!internalResult.IsSuccess)
				{
					result = result.Add(new Result(9327001, ResultSeverity.Severe, LoadLocalString("Component_ErrorInvalidRecord", new string[] {"RateCode"})));
					result = result.Add(internalResult);
				}
				else if (IsDirty("RATECODEKEY") && !RateCode.IsEffective && RateCode.IsLoaded)
				{
					result = result.Add(new Result(2029, ResultSeverity.Severe, LoadLocalString("Component_ErrorNotEffective", new string[] {"RateCode"})));
				}
				else
				{
					this.RateCode = this.RateCode;
				}

			}
			return result;
		}


		#endregion //Protected, Internal and Private Methods

	}
}
