/*
 * Keeps one rate code category row in step with its store: it adds, updates and deletes the row
 * inside named savepoint transactions, gives a new node the next sort order, counts related rows,
 * and searches categories by name. AddRateCodeCategoryNode opens its own transaction, reads the
 * highest SortOrder for the current RateCodeType through GetMaxSortOrderKey, and then calls Add,
 * which opens a second, nested savepoint. CheckForChildren and GetMaxSortOrderKey each load a
 * schema, build a DataSource on the user's provider and run a single aggregate query. Every method
 * reports failure through the returned Result rather than by throwing.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Util;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Attributes;

namespace Welririx.Resources.RateTable
{
  /// <summary>
  /// 	<para>Provides access to the RateCodeCategory class within its data provider store.</para>
  /// 	<para>This Component has <a href='{@docRoot}/Welririx/Core/Business/TransactableComponent.html'>TransactableComponent</a> transaction support.</para>
  /// </summary>
  [Serializable]
  public class RateCodeCategory : RateCodeCategoryBase, IRateCodeCategory
  {

    #region Constructor(s)

    public RateCodeCategory()
    {
    }
    
   /// <summary>
    /// Ctor invoked during serialization
    /// </summary>
    /// <param name="info">serialization info</param>
    /// <param name="context">serialization context</param>
    public RateCodeCategory(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    #endregion

    #region Private Const Member(s)
    /// <summary>
    /// Each transactional override has its own savepoint name, so Add, Update and Delete never
    /// share one.
    /// </summary>
    private const string AddSavePoint = "A_1155_9325";
    private const string UpdateSavePoint = "U_1155_9325";
    private const string DeleteSavePoint = "D_1155_9325";
    /// <summary>
    /// Passed as the product family to every IDOperativeByCommonID and SchemaLoader call here, so
    /// the dotted column paths resolve within this family.
    /// </summary>
    private const string _productFamily = "Resources.RateTable";
		#endregion

    #region Public Method(s)
	    /// <summary>
    /// Inserts as RateCodeCategory Node after the current RateCodeCategory
    /// </summary>
    /// <returns><a href='{@docRoot}/Welririx/Core/Result.html'>Result</a></returns>
    public Result AddRateCodeCategoryNode()
    {
      Result result = Result.Success;
      // This name differs from AddSavePoint, so the Add() call below runs under a second savepoint
      // nested inside this one.
      string savePoint = "AddRateCodeCategory";
      result += BeginTransaction( savePoint );
      if ( result.IsSuccess )
      {
        try
        {
          int maxSortOrder = NullDefault.IntDefault;
          // If the query finds no rows, maxSortOrder keeps NullDefault.IntDefault.
          result += GetMaxSortOrderKey( out maxSortOrder );
  
          // The new node sorts after every existing category of the same type, for example a
          // current maximum of 4 gives SortOrder 5.
          maxSortOrder++;
          if ( result.IsSuccess )
          {
            this.SortOrder = maxSortOrder;
            // Add() commits or rolls back its own nested savepoint, and its Result then decides
            // whether the outer savepoint is committed or rolled back.
            result += Add(); 
            if ( result.IsSuccess )
            {
              maxSortOrder++;
            }
          }
          if ( result.IsSuccess )
          {
            result += CommitTransaction( savePoint );
          }
          else
          {
            result += RollBackTransaction( savePoint );
          }
        }
        catch ( Exception e )
        {
          // A thrown exception is turned into error 6755992 and the outer savepoint is rolled
          // back, so callers only ever see a Result.
          result += new Result( 6755992L, ResultSeverity.Error, e.Message, e );
          result += RollBackTransaction( savePoint );
        }
      }
      return result;
    }
	    /// <summary>
    /// Checks for children of the specified category.
    /// </summary>
    /// <param name="p_codeType">The code type.</param>
    /// <param name="p_hasChildren">Returns whether the record has children.</param>
    /// <returns><a href='{@docRoot}/Welririx/Core/Result.html'>Result</a></returns>
    public Result CheckForChildren( RateCodeType p_codeType, out bool p_hasChildren )
    {
      // The count is filtered only by the given RateCodeType, not by this instance's key, so it
      // reports whether any category of that type exists.
      Result result = Result.Success;
      int rowCnt = NullDefault.IntDefault;
      bool hasChildren = false;
      DBOperativeCollection opCol = new DBOperativeCollection();
      DBOperativeCollection whereOpCol = new DBOperativeCollection();

      opCol.Add( new IDOperativeByCommonID(_productFamily, "RateCodeCategory.RateCodeCategoryKey") );
      whereOpCol.Add( new IDOperativeByCommonID(_productFamily, "RateCodeCategory.RateCodeType", ComparisonOperator.Equal, p_codeType) );
      
      CDBSchema cdbSchemaCategory = new CDBSchema();
      DataSource ds = new DataSource();
      
      SchemaLoader schemaLoader = new SchemaLoader(this.UserInfo.GetProvider()); 
      result += schemaLoader.GenerateSchemaByCommonID(_productFamily, "RateCodeCategory", ref cdbSchemaCategory); 

      if ( result.IsSuccess )
      {
        result += ds.Init( cdbSchemaCategory, this.UserInfo.GetProvider() );
      }

      if ( result.IsSuccess )
      {
        // On a failed schema load or Init the count is skipped, and p_hasChildren stays false, so
        // callers must check the Result before trusting the flag.
        result += ds.SelectCount( opCol, whereOpCol, ref rowCnt );
      }
      
      if ( result.IsSuccess && rowCnt > 0 )
      {
        hasChildren = true;
      }
      
      p_hasChildren = hasChildren;
      return result;
    }
	    /// <summary>
    /// Checks for children of the specified category.
    /// </summary>
    /// <param name="p_hasChildren">Returns whether this category has children or not.</param>
    /// <returns><a href='{@docRoot}/Welririx/Core/Result.html'>Result</a></returns>
    public Result CheckForChildren( out bool p_hasChildren )
    {
      Result result = Result.Success;
      int rowCnt = NullDefault.IntDefault;
      bool hasChildren = false;
      DBOperativeCollection opCol = new DBOperativeCollection();
      DBOperativeCollection whereOpCol = new DBOperativeCollection();
      DBOperativeCollection innerWhereOpCol = new DBOperativeCollection();

      // Counts RateCode rows rather than categories: the query is built on the RateCode schema
      // joined to its category.
      opCol.Add( new IDOperativeByCommonID(_productFamily, "RateCode.RateCodeCategory.RateCodeCategoryKey") );
      opCol.Add( new IDOperativeByCommonID(_productFamily, "RateCode.RateCodeKey") );
      innerWhereOpCol.Add( new IDOperativeByCommonID(_productFamily, "RateCode.RateCodeCategory.Child.RateCodeCategoryKey", ComparisonOperator.Equal, this.RateCodeCategoryKey) );
      innerWhereOpCol.Add( new IDOperativeByCommonID(_productFamily, "RateCode.RateCodeCategory.RateCodeCategoryKey", ComparisonOperator.Equal, this.RateCodeCategoryKey) );
      // The two key tests are nested in one group built with Concatinator.Or. A rate code
      // therefore counts when its category is this one or when its category's Child key equals
      // this key.
      whereOpCol.Add( new IDOpNestCollection(innerWhereOpCol, Concatinator.Or, Concatinator.And) );
      
      CDBSchema cdbSchemaCategory = new CDBSchema();
      DataSource ds = new DataSource();
      
      SchemaLoader schemaLoader = new SchemaLoader(this.UserInfo.GetProvider()); 
      result += schemaLoader.GenerateSchemaByCommonID(_productFamily, "RateCode", ref cdbSchemaCategory);
      if ( result.IsSuccess )
      {
        // Adds the RateCode.RateCodeCategory join to the schema so the RateCode.RateCodeCategory.*
        // paths above can be resolved. It runs only if the base schema loaded.
        result += schemaLoader.AddToSchemaByCommonID(_productFamily, "RateCode.RateCodeCategory", ref cdbSchemaCategory);
      }  

      if ( result.IsSuccess )
      {
        result += ds.Init( cdbSchemaCategory, this.UserInfo.GetProvider() );
      }

      if ( result.IsSuccess )
      {
        result += ds.SelectCount( opCol, whereOpCol, ref rowCnt );
      }
      
      if ( result.IsSuccess && rowCnt > 0 )
      {
        hasChildren = true;
      }
      
      p_hasChildren = hasChildren;
      return result;
    }
    
      /// <summary>
      /// Retrieves data for dropdown list on search page
      /// </summary>
      /// <param name="p_keyword">filter string</param>
      /// <param name="p_ds">out dataset</param>
      /// <returns><a href='{@docRoot}/Welririx/Core/Result.html'>Result</a></returns>
      public Result SearchByCategory(string p_keyword, out DataSet p_ds)
      {
          Result result = Result.Success;
          DataSet dataOut = new DataSet();
          try
          {
              DBOperativeCollection columns = new DBOperativeCollection();
              columns.Add(new IDOperativeByCommonID(_productFamily, "RateCodeCategory.RateCodeCategoryKey"));
              columns.Add(new IDOperativeByCommonID(_productFamily, "RateCodeCategory.Child.RateCodeCategoryKey"));
              columns.Add(new IDOperativeByCommonID(_productFamily, "RateCodeCategory.RateCodeType"));
              DBOperativeCollection where = new DBOperativeCollection();
              // A keyword with a wildcard is passed through as a Like pattern, for example "Ra%e".
              // Otherwise it becomes a prefix match, so "Ra" finds names beginning with "Ra".
              if (p_keyword.Contains("%"))
              {
                  where.Add(new IDOperativeByCommonID(_productFamily, "RateCodeCategory.CategoryName", ComparisonOperator.Like, p_keyword));
              }
              else
              {
                  where.Add(new IDOperativeByCommonID(_productFamily, "RateCodeCategory.CategoryName", ComparisonOperator.BeginsWith, p_keyword));
              }
              // Uses the component's own DataSrc instead of a freshly built DataSource, and
              // assigns the Result, which replaces the initial success.
              result = DataSrc.Select(columns, where, null, ref dataOut);
          }
          catch (Exception e)
          {
              // A null p_keyword throws at Contains and ends here as error 6755997. p_ds is still
              // set, to the empty DataSet.
              result += new Result(6755997L, ResultSeverity.Error, e.Message, e);
          }
          p_ds = dataOut;
          return result;
      }

	
		#endregion
    
    #region Private Method(s)

    private Result GetMaxSortOrderKey(out int p_sortOrderKey)
    {
      Result result = Result.Success;
      object maxValue = null;
      
      p_sortOrderKey = NullDefault.IntDefault;

      DBOperativeCollection opCol = new DBOperativeCollection();
      DBOperativeCollection whereOpCol = new DBOperativeCollection();
      
      opCol.Add(new IDOperativeByCommonID(_productFamily, "RateCodeCategory.SortOrder"));
      // The maximum is taken only over categories sharing this instance's RateCodeType, so each
      // type keeps its own sort sequence.
      whereOpCol.Add(new IDOperativeByCommonID(_productFamily, "RateCodeCategory.RateCodeType", ComparisonOperator.Equal, (int) RateCodeType ) );
      CDBSchema cdbSchemaRateNode = new CDBSchema();
      DataSource ds = new DataSource();
      
      SchemaLoader schemaLoader = new SchemaLoader(this.UserInfo.GetProvider()); 
      result += schemaLoader.GenerateSchemaByCommonID(_productFamily, "RateCodeCategory", ref cdbSchemaRateNode);

      if ( result.IsSuccess )
      {
        result += ds.Init( cdbSchemaRateNode, this.UserInfo.GetProvider() );
        if ( result.IsSuccess )
        {
          result += ds.SelectMax(opCol, whereOpCol, ref maxValue);
        }
      }

      // A null maximum, as when no rows match, leaves the out value at NullDefault.IntDefault
      // rather than converting it.
      if ( result.IsSuccess && maxValue != null )
      {
        p_sortOrderKey = Converter.CastToInt( maxValue );
      }
      return result;
    }
		#endregion

    #region Public ITransactable methods
    
    /// <summary>
    /// <para>Adds the item using all defaults when a Root NODE is required.</para>
    /// </summary>
		/// <returns><a href='{@docRoot}/Welririx/Core/Result.html'>Result</a></returns>
    public override Result Add()
    {
      Result theResult = Result.Success;
      theResult = this.BeginTransaction(AddSavePoint);

      if (theResult.IsSuccess) 
      {
        try
        {
          // On success the commit's Result replaces the one from AddInternal. On failure the
          // rollback Result is appended to the error.
          theResult = this.AddInternal();
          if (theResult.IsSuccess) 
          {         
            theResult = this.CommitTransaction(AddSavePoint);
          }
          else 
          {
            theResult = theResult.Add(this.RollBackTransaction(AddSavePoint));
          }
        }
        catch(Exception e)
        {
          // The rollback is attempted before error 2031 is recorded, so the exception never leaves
          // the method.
          theResult = theResult.Add(this.RollBackTransaction(AddSavePoint));
          theResult = theResult.Add( new Result( 2031L, ResultSeverity.Error, e));
        }
      }
      return theResult;
    }
    
    /// <summary>
    /// Updates the component to the database.
    /// </summary>
		/// <returns><a href='{@docRoot}/Welririx/Core/Result.html'>Result</a></returns>
    public override Result Update()
    {
      Result theResult = Result.Success;
      theResult = this.BeginTransaction(UpdateSavePoint);

      if (theResult.IsSuccess) 
      {
        try
        {
          // Same savepoint pattern as Add: commit on success, otherwise the rollback Result is
          // appended to the failure.
          theResult = this.UpdateInternal();
          if (theResult.IsSuccess)
          {
            theResult = this.CommitTransaction(UpdateSavePoint);
          }
          else 
          {
            theResult = theResult.Add(this.RollBackTransaction(UpdateSavePoint));
          }
        }
        catch(Exception e)
        {
          theResult = theResult.Add(this.RollBackTransaction(UpdateSavePoint));
          // Error 2032 marks an exception thrown during the update, added after the rollback
          // attempt.
          theResult = theResult.Add( new Result( 2032L, ResultSeverity.Error, e));
        }
      }
      return theResult;
    }

    /// <summary>
    /// Removes the component from the database. 
    /// </summary>
		/// <returns><a href='{@docRoot}/Welririx/Core/Result.html'>Result</a></returns>
    public override Result Delete() 
    {
      Result theResult = Result.Success;
      theResult = this.BeginTransaction(DeleteSavePoint);

      if (theResult.IsSuccess) 
      {
        try
        {
          // DeleteInternal runs under DeleteSavePoint. Its failure or an exception, recorded as
          // 2033, rolls back only that savepoint.
          theResult = this.DeleteInternal();
          if (theResult.IsSuccess) 
          {       
            theResult = this.CommitTransaction(DeleteSavePoint);
          }
          else 
          {
            theResult = theResult.Add(this.RollBackTransaction(DeleteSavePoint));
          }
        }
        catch(Exception e)
        {
          theResult = theResult.Add(this.RollBackTransaction(DeleteSavePoint));
          theResult = theResult.Add( new Result( 2033L, ResultSeverity.Error, e));
        }
      }
      return theResult;
    }

    #endregion
  }
}
