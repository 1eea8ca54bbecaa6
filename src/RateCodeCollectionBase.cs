using System;
using System.Data;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Conditions;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.AttributeClasses;

namespace Welririx.Resources.RateTable
{
    /// <summary>
    /// <para>Base internal class that does the basic work of managing RateCode data.</para>
    /// </summary>
    /// <remarks>
    /// <para>Before you use this class you need to know how the class works and what it does. 
    /// If you don't do so, you may have unexpected errors or you might crash your application.</para>
    /// <para>This RateCodeCollectionBase class is derived from ComponentCollection. 
    /// The RateCodeCollectionBase class contains the RateCodeBase.RateCodeBaseData class. 
    /// A RateCodeBase.RateCodeBaseData instance is held in the RateCodeCollectionBase class and returned 
    /// by the RateCodeCollectionBase.UnderlyingDataStore method as well as the 
    /// RateCodeCollectionBase.DataStore method and gives access to the underlying data store area in memory 
    /// for the component.</para>
    /// <para>The RateCodeCollectionBase has objects of RateCodeCollection which is in turn has the 
    /// RateCodeCollectionBase.RateCodeBaseData object. The RateCodeBaseData object contains a member variable 
    /// for each column in the underlying DataSet. The properties defined in the RateCodeCollection expose the 
    /// data in the underlying RateCodeBaseData object. The properties and collections are templated 
    /// from the appropriate XML table definition files.</para>
    /// <para>The RateCodeCollectionBase class exposes the following properties: 
    /// RateCodeCategory,RateCodeKey.</para>
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
    public class RateCodeCollectionBase : ComponentCollection, IRateCodeCollectionBase
    {
        private RateCodeBase.RateCodeBaseData _rateCodeBaseData = new RateCodeBase.RateCodeBaseData();
        /// <summary>
        /// Initializes a new instance of the RateCodeCollectionBase class. 
        /// </summary>
        public RateCodeCollectionBase()
            : base()
        {
            ////initialize the tablename.
            this.m_sTableName = "RATECODE";
            ////add the keyColumns into the collection.
            this.KeyColumns.Add(new DBRef(this.m_sTableName, "RATECODEKEY"));
            ////add the idColumns into the collection.
            this.IDColumns.Add(new DBRef(this.m_sTableName, "RATECODE"));
            ////initialize the parentLinkages into the collection.
            this.ParentLinkages.Add(new DBParentLinkage("RATECODECATEGORYKEY", "RATECODECATEGORYKEY", "RateCodeCategory"));
            this.SetDefaultValues();
        }

        /// <summary>
        /// <para>Constructor used to instantiate a RateCodeCollectionBase object from serialized data.</para>
        /// </summary>
        /// <exception cref="Welririx.Core.Exceptions.ConstructionException">Raised when there is an error related to construction of a component or component collection.</exception>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        public RateCodeCollectionBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            ////initialize the tablename.
            this.m_sTableName = "RATECODE";
            ////add the keyColumns into the collection.
            this.KeyColumns.Add(new DBRef(this.m_sTableName, "RATECODEKEY"));
            ////add the idColumns into the collection.
            this.IDColumns.Add(new DBRef(this.m_sTableName, "RATECODE"));
            ////initialize the parentLinkages into the collection.
            this.ParentLinkages.Add(new DBParentLinkage("RATECODECATEGORYKEY", "RATECODECATEGORYKEY", "RateCodeCategory"));
            this.SetDefaultValues();
        }

        /// <summary>
        /// <para>Gets the moniker for the RateCodeCollection.</para>
        /// </summary>
        protected override string ChildMoniker
        {
            get { return "Welririx.Resources.RateTable.RateCode"; }
        }

        /// <summary>
        /// <para>Expose the RATECODECATEGORYKEY property.</para>
        /// </summary>
        /// <value>The property value accessed through this element.</value>
        /// <exception cref="DORVERENException">Raised when name could not be resolved as a valid data value.</exception>
        public virtual Int32 RateCodeCategory 
        {
            get {
                if (CanAutoLoad("RATECODECATEGORYKEY"))
                {
                    LoadByKey();
                }
                return _rateCodeBaseData.RATECODECATEGORYKEY; 
            }
	        set {
                
                if (CanAutoLoad("RATECODECATEGORYKEY"))
                {
                    LoadByKey();
                }
                
                Boolean changed = false;
				if (_rateCodeBaseData.RATECODECATEGORYKEY != value) 
                {
					_rateCodeBaseData.SetDirty("RATECODECATEGORYKEY");
					changed = true;
				}
				
				if (Component.IsEmptyValue(value)) 
                {
					_rateCodeBaseData.SetNull("RATECODECATEGORYKEY");
					_rateCodeBaseData.RATECODECATEGORYKEY = NullDefault.IntDefault;
				} 
                else 
                {
					_rateCodeBaseData.SetNotNull("RATECODECATEGORYKEY");
					_rateCodeBaseData.RATECODECATEGORYKEY = value;
				}
                
                if (changed)
                {
                    InternalOnPropertyChanged("RATECODECATEGORYKEY", _rateCodeBaseData.RATECODECATEGORYKEY);
                }
			}
        }

        /// <summary>
        /// <para>Expose the RATECODEKEY property.</para>
        /// </summary>
        /// <value>The property value accessed through this element.</value>
        /// <exception cref="DORVERENException">Raised when name could not be resolved as a valid data value.</exception>
        public virtual Int32 RateCodeKey 
        {
            get { 
                return _rateCodeBaseData.RATECODEKEY; 
            }
	        set {
                
                Boolean changed = false;
                Boolean keyChanged = false;
                if (_rateCodeBaseData.RATECODEKEY != value) 
                {
					_rateCodeBaseData.SetDirty("RATECODEKEY");
                    keyChanged = true;
                    this.IsValid = false;
                    this.IsLoaded = false;
					changed = true;
				}
                
				if (Component.IsEmptyValue(value)) 
                {
					_rateCodeBaseData.SetNull("RATECODEKEY");
					_rateCodeBaseData.RATECODEKEY = NullDefault.IntDefault;
				} 
                else 
                {
					_rateCodeBaseData.SetNotNull("RATECODEKEY");
					_rateCodeBaseData.RATECODEKEY = value;
				}
				
                if (changed)
                {
                    this.NotifyParent();
                }

                if (keyChanged)
                {
                    InternalOnPropertyChanged("RATECODEKEY", _rateCodeBaseData.RATECODEKEY);
                }
			}
        }

        /// <summary>
        /// <para>The License used for running this application.</para>
        /// </summary>
        public override string SystemLicense
        {
            get { return ""; }
        }

        /// <summary>
        /// <para>Gets the underlying RateCodeBaseData object that holds the data for this component collection.</para>
        /// </summary>
        [ClientVisibility(ClientVisibility.VisibilityLevel.ReadOnly)]
        public override IComponentData UnderlyingDataStore
        {
            get
            {
                return this._rateCodeBaseData;
            }
        }

        /// <summary>
        /// <para>Gets the value for the named tag.</para>
        /// </summary>
        /// <returns>An object representation of the value of the named tag.</returns>
        /// <param name="name">The name of the tag to find.</param>
        public override Object GetDataValue(string name)
        {
            Object val = null;
            switch (name.ToUpper())
            {
                case "RATECODECATEGORYKEY":
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    val = _rateCodeBaseData.RATECODECATEGORYKEY;
                    break;
                case "RATECODEKEY":
                    val = _rateCodeBaseData.RATECODEKEY;
                    break;
                default:
                    val = base.GetDataValue(name);
                    break;
            }
            return val;
        }

        /// <summary> 
        /// <para>The static function that gets the schemaTable object.</para> 
        /// </summary>
        /// <param name="oTable">The schemaTable.</param>
        /// <returns>The result of this function, indicating if it was successful or not.</returns>
        public new static Result GetSchemaTable(out SchemaTable oTable)
        {
            return RateCodeBase.GetSchemaTable(out oTable);
        }

        /// <summary> 
        /// <para>Gets the schemaTable object.</para> 
        /// </summary> 
        /// <returns >The result of this function, indicating if it was successful or not.</returns >
        protected override Result GetTheSchemaTable(out SchemaTable oTable)
        {
            oTable = null;
            return RateCodeBase.GetSchemaTable(out oTable);
        }

        /// <summary>
        /// <para>Sets the value for the named tag.</para>
        /// </summary>
        /// <returns>A Result indicating success or failure.</returns>
        /// <param name="name">The name of the tag.</param>
        /// <param name="value">The new value of the tag.</param>         
		public override Result SetDataValue(string name, Object value)
		{
            Result localresult = Result.Success;
			switch (name.ToUpper())
			{
				case "RATECODECATEGORYKEY":
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if(value is Int32)
                    {
                        if ((Int32)value != _rateCodeBaseData.RATECODECATEGORYKEY) 
                        {
                            _rateCodeBaseData.SetDirty("RATECODECATEGORYKEY");
                            _rateCodeBaseData.RATECODECATEGORYKEY = (Int32)value;
                            InternalOnPropertyChanged("RATECODECATEGORYKEY", _rateCodeBaseData.RATECODECATEGORYKEY);
                        }
                        if (Component.IsEmptyValue(value)) 
                        {
                            _rateCodeBaseData.SetNull("RATECODECATEGORYKEY");
                        } 
                        else 
                        {
                            _rateCodeBaseData.SetNotNull("RATECODECATEGORYKEY");
                        }
                        break;
                    }
                    localresult = new Result(28011, ResultSeverity.ErrorDisplay, LoadLocalString("Component_ErrorInvalidValue",new string[]{name, "System.Int32", Convert.ToString(value)}));
                    break;
				case "RATECODEKEY":
                    if(value is Int32)
                    {
                        if ((Int32)value != _rateCodeBaseData.RATECODEKEY) 
                        {
                            _rateCodeBaseData.SetDirty("RATECODEKEY");
                            this.IsValid = false;
                            this.IsLoaded = false;
                            _rateCodeBaseData.RATECODEKEY = (Int32)value;
                            this.NotifyParent();
                            InternalOnPropertyChanged("RATECODEKEY", _rateCodeBaseData.RATECODEKEY);
                        }
                        if (Component.IsEmptyValue(value)) 
                        {
                            _rateCodeBaseData.SetNull("RATECODEKEY");
                        } 
                        else 
                        {
                            _rateCodeBaseData.SetNotNull("RATECODEKEY");
                        }
                        break;
                    }
                    localresult = new Result(28011, ResultSeverity.ErrorDisplay, LoadLocalString("Component_ErrorInvalidValue",new string[]{name, "System.Int32", Convert.ToString(value)}));
                    break;
					default: 
						localresult = base.SetDataValue(name, value);
                        break;
			}
			return localresult;
		}

        /// <summary> 
        /// <para>Set all the values of the RateCodeBaseData data item back to default values. </para> 
        /// </summary>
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
    }
}
