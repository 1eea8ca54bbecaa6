using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

namespace Welririx.Resources.RateTable
{
    /// <summary>
    /// Class representing RATECODECATEGORY
    ///           The Rate Code Category Element definition describes the
    /// grouping for each rate code.
    /// </summary>
    [GeneratedCode(@"Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
    public abstract class RateCodeCategoryBase: Component, IRateCodeCategoryBase
    {
        protected static SchemaTable m_SchemaTable;
        private static System.Object m_SchemaTableSync = new System.Object();
        private RateCodeCategoryBaseData _rateCodeCategoryBaseData = new RateCodeCategoryBaseData();

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public RateCodeCategoryBase()
        {
            this.m_sTableName = "RateCodeCategory";

            //Construct a key list to distinguish a unique record
            KeyColumns.Add(new DBRef(m_sTableName, "RATECODECATEGORYKEY"));

            IDColumns.Add(new DBRef(m_sTableName, "CATEGORYNAME"));
            IDColumns.Add(new DBRef(m_sTableName, "RATECODETYPE"));
            IDColumns.Add(new DBRef(m_sTableName, "SORTORDER"));

            ParentLinkages.Add(new DBParentLinkage(@"CHILDKEY", @"RATECODECATEGORYKEY", @"RateCodeCategory"));
            SetDefaultValues();
        }

        /// <summary>
        /// Creates a new instance that utilizes the specified SerializationInfo
        /// and StreamingContext objects.
        /// </summary>
        /// <param name="info">Contains info for serializing and deserializing.</param>
        /// <param name="context">Contains info for serializing and deserializing.</param>
        public RateCodeCategoryBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            this.m_sTableName = "RateCodeCategory";

            //Construct a key list to distinguish a unique record
            KeyColumns.Add(new DBRef(m_sTableName, "RATECODECATEGORYKEY"));

            IDColumns.Add(new DBRef(m_sTableName, "CATEGORYNAME"));
            IDColumns.Add(new DBRef(m_sTableName, "RATECODETYPE"));
            IDColumns.Add(new DBRef(m_sTableName, "SORTORDER"));

            ParentLinkages.Add(new DBParentLinkage(@"CHILDKEY", @"RATECODECATEGORYKEY", @"RateCodeCategory"));
            SetDefaultValues();
        }

        /// <summary>Provides a property accessor to the field</summary>
        public virtual string CategoryName
        {
            get
            {
                if (CanAutoLoad("CATEGORYNAME"))
                {
                    LoadByKey();
                }
                
                return _rateCodeCategoryBaseData.CATEGORYNAME;
            }
            set
            {
                if (CanAutoLoad("CATEGORYNAME"))
                {
                    // Attempt to load this element with the current dataset before modifying it.
                    LoadByKey();
                }
                bool propertyChangedNotified = false;
                if (_rateCodeCategoryBaseData.CATEGORYNAME != value)
                {
                    _rateCodeCategoryBaseData.SetDirty("CATEGORYNAME");
                    propertyChangedNotified = true;
                    IsValid = false;
                    // Breaking one-to-many relationship, so set key to 0
                    if (IsEmptyValue(value))
                    {
                        RateCodeCategoryKey = NullDefault.IntDefault;
                    }
                }
                if (IsEmptyValue(value))
                {
                    _rateCodeCategoryBaseData.SetNull("CATEGORYNAME");
                    _rateCodeCategoryBaseData.CATEGORYNAME = NullDefault.StringDefault;
                }
                else                    
                {
                    _rateCodeCategoryBaseData.SetNotNull("CATEGORYNAME");
                    _rateCodeCategoryBaseData.CATEGORYNAME = value;
                }
                if (propertyChangedNotified)
                { 
                    InternalOnPropertyChanged("CATEGORYNAME", _rateCodeCategoryBaseData.CATEGORYNAME);
                }
            }
        }



        /// <summary>Provides a property accessor to the field</summary>
        public virtual IRateCodeCategory Child
        {
            get
            {
                if (CanAutoLoad("CHILDKEY"))
                {
                    LoadByKey();
                }
                Result oChildrenResults = null;
                IComponent oBaseComponent = null;
                // ensure the foreign key is not 0, which is out of scope
                if(_rateCodeCategoryBaseData.CHILDKEY == NullDefault.IntDefault)
                {
                    _rateCodeCategoryBaseData.CHILDKEY = 1;
                    _rateCodeCategoryBaseData.SetNotNull("CHILDKEY");
                }
                oChildrenResults = base.GetChild("Welririx.Resources.RateTable.RateCodeCategory", "Child", ref oBaseComponent, true);
                if (oChildrenResults[0].Code == 30)
                {
                    ((IRateCodeCategoryBase)(IRateCodeCategory)oBaseComponent).RateCodeCategoryKey = _rateCodeCategoryBaseData.CHILDKEY;
                }
                else if (oBaseComponent != null)
                {
                    _rateCodeCategoryBaseData.CHILDKEY = ((IRateCodeCategoryBase)(IRateCodeCategory)oBaseComponent).RateCodeCategoryKey;
                    InternalOnPropertyChanged("CHILDKEY", _rateCodeCategoryBaseData.CHILDKEY);
                }
                return (IRateCodeCategory)oBaseComponent;
            }
            set
            {
                if (CanAutoLoad("CHILDKEY"))
                {
                    // Attempt to load this element with the current dataset before modifying it.
                    LoadByKey();
                }
                bool propertyChangedNotified = false;
                if ((value == null && _rateCodeCategoryBaseData.CHILDKEY != Welririx.Core.Business.NullDefault.IntDefault) ||
                   (value != null && _rateCodeCategoryBaseData.CHILDKEY != ((IRateCodeCategoryBase)value).RateCodeCategoryKey))
                {
                    _rateCodeCategoryBaseData.SetDirty("CHILDKEY");
                    propertyChangedNotified = true;
                }
                // ensure the foreign key is not 0, which is out of scope
                if(value == null || ((IRateCodeCategoryBase)value).RateCodeCategoryKey == 0)
                {
                    RemoveChild("Welririx.Resources.RateTable.RateCodeCategory", "Child");
                    _rateCodeCategoryBaseData.CHILDKEY = 1;
                }
                else
                {
                    SetChild("Welririx.Resources.RateTable.RateCodeCategory", "Child", (IComponent)value);
                    _rateCodeCategoryBaseData.CHILDKEY = ((IRateCodeCategoryBase)value).RateCodeCategoryKey;
                }
                _rateCodeCategoryBaseData.SetNotNull("CHILDKEY");
                if (propertyChangedNotified)
                { 
                    InternalOnPropertyChanged("CHILDKEY", _rateCodeCategoryBaseData.CHILDKEY);
                }
            }
        }



        /// <summary>Provides a read-only property accessor to the child collection attribute</summary>
        public virtual IRateCodeCategoryCollection ChildCategories
        {
            get
            {
                IComponent oBaseComponent;
                Result hr = base.GetChild("Welririx.Resources.RateTable.RateCodeCategoryCollection", "ChildCategories", out oBaseComponent);
                if (hr[0].Code == 30)
                {
                    ((IRateCodeCategoryCollectionBase)(IRateCodeCategoryCollection)oBaseComponent).Child = _rateCodeCategoryBaseData.RATECODECATEGORYKEY;
                }
                return (IRateCodeCategoryCollection)oBaseComponent;
            }
        }



        /// <summary>Provides a property accessor to the field</summary>
        public virtual int RateCodeCategoryKey
        {
            get
            {
                return _rateCodeCategoryBaseData.RATECODECATEGORYKEY;
            }
            set
            {
                bool propertyChangedNotified = false;
                bool parentNotified = false;
                if (_rateCodeCategoryBaseData.RATECODECATEGORYKEY != value)
                {
                    _rateCodeCategoryBaseData.SetDirty("RATECODECATEGORYKEY");
                    propertyChangedNotified = true;
                    IsValid = false;
                    IsLoaded = false;
                    parentNotified = true;
                }
                if (IsEmptyValue(value))
                {
                    _rateCodeCategoryBaseData.SetNull("RATECODECATEGORYKEY");
                    _rateCodeCategoryBaseData.RATECODECATEGORYKEY = NullDefault.IntDefault;
                    
                }
                else                    
                {
                    _rateCodeCategoryBaseData.SetNotNull("RATECODECATEGORYKEY");
                    _rateCodeCategoryBaseData.RATECODECATEGORYKEY = value;
                }
                if (parentNotified)
                {
                    NotifyParent();
                }
                if (propertyChangedNotified)
                { 
                    InternalOnPropertyChanged("RATECODECATEGORYKEY", _rateCodeCategoryBaseData.RATECODECATEGORYKEY);
                }
            }
        }



        /// <summary>Provides a read-only property accessor to the child collection attribute</summary>
        public virtual IRateCodeCollection RateCodes
        {
            get
            {
                IComponent oBaseComponent;
                Result hr = base.GetChild("Welririx.Resources.RateTable.RateCodeCollection", "RateCodes", out oBaseComponent);
                if (hr[0].Code == 30)
                {
                    ((IRateCodeCollectionBase)(IRateCodeCollection)oBaseComponent).RateCodeCategory = _rateCodeCategoryBaseData.RATECODECATEGORYKEY;
                }
                return (IRateCodeCollection)oBaseComponent;
            }
        }



        /// <summary>Provides a property accessor to the field</summary>
        public virtual RateCodeType RateCodeType
        {
            get
            {
                if (CanAutoLoad("RATECODETYPE"))
                {
                    LoadByKey();
                }
                
                return (RateCodeType) _rateCodeCategoryBaseData.RATECODETYPE;
            }
            set
            {
                bool propertyChangedNotified = false;
                if(CanAutoLoad("RATECODETYPE"))
                {
                    // Attempt to load this element with the current dataset before modifying it.
                    LoadByKey();
                }
                if (_rateCodeCategoryBaseData.RATECODETYPE != (int) value)
                {
                    _rateCodeCategoryBaseData.SetDirty("RATECODETYPE");
                    propertyChangedNotified = true;
                    IsValid = false;
                    // Breaking one-to-many relationship, so set key to 0
                    if (IsEmptyValue(value))
                    {
                        RateCodeCategoryKey = NullDefault.IntDefault;
                    }
                }
                if (value == (RateCodeType) 0)
                {
                    _rateCodeCategoryBaseData.SetNull("RATECODETYPE");
                    _rateCodeCategoryBaseData.RATECODETYPE = NullDefault.IntDefault;
                }
                else                    
                {
                    _rateCodeCategoryBaseData.SetNotNull("RATECODETYPE");
                    _rateCodeCategoryBaseData.RATECODETYPE = (int) value;
                }
                if (propertyChangedNotified)
                { 
                    InternalOnPropertyChanged("RATECODETYPE", _rateCodeCategoryBaseData.RATECODETYPE);
                }
            }
        }



        /// <summary>Provides a property accessor to the field</summary>
        public virtual int SortOrder
        {
            get
            {
                if (CanAutoLoad("SORTORDER"))
                {
                    LoadByKey();
                }
                
                return _rateCodeCategoryBaseData.SORTORDER;
            }
            set
            {
                if (CanAutoLoad("SORTORDER"))
                {
                    // Attempt to load this element with the current dataset before modifying it.
                    LoadByKey();
                }
                bool propertyChangedNotified = false;
                if (_rateCodeCategoryBaseData.SORTORDER != value)
                {
                    _rateCodeCategoryBaseData.SetDirty("SORTORDER");
                    propertyChangedNotified = true;
                    IsValid = false;
                    // Breaking one-to-many relationship, so set key to 0
                    if (IsEmptyValue(value))
                    {
                        RateCodeCategoryKey = NullDefault.IntDefault;
                    }
                }
                if (IsEmptyValue(value))
                {
                    _rateCodeCategoryBaseData.SetNull("SORTORDER");
                    _rateCodeCategoryBaseData.SORTORDER = NullDefault.IntDefault;
                    
                }
                else                    
                {
                    _rateCodeCategoryBaseData.SetNotNull("SORTORDER");
                    _rateCodeCategoryBaseData.SORTORDER = value;
                }
                if (propertyChangedNotified)
                { 
                    InternalOnPropertyChanged("SORTORDER", _rateCodeCategoryBaseData.SORTORDER);
                }
            }
        }





        /// <summary>
        /// Specifies an identifier string designating which licensed application this component can participate in.
        /// </summary>
        /// <remarks>
        /// Use in conjunction with the <see ref="Component.ApplicationLicense"/> to implement custom
        /// licensing/security.
        /// </remarks>
        public override string SystemLicense{ get { return "";}}
  

        [Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Internal)]
        public override IComponentData UnderlyingDataStore
        {
            get { return _rateCodeCategoryBaseData; }
        }
            
        /// <summary>
        /// Given an ID, returns the value as an object for that name.
        /// </summary>
        /// <param name="name">Name of the field or property to get.</param>
        /// <returns>An object that contains the value of the field or property requested.</returns>
        public override object GetDataValue(string name)
        {
            object retVal = null;
            switch (name.ToUpper())
            {
                case "ADDBY":
                {
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    retVal = _rateCodeCategoryBaseData.ADDBY;
                    break;
                }
                case "ADDDTTM":
                {
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    retVal = _rateCodeCategoryBaseData.ADDDTTM;
                    break;
                }
                case "CATEGORYNAME":
                {
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    retVal = _rateCodeCategoryBaseData.CATEGORYNAME;
                    break;
                }
                case "CHILDKEY":
                {
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    retVal = _rateCodeCategoryBaseData.CHILDKEY;
                    break;
                }
                case "MODBY":
                {
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    retVal = _rateCodeCategoryBaseData.MODBY;
                    break;
                }
                case "MODDTTM":
                {
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    retVal = _rateCodeCategoryBaseData.MODDTTM;
                    break;
                }
                case "RATECODECATEGORYKEY":
                {
                    retVal = _rateCodeCategoryBaseData.RATECODECATEGORYKEY;
                    break;
                }
                case "RATECODETYPE":
                {
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    retVal = _rateCodeCategoryBaseData.RATECODETYPE;
                    break;
                }
                case "SORTORDER":
                {
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    retVal = _rateCodeCategoryBaseData.SORTORDER;
                    break;
                }
                default:
                {
                    retVal = base.GetDataValue(name);
                    break;
                }
            }
            return retVal;
        }
        
        /// <summary>
        /// Checks that all the <c>Required</c>fields are set in this component.
        /// </summary>
        protected override Welririx.Core.Result CheckAllRequired()
        {
            Welririx.Core.Result hr = Welririx.Core.Result.Success;
            hr = base.CheckAllRequired();
            return hr;
        }
        
        /// <summary>
        /// Checks to ensure the children components exist in the database.
        /// </summary>
        protected override Welririx.Core.Result CheckChildrenInDatabase()
        {
            Welririx.Core.Result hr = Welririx.Core.Result.Success;
            Result childHr = Result.Success;
            hr = base.CheckChildrenInDatabase();
            if (Child != null)
            {
                childHr = ((IComponent)Child).CheckInDatabase();
                if (!childHr.IsSuccess)
                {
                    hr = hr.Add(new Result(9325000L, ResultSeverity.Critical, base.LoadLocalString("Component_ErrorInvalidRecord", new string[]{"Child"})));
                    hr = hr.Add(childHr);
                }
                // If the foreign key has changed to a different value, we can check whether the 
                // new value follows the component-eligibility constraint, which is 'IsEffective'.  If the 
                // related component has not been loaded yet, we do not want to do an automatic load just to 
                // check these constraints.
                else 
                { 
                    if (IsDirty("CHILDKEY") && !((IComponent)Child).IsEffective && ((IReadOnlyComponent)Child).IsLoaded)
                    {
                        hr = hr.Add(new Result(2029L, ResultSeverity.Critical, base.LoadLocalString("Component_ErrorNotEffective", new string[]{"Child"})));
                    }
                    // Release the non-dirty foreign related component between edits so that over time it does not
                    // become stale. Stale components are a problem being that auto load won't refresh existing components
                    // that are stale, since a component's IsLoaded property always returns true, meaning none of its 
                    // fields or properties are ever refreshed from the database by auto load.
                    else
                    {
                        Child = Child;
                    }
                }
            }
            return hr;
        }
        
        /// <summary>
        /// Gets the list of Foreign Key Relationships into the specified FKRelationships collection.
        /// </summary>
        /// <param name="oFKRelationships">The list of Foreign Key Relationships to be populated
        /// by this function.</param>
        public static Result GetFKRelationships( ref RelationPool oFKRelationships)
        {
            Result oResult = Result.Success;
            if (!oFKRelationships.ContainsKey("FK_RCCAT_PARENT1"))
            {
                Welririx.Core.Data.CRelation oRelation  = new Welririx.Core.Data.CRelation ();
                oRelation.Name = "FK_RCCAT_PARENT";
                oRelation.FromProdFamAndTable = "Resources.RateTable.RateCodeCategory";
                oRelation.FromKey = "CHILDKEY";
                oRelation.ToProdFamAndTable = "Resources.RateTable.RateCodeCategory";
                oRelation.ToKey = "RATECODECATEGORYKEY";
                oRelation.CommonID = "ChildCategories";
                oFKRelationships.Add("FK_RCCAT_PARENT1", oRelation);
            }
            return oResult;
        }

        /// <summary>
        /// Returns a <see cref="Welririx.Core.Data.SchemaTable"/> object representing the <see cref="Welririx.Core.Data.Table"/>
        /// referenced by this component.  Call this method via the <c>Schema</c> property to take
        /// advantage of caching.
        /// </summary>
        public static Result GetSchemaTable(out SchemaTable oTable)
        {
            Result oResult = Result.Success;
            if (m_SchemaTable == null )
            {
                //lock the table
                lock(m_SchemaTableSync)
                {
                    if (m_SchemaTable == null )
                    {
                        oTable = new SchemaTable();
                        oTable.Name = "RateCodeCategory";
                        oTable.Owner = "Resources_RateTable";
                        oTable.CommonID = "RateCodeCategory";
                        oTable.ProductFamily = "Resources.RateTable";
                        oTable.HasNullRec = true;
                        oTable.Moniker = "Welririx.Resources.RateTable.RateCodeCategory";
                        oTable.TableType = TableType.StandardTable;
                        
                        // Add all child schema columns
                        SchemaColumn oColumn;
                        oColumn = new SchemaColumn();
                        oColumn.Name = "ADDBY";
                        oColumn.CommonID = "AddedBy";
                        oColumn.DataType = "V";
                        oColumn.ParentObject = oTable;
                        oColumn.Length = 30;
                        oColumn.UseSearchOrder = 0;
                        oColumn.ShowSearchOrder = 0;
                        oColumn.DefaultValue = "";
                        oColumn.HasCheckConstraint = false;
                        oTable.Columns.Add("ADDBY", oColumn);
                        oColumn = new SchemaColumn();
                        oColumn.Name = "ADDDTTM";
                        oColumn.CommonID = "AddedDateTime";
                        oColumn.DataType = "T";
                        oColumn.ParentObject = oTable;
                        oColumn.Length = 0;
                        oColumn.UseSearchOrder = 0;
                        oColumn.ShowSearchOrder = 0;
                        oColumn.DefaultValue = "GETDATE()";
                        oColumn.HasCheckConstraint = false;
                        oTable.Columns.Add("ADDDTTM", oColumn);
                        oColumn = new SchemaColumn();
                        oColumn.Name = "CATEGORYNAME";
                        oColumn.CommonID = "CategoryName";
                        oColumn.DataType = "V";
                        oColumn.ParentObject = oTable;
                        oColumn.Length = 30;
                        oColumn.UseSearchOrder = 0;
                        oColumn.ShowSearchOrder = 0;
                        oColumn.DefaultValue = "";
                        oColumn.HasCheckConstraint = false;
                        oColumn.Key = "UNIQUE";
                        oTable.UniqueConstraintColl.Add("CategoryName");
                        oTable.Columns.Add("CATEGORYNAME", oColumn);
                        oColumn = new SchemaColumn();
                        oColumn.Name = "CHILDKEY";
                        oColumn.CommonID = "Child";
                        oColumn.DataType = "I";
                        oColumn.ParentObject = oTable;
                        oColumn.Length = 0;
                        oColumn.UseSearchOrder = 0;
                        oColumn.ShowSearchOrder = 0;
                        oColumn.DefaultValue = "1";
                        oColumn.HasCheckConstraint = false;
                        oColumn.FKey = "Resources.RateTable.RateCodeCategory";
                        oColumn.FKeyAsCommonID = "Resources.RateTable.RateCodeCategory";
                        oColumn.FKeyColName = "RATECODECATEGORYKEY";
                        oTable.Columns.Add("CHILDKEY", oColumn);
                        oColumn = new SchemaColumn();
                        oColumn.Name = "MODBY";
                        oColumn.CommonID = "LastModifiedBy";
                        oColumn.DataType = "V";
                        oColumn.ParentObject = oTable;
                        oColumn.Length = 30;
                        oColumn.UseSearchOrder = 0;
                        oColumn.ShowSearchOrder = 0;
                        oColumn.DefaultValue = "";
                        oColumn.HasCheckConstraint = false;
                        oTable.Columns.Add("MODBY", oColumn);
                        oColumn = new SchemaColumn();
                        oColumn.Name = "MODDTTM";
                        oColumn.CommonID = "LastModifiedDateTime";
                        oColumn.DataType = "T";
                        oColumn.ParentObject = oTable;
                        oColumn.Length = 0;
                        oColumn.UseSearchOrder = 0;
                        oColumn.ShowSearchOrder = 0;
                        oColumn.DefaultValue = "";
                        oColumn.HasCheckConstraint = false;
                        oTable.Columns.Add("MODDTTM", oColumn);
                        oColumn = new SchemaColumn();
                        oColumn.Name = "RATECODECATEGORYKEY";
                        oColumn.CommonID = "RateCodeCategoryKey";
                        oColumn.DataType = "I";
                        oColumn.ParentObject = oTable;
                        oColumn.Length = 0;
                        oColumn.UseSearchOrder = 0;
                        oColumn.ShowSearchOrder = 0;
                        oColumn.DefaultValue = "";
                        oColumn.HasCheckConstraint = false;
                        oColumn.Key = "PRIMARY";
                        oColumn.RefTable = "ZEQ_RateCodeCategory";
                        oTable.PrimaryKeyColl.Add("RATECODECATEGORYKEY");
                        oTable.Columns.Add("RATECODECATEGORYKEY", oColumn);
                        oColumn = new SchemaColumn();
                        oColumn.Name = "RATECODETYPE";
                        oColumn.CommonID = "RateCodeType";
                        oColumn.DataType = "I";
                        oColumn.ParentObject = oTable;
                        oColumn.Length = 0;
                        oColumn.UseSearchOrder = 0;
                        oColumn.ShowSearchOrder = 0;
                        oColumn.DefaultValue = "1";
                        oColumn.HasCheckConstraint = true;
                        oColumn.Key = "UNIQUE";
                        oTable.UniqueConstraintColl.Add("RateCodeType");
                        oTable.Columns.Add("RATECODETYPE", oColumn);
                        oColumn = new SchemaColumn();
                        oColumn.Name = "SORTORDER";
                        oColumn.CommonID = "SortOrder";
                        oColumn.DataType = "I";
                        oColumn.ParentObject = oTable;
                        oColumn.Length = 0;
                        oColumn.UseSearchOrder = 0;
                        oColumn.ShowSearchOrder = 0;
                        oColumn.DefaultValue = "0";
                        oColumn.HasCheckConstraint = false;
                        oColumn.Key = "UNIQUE";
                        oTable.UniqueConstraintColl.Add("SortOrder");
                        oTable.Columns.Add("SORTORDER", oColumn);
                        m_SchemaTable = oTable;
                    }
                }
            }
            oTable = m_SchemaTable;
            return oResult;
        }



        /// <summary>
        /// Returns the table name referenced by the attribute provided.
        /// </summary>
        /// <param name="sFKCommonID">CommonID of a child collection attribute that needs a table name for resolution.</param>
        public static string GetTableNameOfChildCollection(string sFKCommonID)
        {
            if (sFKCommonID.CompareTo("ChildCategories") == 0) {return "Resources.RateTable.RateCodeCategory";}
            if (sFKCommonID.CompareTo("RateCodes") == 0) {return "Resources.RateTable.RateCode";}
                
            return null;
        }

        /// <summary>
        /// Returns the table schema.
        /// </summary>
        protected override Welririx.Core.Result GetTheSchemaTable(out Welririx.Core.Data.SchemaTable oTable)
        {
            Result hr = Result.Success;
            oTable = null;
            hr = GetSchemaTable(out oTable);
            if (hr.IsSuccess)
            {
                hr = AppendParentClassColumnsToSchema(ref oTable);
            }
            return hr;
        }
        
        /// <summary>
        /// Given an ID and value, sets the value associated with a particular ID in the component.
        /// </summary>
        /// <param name="name">Name of the field or property within the component to set.</param>
        /// <param name="value">Value to set <i>name</i> to.</param>
        /// <returns>Success or failure of the assignment.</returns>
        public override Result SetDataValue(string name, object value)
        {
            Result hr = Result.Success;
            switch(name.ToUpper())
            {
                case "ADDBY":
                {
                    if(CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is string)
                    {
                        if (_rateCodeCategoryBaseData.ADDBY != (string) value)
                        {
                            _rateCodeCategoryBaseData.SetDirty("ADDBY");
                            _rateCodeCategoryBaseData.ADDBY = (string) value;
                            InternalOnPropertyChanged("ADDBY", _rateCodeCategoryBaseData.ADDBY);
                        }
                        if (IsEmptyValue(value))
                        {
                            _rateCodeCategoryBaseData.SetNull("ADDBY");
                        }
                        else
                        {
                            _rateCodeCategoryBaseData.SetNotNull("ADDBY");
                        }
                    }
                    else
                    {
                        hr = new Welririx.Core.Result(28011L, Welririx.Core.ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString (value)}));
                    }
                    break;
                }
                case "ADDDTTM":
                {
                    if(CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is DateTime)
                    {
                        if (_rateCodeCategoryBaseData.ADDDTTM != (DateTime) value)
                        {
                            _rateCodeCategoryBaseData.SetDirty("ADDDTTM");
                            _rateCodeCategoryBaseData.ADDDTTM = (DateTime) value;
                            InternalOnPropertyChanged("ADDDTTM", _rateCodeCategoryBaseData.ADDDTTM);
                        }
                        if (IsEmptyValue(value))
                        {
                            _rateCodeCategoryBaseData.SetNull("ADDDTTM");
                        }
                        else
                        {
                            _rateCodeCategoryBaseData.SetNotNull("ADDDTTM");
                        }
                    }
                    else
                    {
                        hr = new Welririx.Core.Result(28011L, Welririx.Core.ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.DateTime", Convert.ToString (value)}));
                    }
                    break;
                }
                case "CATEGORYNAME":
                {
                    if(CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is string)
                    {
                        if (_rateCodeCategoryBaseData.CATEGORYNAME != (string) value)
                        {
                            _rateCodeCategoryBaseData.SetDirty("CATEGORYNAME");
                            IsValid = false;
                            _rateCodeCategoryBaseData.CATEGORYNAME = (string) value;
                            InternalOnPropertyChanged("CATEGORYNAME", _rateCodeCategoryBaseData.CATEGORYNAME);
                            if (IsEmptyValue(value))
                            {
                                SetDataValue("RATECODECATEGORYKEY", NullDefault.IntDefault);
                            }
                        }
                        if (IsEmptyValue(value))
                        {
                            _rateCodeCategoryBaseData.SetNull("CATEGORYNAME");
                        }
                        else
                        {
                            _rateCodeCategoryBaseData.SetNotNull("CATEGORYNAME");
                        }
                    }
                    else
                    {
                        hr = new Welririx.Core.Result(28011L, Welririx.Core.ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString (value)}));
                    }
                    break;
                }
                case "CHILDKEY":
                {
                    if(CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is int)
                    {
                        if (_rateCodeCategoryBaseData.CHILDKEY != (int) value)
                        {
                            _rateCodeCategoryBaseData.SetDirty("CHILDKEY");
                            _rateCodeCategoryBaseData.CHILDKEY = (int) value;
                            InternalOnPropertyChanged("CHILDKEY", _rateCodeCategoryBaseData.CHILDKEY);
                        }
                        if (IsEmptyValue(value))
                        {
                            _rateCodeCategoryBaseData.SetNull("CHILDKEY");
                        }
                        else
                        {
                            _rateCodeCategoryBaseData.SetNotNull("CHILDKEY");
                        }
                    }
                    else
                    {
                        hr = new Welririx.Core.Result(28011L, Welririx.Core.ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.Int32", Convert.ToString (value)}));
                    }
                    break;
                }
                case "MODBY":
                {
                    if(CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is string)
                    {
                        if (_rateCodeCategoryBaseData.MODBY != (string) value)
                        {
                            _rateCodeCategoryBaseData.SetDirty("MODBY");
                            _rateCodeCategoryBaseData.MODBY = (string) value;
                            InternalOnPropertyChanged("MODBY", _rateCodeCategoryBaseData.MODBY);
                        }
                        if (IsEmptyValue(value))
                        {
                            _rateCodeCategoryBaseData.SetNull("MODBY");
                        }
                        else
                        {
                            _rateCodeCategoryBaseData.SetNotNull("MODBY");
                        }
                    }
                    else
                    {
                        hr = new Welririx.Core.Result(28011L, Welririx.Core.ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString (value)}));
                    }
                    break;
                }
                case "MODDTTM":
                {
                    if(CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is DateTime)
                    {
                        if (_rateCodeCategoryBaseData.MODDTTM != (DateTime) value)
                        {
                            _rateCodeCategoryBaseData.SetDirty("MODDTTM");
                            _rateCodeCategoryBaseData.MODDTTM = (DateTime) value;
                            InternalOnPropertyChanged("MODDTTM", _rateCodeCategoryBaseData.MODDTTM);
                        }
                        if (IsEmptyValue(value))
                        {
                            _rateCodeCategoryBaseData.SetNull("MODDTTM");
                        }
                        else
                        {
                            _rateCodeCategoryBaseData.SetNotNull("MODDTTM");
                        }
                    }
                    else
                    {
                        hr = new Welririx.Core.Result(28011L, Welririx.Core.ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.DateTime", Convert.ToString (value)}));
                    }
                    break;
                }
                case "RATECODECATEGORYKEY":
                {
                    if (value is int)
                    {
                        if (_rateCodeCategoryBaseData.RATECODECATEGORYKEY != (int) value)
                        {
                            _rateCodeCategoryBaseData.SetDirty("RATECODECATEGORYKEY");
                            IsValid = false;
                            IsLoaded = false;
                            _rateCodeCategoryBaseData.RATECODECATEGORYKEY = (int) value;
                            NotifyParent();
                            InternalOnPropertyChanged("RATECODECATEGORYKEY", _rateCodeCategoryBaseData.RATECODECATEGORYKEY);
                        }
                        if (IsEmptyValue(value))
                        {
                            _rateCodeCategoryBaseData.SetNull("RATECODECATEGORYKEY");
                        }
                        else
                        {
                            _rateCodeCategoryBaseData.SetNotNull("RATECODECATEGORYKEY");
                        }
                    }
                    else
                    {
                        hr = new Welririx.Core.Result(28011L, Welririx.Core.ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.Int32", Convert.ToString (value)}));
                    }
                    break;
                }
                case "RATECODETYPE":
                {
                    if(CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is RateCodeType)
                    {
                        SetProperty("RateCodeType", value);
                        break;
                    }
                    if (value is int)
                    {
                        if (_rateCodeCategoryBaseData.RATECODETYPE != (int) value)
                        {
                            _rateCodeCategoryBaseData.SetDirty("RATECODETYPE");
                            IsValid = false;
                            _rateCodeCategoryBaseData.RATECODETYPE = (int) value;
                            InternalOnPropertyChanged("RATECODETYPE", _rateCodeCategoryBaseData.RATECODETYPE);
                            if (IsEmptyValue(value))
                            {
                                SetDataValue("RATECODECATEGORYKEY", NullDefault.IntDefault);
                            }
                        }
                        if (IsEmptyValue(value))
                        {
                            _rateCodeCategoryBaseData.SetNull("RATECODETYPE");
                        }
                        else
                        {
                            _rateCodeCategoryBaseData.SetNotNull("RATECODETYPE");
                        }
                    }
                    else
                    {
                        hr = new Welririx.Core.Result(28011L, Welririx.Core.ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.Int32", Convert.ToString (value)}));
                    }
                    break;
                }
                case "SORTORDER":
                {
                    if(CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is int)
                    {
                        if (_rateCodeCategoryBaseData.SORTORDER != (int) value)
                        {
                            _rateCodeCategoryBaseData.SetDirty("SORTORDER");
                            IsValid = false;
                            _rateCodeCategoryBaseData.SORTORDER = (int) value;
                            InternalOnPropertyChanged("SORTORDER", _rateCodeCategoryBaseData.SORTORDER);
                            if (IsEmptyValue(value))
                            {
                                SetDataValue("RATECODECATEGORYKEY", NullDefault.IntDefault);
                            }
                        }
                        if (IsEmptyValue(value))
                        {
                            _rateCodeCategoryBaseData.SetNull("SORTORDER");
                        }
                        else
                        {
                            _rateCodeCategoryBaseData.SetNotNull("SORTORDER");
                        }
                    }
                    else
                    {
                        hr = new Welririx.Core.Result(28011L, Welririx.Core.ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.Int32", Convert.ToString (value)}));
                    }
                    break;
                }
                default:
                {
                    hr = base.SetDataValue(name, value);
                    break;
                }
            }
            return hr;
        }
        
        /// <summary>
        /// Called on a new instance of the component to instantiate all the default values.
        /// These values are developer defined, and any changes made to the defaults after
        /// initial generation will result in the values not being reflected until additional
        /// changes are applied.
        /// </summary>
        public override void SetDefaultValues()
        {
            _rateCodeCategoryBaseData.ADDBY = NullDefault.StringDefault;
            _rateCodeCategoryBaseData.ADDDTTM = NullDefault.DateTimeDefault;
            _rateCodeCategoryBaseData.CATEGORYNAME = NullDefault.StringDefault;
            _rateCodeCategoryBaseData.CHILDKEY = NullDefault.IntDefault;
            _rateCodeCategoryBaseData.MODBY = NullDefault.StringDefault;
            _rateCodeCategoryBaseData.MODDTTM = NullDefault.DateTimeDefault;
            _rateCodeCategoryBaseData.RATECODECATEGORYKEY = NullDefault.IntDefault;
            _rateCodeCategoryBaseData.RATECODETYPE = 1;
            _rateCodeCategoryBaseData.SORTORDER = 0;
            base.SetDefaultValues();
        }

        /// <summary>
        /// This class represents the table data structure and follows a "smart-copy" semantic
        /// for pointed instance creation.  This provides improved memory management without the
        /// side-effects normally provided by the generic reference semantics.  Also, this implements
        /// functionality from the ICloneable interface.
        /// </summary>
        [GeneratedCode(@"Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
        public class RateCodeCategoryBaseData : ComponentData<RateCodeCategoryBaseData>
        {
            /// <summary>Created By.  Max Length: 30. Storage Type: V</summary>
            public string ADDBY;
            /// <summary>Creation TimeStamp.  Storage Type: T</summary>
            public DateTime ADDDTTM;
            /// <summary>Rate Code Category Name.  Max Length: 30. Storage Type: V</summary>
            public string CATEGORYNAME;
            /// <summary>Foreign Key to child Category element
            /// .  Storage Type: I</summary>
            public int CHILDKEY;
            /// <summary>Last Modified By.  Max Length: 30. Storage Type: V</summary>
            public string MODBY;
            /// <summary>Lastmodified TimeStamp.  Storage Type: T</summary>
            public DateTime MODDTTM;
            /// <summary>Primary Key.  Storage Type: I</summary>
            public int RATECODECATEGORYKEY;
            /// <summary>Type of Rate Code associated with the Rate Code
            /// Category.  Storage Type: I</summary>
            public int RATECODETYPE;
            /// <summary>Defines in which order this record will be displayed
            /// .  Storage Type: I</summary>
            public int SORTORDER;

            /// <summary>
            /// Default constructor
            /// </summary>
            public RateCodeCategoryBaseData() : base(9)
            {
            }
            /// <summary>
            /// Gets the enum value for the named column.
            /// </summary>
            /// <param name="name">Name of the column to get.</param>
            public override int GetColumnIndex(string name)
            {
                int retVal = -1;
                switch (name.ToUpper())
                {
                    case "ADDBY":    { retVal = 0; break; }
                    case "ADDDTTM":    { retVal = 1; break; }
                    case "CATEGORYNAME":    { retVal = 2; break; }
                    case "CHILDKEY":    { retVal = 3; break; }
                    case "MODBY":    { retVal = 4; break; }
                    case "MODDTTM":    { retVal = 5; break; }
                    case "RATECODECATEGORYKEY":    { retVal = 6; break; }
                    case "RATECODETYPE":    { retVal = 7; break; }
                    case "SORTORDER":    { retVal = 8; break; }
                }
                return retVal;
            }
            /// <summary>
            /// Implements the ICloneable interface. 
            /// </summary>
            /// <param name="from">The record to copy from</param>
            /// <param name="to">The record to copy to</param>
            protected override void Copy(RateCodeCategoryBaseData from, RateCodeCategoryBaseData to)
            {
                to.ADDBY = from.ADDBY;
                to.ADDDTTM = from.ADDDTTM;
                to.CATEGORYNAME = from.CATEGORYNAME;
                to.CHILDKEY = from.CHILDKEY;
                to.MODBY = from.MODBY;
                to.MODDTTM = from.MODDTTM;
                to.RATECODECATEGORYKEY = from.RATECODECATEGORYKEY;
                to.RATECODETYPE = from.RATECODETYPE;
                to.SORTORDER = from.SORTORDER;
            }
        }
    }
}
