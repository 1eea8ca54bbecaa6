using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization ;

using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.ConfigurationNew.Derived.RateTable;
using Welririx.Billing;



namespace Welririx.Resources.RateTable
{
	/// <summary>
	///Generated Code - does not allow overwrites
	///the user should not create an instance of this class but instead
	/// use the class factory charged with this responsibility
	/// </summary>
	[Serializable]
	public class RateTableDetailCollection : RateTableDetailCollectionBase, IRateTableDetailCollection
	{

		private const string _productFamily = "Resources.RateTable";

		#region Moniker Declarations

		private const string _RATETABLEDETAILMoniker = "Welririx.Resources.RateTable.RateTableDetail" ;
		private const string _RATETABLEDETAILSMoniker = "Welririx.Resources.RateTable.RateTableDetailCollection" ;
		private const string _METERSIZESMoniker = "Welririx.Billing.MeterSizeCollection" ;
		private const string _METERSIZEMoniker = "Welririx.Billing.MeterSize" ;

		#endregion

		#region Error Codes

		/// <summary>
		/// Each failure kind has its own code, and that code is the one reported in the returned
		/// Result.
		/// </summary>
		private const long _addNodesFailedCode = 6755992 ;
		private const long _loadListFailedCode = 6755999 ;
		private const long _addDefaultNodeFailedCode = 6755997 ;
		private const long _newComponentFailedCode = 6755998 ;
		private const long _removeNodesFailedCode = 6755991 ;
		private const long _sortNodesFailedCode = 6755990 ;

		#endregion



		/// <summary>
		/// Holds the cutoff used by LoadParentRateTableDetails. While it equals
		/// NullDefault.DateTimeDefault, no effective-date filter is applied.
		/// </summary>
		public DateTime CloneRateTableEffective
		{
			get { return _cloneRateTableEffective;}
			set { _cloneRateTableEffective = value;}
		}


		private DateTime _cloneRateTableEffective = Welririx.Core.Business.NullDefault.DateTimeDefault;




		/// <summary>
		/// Constructor to create a strongly typed collection of Business Component business rules
		/// </summary>
		public RateTableDetailCollection(){}
    
		/// <summary>
		/// Constructor for Deserialization
		/// </summary>
		public RateTableDetailCollection
			(
			System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context
			) : base (info, context){}


		#region Public Methods

		/// <summary>
		/// Adds rate table detail nodes in to the database sequentially starting with the last node
		/// </summary>
		/// <param name="p_rateTableSetupKey">RateTableSetupKey that is used as filter condition to get parent nodes with no child nodes and add them one by one</param>
		/// <param name="p_defaultNodeName">Node Name that identifies the node as a selectable node name</param>
		/// <returns>Result .ToString() result data contains error messages</returns>
		public Result AddRateTableDetailNodes( int p_rateTableSetupKey, string p_defaultNodeName )
		{
			// Adds every node in this collection and then renumbers the whole tree, all inside one
			// transaction. Any failure or exception rolls back both the inserts and the
			// renumbering.
			Result result = Result.Success ;

			string transactionID = "AddRateTableDetails" ;
			result += base.BeginTransaction( transactionID ) ;

			if ( result.IsSuccess )
			{
				try
				{
					int sortOrderKey = NullDefault.IntDefault ;
					result += this.GetMaxSortOrderKey( p_rateTableSetupKey, out sortOrderKey ) ;
					// New nodes are numbered after the current maximum. For example, with a
					// maximum of 12, three nodes get 13, 14 and 15 before the full renumbering
					// from 1.
					sortOrderKey++ ;

					if ( result.IsSuccess )
					{
						foreach ( IRateTableDetail rateTableDetail in this )
						{
							rateTableDetail.SortOrder	= sortOrderKey ;
							result						+= rateTableDetail.Add() ;
							if ( !result.IsSuccess )
							{
								// Stops at the first failed add so the rollback below undoes the
								// earlier adds.
								break ;
							}
							sortOrderKey++ ;
						}
					}

					//start the sort order at 1
					int startSortOrder = 1 ;

					// Renumbering starts at branch key 1 with sort order 1, so the whole tree gets
					// a gapless sequence.
					if ( result.IsSuccess )
					{
						//branchkey = 1 when updating the sort order
						result += this.SortChildRateTableDetailNodes( p_rateTableSetupKey, 1, p_defaultNodeName, ref startSortOrder ) ;
					}


					if ( result.IsSuccess )
					{
						result += base.CommitTransaction( transactionID ) ;
					}
					else
					{
						result += base.RollBackTransaction( transactionID ) ;
					}
				}
				catch ( Exception e )
				{
					result += new Result( _addNodesFailedCode,
						ResultSeverity.Major,
						e.Message,
						e ) ;
					result += base.RollBackTransaction( transactionID ) ;
				}
			}
			return result ;
		}



		/// <summary>
		/// Loads the Common Source list that will populate the dropdown
		/// The common source DataTable will be populated base on the Rate Table Code Type
		/// </summary>
		/// <param name="p_rateCodeType"></param>
		/// <param name="p_commonSource"></param>
		/// <returns></returns>
		public Result LoadCommonSourceList( RateCodeType p_rateCodeType, out DataTable p_commonSource) 
		{
			// The columns are created before the try block, so the caller gets a table with this
			// shape even when loading fails. Their order matches the row arrays added below.
			Result result = Result.Success;
			p_commonSource = new DataTable();
			p_commonSource.Columns.Add("gcCommonSource", typeof(string));
			p_commonSource.Columns.Add("gcNodeSource", typeof(string));
			p_commonSource.Columns.Add("gcDescription", typeof(string));
			p_commonSource.Columns.Add("gcMoniker", typeof(string));


			try
			{
				RateTableConfig config = (RateTableConfig) ServerApplication.ConfigContext.GetConfig("RateTable");
				
				IEnumerable sourceConfigElements = GetConfigElements( p_rateCodeType, config ) ;
				foreach ( SourceConfigElement sourceSubSection in sourceConfigElements )
				{
					p_commonSource.Rows.Add( new object[]{sourceSubSection.Name, sourceSubSection.NodeSource, sourceSubSection.Description, sourceSubSection.Moniker} ) ;
				}

				// Marks the added rows as unchanged so they are not seen as pending inserts.
				p_commonSource.AcceptChanges() ;
			}
			catch ( Exception e )
			{
				result += new Result( this, _loadListFailedCode, 
					Welririx.Core.ResultSeverity.Major, 
					e.Message, 
					e ) ;
			}

			return result ;
		}


		/// <summary>
		/// Unknown rate code types fall back to the ServiceBased sources.
		/// </summary>
		public IEnumerable GetConfigElements( RateCodeType p_rateCodeType, RateTableConfig p_rateTableConfig) 
		{
			IEnumerable sourceConfigElements = null;
			switch(p_rateCodeType)
			{
				case RateCodeType.SERVICEBASED:
					sourceConfigElements = p_rateTableConfig.Config.ServiceBased.Sources;
					break;
					
				case RateCodeType.ONEOFFCHARGE:
					sourceConfigElements = p_rateTableConfig.Config.OneoffCharge.Sources;
					break;
					
				case RateCodeType.BUILDINGPERMITS:
					sourceConfigElements = p_rateTableConfig.Config.BuildingPermits.Sources;
					break;
					
				case RateCodeType.CODEENFORCEMENT:
					sourceConfigElements = p_rateTableConfig.Config.CodeEnforcement.Sources;
					break;
					
				case RateCodeType.LICENSE:
					sourceConfigElements = p_rateTableConfig.Config.License.Sources;
					break;
					
				case RateCodeType.PLANNING:
					sourceConfigElements = p_rateTableConfig.Config.Planning.Sources;
					break;
					
				case RateCodeType.PROJECT:
					sourceConfigElements = p_rateTableConfig.Config.Project.Sources;
					break;

				case RateCodeType.TRADELICENSE:
					sourceConfigElements = p_rateTableConfig.Config.TradeLicense.Sources;
					break;
					
				case RateCodeType.USEPERMITS:
					sourceConfigElements = p_rateTableConfig.Config.UsePermits.Sources;
					break;

				default:
					sourceConfigElements = p_rateTableConfig.Config.ServiceBased.Sources;
					break;
			}
			return sourceConfigElements;
		}


		/// <summary>
		/// Creates, initializes and adds a rate table detail to the collection
		/// </summary>
		/// <param name="p_rateTableDetail">RateTableDetail component used to initialize new class</param>
		/// <returns>Result</returns>
		public Result AddDefaultNode( ref IRateTableDetail p_rateTableDetail, string p_defaultNodeName)
		{
			Result result = Result.Success ;

			IRateTableDetail rateTableDetail  = (IRateTableDetail)ServerApplication.NewComponent( _RATETABLEDETAILMoniker, base.UserInfo  ) ;
			if ( rateTableDetail != null)
			{
				result += rateTableDetail.CopyFrom( p_rateTableDetail ) ;
				if ( result.IsSuccess )
				{
					rateTableDetail.NodeName		= p_defaultNodeName;
					rateTableDetail.EffectiveDate	= p_rateTableDetail.EffectiveDate;
					rateTableDetail.IsRecurring		= NullDefault.BoolDefault;

					result += base.Add(rateTableDetail);
					if ( !result.IsSuccess )
					{
						result += new Result( this, _addDefaultNodeFailedCode,
							ResultSeverity.Major,
							"Unable to add RateTableDetail class to the collection in AddDefaultNode()." ) ;
					}
					
				}
				else//unable to copy RateTableDetail component
				{
					result += new Result( this, _addDefaultNodeFailedCode,
						ResultSeverity.Major,
						"Unable to copy RateTableDetail component in AddDefaultNode()." ) ;
				}
			}
			else // unable to create Rate Table Detail component
			{
				result += new Result( this, _newComponentFailedCode,
					ResultSeverity.Major,
					"Unable to create RateTableDetail component in AddDefaultNode()." ) ;
			}

			return result ;
		}


		/// <summary>
		/// Loads UOMs for the source selected
		/// </summary>
		/// <param name="p_elementName"></param>
		/// <param name="p_UOMList"></param>
		/// <returns>Result .ToString() result data contains error messages</returns>
		public Result LoadUOMList( string p_elementName, out DataTable p_UOMList ) 
		{
			// Only the keys of the unit dictionary are listed. The table keeps its column even
			// when loading fails.
			Result result = Result.Success ;
			p_UOMList = new DataTable() ;
			p_UOMList.Columns.Add( "gcUOMID", typeof( string ) ) ;

			try
			{
				Welririx.Core.ConfigurationNew.Derived.UnitsOfMeasure.UnitsOfMeasureConfig unitsOfMeasureConfig = (Welririx.Core.ConfigurationNew.Derived.UnitsOfMeasure.UnitsOfMeasureConfig)ServerApplication.ConfigContext.GetConfig( "UnitsOfMeasure" ) ;
				System.Collections.IDictionary uoms = unitsOfMeasureConfig.GetUnits( p_elementName ) ;
				foreach ( System.Collections.DictionaryEntry uom in uoms )
				{
					p_UOMList.Rows.Add( new object[]{uom.Key} ) ;
				}
				p_UOMList.AcceptChanges() ;
			}
			catch ( Exception e )
			{
				result += new Result( this, _loadListFailedCode, 
										Welririx.Core.ResultSeverity.Major, 
										e.Message, 
										e ) ;
			}

			return result ;
		}


		/// <summary>
		/// Gets child rate table nodes
		/// </summary>
		/// <param name="p_rateTableSetupKey">RateTableSetupKey</param>
		/// <param name="p_branchKey">Parent Node Key</param>
		/// <param name="p_defaultNodeName">Node Name that identifies the node as a selectable node name</param>
		/// <returns>Result .ToString() result data contains error messages</returns>
		public Result LoadChildRateTableDetails( int p_rateTableSetupKey, int p_branchKey, string p_defaultNodeName )
		{
			Result result = Result.Success ;

			DBOperativeCollection constraint = new DBOperativeCollection() ;
			DBOperativeCollection condition = new DBOperativeCollection() ;
			DBOperativeCollection sort = new DBOperativeCollection() ;

			//add fetch operative to get all columns
			constraint.Add( new IDOperativeByCommonID( _productFamily, "RateTableDetail" ) ) ;

			//add filter condition operative to get child nodes of the passed in parent node
			condition.Add( new IDOperativeByCommonID( _productFamily, "RateTableDetail.RateTableSetup", ComparisonOperator.EqualTo, p_rateTableSetupKey ) ) ;
			condition.Add( new IDOperativeByCommonID( _productFamily, "RateTableDetail.Branch.RateTableDetailKey", ComparisonOperator.EqualTo, p_branchKey ) ) ;
			// Default nodes are excluded from the query and appended after it. This keeps them
			// after all named siblings.
			condition.Add( new IDOperativeByCommonID( _productFamily, "RateTableDetail.NodeName", ComparisonOperator.NotEqualTo, p_defaultNodeName ) ) ;

			//sort by node name, then by effective date descending
			sort.Add( new IDOperativeByCommonID( _productFamily, "RateTableDetail.NodeName", OrderByDirection.Ascending ) ) ;
			sort.Add( new IDOperativeByCommonID( _productFamily, "RateTableDetail.EffectiveDate", OrderByDirection.Descending ) ) ;

			// Any previous contents are dropped before loading. A MaxRecords of 0 means unlimited
			// records.
			this.Clear() ;
			this.MaxRecords = 0 ;
			result += this.Load( constraint, condition, sort ) ;

			if ( result.IsSuccess )
			{
				IRateTableDetail rateTableDetail 
					= (IRateTableDetail)ServerApplication.NewComponent( _RATETABLEDETAILMoniker, base.UserInfo ) ;
				if ( rateTableDetail != null)
				{
					Result r = Result.Success ;
					r += rateTableDetail.LoadDefaultNode( p_rateTableSetupKey, p_branchKey, p_defaultNodeName ) ;

					// A missing default node adds nothing to the collection. Only a loaded default
					// node is appended.
					if ( r.IsSuccess && !r.IsNoDataFound )
					{
						//if it is a range value, load all default nodes with effective
						//dates from parent node
						if( rateTableDetail.RangeValue )
						{
							RateTableDetailCollection defaultNodes = (RateTableDetailCollection)ServerApplication.NewComponent( _RATETABLEDETAILSMoniker, base.UserInfo ) ;
							r += defaultNodes.LoadDefaultNodes( p_rateTableSetupKey, p_branchKey, p_defaultNodeName ) ;
							foreach ( IRateTableDetail defaultNode in defaultNodes )
							{
								r += this.Add( defaultNode ) ;
							}
						}
						else // sub config
						{
							r += this.Add( rateTableDetail ) ;
						}
					}

					result += r ;
				}
				else // unable to create Rate Table Detail component
				{
					result += new Result( this, _newComponentFailedCode,
						ResultSeverity.Major,
						"Unable to create RateTableDetail component in LoadChildRateTableDetails()." ) ;
				}
			}

			return result ;
		}


		/// <summary>
		/// Needs a more generic name, it is used to get Assets in Service Based Rates and Meter Sizes in Service Based Rates
		/// </summary>
		/// <param name="p_dataSource"></param>
		/// <param name="p_condition"></param>
		/// <param name="p_commonSources"></param>
		public Result LoadNodeDetailList( string p_productFamily, string p_dataSource, string p_condition, ref DataSet p_commonSources ) 
		{
			// p_commonSources stays null when p_dataSource is the default string or any step
			// fails.
			Result result = Result.Success ;
			DataSet assets = null ;

			DBOperativeCollection constraint = new DBOperativeCollection() ;
			DBOperativeCollection condition = new DBOperativeCollection() ;
			DBOperativeCollection sortOrder = new DBOperativeCollection() ;

			if ( p_dataSource != NullDefault.StringDefault )
			{
				// The first dot-separated segment of p_dataSource is the table the schema starts
				// from. The schema is limited to exactly two joined tables.
				string[] tableColumns = p_dataSource.Split( new char[]{'.'} ) ;

				//getting COL_NAME
				constraint.Add( new IDOperativeByCommonID( p_productFamily, p_dataSource ) ) ;
				// Returns distinct, non-null values of the column in ascending order.
				constraint.IsDistinctSelection = true ;

				//getting COL_KEY is not null
				condition.Add( new IDOperativeByCommonID( p_productFamily, p_dataSource, ComparisonOperator.IsNotNull, NullDefault.StringDefault ) ) ;
				sortOrder.Add( new IDOperativeByCommonID( p_productFamily, p_dataSource, OrderByDirection.Ascending ) ) ;

				int maxTablesToJoin = 2 ;
				int minTablesToJoin = 2 ;

				CDBSchema objSchema = null ;
				DataSource objDataSource = new DataSource() ;
				SchemaLoader objSchemaLoader = new SchemaLoader( base.UserInfo.GetProvider() ) ;

				result += objSchemaLoader.GenerateSchemaByCommonID( p_productFamily, tableColumns[0], ref objSchema, minTablesToJoin, maxTablesToJoin ) ;
				
				if ( result.IsSuccess )
				{
					//initalize problem generated
					result += objDataSource.Init( objSchema, base.UserInfo.GetProvider() ) ;
					if ( result.IsSuccess )
					{
						objDataSource.MaxRecords = 0; //unlimited records

						//call to generate sql and get the results
						result += objDataSource.Select_AsSingleTable( constraint, condition, sortOrder, out assets ) ;
					}
				}
				
			}//end if

			p_commonSources = assets ;
			return result ;
		}



		/// <summary>
		/// Runs in this order on purpose. When p_showLoaded is set, asset meter sizes missing from
		/// billing are first saved as billing meter sizes, so the billing list loaded next already
		/// contains them.
		/// </summary>
		public Result LoadNodeDetailListForMeters( string p_productFamily, string p_dataSource, string p_condition,
												   bool p_showExpired, bool p_showFuture, bool p_showLoaded,
												   ref DataSet p_meters ) 
		{
			Result result = Result.Success ;

			if ( p_showLoaded )
			{
				result += this.LoadBillingAssetMeters( p_productFamily, p_dataSource, ref p_meters ) ; 
			}

			if ( result.IsSuccess )
			{
				//load all billing meters
				result += this.GetBillingMeterSize( p_showExpired, p_showFuture, ref p_meters ) ; 

			}
			
			return result ;
		}



				
		/// <summary>
		/// Removes rate table detail nodes from the database sequentially starting with the parent node key
		/// </summary>
		/// <param name="p_rateTableSetupKey">RateTableSetupKey</param>
		/// <param name="p_rateTableDetailKey">RateTableDetailKey</param>
		/// <param name="p_defaultNodeName">Node Name that identifies the node as a selectable node name</param>
		/// <returns>Result .ToString() result data contains error messages</returns>
		public Result RemoveRateTableDetailNodes( int p_rateTableSetupKey, int p_rateTableDetailKey, string p_defaultNodeName ) 
		{
			// Deletes the node and its whole subtree, then renumbers the remaining tree, all in
			// one transaction.
			Result result = Result.Success ;

			string transactionID = "RemoveRateTableDetails" ;
			result += base.BeginTransaction( transactionID ) ;

			if ( result.IsSuccess )
			{
				try
				{
					IRateTableDetail rateTableDetail 
						= (IRateTableDetail)ServerApplication.NewComponent( _RATETABLEDETAILMoniker, base.UserInfo ) ;
					if (rateTableDetail != null)
					{
						rateTableDetail.RateTableDetailKey = p_rateTableDetailKey ;
						result += rateTableDetail.LoadByKey() ;

						if ( result.IsSuccess )
						{
							// Deletion uses the setup key stored on the loaded node. The
							// renumbering below uses the p_rateTableSetupKey argument.
							result += this.ValidateClonedNodeAndRemoveChildNodes( rateTableDetail.RateTableSetup.RateTableSetupKey, rateTableDetail.RateTableDetailKey, p_defaultNodeName ) ;
						}
					}
					else // unable to create Rate Table Detail component
					{
						result += new Result( this, _newComponentFailedCode,
							ResultSeverity.Major,
							"Unable to create RateTableDetail component in RemoveRateTableDetailNodes()." ) ;
					}

					//start the sort order at the start
					int startSortOrder = 1 ;

					if ( result.IsSuccess )
					{
						//branchkey = 1 when updating the sort order
						result += this.SortChildRateTableDetailNodes( p_rateTableSetupKey, 1, p_defaultNodeName, ref startSortOrder ) ;
					}

					if ( result.IsSuccess )
					{
						result += base.CommitTransaction( transactionID ) ;
					}
					else
					{
						result += base.RollBackTransaction( transactionID ) ;
					}
				}
				catch ( Exception e )
				{
					result += new Result( _removeNodesFailedCode,
										ResultSeverity.Major,
										e.Message,
										e ) ;
					result += base.RollBackTransaction( transactionID ) ;
				}
			}
			return result ;

		}



		/// <summary>
		/// Updates the sort order based on the startSortOrder passed in
		/// </summary>
		/// <param name="p_iRateTableSetupKey"></param>
		/// <param name="p_iBranchKey"></param>
		/// <param name="p_iStartSortOrder">start with 1</param>
		/// <returns></returns>
		public Result SortRateTableDetailNodes(	int p_iRateTableSetupKey, int p_iBranchKey, int p_iStartSortOrder, string p_sDefaultNodeName ) 
		{
			Result result = Result.Success ;

			string transactionID = "SortRateTableDetails" ;
			result += base.BeginTransaction( transactionID ) ;

			if ( result.IsSuccess )
			{
				try
				{
					result += this.SortChildRateTableDetailNodes( p_iRateTableSetupKey, p_iBranchKey, p_sDefaultNodeName, ref p_iStartSortOrder ) ;

					if ( result.IsSuccess )
					{
						result += base.CommitTransaction( transactionID ) ;
					}
					else
					{
						result += base.RollBackTransaction( transactionID ) ;
					}
				}
				catch ( Exception e )
				{
					result += new Result( _sortNodesFailedCode,
										ResultSeverity.Major,
										e.Message,
										e ) ;
					result += base.RollBackTransaction( transactionID ) ;
				}
			}
			return result ;
		}

		/// <summary>
		/// Validates the uniqueness of node name and effective date combination
		///isn't required at Add_Level, in most cases but is required for Service 
		///Point, Meter Size and Assets.
		/// </summary>
		/// <param name="p_iRateTableSetupKey">RateTableSetupKey</param>
		/// <param name="p_iRateTableDetailKey">RateTableDetailKey</param>
		/// <param name="p_iBranchKey">Parent node key</param>
		/// <param name="p_sNodeName">Node Name that identifies the node as a selectable node name</param>
		/// <param name="p_dEffectiveDate">After concatenating NodeName + _ + EffectiveDate uniqueness is considered</param>
		/// <param name="p_bAlreadyExists">Flag indicating the status of already exists or not </param>
		/// <returns>Result .ToString() result data contains error messages</returns>
		public Result ValidateNodeNameAndEffectiveDate(	int p_iRateTableSetupKey, int p_iRateTableDetailKey, int p_iBranchKey,
														string p_sNodeName, DateTime p_dEffectiveDate, out bool p_bAlreadyExists ) 
		{
			// Reloads this collection with the other nodes of the same setup and branch that share
			// the name. The node being edited is excluded so it never matches itself. Any previous
			// contents of the collection are replaced.
			Result result = Result.Success ;

			p_bAlreadyExists = false ;
			bool bAlreadyExists = false ;


			DBOperativeCollection condition = new DBOperativeCollection() ;
			condition.Add( new IDOperativeByCommonID( _productFamily, "RateTableDetail.RateTableSetup.RateTableSetupKey", ComparisonOperator.EqualTo, p_iRateTableSetupKey ) ) ;
			condition.Add( new IDOperativeByCommonID( _productFamily, "RateTableDetail.RateTableDetailKey", ComparisonOperator.NotEqualTo, p_iRateTableDetailKey ) ) ;
			condition.Add( new IDOperativeByCommonID( _productFamily, "RateTableDetail.Branch.RateTableDetailKey", ComparisonOperator.EqualTo, p_iBranchKey ) ) ;
			condition.Add( new IDOperativeByCommonID( _productFamily, "RateTableDetail.NodeName", ComparisonOperator.EqualTo, p_sNodeName ) ) ;

			this.Clear() ;
			result += this.Load( condition ) ;

			if ( result.IsSuccess )
			{
				// compare the effective dates to find duplicates
				foreach ( IRateTableDetail rateTableDetail in this )
				{
					// Only the calendar date is compared and the time of day is ignored. For
					// example, 10:00 and 17:30 on the same day count as a duplicate.
					if ( p_dEffectiveDate.Day.Equals( rateTableDetail.EffectiveDate.Day ) )
					{
						if ( p_dEffectiveDate.Month.Equals( rateTableDetail.EffectiveDate.Month ) && p_dEffectiveDate.Year.Equals( rateTableDetail.EffectiveDate.Year ) )
						{
							bAlreadyExists = true ;
						}
					}
				}
			}

			p_bAlreadyExists = bAlreadyExists ;

			return result ;
		}




		/// <summary>
		/// Gets parent rate table nodes
		/// </summary>
		/// <param name="p_rateTableSetupKey">RateTableSetupKey</param>
		/// <param name="p_branchKey">Parent node key</param>
		/// <returns>Result .ToString() result data contains error messages</returns>
		public Result LoadParentRateTableDetails( int p_rateTableSetupKey, int p_branchKey )
		{
			Result result = Result.Success ;

            DBOperativeCollection constraint = new DBOperativeCollection();
            DBOperativeCollection condition = new DBOperativeCollection();
            DBOperativeCollection sort = new DBOperativeCollection();

			//add fetch operative to get all columns
			constraint.Add( new IDOperativeByCommonID( _productFamily, "RateTableDetail" ) ) ;

			//add filter condition operative to get child nodes of the passed in parent node
            condition.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.RateTableSetup", ComparisonOperator.EqualTo, p_rateTableSetupKey));
            condition.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.Branch.RateTableDetailKey", ComparisonOperator.EqualTo, p_branchKey));

            if (CloneRateTableEffective != NullDefault.DateTimeDefault)
            {
                string caseStatement = NullDefault.StringDefault;
                // The fallback function for a missing subquery value is vendor specific: ISNULL on
                // SQL and NVL on ORACLE.
                if (base.UserInfo.GetProvider().PlatformVendor == PlatformVendor.SQL)
                {
                    caseStatement = "ISNULL";
                }
                else if (base.UserInfo.GetProvider().PlatformVendor == PlatformVendor.ORACLE)
                {
                    caseStatement = "NVL";
                }

                // Keeps a row if its effective date is on or after the latest effective date of
                // the same setup, node name and branch that falls on or before
                // CloneRateTableEffective. If no such row exists, the cutoff itself is the bound.
                // Recurring rows are always kept. For example, with rows effective at T1 < T2 < T3
                // and a cutoff between T2 and T3, the rows at T2 and T3 survive and the row at T1
                // is dropped.
                string effectiveDateCond = " AND ( RATETABLEDETAIL.EFFECTIVEDATE >= " + caseStatement +
                    "(( SELECT MAX(EffectiveDate) FROM Resources_RateTable.RateTableDetail RTD WHERE " +
                    "RTD.RATETABLESETUPKEY=RATETABLEDETAIL.RATETABLESETUPKEY " +
                    "AND RTD.NODENAME = RATETABLEDETAIL.NODENAME AND RTD.BRANCHKEY = RATETABLEDETAIL.BRANCHKEY " +
                    "AND RTD.EFFECTIVEDATE <= '" + CloneRateTableEffective.ToString("dd-MMM-yyyy") + "' " +
                    "GROUP BY NODENAME ), '" + CloneRateTableEffective.ToString("dd-MMM-yyyy") + "' ) " +
                    "OR RATETABLEDETAIL.RECURRINGFLAG = 'Y')";

                IDOperative effectiveDateOp = new IDOpFreeForm(effectiveDateCond);
                condition.Add(effectiveDateOp);
            }
			//add sortorder to get child nodes
			sort.Add(new IDOperativeByCommonID(_productFamily, "RateTableDetail.SortOrder", OrderByDirection.Ascending));

			this.Clear() ;
			this.MaxRecords = 0 ;
			result += this.Load( constraint, condition, sort ) ;

			return result ;
		}




		public Result ValidateRateTableDetailEffectiveDate( IRateTableDetail p_rateTableDetail,
															out bool p_alreadyExists )
		{
			// Replaces this collection's contents with all nodes of the same setup, branch and
			// name. The node itself is not excluded here.
			Result result = Result.Success ;

			p_alreadyExists = false ;
			bool alreadyExists	= false ;

			DBOperativeCollection constraint = new DBOperativeCollection();
			constraint.Add(new IDOperativeByCommonID(_productFamily, 
				"RateTableDetail.RateTableSetup.RateTableSetupKey", ComparisonOperator.EqualTo, p_rateTableDetail.RateTableSetup.RateTableSetupKey));
			constraint.Add(new IDOperativeByCommonID(_productFamily, 
				"RateTableDetail.Branch.RateTableDetailKey", ComparisonOperator.EqualTo, p_rateTableDetail.Branch.RateTableDetailKey));
			constraint.Add(new IDOperativeByCommonID(_productFamily, 
				"RateTableDetail.NodeName", ComparisonOperator.EqualTo, p_rateTableDetail.NodeName));

			this.Clear() ;
			result += this.Load( constraint ) ;

			if ( result.IsSuccess )
			{
                foreach (IRateTableDetail rateTableDetail in this)
                {
                    // Unlike ValidateNodeNameAndEffectiveDate, this is an exact DateTime
                    // comparison, so different times on the same day do not match.
                    if (p_rateTableDetail.NewEffectiveDate.CompareTo(rateTableDetail.EffectiveDate) == 0)
                        alreadyExists = true;
                }
			}

			p_alreadyExists = alreadyExists ;
			return result ;
		}
		#endregion


		#region Private Methods
		/// <summary>
		/// Removes rate table detail nodes from the database sequentially starting with the parent node key
		/// </summary>
		/// <param name="p_iRateTableSetupKey">RateTableSetupKey</param>
		/// <param name="p_iBranchKey">BranchKey</param>
		/// <param name="p_sDefaultNodeName">Node Name that identifies the node as a selectable node name</param>
		/// <returns>Result</returns>
		private Result RemoveChildRateTableDetailNodes(	int p_iRateTableSetupKey, int p_iBranchKey, string p_sDefaultNodeName ) 
		{
			// Deletes bottom-up. Each child's subtree is removed before the child, so no row is
			// deleted while rows still point to it as their branch. Default nodes are included,
			// because LoadChildRateTableDetails appends them.
			Result result = Result.Success ;

			IRateTableDetailCollection rateTableDetailCollection =  (IRateTableDetailCollection)ServerApplication.NewComponent( _RATETABLEDETAILSMoniker, base.UserInfo ) ;

			if ( rateTableDetailCollection != null )
			{
				//get child nodes from this current node
				result += rateTableDetailCollection.LoadChildRateTableDetails( p_iRateTableSetupKey, p_iBranchKey, p_sDefaultNodeName ) ;
				
				if ( result.IsSuccess )
				{
					foreach ( IRateTableDetail rateTableDetail in rateTableDetailCollection )
					{

						//recursive call to go all the way down to child nodes first and do delete at the bottom.
						result += this.RemoveChildRateTableDetailNodes( p_iRateTableSetupKey, rateTableDetail.RateTableDetailKey, p_sDefaultNodeName ) ;

						// Stops at the first failure and leaves the rollback to the caller's
						// transaction.
						if ( !result.IsSuccess )
						{
							break ;
						}

						//delete the child node
						result += rateTableDetail.Delete() ;
						if ( !result.IsSuccess )
						{
							break ;
						}
					}
				}
			}
			else // unable to create Rate Table Detail Collection component
			{
				result += new Result( this, _newComponentFailedCode,
					ResultSeverity.Major,
					"Unable to create RateTableDetailCollection component in RemoveChildRateTableDetailNodes()." ) ;
			}	
			return result ;
		}

		/// <summary>
		/// Numbers the subtree depth first, giving a parent its number before its children.
		/// p_sortOrder is passed by reference so the count carries on across recursion levels. For
		/// example, children A (with A1 and A2) and B, starting at 1, get A=1, A1=2, A2=3 and B=4.
		/// </summary>
		private Result SortChildRateTableDetailNodes( int p_rateTableSetupKey, int p_branchKey, string p_defaultNodeName, ref int p_sortOrder ) 
		{
			Result result = Result.Success ;

			IRateTableDetailCollection rateTableDetailCollection 
					=  (IRateTableDetailCollection)ServerApplication.NewComponent( _RATETABLEDETAILSMoniker, base.UserInfo ) ;
			if ( rateTableDetailCollection != null)
			{
				//get child nodes of parent branch key
				result += rateTableDetailCollection.LoadChildRateTableDetails( p_rateTableSetupKey, p_branchKey, p_defaultNodeName ) ;

				if ( result.IsSuccess )
				{
					for ( int i = 0 ; i < rateTableDetailCollection.Count ; i++ )
					{
                        rateTableDetailCollection[i].SortOrder = p_sortOrder;

						p_sortOrder = p_sortOrder + 1 ;

						result += this.SortChildRateTableDetailNodes(	p_rateTableSetupKey, 
																		rateTableDetailCollection[i].RateTableDetailKey,
																		p_defaultNodeName,
																		ref p_sortOrder ) ;
						if ( !result.IsSuccess )
						{
							break ;
						}
					}
					// Saves the new SortOrder values of this level in one call, after every child
					// subtree has been renumbered.
					result += rateTableDetailCollection.Update() ;
				}
			}
			else // unable to create Rate Table Detail Collection component
			{
				result += new Result( this, _newComponentFailedCode,
					ResultSeverity.Major,
					"Unable to create RateTableDetailCollection component in SortChildRateTableDetailNodes()." ) ;
			}	
			return result ;
		}



		/// <summary>
		/// p_iSortOrderKey keeps NullDefault.IntDefault when the component cannot be created.
		/// </summary>
		private Result GetMaxSortOrderKey( int p_iRateTableSetupKey, out int p_iSortOrderKey ) 
		{
			Result result = Result.Success ;
			p_iSortOrderKey = NullDefault.IntDefault ;
			IRateTableDetail rateTableDetail  = (IRateTableDetail)ServerApplication.NewComponent( _RATETABLEDETAILMoniker, base.UserInfo  ) ;
			if ( rateTableDetail != null)
			{
				result += rateTableDetail.GetMaxSortOrderKey( p_iRateTableSetupKey, out p_iSortOrderKey ) ;
			}
			else // unable to create Rate Table Detail component
			{
				result += new Result( this, _newComponentFailedCode,
					ResultSeverity.Major,
					"Unable to create RateTableDetail component in GetMaxSortOrderKey()." ) ;
			}
			return result ;
		}


		/// <summary>
		/// The node is loaded first, so an unknown key fails before anything is deleted. Children
		/// are removed before the node itself.
		/// </summary>
		private Result ValidateClonedNodeAndRemoveChildNodes( int p_rateTableSetupKey, int p_rateTableDetailKey, string p_defaultNodeName ) 
		{
			Result result = Result.Success ;

			IRateTableDetail rateTableDetail  = (IRateTableDetail)ServerApplication.NewComponent( _RATETABLEDETAILMoniker, base.UserInfo  ) ;
			if ( rateTableDetail != null)
			{
				rateTableDetail.RateTableDetailKey = p_rateTableDetailKey ;
				result += rateTableDetail.LoadByKey() ;

				if ( result.IsSuccess )
				{
						result += this.RemoveChildRateTableDetailNodes( p_rateTableSetupKey, p_rateTableDetailKey, p_defaultNodeName ) ;

						if ( result.IsSuccess )
						{
							result += rateTableDetail.Delete() ;
						}
				}
			}
			else // unable to create Rate Table Detail component
			{
				result += new Result( this, _newComponentFailedCode,
					ResultSeverity.Major,
					"Unable to create RateTableDetail component in ValidateClonedNodeAndRemoveChildNodes()." ) ;
			}
			return result ;
		}



		/// <summary>
		/// Moves every row loaded under the old branch to the new branch, stopping at the first
		/// failed update. When CloneRateTableEffective is set, only rows passing its filter are
		/// moved.
		/// </summary>
		private Result UpdateBranchKeyForChildNodes( int p_iRateTableSetupKey, int p_iOldBranchKey, int p_iNewBranchKey ) 
		{
			Result result = Result.Success ;

			result += this.LoadParentRateTableDetails( p_iRateTableSetupKey, p_iOldBranchKey ) ;

			if ( result.IsSuccess )
			{
				
				foreach ( IRateTableDetail rateTableDetail in this )
				{
					rateTableDetail.Branch.RateTableDetailKey = p_iNewBranchKey ;
					result += rateTableDetail.Update() ;

					if ( !result.IsSuccess )
					{
						break ;
					}
				}//end of foreach
			}
			return result ;
		}



		/// <summary>
		/// Billing sizes are loaded with expired and future rows included. This way a size already
		/// present in any form is not added again.
		/// </summary>
		private Result LoadBillingAssetMeters( string p_productFamily, string p_dataSource, ref DataSet p_meters ) 
		{
			Result result = Result.Success ;


			DataSet billingMeterSizes = new DataSet() ;
			DataSet assetMeterSize = new DataSet() ;

			//load all billing meters	
			result += this.GetBillingMeterSize( true, true, ref billingMeterSizes ) ; 
			if ( result.IsSuccess )
			{
				ArrayList billingMeterSizeList = new ArrayList() ;
				foreach( DataRow dr in billingMeterSizes.Tables[0].Rows )
				{
					// Column 0 is MeterSize, because it is the first fetch column in
					// GetBillingMeterSize.
					billingMeterSizeList.Add( dr[0] ) ;
				}

				result += this.LoadAssetMeterSizes( p_productFamily, p_dataSource, billingMeterSizeList, ref assetMeterSize ) ;
			}

			// The row check is reached only after a successful load, so Tables[0] exists by then.
			if ( result.IsSuccess && assetMeterSize.Tables[0].Rows.Count > 0)
			{
				//merge into Audit Billing
				result += this.AddToBillingMeterSize( assetMeterSize ) ;
			}

			return result ;
		}



		/// <summary>
		/// Each size is staged in the collection and stamped with the current server date as its
		/// effective date. The collection is saved only after all rows are staged. A failure stops
		/// staging, and nothing is saved.
		/// </summary>
		private Result AddToBillingMeterSize( DataSet p_assetMeterSizes )
		{
			Result result = Result.Success ;

			IMeterSizeCollection meterSizeCollection = ServerApplication.NewComponent( _METERSIZESMoniker, base.UserInfo ) as IMeterSizeCollection;
			if ( meterSizeCollection != null )
			{
				IMeterSize meterSize ;
				foreach( DataRow dr in p_assetMeterSizes.Tables[0].Rows )
				{
					meterSize = ServerApplication.NewComponent( _METERSIZEMoniker, this.UserInfo ) as IMeterSize ;
					if ( meterSize != null)
					{
						meterSize.EffectiveDate = ServerApplication.GetDateNow();
						meterSize.MeterSize = Converter.CastToDouble( dr[0] );

						result += meterSizeCollection.Add( meterSize );
					}
					else
					{
						result += new Result( this, _newComponentFailedCode,
							ResultSeverity.Major,
							"Unable to create MeterSize component in LoadNodeDetailListForMeters()." ) ;
					}

					if ( !result.IsSuccess )
					{
						break ;
					}
				}

				if ( result.IsSuccess )
				{
					result += meterSizeCollection.Add();
				}
			}
			else
			{
				result += new Result( this, _newComponentFailedCode,
					ResultSeverity.Major,
					"Unable to create MeterSize collection component in LoadNodeDetailListForMeters()." ) ;
			}

			return result ;
		}



		/// <summary>
		/// Returns billing meter sizes greater than zero, sorted by asset type descending and then
		/// by size ascending. On any failure p_dsMeters is set to null.
		/// </summary>
		private Result GetBillingMeterSize( bool p_ShowExpired, bool p_ShowFuture, ref DataSet p_dsMeters)
		{
			Result result = Result.Success;
			//database relevant fields
			string productFamily = "Billing" ;

			DataSet dataSet = null ; 
			DBOperativeCollection fetch = new DBOperativeCollection() ;
			DBOperativeCollection criteria = new DBOperativeCollection() ;
			DBOperativeCollection sort = new DBOperativeCollection() ;

			//set columns to be retrieved
			fetch.Add( new IDOperativeByCommonID( productFamily , "MeterSize.MeterSize" ) ) ;
			fetch.Add( new IDOperativeByCommonID( productFamily , "MeterSize.AssetType" ) ) ;

			// Will return only the size of the meters.
			criteria.Add( new IDOperativeByCommonID( productFamily ,
													 "MeterSize.MeterSize",
													 ComparisonOperator.GreaterThan,
													 0 ) );

			// If p_ShowExpired is False, Only return Meter Sizes that are not expired, or are null
			if ( !p_ShowExpired )
			{
				DBOperativeCollection expDate = new DBOperativeCollection();
				expDate.Add( new IDOperativeByCommonID(	productFamily,
														"MeterSize.ExpireDate",
														ComparisonOperator.GreaterThan,
														ServerApplication.GetDateNow() ) );
				expDate.Add( new IDOperativeByCommonID(	productFamily,
														"MeterSize.ExpireDate",
														ComparisonOperator.IsNull,
														DBNull.Value ) );

				// Nesting groups the not-expired and never-expires tests with Or. They then act as
				// one condition alongside the other criteria.
				criteria.Add( new IDOpNestCollection( expDate, Concatinator.Or, Concatinator.None ) );
			}

			// If p_ShowFuture is False, Only return Meter Sizes that are in the past
			if ( !p_ShowFuture )
			{
				// Excludes sizes that become effective after the current server date.
				criteria.Add( new IDOperativeByCommonID( productFamily,
														 "MeterSize.EffectiveDate",
														 ComparisonOperator.LessThanOrEqual,
														 ServerApplication.GetDateNow() ) );
			}

			sort.Add( new IDOperativeByCommonID( productFamily, "MeterSize.AssetType", OrderByDirection.Descending ) ) ;
			sort.Add( new IDOperativeByCommonID( productFamily, "MeterSize.MeterSize", OrderByDirection.Ascending ) ) ;

			CDBSchema schema = null ;
			DataSource dataSource = new DataSource();
			SchemaLoader schemaLoader = new SchemaLoader( base.UserInfo.GetProvider() ) ;

			result += schemaLoader.GenerateSchemaByCommonID( productFamily , "MeterSize", ref schema ) ;
			if(result.IsSuccess)
			{
				result += schemaLoader.AddToSchemaByCommonID( productFamily , "MeterSize", ref schema ) ;
			}

			if(result.IsSuccess)
			{
				result += dataSource.Init( schema, base.UserInfo.GetProvider() ) ;
			}

			if(result.IsSuccess)
			{
				result += dataSource.Select( fetch, criteria, sort, out dataSet ) ;
			}

			p_dsMeters = dataSet ;
			return result;
		}



		/// <summary>
		/// Returns the distinct, non-null, non-zero asset values that are not already billing meter
		/// sizes, in ascending order.
		/// </summary>
		private Result LoadAssetMeterSizes(	string p_productFamily, string p_dataSource,
											ArrayList p_billingMeterSizes, ref DataSet p_assetMeterSizes ) 
		{
			Result result = Result.Success ;
			// The first dot-separated segment of p_dataSource names the table the schema is built
			// from.
			string[] tableColumns = p_dataSource.Split( new char[]{'.'} ) ;

			DataSet dataSet = new DataSet() ;
			DBOperativeCollection constraint = new DBOperativeCollection() ;
			DBOperativeCollection condition = new DBOperativeCollection() ;
			DBOperativeCollection sort = new DBOperativeCollection() ;

			//getting COL_NAME
			constraint.IsDistinctSelection = true ;
			constraint.Add( new IDOperativeByCommonID( p_productFamily, p_dataSource ) ) ;

			//getting COL_KEY is not null
			condition.Add( new IDOperativeByCommonID( p_productFamily, p_dataSource, ComparisonOperator.IsNotNull, NullDefault.StringDefault ) ) ;
			condition.Add( new IDOperativeByCommonID( p_productFamily, p_dataSource, ComparisonOperator.NotEqualTo, 0 ) ) ;

			//colum key is not in list of billing meter sizes if the count is greater than one
			if ( p_billingMeterSizes.Count > 1 )
			{
				condition.Add( new IDOperativeByCommonID( p_productFamily, p_dataSource, ComparisonOperator.NotInCollection, p_billingMeterSizes ) ) ;
			}
			//comounder only has 1 billing meter and count is equal to 1
			else if ( p_billingMeterSizes.Count == 1 )
			{
				condition.Add( new IDOperativeByCommonID( p_productFamily, p_dataSource, ComparisonOperator.NotEqualTo, p_billingMeterSizes[0] ) ) ;
			}

			sort.Add( new IDOperativeByCommonID( p_productFamily, p_dataSource, OrderByDirection.Ascending ) ) ;

			CDBSchema objSchema = null ;
			DataSource dataSource = new DataSource() ;
			SchemaLoader schemaLoader = new SchemaLoader( base.UserInfo.GetProvider() ) ;

			result += schemaLoader.GenerateSchemaByCommonID( p_productFamily, tableColumns[0], ref objSchema ) ;

			if ( result.IsSuccess )
			{
				result += dataSource.Init( objSchema, base.UserInfo.GetProvider() ) ;
			}

			if ( result.IsSuccess )
			{
				result += dataSource.Select( constraint, condition, sort, out dataSet) ;
			}

			p_assetMeterSizes = dataSet ;
			return result ;
		}



		/// <summary>
		/// Loads every default node of the setup under p_branchKey, one row per stored effective
		/// date. Previous contents are cleared.
		/// </summary>
		public Result LoadDefaultNodes( int p_rateTableSetupKey, int p_branchKey, string p_defaultNodeName )
		{
			Result result = Result.Success ;

			DBOperativeCollection constraint	= new DBOperativeCollection() ;
			DBOperativeCollection condition		= new DBOperativeCollection() ;

			//add fetch operative to get all columns
			constraint.Add( new IDOperativeByCommonID( _productFamily, "RateTableDetail" ) ) ;

			//add filter condition operative to get child nodes of the passed in parent node
			condition.Add( new IDOperativeByCommonID( _productFamily, 
													"RateTableDetail.RateTableSetup", 
													ComparisonOperator.EqualTo, 
													p_rateTableSetupKey ) ) ;
			condition.Add( new IDOperativeByCommonID( _productFamily, 
													"RateTableDetail.Branch.RateTableDetailKey", 
													ComparisonOperator.EqualTo, 
													p_branchKey ) ) ;
			condition.Add( new IDOperativeByCommonID( _productFamily, 
													"RateTableDetail.NodeName", 
													ComparisonOperator.EqualTo, 
													p_defaultNodeName ) ) ;

			this.Clear() ;
			result += this.Load( constraint, condition, false ) ;

			return result ;
		}


		#endregion
	}
}
