using System;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Util;
using Welririx.Core.Data;
using Welririx.Core.Business;

namespace Welririx.Resources.RateTable
{
	/// <summary>
	///    <para>The RateCodeCategoryCollection is a collection of RateCodeCategory components.</para>
	/// </summary>
  [Serializable]
  public class RateCodeCategoryCollection : RateCodeCategoryCollectionBase, IRateCodeCategoryCollection
  {
    #region Constructor(s)

  	/// <overloads>
    /// Initializes a new instance of the <see cref="RateCodeCategoryCollection"/> class.
    /// </overloads>
    /// <summary>
    /// Initializes a new instance of the <see cref="RateCodeCategoryCollection"/> class.
    /// </summary>
    public RateCodeCategoryCollection()
    {
    }

    /// <summary>
    /// Ctor invoked during serialization
    /// </summary>
    /// <param name="info">serialization info</param>
    /// <param name="context">serialization context</param>
    public RateCodeCategoryCollection(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    #endregion
    
    #region private const

    /// <summary>
    /// This matches the component's family, so collection loads resolve common IDs against the same
    /// schema.
    /// </summary>
    private const string _productFamily = "Resources.RateTable";

    #endregion

    #region Public Method(s)
          
	    /// <summary>
    /// Loads the collection by RateCodeCategory CategoryName.
    /// </summary>
    /// <param name="p_categoryName">RateCodeCategory Category Name</param>
    /// <returns><a href='{@docRoot}/Welririx/Core/Result.html'>Result</a></returns>
		public Result LoadByName(string p_categoryName)
    {
      Result result = Result.Success;
      DBOperativeCollection whereOpCol = new DBOperativeCollection();

      // This is an exact equality match. No pattern or prefix handling is applied, unlike
      // SearchByCategory.
      whereOpCol.Add( new IDOperativeByCommonID(_productFamily, "RateCodeCategory.CategoryName",  ComparisonOperator.Equal , p_categoryName  ) );
      // The collection is cleared before every load so earlier rows never mix with new ones. If no
      // rows match, it is left empty.
      this.Clear();
      result += Load( whereOpCol );
      return result;
    }
	    /// <summary>
    /// Loads the collection using RateCodeCategory Type and Parent.
    /// </summary>
    /// <param name="p_codeType">The code type.</param>
    /// <param name="p_rateCodeCategoryKey">The parent (rate code category) key.</param>
    /// <returns><a href='{@docRoot}/Welririx/Core/Result.html'>Result</a></returns>
		public Result LoadRateCodeCategories(RateCodeType p_codeType, int p_rateCodeCategoryKey )
    {
      Result result = Result.Success;
      DBOperativeCollection whereOpCol = new DBOperativeCollection();
      DBOperativeCollection orderOpCol = new DBOperativeCollection();

      whereOpCol.Add( new IDOperativeByCommonID(_productFamily, "RateCodeCategory.RateCodeType",  ComparisonOperator.Equal, p_codeType  ) );
      // The Child key column is compared with the parent key that is passed in, and the code type
      // must match as well.
      whereOpCol.Add( new IDOperativeByCommonID(_productFamily, "RateCodeCategory.Child.RateCodeCategoryKey",  ComparisonOperator.Equal , p_rateCodeCategoryKey) );
      orderOpCol.Add( new IDOperativeByCommonID(_productFamily, "RateCodeCategory.CategoryName", OrderByDirection.Ascending) );
      // Ordering ignores case, so names are sorted alphabetically regardless of capitalization.
      orderOpCol[0].IsCaseInsensitive = true;
      this.Clear();
      // select from RateCodeCategory table
      result += Load( null, whereOpCol, orderOpCol );
      return result;
    }
	    /// <summary>
    /// Loads the collection by RateCodeCategory Type.
    /// </summary>
    /// <param name="p_codeType">The rate code type.</param>
    /// <returns><a href='{@docRoot}/Welririx/Core/Result.html'>Result</a></returns>
		public Result LoadRateCodeCategories(RateCodeType p_codeType )
    {
      Result result = Result.Success;
      DBOperativeCollection whereOpCol = new DBOperativeCollection();

      whereOpCol.Add( new IDOperativeByCommonID(_productFamily, "RateCodeCategory.RateCodeType",  ComparisonOperator.Equal, p_codeType  ) );
      this.Clear();
      result += Load( whereOpCol );
      return result;
    }
    
	    /// <summary>
    /// Loads the collection with matching categories.
    /// </summary>
    /// <param name="p_rateCodeCategoryKey">The rate code category key.</param>
    /// <param name="p_categoryName">Name of the category.</param>
    /// <returns><a href='{@docRoot}/Welririx/Core/Result.html'>Result</a></returns>
		public Result LoadCategories(int p_rateCodeCategoryKey, string p_categoryName )
    {
      Result result = Result.Success;
      DBOperativeCollection whereOpCol = new DBOperativeCollection();

      // Rows with the given key are excluded. Passing a category's own key therefore returns only
      // other categories whose names match.
      whereOpCol.Add( new IDOperativeByCommonID(_productFamily, "RateCodeCategory.RateCodeCategoryKey",  ComparisonOperator.NotEqual, p_rateCodeCategoryKey  ) );
      // The name is passed to Like exactly as given, and no wildcards are added around it.
      whereOpCol.Add( new IDOperativeByCommonID(_productFamily, "RateCodeCategory.CategoryName",  ComparisonOperator.Like , p_categoryName  ) );
      this.Clear();
      result += Load( whereOpCol );
      return result;
    }
    

    #endregion
  }

}
