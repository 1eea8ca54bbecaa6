using System;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Serialization;
using Welririx.Core.Util;

namespace Welririx.Resources.RateTable
{
	/// <summary>
	///    <para>RateCodeCategoryCollectionBase is an internal class that maps to the
	///      underlying data object .</para>
	///    <para>The RateCodeCategoryCollectionBase is also a object base component
	///      containing a collection of RateCodeCategory.</para>
	///    <para>RateCodeCategory</para>
	/// </summary>
	/// <remarks>
	///  <b>IMPORTANT:</b> Since the Base classes are intended for internal framework use only, they are subject to 
	///  change without notice!  To reiterate, there are NO API guarantees in Base classes, so any calls you make 
	///  to a Base class are walking a fine line! You should limit usage of Base classes.
	/// </remarks>
  // This source is auto-generated and will be overwritten, DO NOT CHANGE!
  [System.CodeDom.Compiler.GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
  public class RateCodeCategoryCollectionBase : Welririx.Core.Business.ComponentCollection, IRateCodeCategoryCollectionBase, Welririx.Core.Data.Paging.IPager
  {
	  private RateCodeCategoryBase.RateCodeCategoryBaseData _rateCodeCategoryBaseData = new RateCodeCategoryBase.RateCodeCategoryBaseData();
    #region Constructor(s)

  	/// <overloads>
    /// Initializes a new instance of the <see cref="RateCodeCategoryCollectionBase"/> class.
    /// </overloads>
    /// <summary>
    /// Initializes a new instance of the <see cref="RateCodeCategoryCollectionBase"/> class.
    /// </summary>
    public RateCodeCategoryCollectionBase()
    {
      m_sTableName = "RateCodeCategory";
      // Primary Key columns
      this.KeyColumns.Add(new DBRef(m_sTableName, "RATECODECATEGORYKEY"));
      // ID columns
      this.IDColumns.Add(new DBRef(m_sTableName, "CATEGORYNAME"));
      this.IDColumns.Add(new DBRef(m_sTableName, "RATECODETYPE"));
      this.IDColumns.Add(new DBRef(m_sTableName, "SORTORDER"));
			// DBParent  
  	  this.ParentLinkages.Add(new DBParentLinkage("CHILDKEY","RATECODECATEGORYKEY","RateCodeCategory"));
      SetDefaultValues();
    }
  
    /// <summary>
    /// Ctor invoked during serialization
    /// </summary>
    /// <param name="info">serialization info</param>
    /// <param name="context">serialization context</param>
    public RateCodeCategoryCollectionBase(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      m_sTableName = "RateCodeCategory";
      // Primary Key columns
      this.KeyColumns.Add(new DBRef(m_sTableName, "RATECODECATEGORYKEY"));
      // ID columns
      this.IDColumns.Add(new DBRef(m_sTableName, "CATEGORYNAME"));
      this.IDColumns.Add(new DBRef(m_sTableName, "RATECODETYPE"));
      this.IDColumns.Add(new DBRef(m_sTableName, "SORTORDER"));
			// DBParent  
  	  this.ParentLinkages.Add(new DBParentLinkage("CHILDKEY","RATECODECATEGORYKEY","RateCodeCategory"));
      SetDefaultValues();
    }
    #endregion
    
    #region Public Properties

    /// <value>
    /// Moniker of child component.
    /// </value>
    protected override string ChildMoniker
    {
      get
      {
        return "Welririx.Resources.RateTable.RateCodeCategory";
      }
    }
    
    /// <value>
    ///  CHILDKEY 
    /// </value>
    public virtual int Child 
    {
    	get 
    	{ 
    	  if ( CanAutoLoad ("CHILDKEY") ) LoadByKey(); 
    	  return _rateCodeCategoryBaseData.CHILDKEY; 
    	}
    	set 
    	{ 
        if ( CanAutoLoad ("CHILDKEY") ) LoadByKey(); 
  
    	  bool notify = false;
        if ( _rateCodeCategoryBaseData.CHILDKEY != value )
        {
          _rateCodeCategoryBaseData.SetDirty("CHILDKEY");
          notify = true;
        }

        if ( Component.IsEmptyValue(value) )
      	{
          _rateCodeCategoryBaseData.SetNull("CHILDKEY");
	        _rateCodeCategoryBaseData.CHILDKEY =  NullDefault.IntDefault;
	      }
		    else
       	{
          _rateCodeCategoryBaseData.SetNotNull("CHILDKEY");
          _rateCodeCategoryBaseData.CHILDKEY = value;
		    }
		    if ( notify ) InternalOnPropertyChanged("CHILDKEY",  _rateCodeCategoryBaseData.CHILDKEY );
      }
    }

    /// <value>
    ///  RATECODECATEGORYKEY 
    /// </value>
    public virtual int RateCodeCategoryKey 
    {
    	get 
    	{ 
    	  return _rateCodeCategoryBaseData.RATECODECATEGORYKEY; 
    	}
    	set 
    	{ 
  
    	  bool notify = false;
    	  bool notifyLinkages = false;
        if ( _rateCodeCategoryBaseData.RATECODECATEGORYKEY != value )
        {
          _rateCodeCategoryBaseData.SetDirty("RATECODECATEGORYKEY");
          notifyLinkages = true;
    			IsValid = false;
    			IsLoaded = false;
          notify = true;
        }

        if ( Component.IsEmptyValue(value) )
      	{
          _rateCodeCategoryBaseData.SetNull("RATECODECATEGORYKEY");
	        _rateCodeCategoryBaseData.RATECODECATEGORYKEY =  NullDefault.IntDefault;
	      }
		    else
       	{
          _rateCodeCategoryBaseData.SetNotNull("RATECODECATEGORYKEY");
          _rateCodeCategoryBaseData.RATECODECATEGORYKEY = value;
		    }
		    if ( notify ) NotifyParent();
		    if ( notifyLinkages ) InternalOnPropertyChanged("RATECODECATEGORYKEY",  _rateCodeCategoryBaseData.RATECODECATEGORYKEY );
      }
    }

    public override string SystemLicense 
    {
    	get 
    	{
        return "";
      }
    }
    
    /// <value>
    /// Internal use only, do not modify.
    /// </value>
    [ClientVisibility(ClientVisibility.VisibilityLevel.PrivateVisibility)]
    public override IComponentData UnderlyingDataStore 
    {
      get 
      {
        return _rateCodeCategoryBaseData; 
      }
    }
    

    #endregion

    #region Public Method(s)

    /// <summary>
    /// Gets the value of the property by the property name.
    /// </summary>
    /// <param name="name">name of droperty</param>
    /// <returns>property value</returns>
    public override object GetDataValue(string name)
    {
      object retObject = null;
      switch ( name.ToUpper() )
      {
        case "CHILDKEY":
          if ( CanAutoLoad (name) ) LoadByKey(); 
          retObject = _rateCodeCategoryBaseData.CHILDKEY;
          break;
        case "RATECODECATEGORYKEY":
          retObject = _rateCodeCategoryBaseData.RATECODECATEGORYKEY;
          break;
        default:
          retObject = base.GetDataValue(name);
          break;
      }
      return retObject;
    }

    /// <summary>
    /// Gets the SchemaTable object for this component.
    /// </summary>
    /// <param name="oTable">SchemaTable object</param>
    /// <returns>Result containing any warning/error info.</returns>
    public static Result GetSchemaTable(out SchemaTable oTable)
    {
      return RateCodeCategoryBase.GetSchemaTable( out oTable );
    }

    /// <summary>
    /// Gets the SchemaTable object for this component.
    /// </summary>
    /// <param name="oTable">SchemaTable object</param>
    /// <returns>Result containing any warning/error info.</returns>
    protected override Result GetTheSchemaTable(out SchemaTable oTable)
    {
      oTable = null;
      return RateCodeCategoryBase.GetSchemaTable( out oTable );
    }
    
    /// <summary>
    /// Sets the value of the named property.
    /// </summary>
    /// <param name="name">name of the property</param>
    /// <param name="value">value it need to set</param>
    /// <returns>Result containing any warning/error info.</returns>
    public override Result SetDataValue(string name, object value)
    {
      Result result = Result.Success;
      switch ( name.ToUpper() )
      {
        case "CHILDKEY":
          if ( CanAutoLoad (name) ) LoadByKey(); 
          if (value is Int32) 
          {
            if ( (int) value != _rateCodeCategoryBaseData.CHILDKEY)
            {
              _rateCodeCategoryBaseData.SetDirty("CHILDKEY");
              _rateCodeCategoryBaseData.CHILDKEY = (int) value;
              InternalOnPropertyChanged("CHILDKEY",  _rateCodeCategoryBaseData.CHILDKEY);
            }
			      if ( Component.IsEmptyValue(value) )
              _rateCodeCategoryBaseData.SetNull("CHILDKEY");
            else
              _rateCodeCategoryBaseData.SetNotNull("CHILDKEY");
          }
          else
          {
            // Wrong data type passed in, try to take action
            result = new Result(28011L,
              ResultSeverity.Error, 
              LoadLocalString("Component_ErrorInvalidValue", name, typeof(Int32).ToString(), Convert.ToString(value)));
          }
          break;
      case "RATECODECATEGORYKEY":
          if (value is Int32) 
          {
            if ( (int) value != _rateCodeCategoryBaseData.RATECODECATEGORYKEY)
            {
              _rateCodeCategoryBaseData.SetDirty("RATECODECATEGORYKEY");
              IsValid = false;
              IsLoaded = false;
              _rateCodeCategoryBaseData.RATECODECATEGORYKEY = (int) value;
              NotifyParent();
              InternalOnPropertyChanged("RATECODECATEGORYKEY",  _rateCodeCategoryBaseData.RATECODECATEGORYKEY);
            }
			      if ( Component.IsEmptyValue(value) )
              _rateCodeCategoryBaseData.SetNull("RATECODECATEGORYKEY");
            else
              _rateCodeCategoryBaseData.SetNotNull("RATECODECATEGORYKEY");
          }
          else
          {
            // Wrong data type passed in, try to take action
            result = new Result(28011L,
              ResultSeverity.Error, 
              LoadLocalString("Component_ErrorInvalidValue", name, typeof(Int32).ToString(), Convert.ToString(value)));
          }
          break;
        default:
          result = base.SetDataValue(name, value);
          break;
      }
      return result;
    }
    
    /// <summary>
    /// Sets the default values.
    /// </summary>
    public override void SetDefaultValues()
    {
      _rateCodeCategoryBaseData.ADDBY =  NullDefault.StringDefault;
      _rateCodeCategoryBaseData.ADDDTTM =  NullDefault.DateTimeDefault;
      _rateCodeCategoryBaseData.CATEGORYNAME =  NullDefault.StringDefault;
      _rateCodeCategoryBaseData.CHILDKEY =  NullDefault.IntDefault;
      _rateCodeCategoryBaseData.MODBY =  NullDefault.StringDefault;
      _rateCodeCategoryBaseData.MODDTTM =  NullDefault.DateTimeDefault;
      _rateCodeCategoryBaseData.RATECODECATEGORYKEY =  NullDefault.IntDefault;
      _rateCodeCategoryBaseData.RATECODETYPE = 1;
      _rateCodeCategoryBaseData.SORTORDER = 0;
      base.SetDefaultValues();
    }
    
    #endregion
  }

}
