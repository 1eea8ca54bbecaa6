using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using System.CodeDom.Compiler;

using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Resources.RateTable
{
	[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public abstract class RateCodeBase : Welririx.Core.Business.Component, IRateCodeBase
	{
		protected static SchemaTable m_SchemaTable;

		public RateCodeBase() : base()
		{
			this.m_sTableName = "RATECODE";
			this.KeyColumns.Add(new DBRef(this.m_sTableName, "RATECODEKEY"));
			this.IDColumns.Add(new DBRef(this.m_sTableName, "RATECODE"));
			this.ParentLinkages.Add(new DBParentLinkage("RATECODECATEGORYKEY", "RATECODECATEGORYKEY", "RateCodeCategory"));
			this.SetDefaultValues();
		}

		public RateCodeBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			this.m_sTableName = "RATECODE";
			this.KeyColumns.Add(new DBRef(this.m_sTableName, "RATECODEKEY"));
			this.IDColumns.Add(new DBRef(this.m_sTableName, "RATECODE"));
			this.ParentLinkages.Add(new DBParentLinkage("RATECODECATEGORYKEY", "RATECODECATEGORYKEY", "RateCodeCategory"));
			this.SetDefaultValues();
		}

		private RateCodeBaseData _rateCodeBaseData = new RateCodeBaseData();

		public virtual Welririx.Resources.RateTable.RateCodeType CodeType
		{
			get
			{
				if (base.CanAutoLoad("CODETYPE"))
					base.LoadByKey();
				return (Welririx.Resources.RateTable.RateCodeType)this._rateCodeBaseData.CODETYPE;
			}

			set
			{
				bool isDirty = false;
				if (base.CanAutoLoad("CODETYPE"))
					base.LoadByKey();
				if (this._rateCodeBaseData.CODETYPE != (int)value)
				{
					this._rateCodeBaseData.SetDirty("CODETYPE");
					isDirty = true;
				}
				if (value == default(Welririx.Resources.RateTable.RateCodeType))
				{
					this._rateCodeBaseData.SetNull("CODETYPE");
					this._rateCodeBaseData.CODETYPE = NullDefault.IntDefault;
				}
				else
				{
					this._rateCodeBaseData.SetNotNull("CODETYPE");
					this._rateCodeBaseData.CODETYPE = (int)value;
				}
				if (isDirty)
					base.InternalOnPropertyChanged("CODETYPE", this._rateCodeBaseData.CODETYPE);
			}
		}

		public virtual string Description
		{
			get
			{
				if (base.CanAutoLoad("DESCRIPTION"))
					base.LoadByKey();
				return this._rateCodeBaseData.DESCRIPTION;
			}

			set
			{
				if (base.CanAutoLoad("DESCRIPTION"))
					base.LoadByKey();
				bool isDirty = false;
				if (this._rateCodeBaseData.DESCRIPTION != value)
				{
					this._rateCodeBaseData.SetDirty("DESCRIPTION");
					isDirty = true;
				}
				if (IsEmptyValue(value))
				{
					this._rateCodeBaseData.SetNull("DESCRIPTION");
					this._rateCodeBaseData.DESCRIPTION = NullDefault.StringDefault;
				}
				else
				{
					this._rateCodeBaseData.SetNotNull("DESCRIPTION");
					this._rateCodeBaseData.DESCRIPTION = value;
				}
				if (isDirty)
					base.InternalOnPropertyChanged("DESCRIPTION", this._rateCodeBaseData.DESCRIPTION);
			}
		}

		public virtual string RateCode
		{
			get
			{
				if (base.CanAutoLoad("RATECODE"))
					base.LoadByKey();
				return this._rateCodeBaseData.RATECODE;
			}

			set
			{
				if (base.CanAutoLoad("RATECODE"))
					base.LoadByKey();
				bool isDirty = false;
				if (this._rateCodeBaseData.RATECODE != value)
				{
					this._rateCodeBaseData.SetDirty("RATECODE");
					isDirty = true;
					IsValid = false;
					if (IsEmptyValue(value))
					{
						RateCodeKey = NullDefault.IntDefault;
					}
				}
				if (IsEmptyValue(value))
				{
					this._rateCodeBaseData.SetNull("RATECODE");
					this._rateCodeBaseData.RATECODE = NullDefault.StringDefault;
				}
				else
				{
					this._rateCodeBaseData.SetNotNull("RATECODE");
					this._rateCodeBaseData.RATECODE = value;
				}
				if (isDirty)
					base.InternalOnPropertyChanged("RATECODE", this._rateCodeBaseData.RATECODE);
			}
		}

		public virtual IRateCodeCategory RateCodeCategory
		{
			get
			{
				if (base.CanAutoLoad("RATECODECATEGORYKEY"))
					base.LoadByKey();
				Result oChildResult = null;
				IComponent oChild = null;
				if (this._rateCodeBaseData.RATECODECATEGORYKEY == NullDefault.IntDefault)
				{
					this._rateCodeBaseData.RATECODECATEGORYKEY = 1;
					this._rateCodeBaseData.SetNotNull("RATECODECATEGORYKEY");
				}
				oChildResult = base.GetChild("Welririx.Resources.RateTable.RateCodeCategory", "RateCodeCategory", ref oChild, true);
				if (oChildResult[0].Code == 30L)
					((IRateCodeCategoryBase)((IRateCodeCategory)oChild)).RateCodeCategoryKey = this._rateCodeBaseData.RATECODECATEGORYKEY;
				else if (oChild != null)
				{
					this._rateCodeBaseData.RATECODECATEGORYKEY = ((IRateCodeCategoryBase)((IRateCodeCategory)oChild)).RateCodeCategoryKey;
					base.InternalOnPropertyChanged("RATECODECATEGORYKEY", this._rateCodeBaseData.RATECODECATEGORYKEY);
				}
				return ((IRateCodeCategory)oChild);
			}

			set
			{
				if (base.CanAutoLoad("RATECODECATEGORYKEY"))
					base.LoadByKey();
				bool isDirty = false;
				if ((value == null && this._rateCodeBaseData.RATECODECATEGORYKEY != NullDefault.IntDefault) || (value != null && this._rateCodeBaseData.RATECODECATEGORYKEY != ((IRateCodeCategoryBase)value).RateCodeCategoryKey))
				{
					this._rateCodeBaseData.SetDirty("RATECODECATEGORYKEY");
					isDirty = true;
				}
				if (value == null || ((IRateCodeCategoryBase)value).RateCodeCategoryKey == 0)
				{
					base.RemoveChild("Welririx.Resources.RateTable.RateCodeCategory", "RateCodeCategory");
					this._rateCodeBaseData.RATECODECATEGORYKEY = 1;
				}
				else
				{
					base.SetChild("Welririx.Resources.RateTable.RateCodeCategory", "RateCodeCategory", (IComponent)value);
					this._rateCodeBaseData.RATECODECATEGORYKEY =((IRateCodeCategoryBase)value).RateCodeCategoryKey;
				}
				this._rateCodeBaseData.SetNotNull("RATECODECATEGORYKEY");
				if (isDirty)
					base.InternalOnPropertyChanged("RATECODECATEGORYKEY", this._rateCodeBaseData.RATECODECATEGORYKEY);
			}
		}

		public virtual int RateCodeKey
		{
			get
			{
				return this._rateCodeBaseData.RATECODEKEY;
			}

			set
			{
				// AutoLoad not needed for key property

				bool notify = false;
				bool isDirty = false;
				if (this._rateCodeBaseData.RATECODEKEY != value)
				{
					this._rateCodeBaseData.SetDirty("RATECODEKEY");
					isDirty = true;
					IsValid = false;
					IsLoaded = false;
					notify = true;
				}
				if (IsEmptyValue(value))
				{
					this._rateCodeBaseData.SetNull("RATECODEKEY");
					this._rateCodeBaseData.RATECODEKEY = NullDefault.IntDefault;
				}
				else
				{
					this._rateCodeBaseData.SetNotNull("RATECODEKEY");
					this._rateCodeBaseData.RATECODEKEY = value;
				}
				if (notify)
					this.NotifyParent();
				if (isDirty)
					base.InternalOnPropertyChanged("RATECODEKEY", this._rateCodeBaseData.RATECODEKEY);
			}
		}

		public virtual IRateTableSetupCollection RateTableSetups
		{
			get
			{
				IComponent oChild = null;
				Result oChildResult = base.GetChild("Welririx.Resources.RateTable.RateTableSetupCollection", "RateTableSetups", out oChild);
				if (oChildResult[0].Code == 30L)
					((IRateTableSetupCollectionBase)((IRateTableSetupCollection)oChild)).RateCode = this._rateCodeBaseData.RATECODEKEY;
				return ((IRateTableSetupCollection)oChild);
			}
		}

		public override string SystemLicense
		{
			get
			{
				return "";
			}
		}

		[ClientVisibility(ClientVisibility.VisibilityLevel.ClientAssembly)]
		public override IComponentData UnderlyingDataStore
		{
			get
			{
				return this._rateCodeBaseData;
			}
		}

		protected override Result CheckAllRequired()
		{
			Result oResult = Result.Success;
			Result oChildResult = Result.Success;
			oResult = base.CheckAllRequired();
			if (IsNull("RATECODE"))
			{
				oResult = oResult.Add(new Result(9324000L, ResultSeverity.Error, base.LoadLocalString("Component_ErrorRequired", new string[] { "RateCode", "RateCode" })));
			}
			return oResult;
		}

		protected override Result CheckChildrenInDatabase()
		{
			Result oResult = Result.Success;
			Result oChildResult = Result.Success;
			oResult = base.CheckChildrenInDatabase();
			if (this.RateCodeCategory != null)
			{
				oChildResult = ((Component)this.RateCodeCategory).CheckInDatabase();
				if (!oChildResult.IsSuccess)
				{
					oResult = oResult.Add(new Result(9324001L, ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidRecord", "RateCodeCategory")));
					oResult = oResult.Add(oChildResult);
				}
				else if (IsDirty("RATECODECATEGORYKEY") && !((Component)this.RateCodeCategory).IsEffective && ((Component)this.RateCodeCategory).IsLoaded)
				{
					oResult = oResult.Add(new Result(2029, ResultSeverity.Error, base.LoadLocalString("Component_ErrorNotEffective", "RateCodeCategory")));
				}
				else
					this.RateCodeCategory = this.RateCodeCategory;
			}
			return oResult;
		}

		public override object GetDataValue(string name)
		{
			object oValue = null;
			switch (name.ToUpper())
			{			
				case "ADDBY":
				{
					if (base.CanAutoLoad(name))
						base.LoadByKey();
					oValue = this._rateCodeBaseData.ADDBY;
					break;
				}
				case "ADDDTTM":
				{
					if (base.CanAutoLoad(name))
						base.LoadByKey();
					oValue = this._rateCodeBaseData.ADDDTTM;
					break;
				}
				case "CODETYPE":
				{
					if (base.CanAutoLoad(name))
						base.LoadByKey();
					oValue = this._rateCodeBaseData.CODETYPE;
					break;
				}
				case "DESCRIPTION":
				{
					if (base.CanAutoLoad(name))
						base.LoadByKey();
					oValue = this._rateCodeBaseData.DESCRIPTION;
					break;
				}
				case "MODBY":
				{
					if (base.CanAutoLoad(name))
						base.LoadByKey();
					oValue = this._rateCodeBaseData.MODBY;
					break;
				}
				case "MODDTTM":
				{
					if (base.CanAutoLoad(name))
						base.LoadByKey();
					oValue = this._rateCodeBaseData.MODDTTM;
					break;
				}
				case "RATECODE":
				{
					if (base.CanAutoLoad(name))
						base.LoadByKey();
					oValue = this._rateCodeBaseData.RATECODE;
					break;
				}
				case "RATECODECATEGORYKEY":
				{
					if (base.CanAutoLoad(name))
						base.LoadByKey();
					oValue = this._rateCodeBaseData.RATECODECATEGORYKEY;
					break;
				}
				case "RATECODEKEY":
				{
					// AutoLoad not needed for key property
					oValue = this._rateCodeBaseData.RATECODEKEY;
					break;
				}
				default:
				{
					oValue = base.GetDataValue(name);
					break;
				}
			}
			return oValue;
		}

		public static Result GetFKRelationships(ref RelationPool oFKRelationships)
		{
			Result oResult = Result.Success;
			if (!oFKRelationships.ContainsKey("RATECODES1"))
			{
				CRelation oRelationship = new CRelation();
				oRelationship.Name = "RATECODES";
				oRelationship.FromProdFamAndTable = "Resources.RateTable.RATECODE";
				oRelationship.FromKey = "RATECODECATEGORYKEY";
				oRelationship.ToProdFamAndTable = "Resources.RateTable.RateCodeCategory";
				oRelationship.ToKey = "RATECODECATEGORYKEY";
				oRelationship.CommonID = "RateCodes";
				oFKRelationships.Add("RATECODES1", oRelationship);
			}
			return oResult;
		}

		private static Object m_SchemaTableSync = new Object();

		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			Result oResult = Result.Success;
			if (RateCodeBase.m_SchemaTable == null)
			{
                lock (RateCodeBase.m_SchemaTableSync)
                {
                    if (RateCodeBase.m_SchemaTable == null)
                    {
                        oTable = new SchemaTable();
                        oTable.Name = "RATECODE";
                        oTable.Owner = "Resources_RateTable";
                        oTable.CommonID = "RateCode";
                        oTable.ProductFamily = "Resources.RateTable";
                        oTable.HasNullRec = true;
                        oTable.Moniker = "Welririx.Resources.RateTable.RateCode";
                        oTable.TableType = TableType.Base;

                        SchemaColumn oSchemaColumn1 = new SchemaColumn();
                        oSchemaColumn1.Name = "ADDBY";
                        oSchemaColumn1.CommonID = "AddedBy";
                        oSchemaColumn1.DataType = "V";
                        oSchemaColumn1.ParentObject = oTable;
                        oSchemaColumn1.Length = Convert.ToInt16(30);
                        oSchemaColumn1.UseSearchOrder = 0;
                        oSchemaColumn1.ShowSearchOrder = 0;
                        oSchemaColumn1.DefaultValue = "";
                        oSchemaColumn1.HasCheckConstraint = false;
                        oTable.Columns.Add("ADDBY", oSchemaColumn1);
                        SchemaColumn oSchemaColumn2 = new SchemaColumn();
                        oSchemaColumn2.Name = "ADDDTTM";
                        oSchemaColumn2.CommonID = "AddedDateTime";
                        oSchemaColumn2.DataType = "T";
                        oSchemaColumn2.ParentObject = oTable;
                        oSchemaColumn2.Length = Convert.ToInt16(0);
                        oSchemaColumn2.UseSearchOrder = 0;
                        oSchemaColumn2.ShowSearchOrder = 0;
                        oSchemaColumn2.DefaultValue = "GETDATE()";
                        oSchemaColumn2.HasCheckConstraint = false;
                        oTable.Columns.Add("ADDDTTM", oSchemaColumn2);
                        SchemaColumn oSchemaColumn3 = new SchemaColumn();
                        oSchemaColumn3.Name = "CODETYPE";
                        oSchemaColumn3.CommonID = "CodeType";
                        oSchemaColumn3.DataType = "I";
                        oSchemaColumn3.ParentObject = oTable;
                        oSchemaColumn3.Length = Convert.ToInt16(0);
                        oSchemaColumn3.UseSearchOrder = 0;
                        oSchemaColumn3.ShowSearchOrder = 0;
                        oSchemaColumn3.DefaultValue = "1";
                        oSchemaColumn3.HasCheckConstraint = true;
                        oTable.Columns.Add("CODETYPE", oSchemaColumn3);
                        SchemaColumn oSchemaColumn4 = new SchemaColumn();
                        oSchemaColumn4.Name = "DESCRIPTION";
                        oSchemaColumn4.CommonID = "Description";
                        oSchemaColumn4.DataType = "V";
                        oSchemaColumn4.ParentObject = oTable;
                        oSchemaColumn4.Length = Convert.ToInt16(100);
                        oSchemaColumn4.UseSearchOrder = 0;
                        oSchemaColumn4.ShowSearchOrder = 0;
                        oSchemaColumn4.DefaultValue = "";
                        oSchemaColumn4.HasCheckConstraint = false;
                        oTable.Columns.Add("DESCRIPTION", oSchemaColumn4);
                        SchemaColumn oSchemaColumn5 = new SchemaColumn();
                        oSchemaColumn5.Name = "MODBY";
                        oSchemaColumn5.CommonID = "LastModifiedBy";
                        oSchemaColumn5.DataType = "V";
                        oSchemaColumn5.ParentObject = oTable;
                        oSchemaColumn5.Length = Convert.ToInt16(30);
                        oSchemaColumn5.UseSearchOrder = 0;
                        oSchemaColumn5.ShowSearchOrder = 0;
                        oSchemaColumn5.DefaultValue = "";
                        oSchemaColumn5.HasCheckConstraint = false;
                        oTable.Columns.Add("MODBY", oSchemaColumn5);
                        SchemaColumn oSchemaColumn6 = new SchemaColumn();
                        oSchemaColumn6.Name = "MODDTTM";
                        oSchemaColumn6.CommonID = "LastModifiedDateTime";
                        oSchemaColumn6.DataType = "T";
                        oSchemaColumn6.ParentObject = oTable;
                        oSchemaColumn6.Length = Convert.ToInt16(0);
                        oSchemaColumn6.UseSearchOrder = 0;
                        oSchemaColumn6.ShowSearchOrder = 0;
                        oSchemaColumn6.DefaultValue = "";
                        oSchemaColumn6.HasCheckConstraint = false;
                        oTable.Columns.Add("MODDTTM", oSchemaColumn6);
                        SchemaColumn oSchemaColumn7 = new SchemaColumn();
                        oSchemaColumn7.Name = "RATECODE";
                        oSchemaColumn7.CommonID = "RateCode";
                        oSchemaColumn7.DataType = "V";
                        oSchemaColumn7.ParentObject = oTable;
                        oSchemaColumn7.Length = Convert.ToInt16(30);
                        oSchemaColumn7.UseSearchOrder = 1;
                        oSchemaColumn7.ShowSearchOrder = 1;
                        oSchemaColumn7.DefaultValue = "";
                        oSchemaColumn7.HasCheckConstraint = false;
                        oSchemaColumn7.Key = "UNIQUE";
                        oTable.UniqueConstraintColl.Add("RateCode");
                        oTable.Columns.Add("RATECODE", oSchemaColumn7);
                        SchemaColumn oSchemaColumn8 = new SchemaColumn();
                        oSchemaColumn8.Name = "RATECODECATEGORYKEY";
                        oSchemaColumn8.CommonID = "RateCodeCategory";
                        oSchemaColumn8.DataType = "I";
                        oSchemaColumn8.ParentObject = oTable;
                        oSchemaColumn8.Length = Convert.ToInt16(0);
                        oSchemaColumn8.UseSearchOrder = 0;
                        oSchemaColumn8.ShowSearchOrder = 0;
                        oSchemaColumn8.DefaultValue = "1";
                        oSchemaColumn8.HasCheckConstraint = false;
                        oSchemaColumn8.FKey = "Resources.RateTable.RateCodeCategory";
                        oSchemaColumn8.FKeyAsCommonID = "Resources.RateTable.RateCodeCategory";
                        oSchemaColumn8.FKeyColName = "RATECODECATEGORYKEY";
                        oTable.Columns.Add("RATECODECATEGORYKEY", oSchemaColumn8);
                        SchemaColumn oSchemaColumn9 = new SchemaColumn();
                        oSchemaColumn9.Name = "RATECODEKEY";
                        oSchemaColumn9.CommonID = "RateCodeKey";
                        oSchemaColumn9.DataType = "I";
                        oSchemaColumn9.ParentObject = oTable;
                        oSchemaColumn9.Length = Convert.ToInt16(0);
                        oSchemaColumn9.UseSearchOrder = 0;
                        oSchemaColumn9.ShowSearchOrder = 0;
                        oSchemaColumn9.DefaultValue = "";
                        oSchemaColumn9.HasCheckConstraint = false;
                        oSchemaColumn9.Key = "PRIMARY";
                        oSchemaColumn9.RefTable = "ZEQ_RATECODE";
                        oTable.PrimaryKeyColl.Add("RATECODEKEY");
                        oTable.Columns.Add("RATECODEKEY", oSchemaColumn9);

                        RateCodeBase.m_SchemaTable = oTable;
                    }
                }
			}
			oTable = RateCodeBase.m_SchemaTable;
			return oResult;
		}

		public static string GetTableNameOfChildCollection(string sFKCommonID)
		{
			if (sFKCommonID.CompareTo("RateTableSetups") == 0)
				return "Resources.RateTable.RateTableSetup";
			else
				return null;
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			Result oResult = Result.Success;
			oTable = null;
			oResult = RateCodeBase.GetSchemaTable(out oTable);
			if (oResult.IsSuccess)
				oResult = this.AppendParentClassColumnsToSchema(ref oTable);
			return oResult;
		}

		public override Result SetDataValue(string name, object value)
		{
			Result oResult = Result.Success;
			switch (name.ToUpper())
			{			
				case "ADDBY":
				{
					if (base.CanAutoLoad(name))
						base.LoadByKey();
					if (value is string)
					{
						if ((string)value != this._rateCodeBaseData.ADDBY)
						{
							this._rateCodeBaseData.SetDirty("ADDBY");
							this._rateCodeBaseData.ADDBY = (string)value;
							base.InternalOnPropertyChanged("ADDBY", this._rateCodeBaseData.ADDBY);
						}
						if (IsEmptyValue(value))
							this._rateCodeBaseData.SetNull("ADDBY");
						else
							this._rateCodeBaseData.SetNotNull("ADDBY");
					}
					else
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					break;
				}
				case "ADDDTTM":
				{
					if (base.CanAutoLoad(name))
						base.LoadByKey();
					if (value is System.DateTime)
					{
						if ((System.DateTime)value != this._rateCodeBaseData.ADDDTTM)
						{
							this._rateCodeBaseData.SetDirty("ADDDTTM");
							this._rateCodeBaseData.ADDDTTM = (System.DateTime)value;
							base.InternalOnPropertyChanged("ADDDTTM", this._rateCodeBaseData.ADDDTTM);
						}
						if (IsEmptyValue(value))
							this._rateCodeBaseData.SetNull("ADDDTTM");
						else
							this._rateCodeBaseData.SetNotNull("ADDDTTM");
					}
					else
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", Convert.ToString(value)));
					break;
				}
				case "CODETYPE":
				{
					if (base.CanAutoLoad(name))
						base.LoadByKey();
					if (value is Welririx.Resources.RateTable.RateCodeType)
						SetProperty("CodeType", value);
					else if (value is int)
					{
						if ((int)value != this._rateCodeBaseData.CODETYPE)
						{
							this._rateCodeBaseData.SetDirty("CODETYPE");
							this._rateCodeBaseData.CODETYPE = (int)value;
							base.InternalOnPropertyChanged("CODETYPE", this._rateCodeBaseData.CODETYPE);
						}
						if (IsEmptyValue(value))
							this._rateCodeBaseData.SetNull("CODETYPE");
						else
							this._rateCodeBaseData.SetNotNull("CODETYPE");
					}
					else
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					break;
				}
				case "DESCRIPTION":
				{
					if (base.CanAutoLoad(name))
						base.LoadByKey();
					if (value is string)
					{
						if ((string)value != this._rateCodeBaseData.DESCRIPTION)
						{
							this._rateCodeBaseData.SetDirty("DESCRIPTION");
							this._rateCodeBaseData.DESCRIPTION = (string)value;
							base.InternalOnPropertyChanged("DESCRIPTION", this._rateCodeBaseData.DESCRIPTION);
						}
						if (IsEmptyValue(value))
							this._rateCodeBaseData.SetNull("DESCRIPTION");
						else
							this._rateCodeBaseData.SetNotNull("DESCRIPTION");
					}
					else
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					break;
				}
				case "MODBY":
				{
					if (base.CanAutoLoad(name))
						base.LoadByKey();
					if (value is string)
					{
						if ((string)value != this._rateCodeBaseData.MODBY)
						{
							this._rateCodeBaseData.SetDirty("MODBY");
							this._rateCodeBaseData.MODBY = (string)value;
							base.InternalOnPropertyChanged("MODBY", this._rateCodeBaseData.MODBY);
						}
						if (IsEmptyValue(value))
							this._rateCodeBaseData.SetNull("MODBY");
						else
							this._rateCodeBaseData.SetNotNull("MODBY");
					}
					else
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					break;
				}
				case "MODDTTM":
				{
					if (base.CanAutoLoad(name))
						base.LoadByKey();
					if (value is System.DateTime)
					{
						if ((System.DateTime)value != this._rateCodeBaseData.MODDTTM)
						{
							this._rateCodeBaseData.SetDirty("MODDTTM");
							this._rateCodeBaseData.MODDTTM = (System.DateTime)value;
							base.InternalOnPropertyChanged("MODDTTM", this._rateCodeBaseData.MODDTTM);
						}
						if (IsEmptyValue(value))
							this._rateCodeBaseData.SetNull("MODDTTM");
						else
							this._rateCodeBaseData.SetNotNull("MODDTTM");
					}
					else
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", Convert.ToString(value)));
					break;
				}
				case "RATECODE":
				{
					if (base.CanAutoLoad(name))
						base.LoadByKey();
					if (value is string)
					{
						if ((string)value != this._rateCodeBaseData.RATECODE)
						{
							this._rateCodeBaseData.SetDirty("RATECODE");
							IsValid = false;
							this._rateCodeBaseData.RATECODE = (string)value;
							base.InternalOnPropertyChanged("RATECODE", this._rateCodeBaseData.RATECODE);
							if (IsEmptyValue(value))
							{
								this.SetDataValue("RATECODEKEY", NullDefault.IntDefault);
							}
						}
						if (IsEmptyValue(value))
							this._rateCodeBaseData.SetNull("RATECODE");
						else
							this._rateCodeBaseData.SetNotNull("RATECODE");
					}
					else
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					break;
				}
				case "RATECODECATEGORYKEY":
				{
					if (base.CanAutoLoad(name))
						base.LoadByKey();
					if (value is int)
					{
						if ((int)value != this._rateCodeBaseData.RATECODECATEGORYKEY)
						{
							this._rateCodeBaseData.SetDirty("RATECODECATEGORYKEY");
							this._rateCodeBaseData.RATECODECATEGORYKEY = (int)value;
							base.InternalOnPropertyChanged("RATECODECATEGORYKEY", this._rateCodeBaseData.RATECODECATEGORYKEY);
						}
						if (IsEmptyValue(value))
							this._rateCodeBaseData.SetNull("RATECODECATEGORYKEY");
						else
							this._rateCodeBaseData.SetNotNull("RATECODECATEGORYKEY");
					}
					else
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					break;
				}
				case "RATECODEKEY":
				{
					if (value is int)
					{
						if ((int)value != this._rateCodeBaseData.RATECODEKEY)
						{
							this._rateCodeBaseData.SetDirty("RATECODEKEY");
							IsValid = false;
							IsLoaded = false;
							this._rateCodeBaseData.RATECODEKEY = (int)value;
							this.NotifyParent();
							base.InternalOnPropertyChanged("RATECODEKEY", this._rateCodeBaseData.RATECODEKEY);
						}
						if (IsEmptyValue(value))
							this._rateCodeBaseData.SetNull("RATECODEKEY");
						else
							this._rateCodeBaseData.SetNotNull("RATECODEKEY");
					}
					else
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					break;
				}
				default:
					oResult = base.SetDataValue(name, value);
					break;
			}
			return oResult;
		}

		public override void SetDefaultValues()
		{
			this._rateCodeBaseData.ADDBY = NullDefault.StringDefault;
			this._rateCodeBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			this._rateCodeBaseData.CODETYPE = 1;
			this._rateCodeBaseData.DESCRIPTION = NullDefault.StringDefault;
			this._rateCodeBaseData.MODBY = NullDefault.StringDefault;
			this._rateCodeBaseData.MODDTTM = NullDefault.DateTimeDefault;
			this._rateCodeBaseData.RATECODE = NullDefault.StringDefault;
			this._rateCodeBaseData.RATECODECATEGORYKEY = NullDefault.IntDefault;
			this._rateCodeBaseData.RATECODEKEY = NullDefault.IntDefault;
			base.SetDefaultValues();
		}

		[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
		public class RateCodeBaseData : ComponentData<RateCodeBaseData>
		{
			public string ADDBY;
			public System.DateTime ADDDTTM;
			public int CODETYPE;
			public string DESCRIPTION;
			public string MODBY;
			public System.DateTime MODDTTM;
			public string RATECODE;
			public int RATECODECATEGORYKEY;
			public int RATECODEKEY;

			public RateCodeBaseData() : base(9)
			{
			}

			public override int GetColumnIndex(string name)
			{
				int iIndex = -1;

				switch (name.ToUpper())
				{
					case "ADDBY":
					{
						iIndex = 0;
						break;
					}
					case "ADDDTTM":
					{
						iIndex = 1;
						break;
					}
					case "CODETYPE":
					{
						iIndex = 2;
						break;
					}
					case "DESCRIPTION":
					{
						iIndex = 3;
						break;
					}
					case "MODBY":
					{
						iIndex = 4;
						break;
					}
					case "MODDTTM":
					{
						iIndex = 5;
						break;
					}
					case "RATECODE":
					{
						iIndex = 6;
						break;
					}
					case "RATECODECATEGORYKEY":
					{
						iIndex = 7;
						break;
					}
					case "RATECODEKEY":
					{
						iIndex = 8;
						break;
					}
				}
				return iIndex;
			}

			protected override void Copy(RateCodeBaseData from, RateCodeBaseData to)
			{
				to.ADDBY = from.ADDBY;
				to.ADDDTTM = from.ADDDTTM;
				to.CODETYPE = from.CODETYPE;
				to.DESCRIPTION = from.DESCRIPTION;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
				to.RATECODE = from.RATECODE;
				to.RATECODECATEGORYKEY = from.RATECODECATEGORYKEY;
				to.RATECODEKEY = from.RATECODEKEY;
			}
		}
	}
}
