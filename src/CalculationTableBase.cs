using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.CodeDom.Compiler;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Component = Welririx.Core.Business.Component;
using IComponent = Welririx.Core.Business.IComponent;
using Welririx.Core.Utility;
using Welririx.Common;
using Welririx.Common.Utility;
using Welririx.Common.Business;
using Welririx.Core.Attributes;
using Welririx.Utilities;
namespace Welririx.Resources.RateTable
{
	/// <summary>
	/// CalculationTableBase Component Class
	/// </summary>
	[GeneratedCode ("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public abstract class CalculationTableBase :  Component, ICalculationTableBase
	{
		#region Constructors

		/// <summary>
		/// The cached schema table for this component.
		/// </summary>
		protected static SchemaTable m_SchemaTable;

		private static object m_SchemaTableSync = new object();

		private CalculationTableBaseData _calculationTableBaseData = new CalculationTableBaseData();

		/// <summary>
		/// Constructor
		/// </summary>
		public CalculationTableBase() : base()
		{
			this.m_sTableName = "CalculationTable";
			this.KeyColumns.Add(new DBRef(this.m_sTableName, "CALCULATIONTABLEKEY"));
			SetDefaultValues();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="info">The SerializationInfo instance</param>
		/// <param name="context">The StreamingContext to use</param>
		public CalculationTableBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			this.m_sTableName = "CalculationTable";
			this.KeyColumns.Add(new DBRef(this.m_sTableName, "CALCULATIONTABLEKEY"));
			SetDefaultValues();
		}
		#endregion

		#region Child Member 'Calculation Details' Property
		
		/// <summary>
		/// The CalculationDetailCollection collection for CalculationDetails
		/// </summary>
		public virtual ICalculationDetailCollection CalculationDetails
		{
			get
			{
				IComponent childComponent;
				Result result = this.GetChild("Welririx.Resources.RateTable.CalculationDetailCollection", "CalculationDetails", out childComponent);

			    if (result[0].Code == 30)
			    {
				    ((ICalculationDetailCollectionBase) (ICalculationDetailCollection) childComponent).CalculationTable = this._calculationTableBaseData.CALCULATIONTABLEKEY;
			    }

			    return (ICalculationDetailCollection) childComponent;
			}
		}
			
		#endregion
			
		#region Property 'Calculation Table Key' 'CALCULATIONTABLEKEY'
			
		/// <summary>
		/// Get/Set the internal handle for this Calculation Table Setup.
		/// </summary>
		public virtual System.Int64 CalculationTableKey
		{
			get
			{
				return this._calculationTableBaseData.CALCULATIONTABLEKEY;
			}
			set
			{
				bool changed = false;
				bool needsNotify = false;
						
				// Check if value provided would change current value for the property
				if(this._calculationTableBaseData.CALCULATIONTABLEKEY != value)	
				{
					this._calculationTableBaseData.SetDirty("CALCULATIONTABLEKEY");
					needsNotify = true;
					this.IsValid = false;
					this.IsLoaded = false;
					changed  = true;
				}

                if (Component.IsEmptyValue(value))
                {
					this._calculationTableBaseData.SetNull("CALCULATIONTABLEKEY");
					this._calculationTableBaseData.CALCULATIONTABLEKEY = NullDefault. LongDefault;
                }
				else
				{
					this._calculationTableBaseData.SetNotNull("CALCULATIONTABLEKEY");
					this._calculationTableBaseData.CALCULATIONTABLEKEY = value;
				}
		
				if (changed)
				{
					this.NotifyParent();
				}
				
				if (needsNotify)
				{
					this.InternalOnPropertyChanged("CALCULATIONTABLEKEY", this._calculationTableBaseData.CALCULATIONTABLEKEY);
				}
			}
		}
			
		#endregion
			
		#region Property 'Cycle Days' 'CYCLEDAYS'
			
		/// <summary>
		/// Get/Set the number of days in the billing cycle.
		/// </summary>
		public virtual System.Int32 CycleDays
		{
			get
			{
                if (this.CanAutoLoad("CYCLEDAYS"))
                {
                    LoadByKey();
                }
				return this._calculationTableBaseData.CYCLEDAYS;
			}
			set
			{
				if (this.CanAutoLoad("CYCLEDAYS"))
                {
                    LoadByKey();
                }
						
				bool needsNotify = false;
						
				// Check if value provided would change current value for the property
				if(this._calculationTableBaseData.CYCLEDAYS != value)	
				{
					this._calculationTableBaseData.SetDirty("CYCLEDAYS");
					needsNotify = true;
				}

                if (Component.IsEmptyValue(value))
                {
					this._calculationTableBaseData.SetNull("CYCLEDAYS");
					this._calculationTableBaseData.CYCLEDAYS = NullDefault. IntDefault;
                }
				else
				{
					this._calculationTableBaseData.SetNotNull("CYCLEDAYS");
					this._calculationTableBaseData.CYCLEDAYS = value;
				}
		
				if (needsNotify)
				{
					this.InternalOnPropertyChanged("CYCLEDAYS", this._calculationTableBaseData.CYCLEDAYS);
				}
			}
		}
			
		#endregion
			
		#region Property 'Formula Input' 'FORMULAINPUT'
			
		/// <summary>
		/// Get/Set the accumulator that stores values of the variables.
		/// </summary>
		public virtual System.Decimal FormulaInput
		{
			get
			{
                if (this.CanAutoLoad("FORMULAINPUT"))
                {
                    LoadByKey();
                }
				return this._calculationTableBaseData.FORMULAINPUT;
			}
			set
			{
				if (this.CanAutoLoad("FORMULAINPUT"))
                {
                    LoadByKey();
                }
						
				bool needsNotify = false;
						
				// Check if value provided would change current value for the property
				if(this._calculationTableBaseData.FORMULAINPUT != value)	
				{
					this._calculationTableBaseData.SetDirty("FORMULAINPUT");
					needsNotify = true;
				}

                if (Component.IsEmptyValue(value))
                {
					this._calculationTableBaseData.SetNull("FORMULAINPUT");
					this._calculationTableBaseData.FORMULAINPUT = NullDefault. DecimalDefault;
                }
				else
				{
					this._calculationTableBaseData.SetNotNull("FORMULAINPUT");
					this._calculationTableBaseData.FORMULAINPUT = Math.Round(value, 4);
				}
		
				if (needsNotify)
				{
					this.InternalOnPropertyChanged("FORMULAINPUT", this._calculationTableBaseData.FORMULAINPUT);
				}
			}
		}
			
		#endregion
			
		#region Property 'Formula Last' 'FORMULALAST.CheckListBox'
			
		/// <summary>
		/// Get/Set flag indicating whether formula is used for determining last billing cycle or not. This flag will not be used during ad hoc billing.
		/// </summary>
		public virtual System.Boolean FormulaLast
		{
			get
			{
                if (this.CanAutoLoad("FORMULALAST"))
                {
                    LoadByKey();
                }
				return this._calculationTableBaseData.FORMULALAST == "Y";
			}
			set
			{
				if (this.CanAutoLoad("FORMULALAST"))
                {
                    LoadByKey();
                }
						
				bool needsNotify = false;
						
				// Check if value provided would change current value for the property
				if(this._calculationTableBaseData.FORMULALAST != (value ? "Y" : "N"))	
				{
					this._calculationTableBaseData.SetDirty("FORMULALAST");
					needsNotify = true;
				}

                if (Component.IsEmptyValue(value))
                {
					this._calculationTableBaseData.SetNull("FORMULALAST");
					this._calculationTableBaseData.FORMULALAST = "N";
                }
				else
				{
					this._calculationTableBaseData.SetNotNull("FORMULALAST");
					this._calculationTableBaseData.FORMULALAST = value ? "Y" : "N";
				}
		
				if (needsNotify)
				{
					this.InternalOnPropertyChanged("FORMULALAST", this._calculationTableBaseData.FORMULALAST);
				}
			}
		}
			
		#endregion
			
		#region Property 'Formula Name' 'FORMULANAME'
			
		/// <summary>
		/// Get/Set a formula name. This field can be used by any of the other programs that use formulas to indicate what object the formula should process.
		/// </summary>
		public virtual System.String FormulaName
		{
			get
			{
                if (this.CanAutoLoad("FORMULANAME"))
                {
                    LoadByKey();
                }
				return this._calculationTableBaseData.FORMULANAME;
			}
			set
			{
				if (this.CanAutoLoad("FORMULANAME"))
                {
                    LoadByKey();
                }
						
				bool needsNotify = false;
						
				// Check if value provided would change current value for the property
				if(this._calculationTableBaseData.FORMULANAME != value)	
				{
					this._calculationTableBaseData.SetDirty("FORMULANAME");
					needsNotify = true;
				}

                if (Component.IsEmptyValue(value))
                {
					this._calculationTableBaseData.SetNull("FORMULANAME");
					this._calculationTableBaseData.FORMULANAME = NullDefault. StringDefault;
                }
				else
				{
					this._calculationTableBaseData.SetNotNull("FORMULANAME");
					this._calculationTableBaseData.FORMULANAME = value;
				}
		
				if (needsNotify)
				{
					this.InternalOnPropertyChanged("FORMULANAME", this._calculationTableBaseData.FORMULANAME);
				}
			}
		}
			
		#endregion
			
		#region Property 'Formula Output' 'FORMULAOUTPUT'
			
		/// <summary>
		/// Get/Set the accumulator that stores the results of the formula.
		/// </summary>
		public virtual System.Decimal FormulaOutput
		{
			get
			{
                if (this.CanAutoLoad("FORMULAOUTPUT"))
                {
                    LoadByKey();
                }
				return this._calculationTableBaseData.FORMULAOUTPUT;
			}
			set
			{
				if (this.CanAutoLoad("FORMULAOUTPUT"))
                {
                    LoadByKey();
                }
						
				bool needsNotify = false;
						
				// Check if value provided would change current value for the property
				if(this._calculationTableBaseData.FORMULAOUTPUT != value)	
				{
					this._calculationTableBaseData.SetDirty("FORMULAOUTPUT");
					needsNotify = true;
				}

                if (Component.IsEmptyValue(value))
                {
					this._calculationTableBaseData.SetNull("FORMULAOUTPUT");
					this._calculationTableBaseData.FORMULAOUTPUT = NullDefault. DecimalDefault;
                }
				else
				{
					this._calculationTableBaseData.SetNotNull("FORMULAOUTPUT");
					this._calculationTableBaseData.FORMULAOUTPUT = Math.Round(value, 4);
				}
		
				if (needsNotify)
				{
					this.InternalOnPropertyChanged("FORMULAOUTPUT", this._calculationTableBaseData.FORMULAOUTPUT);
				}
			}
		}
			
		#endregion
			
		#region Property 'Formula Used' 'FORMULAUSED.CheckListBox'
			
		/// <summary>
		/// Get/Set flag indicating whether a Formula will be used for the rate tables.
		/// </summary>
		public virtual System.Boolean FormulaUsed
		{
			get
			{
                if (this.CanAutoLoad("FORMULAUSED"))
                {
                    LoadByKey();
                }
				return this._calculationTableBaseData.FORMULAUSED == "Y";
			}
			set
			{
				if (this.CanAutoLoad("FORMULAUSED"))
                {
                    LoadByKey();
                }
						
				bool needsNotify = false;
						
				// Check if value provided would change current value for the property
				if(this._calculationTableBaseData.FORMULAUSED != (value ? "Y" : "N"))	
				{
					this._calculationTableBaseData.SetDirty("FORMULAUSED");
					needsNotify = true;
				}

                if (Component.IsEmptyValue(value))
                {
					this._calculationTableBaseData.SetNull("FORMULAUSED");
					this._calculationTableBaseData.FORMULAUSED = "N";
                }
				else
				{
					this._calculationTableBaseData.SetNotNull("FORMULAUSED");
					this._calculationTableBaseData.FORMULAUSED = value ? "Y" : "N";
				}
		
				if (needsNotify)
				{
					this.InternalOnPropertyChanged("FORMULAUSED", this._calculationTableBaseData.FORMULAUSED);
				}
			}
		}
			
		#endregion
			
		#region Property 'Maximum Charge' 'MAXIMUMCHARGE'
			
		/// <summary>
		/// Get/Set the maximum charge that can be applied.
		/// </summary>
		public virtual System.Decimal MaximumCharge
		{
			get
			{
                if (this.CanAutoLoad("MAXIMUMCHARGE"))
                {
                    LoadByKey();
                }
				return this._calculationTableBaseData.MAXIMUMCHARGE;
			}
			set
			{
				if (this.CanAutoLoad("MAXIMUMCHARGE"))
                {
                    LoadByKey();
                }
						
				bool needsNotify = false;
						
				// Check if value provided would change current value for the property
				if(this._calculationTableBaseData.MAXIMUMCHARGE != value)	
				{
					this._calculationTableBaseData.SetDirty("MAXIMUMCHARGE");
					needsNotify = true;
				}

                if (Component.IsEmptyValue(value))
                {
					this._calculationTableBaseData.SetNull("MAXIMUMCHARGE");
					this._calculationTableBaseData.MAXIMUMCHARGE = NullDefault. DecimalDefault;
                }
				else
				{
					this._calculationTableBaseData.SetNotNull("MAXIMUMCHARGE");
					this._calculationTableBaseData.MAXIMUMCHARGE = Math.Round(value, 4);
				}
		
				if (needsNotify)
				{
					this.InternalOnPropertyChanged("MAXIMUMCHARGE", this._calculationTableBaseData.MAXIMUMCHARGE);
				}
			}
		}
			
		#endregion
			
		#region Property 'Maximum Used' 'MAXIMUMUSED.CheckListBox'
			
		/// <summary>
		/// Get/Set flag indicating whether a Maximum will be used for the rate tables.
		/// </summary>
		public virtual System.Boolean MaximumUsed
		{
			get
			{
                if (this.CanAutoLoad("MAXIMUMUSED"))
                {
                    LoadByKey();
                }
				return this._calculationTableBaseData.MAXIMUMUSED == "Y";
			}
			set
			{
				if (this.CanAutoLoad("MAXIMUMUSED"))
                {
                    LoadByKey();
                }
						
				bool needsNotify = false;
						
				// Check if value provided would change current value for the property
				if(this._calculationTableBaseData.MAXIMUMUSED != (value ? "Y" : "N"))	
				{
					this._calculationTableBaseData.SetDirty("MAXIMUMUSED");
					needsNotify = true;
				}

                if (Component.IsEmptyValue(value))
                {
					this._calculationTableBaseData.SetNull("MAXIMUMUSED");
					this._calculationTableBaseData.MAXIMUMUSED = "N";
                }
				else
				{
					this._calculationTableBaseData.SetNotNull("MAXIMUMUSED");
					this._calculationTableBaseData.MAXIMUMUSED = value ? "Y" : "N";
				}
		
				if (needsNotify)
				{
					this.InternalOnPropertyChanged("MAXIMUMUSED", this._calculationTableBaseData.MAXIMUMUSED);
				}
			}
		}
			
		#endregion
			
		#region Property 'Minimum Charge' 'MINIMUMCHARGE'
			
		/// <summary>
		/// Get/Set the minimum charge that can be applied.
		/// </summary>
		public virtual System.Decimal MinimumCharge
		{
			get
			{
                if (this.CanAutoLoad("MINIMUMCHARGE"))
                {
                    LoadByKey();
                }
				return this._calculationTableBaseData.MINIMUMCHARGE;
			}
			set
			{
				if (this.CanAutoLoad("MINIMUMCHARGE"))
                {
                    LoadByKey();
                }
						
				bool needsNotify = false;
						
				// Check if value provided would change current value for the property
				if(this._calculationTableBaseData.MINIMUMCHARGE != value)	
				{
					this._calculationTableBaseData.SetDirty("MINIMUMCHARGE");
					needsNotify = true;
				}

                if (Component.IsEmptyValue(value))
                {
					this._calculationTableBaseData.SetNull("MINIMUMCHARGE");
					this._calculationTableBaseData.MINIMUMCHARGE = NullDefault. DecimalDefault;
                }
				else
				{
					this._calculationTableBaseData.SetNotNull("MINIMUMCHARGE");
					this._calculationTableBaseData.MINIMUMCHARGE = Math.Round(value, 4);
				}
		
				if (needsNotify)
				{
					this.InternalOnPropertyChanged("MINIMUMCHARGE", this._calculationTableBaseData.MINIMUMCHARGE);
				}
			}
		}
			
		#endregion
			
		#region Property 'Minimum Used' 'MINIMUMUSED.CheckListBox'
			
		/// <summary>
		/// Get/Set flag indicating whether a Minimum will be used for the rate tables.
		/// </summary>
		public virtual System.Boolean MinimumUsed
		{
			get
			{
                if (this.CanAutoLoad("MINIMUMUSED"))
                {
                    LoadByKey();
                }
				return this._calculationTableBaseData.MINIMUMUSED == "Y";
			}
			set
			{
				if (this.CanAutoLoad("MINIMUMUSED"))
                {
                    LoadByKey();
                }
						
				bool needsNotify = false;
						
				// Check if value provided would change current value for the property
				if(this._calculationTableBaseData.MINIMUMUSED != (value ? "Y" : "N"))	
				{
					this._calculationTableBaseData.SetDirty("MINIMUMUSED");
					needsNotify = true;
				}

                if (Component.IsEmptyValue(value))
                {
					this._calculationTableBaseData.SetNull("MINIMUMUSED");
					this._calculationTableBaseData.MINIMUMUSED = "N";
                }
				else
				{
					this._calculationTableBaseData.SetNotNull("MINIMUMUSED");
					this._calculationTableBaseData.MINIMUMUSED = value ? "Y" : "N";
				}
		
				if (needsNotify)
				{
					this.InternalOnPropertyChanged("MINIMUMUSED", this._calculationTableBaseData.MINIMUMUSED);
				}
			}
		}
			
		#endregion
			
		#region Property 'Prorated' 'PRORATED.CheckListBox'
			
		/// <summary>
		/// Get/Set flag indicating whether a rate table calculation is prorated using the calculation's usage days divided by the billing cycle days if the account start/stop date falls in the middle of a billing cycle (not at the beginning of the month).
		/// </summary>
		public virtual System.Boolean Prorated
		{
			get
			{
                if (this.CanAutoLoad("PRORATED"))
                {
                    LoadByKey();
                }
				return this._calculationTableBaseData.PRORATED == "Y";
			}
			set
			{
				if (this.CanAutoLoad("PRORATED"))
                {
                    LoadByKey();
                }
						
				bool needsNotify = false;
						
				// Check if value provided would change current value for the property
				if(this._calculationTableBaseData.PRORATED != (value ? "Y" : "N"))	
				{
					this._calculationTableBaseData.SetDirty("PRORATED");
					needsNotify = true;
				}

                if (Component.IsEmptyValue(value))
                {
					this._calculationTableBaseData.SetNull("PRORATED");
					this._calculationTableBaseData.PRORATED = "N";
                }
				else
				{
					this._calculationTableBaseData.SetNotNull("PRORATED");
					this._calculationTableBaseData.PRORATED = value ? "Y" : "N";
				}
		
				if (needsNotify)
				{
					this.InternalOnPropertyChanged("PRORATED", this._calculationTableBaseData.PRORATED);
				}
			}
		}
			
		#endregion
			
		#region Parent Member 'Rate Table Setup' Property
		/// <summary>
		/// <para>
		/// This is the default implementation of the 'RateTable' property.
		/// </para>
		/// <para>
		/// Rate Table.
		/// </para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// This is a standard 1:N Association Relationship. 'CalculationTableBase' 
		/// has an optional relationship to the 'Welririx.Resources.RateTable.RateTableSetup' 
		/// component.
		/// </para>
		/// <para>
		/// If <see langword="null"/> then the relationship has not been resolved yet. Reading this 
		/// property will resolve the relationship. Setting this property to be 
		/// <see langword="null"/> will remove the relationship and set the Key properties to 
		/// <see langword="null"/>.
		/// </para>
		/// <para>
		/// Related to the <see cref="Welririx.Resources.RateTable.RateTableSetup.CalculationTables"/>
		/// property of the 'Welririx.Resources.RateTable.RateTableSetup' component.
		/// </para>
		/// <para>
		/// Related to the <see cref="RateTableSetupKey"/> property of this component.
		/// </para>
		/// </remarks>
		public virtual IRateTableSetup RateTable
		{

			get
			{
                if (this.CanAutoLoad("RATETABLESETUPKEY"))
                {
                    LoadByKey();
                }
				Result result = null;
				IComponent tempComponent = null;

				if(this._calculationTableBaseData.RATETABLESETUPKEY == NullDefault.IntDefault)
				{
											this._calculationTableBaseData.RATETABLESETUPKEY = 1;
						this._calculationTableBaseData.SetNotNull("RATETABLESETUPKEY");
										}

				result = this.GetChild("Welririx.Resources.RateTable.RateTableSetup", "RateTable", ref tempComponent, true);

			    if (result[0].Code == 30)
			    {
				    ((IRateTableSetupBase) (IRateTableSetup) tempComponent).RateTableSetupKey = this._calculationTableBaseData.RATETABLESETUPKEY;
			    }
			    else if (tempComponent != null)
			    {
				    // set key 'RateTableSetupKey' to value returned from getter
				    this._calculationTableBaseData.RATETABLESETUPKEY = ((IRateTableSetupBase) (IRateTableSetup) tempComponent).RateTableSetupKey;
				    this.InternalOnPropertyChanged("RATETABLESETUPKEY", this._calculationTableBaseData.RATETABLESETUPKEY);
			    }

			    return (IRateTableSetup) tempComponent;
			}

			set
			{
                if (this.CanAutoLoad("RATETABLESETUPKEY"))
                {
                    LoadByKey();
                }
				bool needsNotify = false;
						
				// Check if value provided would change current value for the property
				if (((value == null) && (this._calculationTableBaseData.RATETABLESETUPKEY != NullDefault.IntDefault)) ||
					((value != null) && (this._calculationTableBaseData.RATETABLESETUPKEY != ((IRateTableSetupBase) value).RateTableSetupKey)))
				{
					this._calculationTableBaseData.SetDirty("RATETABLESETUPKEY");
					needsNotify = true;
				}

				if ((value == null) || (((IRateTableSetupBase) value).RateTableSetupKey == 0))
				{
					this.RemoveChild("Welririx.Resources.RateTable.RateTableSetup", "RateTable");
											this._calculationTableBaseData.RATETABLESETUPKEY = 1;
									}
				else
				{
					this.SetChild("Welririx.Resources.RateTable.RateTableSetup", "RateTable", (IComponent) value); 
					this._calculationTableBaseData.RATETABLESETUPKEY = ((IRateTableSetupBase) value).RateTableSetupKey;
				}
				this._calculationTableBaseData.SetNotNull("RATETABLESETUPKEY");
						
				if (needsNotify)
				{
					this.InternalOnPropertyChanged("RATETABLESETUPKEY", this._calculationTableBaseData.RATETABLESETUPKEY);
				}
			}
		}
			
		#endregion
			
		#region Property 'Usage Days' 'USAGEDAYS'
			
		/// <summary>
		/// Get/Set the number of minimum days to bill in the cycle. This field is used to calculate the metered usage for services during the billing cycle.
		/// </summary>
		public virtual System.Int32 UsageDays
		{
			get
			{
                if (this.CanAutoLoad("USAGEDAYS"))
                {
                    LoadByKey();
                }
				return this._calculationTableBaseData.USAGEDAYS;
			}
			set
			{
				if (this.CanAutoLoad("USAGEDAYS"))
                {
                    LoadByKey();
                }
						
				bool needsNotify = false;
						
				// Check if value provided would change current value for the property
				if(this._calculationTableBaseData.USAGEDAYS != value)	
				{
					this._calculationTableBaseData.SetDirty("USAGEDAYS");
					needsNotify = true;
				}

                if (Component.IsEmptyValue(value))
                {
					this._calculationTableBaseData.SetNull("USAGEDAYS");
					this._calculationTableBaseData.USAGEDAYS = NullDefault. IntDefault;
                }
				else
				{
					this._calculationTableBaseData.SetNotNull("USAGEDAYS");
					this._calculationTableBaseData.USAGEDAYS = value;
				}
		
				if (needsNotify)
				{
					this.InternalOnPropertyChanged("USAGEDAYS", this._calculationTableBaseData.USAGEDAYS);
				}
			}
		}
			
		#endregion
			
		#region Property 'Use For Prorating' 'USEFORPRORATING.CodeValue'
			
		/// <summary>
		/// Get/Set whether a calculation will be prorated using its usage days divided by the billing cycle days if the account starts/stops in the middle of the billing cycle (not at the beginning of a month). How proration is handled will depende on this setting. Please note that the WPF UI only shows 2 and 3 for proration, since options 0 and 1 were left over from the legacy HTML UI, and not valid for the WPF UI.
		///0 - Not prorated: issued to the account with no proration - this was the "Legacy Prorate" option.
		///1 - Rate table cycle cost prorate: This old system method will base proration on the billing cycle's clean cost. This means total clean cost = number of cycles * cycle cost in time of service. This type of proration is not supported in the DataDriven UI.
		///2 - Calculation cost prorate: This method will base proration on the actual calculated cost for a full cycle of metered service charges (example: crlncst calculation cost = number of cycles * cost in time of service)
		///3 - Clean cost by usage days: Similiar to Rate Table cycle prorate except the prorate will be for an entire cycle (30 usage days) for calculations that are prorated with the billing proration rule. This type of proration is not supported in the DataDriven UI.
		/// </summary>
		public virtual UseForProrating UseForProrating
		{
			get
			{
                if (this.CanAutoLoad("USEFORPRORATING"))
                {
                    LoadByKey();
                }
				return (UseForProrating)this._calculationTableBaseData.USEFORPRORATING;
			}
			set
			{
						
				bool needsNotify = false;
				
				if (this.CanAutoLoad("USEFORPRORATING"))
                {
                    LoadByKey();
                }
						
				// Check if value provided would change current value for the property
				if(this._calculationTableBaseData.USEFORPRORATING != (int) value)	
				{
					this._calculationTableBaseData.SetDirty("USEFORPRORATING");
					needsNotify = true;
				}

                if (value == UseForProrating.NONE)
                {
					this._calculationTableBaseData.SetNull("USEFORPRORATING");
					this._calculationTableBaseData.USEFORPRORATING = NullDefault. IntDefault;
                }
				else
				{
					this._calculationTableBaseData.SetNotNull("USEFORPRORATING");
					this._calculationTableBaseData.USEFORPRORATING = (int) value;
				}
		
				if (needsNotify)
				{
					this.InternalOnPropertyChanged("USEFORPRORATING", this._calculationTableBaseData.USEFORPRORATING);
				}
			}
		}
			
		#endregion
			
		#region Property 'Use Overage' 'USEOVERAGE.CheckListBox'
			
		/// <summary>
		/// Get/Set flag indicating whether an Overage will be used for the rate tables.
		/// </summary>
		public virtual System.Boolean UseOverage
		{
			get
			{
                if (this.CanAutoLoad("USEOVERAGE"))
                {
                    LoadByKey();
                }
				return this._calculationTableBaseData.USEOVERAGE == "Y";
			}
			set
			{
				if (this.CanAutoLoad("USEOVERAGE"))
                {
                    LoadByKey();
                }
						
				bool needsNotify = false;
						
				// Check if value provided would change current value for the property
				if(this._calculationTableBaseData.USEOVERAGE != (value ? "Y" : "N"))	
				{
					this._calculationTableBaseData.SetDirty("USEOVERAGE");
					needsNotify = true;
				}

                if (Component.IsEmptyValue(value))
                {
					this._calculationTableBaseData.SetNull("USEOVERAGE");
					this._calculationTableBaseData.USEOVERAGE = "N";
                }
				else
				{
					this._calculationTableBaseData.SetNotNull("USEOVERAGE");
					this._calculationTableBaseData.USEOVERAGE = value ? "Y" : "N";
				}
		
				if (needsNotify)
				{
					this.InternalOnPropertyChanged("USEOVERAGE", this._calculationTableBaseData.USEOVERAGE);
				}
			}
		}

		/// <summary>
		/// License for this component.
		/// </summary>
		public override string SystemLicense
		{
			get	
			{
				return LicenseConstants.RESOURCES_RATE_TABLE;
			}
		}
		
		/// <summary>
		/// Data in this component.
		/// </summary>
		[ClientVisibility(ClientVisibility.VisibilityLevel.Hidden)]
		public override IComponentData UnderlyingDataStore
		{
			get
			{
				return this._calculationTableBaseData;
			}
		}

		#endregion
		
		#region Methods
		protected override Result CheckAllRequired() 
		{
			Result 			aggregateResult = Result.Success;
			Result 			tempResult = Result.Success;

			aggregateResult = base.CheckAllRequired();
			this.FormulaLast = this.FormulaLast;

			this.FormulaUsed = this.FormulaUsed;

			this.MaximumUsed = this.MaximumUsed;

			this.MinimumUsed = this.MinimumUsed;

			this.Prorated = this.Prorated;


			if (this.RateTable != null)
	        {
                tempResult = ((IComponent) this.RateTable).CheckRequiredIDs();
            }

			if(((IComponent) this.RateTable).IsNullRec || this.IsNull("RATETABLESETUPKEY") || 
                (!tempResult.IsSuccess))
            {
		        aggregateResult = aggregateResult.Add(tempResult);
		        aggregateResult = aggregateResult.Add(new Result(4574004, ResultSeverity.Warning, this.LoadLocalString("Component_ErrorRequired", new string[] {"RateTable", "CalculationTable"})));
            }

			return aggregateResult;
		}

		protected override Result CheckChildrenInDatabase() 
		{
			Result 			aggregateResult = Result.Success;
			Result 			tempResult = Result.Success;

			aggregateResult = base.CheckChildrenInDatabase();
			if (this.RateTable != null)
	        {
				tempResult = ((IComponent) this.RateTable).CheckInDatabase();
				if (!tempResult.IsSuccess)
				{
			        aggregateResult = aggregateResult.Add(new Result(4574005, ResultSeverity.Warning, this.LoadLocalString("Component_ErrorInvalidRecord", new string[] {"RateTable"})));
			        aggregateResult = aggregateResult.Add(tempResult);
				}
                else if (this.IsDirty("RATETABLESETUPKEY") && (!((IComponent) this.RateTable).IsEffective) && ((IReadOnlyComponent) this.RateTable).IsLoaded)
                {
                    aggregateResult = aggregateResult.Add(new Result(2029, ResultSeverity.Warning, this.LoadLocalString("Component_ErrorNotEffective", new string[] { "RateTable" })));
                }
				else
				{
					this.RateTable = this.RateTable;
				}
            }

			return aggregateResult;
        }

		/// <summary>
		/// Gets the value of the property with the given name.  This method 
		/// is useful in situations where a property name isn't known at design 
		/// time, like in a string parser.
		/// </summary>
		/// <param name="name">Name of the property</param>
		/// <returns>Value</returns>
		public override object GetDataValue(string name)
		{
			object resultValue = null;

			switch (name.ToUpper())
			{
				case "ADDBY":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					resultValue = this._calculationTableBaseData.ADDBY;
					break;

				case "ADDDTTM":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					resultValue = this._calculationTableBaseData.ADDDTTM;
					break;

				case "CALCULATIONTABLEKEY":
					
					resultValue = this._calculationTableBaseData.CALCULATIONTABLEKEY;
					break;

				case "CYCLEDAYS":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					resultValue = this._calculationTableBaseData.CYCLEDAYS;
					break;

				case "FORMULAINPUT":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					resultValue = this._calculationTableBaseData.FORMULAINPUT;
					break;

				case "FORMULALAST":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					resultValue = this._calculationTableBaseData.FORMULALAST;
					break;

				case "FORMULANAME":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					resultValue = this._calculationTableBaseData.FORMULANAME;
					break;

				case "FORMULAOUTPUT":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					resultValue = this._calculationTableBaseData.FORMULAOUTPUT;
					break;

				case "FORMULAUSED":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					resultValue = this._calculationTableBaseData.FORMULAUSED;
					break;

				case "MAXIMUMCHARGE":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					resultValue = this._calculationTableBaseData.MAXIMUMCHARGE;
					break;

				case "MAXIMUMUSED":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					resultValue = this._calculationTableBaseData.MAXIMUMUSED;
					break;

				case "MINIMUMCHARGE":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					resultValue = this._calculationTableBaseData.MINIMUMCHARGE;
					break;

				case "MINIMUMUSED":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					resultValue = this._calculationTableBaseData.MINIMUMUSED;
					break;

				case "MODBY":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					resultValue = this._calculationTableBaseData.MODBY;
					break;

				case "MODDTTM":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					resultValue = this._calculationTableBaseData.MODDTTM;
					break;

				case "PRORATED":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					resultValue = this._calculationTableBaseData.PRORATED;
					break;

				case "RATETABLESETUPKEY":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					resultValue = this._calculationTableBaseData.RATETABLESETUPKEY;
					break;

				case "USAGEDAYS":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					resultValue = this._calculationTableBaseData.USAGEDAYS;
					break;

				case "USEFORPRORATING":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					resultValue = this._calculationTableBaseData.USEFORPRORATING;
					break;

				case "USEOVERAGE":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					resultValue = this._calculationTableBaseData.USEOVERAGE;
					break;

				default:
					resultValue = base.GetDataValue(name);
					break;
			}

			return resultValue;
		}

		/// <summary>
		/// Returns all the relationships where any Component calls are using 
		/// this Component as the 'To' side of the relationship.
		/// </summary>
		/// <param name="oFKRelationships">A pool of the relationships</param>
		/// <returns>Result</returns>
		public static new Result GetFKRelationships(ref RelationPool oFKRelationships)
		{
			Result result = Result.Success;

			if(!oFKRelationships.ContainsKey("CALCULATIONS1"))
			{

				CRelation tempRel = new CRelation();
				tempRel.Name = "CALCULATIONS";
				tempRel.FromProdFamAndTable = "Resources.RateTable.CalculationTable";
				tempRel.FromKey = "RATETABLESETUPKEY";
				tempRel.ToProdFamAndTable = "Resources.RateTable.RATETBL";
				tempRel.ToKey = "RATETBLKEY";
				tempRel.CommonID = "Calculations";
				oFKRelationships.Add("CALCULATIONS1", tempRel);
			}
			return result;
		}

		/// <summary>
		/// This method will return the schema table for this component.
		/// </summary>
		/// <param name="oTable"> SchemaTable to populate.</param>
		/// <returns>Whether the all checks were sucessful</returns>
		public new static Result GetSchemaTable(out SchemaTable oTable)
		{
			Result result = Result.Success;

			if(m_SchemaTable == null)
			{
				lock(m_SchemaTableSync)
				{
					if(m_SchemaTable == null)
					{
						oTable = new SchemaTable();
						oTable.Name = "CalculationTable";
						oTable.Owner = "Resources_RateTable";
						oTable.CommonID = "CalculationTable";
						oTable.ProductFamily = "Resources.RateTable";
						oTable.HasNullRec = true;
						oTable.Moniker = "Welririx.Resources.RateTable.CalculationTable";
						oTable.TableType = TableType.Table;

						SchemaColumn tempColumn;

						tempColumn = new SchemaColumn();
						tempColumn.Name = "ADDBY";
						tempColumn.CommonID = "AddedBy";
						tempColumn.DataType = "V";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 30;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "";
						tempColumn.HasCheckConstraint = false;
						oTable.Columns.Add("ADDBY", tempColumn);
	

						tempColumn = new SchemaColumn();
						tempColumn.Name = "ADDDTTM";
						tempColumn.CommonID = "AddedDateTime";
						tempColumn.DataType = "T";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 0;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "GETDATE()";
						tempColumn.HasCheckConstraint = false;
						oTable.Columns.Add("ADDDTTM", tempColumn);
	
						tempColumn  = new SchemaColumn();
						tempColumn.Name = "CALCULATIONTABLEKEY";
						tempColumn.CommonID = "CalculationTableKey";
						tempColumn.DataType = "G";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 0;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "";
						tempColumn.HasCheckConstraint = false;
						tempColumn.Key = "PRIMARY";
						tempColumn.RefTable = "ZEQ_CalculationTable";
						oTable.PrimaryKeyColl.Add("CALCULATIONTABLEKEY");
						oTable.Columns.Add("CALCULATIONTABLEKEY", tempColumn);
	
						tempColumn = new SchemaColumn();
						tempColumn.Name = "CYCLEDAYS";
						tempColumn.CommonID = "CycleDays";
						tempColumn.DataType = "I";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 0;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "";
						tempColumn.HasCheckConstraint = false;
						oTable.Columns.Add("CYCLEDAYS", tempColumn);
	

						tempColumn = new SchemaColumn();
						tempColumn.Name = "FORMULAINPUT";
						tempColumn.CommonID = "FormulaInput";
						tempColumn.DataType = "C";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 0;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "";
						tempColumn.HasCheckConstraint = false;
						oTable.Columns.Add("FORMULAINPUT", tempColumn);
	

						tempColumn = new SchemaColumn();
						tempColumn.Name = "FORMULALAST";
						tempColumn.CommonID = "FormulaLast";
						tempColumn.DataType = "V";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 1;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "N";
						tempColumn.HasCheckConstraint = true;
						oTable.Columns.Add("FORMULALAST", tempColumn);
	

						tempColumn = new SchemaColumn();
						tempColumn.Name = "FORMULANAME";
						tempColumn.CommonID = "FormulaName";
						tempColumn.DataType = "V";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 40;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "";
						tempColumn.HasCheckConstraint = false;
						oTable.Columns.Add("FORMULANAME", tempColumn);
	

						tempColumn = new SchemaColumn();
						tempColumn.Name = "FORMULAOUTPUT";
						tempColumn.CommonID = "FormulaOutput";
						tempColumn.DataType = "C";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 0;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "";
						tempColumn.HasCheckConstraint = false;
						oTable.Columns.Add("FORMULAOUTPUT", tempColumn);
	

						tempColumn = new SchemaColumn();
						tempColumn.Name = "FORMULAUSED";
						tempColumn.CommonID = "FormulaUsed";
						tempColumn.DataType = "V";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 1;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "N";
						tempColumn.HasCheckConstraint = true;
						oTable.Columns.Add("FORMULAUSED", tempColumn);
	

						tempColumn = new SchemaColumn();
						tempColumn.Name = "MODBY";
						tempColumn.CommonID = "LastModifiedBy";
						tempColumn.DataType = "V";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 30;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "";
						tempColumn.HasCheckConstraint = false;
						oTable.Columns.Add("MODBY", tempColumn);
	

						tempColumn = new SchemaColumn();
						tempColumn.Name = "MODDTTM";
						tempColumn.CommonID = "LastModifiedDateTime";
						tempColumn.DataType = "T";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 0;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "";
						tempColumn.HasCheckConstraint = false;
						oTable.Columns.Add("MODDTTM", tempColumn);
	

						tempColumn = new SchemaColumn();
						tempColumn.Name = "MAXIMUMCHARGE";
						tempColumn.CommonID = "MaximumCharge";
						tempColumn.DataType = "C";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 0;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "0";
						tempColumn.HasCheckConstraint = false;
						oTable.Columns.Add("MAXIMUMCHARGE", tempColumn);
	

						tempColumn = new SchemaColumn();
						tempColumn.Name = "MAXIMUMUSED";
						tempColumn.CommonID = "MaximumUsed";
						tempColumn.DataType = "V";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 1;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "N";
						tempColumn.HasCheckConstraint = true;
						oTable.Columns.Add("MAXIMUMUSED", tempColumn);
	

						tempColumn = new SchemaColumn();
						tempColumn.Name = "MINIMUMCHARGE";
						tempColumn.CommonID = "MinimumCharge";
						tempColumn.DataType = "C";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 0;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "0";
						tempColumn.HasCheckConstraint = false;
						oTable.Columns.Add("MINIMUMCHARGE", tempColumn);
	

						tempColumn = new SchemaColumn();
						tempColumn.Name = "MINIMUMUSED";
						tempColumn.CommonID = "MinimumUsed";
						tempColumn.DataType = "V";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 1;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "N";
						tempColumn.HasCheckConstraint = true;
						oTable.Columns.Add("MINIMUMUSED", tempColumn);
	

						tempColumn = new SchemaColumn();
						tempColumn.Name = "PRORATED";
						tempColumn.CommonID = "Prorated";
						tempColumn.DataType = "V";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 1;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "N";
						tempColumn.HasCheckConstraint = true;
						oTable.Columns.Add("PRORATED", tempColumn);
	

						tempColumn = new SchemaColumn();
						tempColumn.Name = "RATETABLESETUPKEY";
						tempColumn.CommonID = "RateTable";
						tempColumn.DataType = "I";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 0;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "1";
						tempColumn.HasCheckConstraint = false;
						tempColumn.FKey = "Resources.RateTable.RATETBL";
						tempColumn.FKeyAsCommonID = "Resources.RateTable.RateTableSetup";
						tempColumn.FKeyColName = "RATETBLKEY";
						oTable.Columns.Add("RATETABLESETUPKEY", tempColumn);
	

						tempColumn = new SchemaColumn();
						tempColumn.Name = "USAGEDAYS";
						tempColumn.CommonID = "UsageDays";
						tempColumn.DataType = "I";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 0;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "";
						tempColumn.HasCheckConstraint = false;
						oTable.Columns.Add("USAGEDAYS", tempColumn);
	

						tempColumn = new SchemaColumn();
						tempColumn.Name = "USEFORPRORATING";
						tempColumn.CommonID = "UseForProrating";
						tempColumn.DataType = "I";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 0;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "1";
						tempColumn.HasCheckConstraint = true;
						oTable.Columns.Add("USEFORPRORATING", tempColumn);
	

						tempColumn = new SchemaColumn();
						tempColumn.Name = "USEOVERAGE";
						tempColumn.CommonID = "UseOverage";
						tempColumn.DataType = "V";
						tempColumn.ParentObject = oTable;
						tempColumn.Length = 1;
						tempColumn.UseSearchOrder = 0;
						tempColumn.ShowSearchOrder = 0;
						tempColumn.DefaultValue = "N";
						tempColumn.HasCheckConstraint = true;
						oTable.Columns.Add("USEOVERAGE", tempColumn);
	
						m_SchemaTable = oTable;
					}
				}
			}

			oTable = m_SchemaTable;
		
			return result;
		}
		
		/// <summary>
		/// This method finds the moniker to the corresponding child table 
		/// given its fk common ID.
		/// </summary>	
		/// <param name="sFKCommonID">
		/// The foreign key's common ID, specified in the schema by commonID
		/// attribute.
		/// </param> 
		/// <returns>Table moniker</returns>
		public new static string GetTableNameOfChildCollection(string sFKCommonID)
		{ 
			if(sFKCommonID.CompareTo("CalculationDetails") == 0)
            {
				return  "Resources.RateTable.CalculationDetail";
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		///  This method will return the full with parent table's columns
		/// </summary>
		/// <param name="oTable">SchemaTable to populate.</param>
		/// <returns>Whether the all checks were sucessful</returns>
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			Result result = Result.Success;

			oTable = null;

			result = GetSchemaTable(out oTable);
			if (result.IsSuccess)
			{
				result = AppendParentClassColumnsToSchema(ref oTable);
			}
			return result;
		}
		
		/// <summary>
		/// Sets the value of the property with the given name.  This method 
		/// is useful in situations where a property name isn't known at design 
		/// time, like in a string parser.
		/// </summary>
		/// <param name="name">Name of the property</param>
		/// <param name="value">Value to be set</param>
		/// <returns>Result.Success if the data is set successfully</returns>
		public override Result SetDataValue(string name, object value)
		{
			Result result = Result.Success;

			switch (name.ToUpper())
			{
				case "ADDBY":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					if(value is string)
					{
						if ((string) value != this._calculationTableBaseData.ADDBY)
						{
							this._calculationTableBaseData.SetDirty("ADDBY");
							this._calculationTableBaseData.ADDBY = (string)value;
							this.InternalOnPropertyChanged("ADDBY", this._calculationTableBaseData.ADDBY);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("ADDBY");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("ADDBY");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.String", Convert.ToString(value)}));
					}
					break;

				case "ADDDTTM":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					if(value is System.DateTime)
					{
						if ((System.DateTime) value != this._calculationTableBaseData.ADDDTTM)
						{
							this._calculationTableBaseData.SetDirty("ADDDTTM");
							this._calculationTableBaseData.ADDDTTM = (System.DateTime)value;
							this.InternalOnPropertyChanged("ADDDTTM", this._calculationTableBaseData.ADDDTTM);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("ADDDTTM");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("ADDDTTM");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.DateTime", Convert.ToString(value)}));
					}
					break;

				case "CALCULATIONTABLEKEY":
					
					if(value is System.Int64)
					{
						if ((System.Int64) value != this._calculationTableBaseData.CALCULATIONTABLEKEY)
						{
							this._calculationTableBaseData.SetDirty("CALCULATIONTABLEKEY");
							this.IsValid = false;
							this.IsLoaded = false;
							this._calculationTableBaseData.CALCULATIONTABLEKEY = (System.Int64)value;
							this.NotifyParent();
							this.InternalOnPropertyChanged("CALCULATIONTABLEKEY", this._calculationTableBaseData.CALCULATIONTABLEKEY);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("CALCULATIONTABLEKEY");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("CALCULATIONTABLEKEY");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.Int64", Convert.ToString(value)}));
					}
					break;

				case "CYCLEDAYS":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					if(value is System.Int32)
					{
						if ((System.Int32) value != this._calculationTableBaseData.CYCLEDAYS)
						{
							this._calculationTableBaseData.SetDirty("CYCLEDAYS");
							this._calculationTableBaseData.CYCLEDAYS = (System.Int32)value;
							this.InternalOnPropertyChanged("CYCLEDAYS", this._calculationTableBaseData.CYCLEDAYS);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("CYCLEDAYS");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("CYCLEDAYS");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.Int32", Convert.ToString(value)}));
					}
					break;

				case "FORMULAINPUT":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					if(value is System.Decimal)
					{
						if ((System.Decimal) value != this._calculationTableBaseData.FORMULAINPUT)
						{
							this._calculationTableBaseData.SetDirty("FORMULAINPUT");
							this._calculationTableBaseData.FORMULAINPUT = Math.Round((decimal) value, 4);
							this.InternalOnPropertyChanged("FORMULAINPUT", this._calculationTableBaseData.FORMULAINPUT);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("FORMULAINPUT");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("FORMULAINPUT");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.Decimal", Convert.ToString(value)}));
					}
					break;

				case "FORMULALAST":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					if(value is System.String)
					{
						if ((System.String) value != this._calculationTableBaseData.FORMULALAST)
						{
							this._calculationTableBaseData.SetDirty("FORMULALAST");
							this._calculationTableBaseData.FORMULALAST = (string)value;
							this.InternalOnPropertyChanged("FORMULALAST", this._calculationTableBaseData.FORMULALAST);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("FORMULALAST");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("FORMULALAST");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.String", Convert.ToString(value)}));
					}
					break;

				case "FORMULANAME":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					if(value is System.String)
					{
						if ((System.String) value != this._calculationTableBaseData.FORMULANAME)
						{
							this._calculationTableBaseData.SetDirty("FORMULANAME");
							this._calculationTableBaseData.FORMULANAME = (string)value;
							this.InternalOnPropertyChanged("FORMULANAME", this._calculationTableBaseData.FORMULANAME);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("FORMULANAME");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("FORMULANAME");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.String", Convert.ToString(value)}));
					}
					break;

				case "FORMULAOUTPUT":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					if(value is System.Decimal)
					{
						if ((System.Decimal) value != this._calculationTableBaseData.FORMULAOUTPUT)
						{
							this._calculationTableBaseData.SetDirty("FORMULAOUTPUT");
							this._calculationTableBaseData.FORMULAOUTPUT = Math.Round((decimal) value, 4);
							this.InternalOnPropertyChanged("FORMULAOUTPUT", this._calculationTableBaseData.FORMULAOUTPUT);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("FORMULAOUTPUT");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("FORMULAOUTPUT");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.Decimal", Convert.ToString(value)}));
					}
					break;

				case "FORMULAUSED":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					if(value is System.String)
					{
						if ((System.String) value != this._calculationTableBaseData.FORMULAUSED)
						{
							this._calculationTableBaseData.SetDirty("FORMULAUSED");
							this._calculationTableBaseData.FORMULAUSED = (string)value;
							this.InternalOnPropertyChanged("FORMULAUSED", this._calculationTableBaseData.FORMULAUSED);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("FORMULAUSED");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("FORMULAUSED");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.String", Convert.ToString(value)}));
					}
					break;

				case "MAXIMUMCHARGE":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					if(value is System.Decimal)
					{
						if ((System.Decimal) value != this._calculationTableBaseData.MAXIMUMCHARGE)
						{
							this._calculationTableBaseData.SetDirty("MAXIMUMCHARGE");
							this._calculationTableBaseData.MAXIMUMCHARGE = Math.Round((decimal) value, 4);
							this.InternalOnPropertyChanged("MAXIMUMCHARGE", this._calculationTableBaseData.MAXIMUMCHARGE);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("MAXIMUMCHARGE");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("MAXIMUMCHARGE");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.Decimal", Convert.ToString(value)}));
					}
					break;

				case "MAXIMUMUSED":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					if(value is System.String)
					{
						if ((System.String) value != this._calculationTableBaseData.MAXIMUMUSED)
						{
							this._calculationTableBaseData.SetDirty("MAXIMUMUSED");
							this._calculationTableBaseData.MAXIMUMUSED = (string)value;
							this.InternalOnPropertyChanged("MAXIMUMUSED", this._calculationTableBaseData.MAXIMUMUSED);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("MAXIMUMUSED");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("MAXIMUMUSED");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.String", Convert.ToString(value)}));
					}
					break;

				case "MINIMUMCHARGE":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					if(value is System.Decimal)
					{
						if ((System.Decimal) value != this._calculationTableBaseData.MINIMUMCHARGE)
						{
							this._calculationTableBaseData.SetDirty("MINIMUMCHARGE");
							this._calculationTableBaseData.MINIMUMCHARGE = Math.Round((decimal) value, 4);
							this.InternalOnPropertyChanged("MINIMUMCHARGE", this._calculationTableBaseData.MINIMUMCHARGE);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("MINIMUMCHARGE");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("MINIMUMCHARGE");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.Decimal", Convert.ToString(value)}));
					}
					break;

				case "MINIMUMUSED":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					if(value is System.String)
					{
						if ((System.String) value != this._calculationTableBaseData.MINIMUMUSED)
						{
							this._calculationTableBaseData.SetDirty("MINIMUMUSED");
							this._calculationTableBaseData.MINIMUMUSED = (string)value;
							this.InternalOnPropertyChanged("MINIMUMUSED", this._calculationTableBaseData.MINIMUMUSED);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("MINIMUMUSED");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("MINIMUMUSED");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.String", Convert.ToString(value)}));
					}
					break;

				case "MODBY":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					if(value is System.String)
					{
						if ((System.String) value != this._calculationTableBaseData.MODBY)
						{
							this._calculationTableBaseData.SetDirty("MODBY");
							this._calculationTableBaseData.MODBY = (string)value;
							this.InternalOnPropertyChanged("MODBY", this._calculationTableBaseData.MODBY);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("MODBY");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("MODBY");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.String", Convert.ToString(value)}));
					}
					break;

				case "MODDTTM":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					if(value is System.DateTime)
					{
						if ((System.DateTime) value != this._calculationTableBaseData.MODDTTM)
						{
							this._calculationTableBaseData.SetDirty("MODDTTM");
							this._calculationTableBaseData.MODDTTM = (System.DateTime)value;
							this.InternalOnPropertyChanged("MODDTTM", this._calculationTableBaseData.MODDTTM);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("MODDTTM");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("MODDTTM");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.DateTime", Convert.ToString(value)}));
					}
					break;

				case "PRORATED":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					if(value is System.String)
					{
						if ((System.String) value != this._calculationTableBaseData.PRORATED)
						{
							this._calculationTableBaseData.SetDirty("PRORATED");
							this._calculationTableBaseData.PRORATED = (string)value;
							this.InternalOnPropertyChanged("PRORATED", this._calculationTableBaseData.PRORATED);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("PRORATED");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("PRORATED");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.String", Convert.ToString(value)}));
					}
					break;

				case "RATETABLESETUPKEY":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					if(value is System.Int32)
					{
						if ((System.Int32) value != this._calculationTableBaseData.RATETABLESETUPKEY)
						{
							this._calculationTableBaseData.SetDirty("RATETABLESETUPKEY");
							this._calculationTableBaseData.RATETABLESETUPKEY = (System.Int32)value;
							this.InternalOnPropertyChanged("RATETABLESETUPKEY", this._calculationTableBaseData.RATETABLESETUPKEY);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("RATETABLESETUPKEY");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("RATETABLESETUPKEY");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.Int32", Convert.ToString(value)}));
					}
					break;

				case "USAGEDAYS":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					if(value is System.Int32)
					{
						if ((System.Int32) value != this._calculationTableBaseData.USAGEDAYS)
						{
							this._calculationTableBaseData.SetDirty("USAGEDAYS");
							this._calculationTableBaseData.USAGEDAYS = (System.Int32)value;
							this.InternalOnPropertyChanged("USAGEDAYS", this._calculationTableBaseData.USAGEDAYS);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("USAGEDAYS");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("USAGEDAYS");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.Int32", Convert.ToString(value)}));
					}
					break;

				case "USEFORPRORATING":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					if (value is UseForProrating)
						this.SetProperty("UseForProrating", value);
					else if (value is int)
					{
						if ((int) value != this._calculationTableBaseData.USEFORPRORATING)
						{
							this._calculationTableBaseData.SetDirty("USEFORPRORATING");
							this._calculationTableBaseData.USEFORPRORATING = (int)value;
							this.InternalOnPropertyChanged("USEFORPRORATING", this._calculationTableBaseData.USEFORPRORATING);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("USEFORPRORATING");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("USEFORPRORATING");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.Int32", Convert.ToString(value)}));
					}
					break;

				case "USEOVERAGE":
									if(this.CanAutoLoad(name)) { this.LoadByKey(); }
					if(value is System.String)
					{
						if ((System.String) value != this._calculationTableBaseData.USEOVERAGE)
						{
							this._calculationTableBaseData.SetDirty("USEOVERAGE");
							this._calculationTableBaseData.USEOVERAGE = (string)value;
							this.InternalOnPropertyChanged("USEOVERAGE", this._calculationTableBaseData.USEOVERAGE);
						}
                        if (Component.IsEmptyValue(value))
                        {
						    this._calculationTableBaseData.SetNull("USEOVERAGE");
                        }
						else
						{
							this._calculationTableBaseData.SetNotNull("USEOVERAGE");
						}
					}
					else
					{
						result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.String", Convert.ToString(value)}));
					}
					break;

				default:
					result = base.SetDataValue(name, value);
					break;
			}

			return result;
		}
	
		/// <summary>
		///  This method will set the default values of the collection attributes to null.
		/// </summary>
		public override void SetDefaultValues()
		{
			
						this._calculationTableBaseData.ADDBY = NullDefault. StringDefault;
						this._calculationTableBaseData.ADDDTTM = NullDefault. DateTimeDefault;
						this._calculationTableBaseData.CALCULATIONTABLEKEY = NullDefault. LongDefault;
						this._calculationTableBaseData.CYCLEDAYS = NullDefault. IntDefault;
						this._calculationTableBaseData.FORMULAINPUT = NullDefault. DecimalDefault;
						this._calculationTableBaseData.FORMULALAST = "N";
						this._calculationTableBaseData.FORMULANAME = NullDefault. StringDefault;
						this._calculationTableBaseData.FORMULAOUTPUT = NullDefault. DecimalDefault;
						this._calculationTableBaseData.FORMULAUSED = "N";
						this._calculationTableBaseData.MAXIMUMCHARGE = 0;
						this._calculationTableBaseData.MAXIMUMUSED = "N";
						this._calculationTableBaseData.MINIMUMCHARGE = 0;
						this._calculationTableBaseData.MINIMUMUSED = "N";
						this._calculationTableBaseData.MODBY = NullDefault. StringDefault;
						this._calculationTableBaseData.MODDTTM = NullDefault. DateTimeDefault;
						this._calculationTableBaseData.PRORATED = "N";
						this._calculationTableBaseData.RATETABLESETUPKEY = NullDefault. IntDefault;
						this._calculationTableBaseData.USAGEDAYS = NullDefault. IntDefault;
						this._calculationTableBaseData.USEFORPRORATING = 1;
						this._calculationTableBaseData.USEOVERAGE = "N";
						base.SetDefaultValues ();
					}
		#endregion

		#region Protected Data

		/// <summary>
		/// The CalculationTableBaseData struct provides data storage for CalculationTableBase
		/// </summary>
		[GeneratedCode ("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
		public class CalculationTableBaseData : ComponentData<CalculationTableBaseData>
		{
			public System.String ADDBY;
			public System.DateTime ADDDTTM;
			/// <summary>
			/// Key for use in identifying a distinct CalculationTable.
			/// </summary>
			public System.Int64 CALCULATIONTABLEKEY;
			/// <summary>
			/// Number of days in the billing cycle.
			/// </summary>
			public System.Int32 CYCLEDAYS;
			/// <summary>
			/// Accumulator that stores values of the variables.
			/// </summary>
			public System.Decimal FORMULAINPUT;
			/// <summary>
			/// Flag indicating whether formula is used for determining last billing cycle or not. This flag will not be used during ad hoc billing.
			/// </summary>
			public System.String FORMULALAST;
			/// <summary>
			/// A formula name. This field can be used by any of the other programs that use formulas to indicate what object the formula should process.
			/// </summary>
			public System.String FORMULANAME;
			/// <summary>
			/// Accumulator that stores the results of the formula.
			/// </summary>
			public System.Decimal FORMULAOUTPUT;
			/// <summary>
			/// Flag indicating whether a Formula will be used for the rate tables.
			/// </summary>
			public System.String FORMULAUSED;
			/// <summary>
			/// Maximum charge that can be applied.
			/// </summary>
			public System.Decimal MAXIMUMCHARGE;
			/// <summary>
			/// Flag indicating whether a Maximum will be used for the rate tables.
			/// </summary>
			public System.String MAXIMUMUSED;
			/// <summary>
			/// Minimum charge that can be applied.
			/// </summary>
			public System.Decimal MINIMUMCHARGE;
			/// <summary>
			/// Flag indicating whether a Minimum will be used for the rate tables.
			/// </summary>
			public System.String MINIMUMUSED;
			public System.String MODBY;
			public System.DateTime MODDTTM;
			/// <summary>
			/// Flag indicating whether a rate table calculation is prorated using the calculation's usage days divided by the billing cycle days if the account start/stop date falls in the middle of a billing cycle (not at the beginning of the month).
			/// </summary>
			public System.String PRORATED;
			/// <summary>
			/// Key that uniquely identifies a set of tariff rates.
			/// </summary>
			public System.Int32 RATETABLESETUPKEY;
			/// <summary>
			/// Number of minimum days to bill in the cycle. This field is used to calculate the metered usage for services during the billing cycle.
			/// </summary>
			public System.Int32 USAGEDAYS;
			/// <summary>
			/// Whether a calculation will be prorated using its usage days divided by the billing cycle days if the account starts/stops in the middle of the billing cycle (not at the beginning of a month). How proration is handled will depende on this setting. Please note that the WPF UI only shows 2 and 3 for proration, since options 0 and 1 were left over from the legacy HTML UI, and not valid for the WPF UI.
		///0 - Not prorated: issued to the account with no proration - this was the "Legacy Prorate" option.
		///1 - Rate table cycle cost prorate: This old system method will base proration on the billing cycle's clean cost. This means total clean cost = number of cycles * cycle cost in time of service. This type of proration is not supported in the DataDriven UI.
		///2 - Calculation cost prorate: This method will base proration on the actual calculated cost for a full cycle of metered service charges (example: crlncst calculation cost = number of cycles * cost in time of service)
		///3 - Clean cost by usage days: Similiar to Rate Table cycle prorate except the prorate will be for an entire cycle (30 usage days) for calculations that are prorated with the billing proration rule. This type of proration is not supported in the DataDriven UI.
			/// </summary>
			public System.Int32 USEFORPRORATING;
			/// <summary>
			/// Flag indicating whether an Overage will be used for the rate tables.
			/// </summary>
			public System.String USEOVERAGE;
			/// <summary>
			/// Constructor
			/// </summary>
			public CalculationTableBaseData() : base(20)
			{

			}

			#region IComponentData Implementation
			
			/// <summary>
			/// Get the column index for the supplied name.
			/// </summary>
			/// <param name="name">The name</param>
			/// <returns>The index</returns>
			public override int GetColumnIndex(string name)
			{
				int index = -1;

				switch (name.ToUpper())
				{
				case "ADDBY":
					index = 0;
					break;

				case "ADDDTTM":
					index = 1;
					break;

				case "CALCULATIONTABLEKEY":
					index = 2;
					break;

				case "CYCLEDAYS":
					index = 3;
					break;

				case "FORMULAINPUT":
					index = 4;
					break;

				case "FORMULALAST":
					index = 5;
					break;

				case "FORMULANAME":
					index = 6;
					break;

				case "FORMULAOUTPUT":
					index = 7;
					break;

				case "FORMULAUSED":
					index = 8;
					break;

				case "MAXIMUMCHARGE":
					index = 9;
					break;

				case "MAXIMUMUSED":
					index = 10;
					break;

				case "MINIMUMCHARGE":
					index = 11;
					break;

				case "MINIMUMUSED":
					index = 12;
					break;

				case "MODBY":
					index = 13;
					break;

				case "MODDTTM":
					index = 14;
					break;

				case "PRORATED":
					index = 15;
					break;

				case "RATETABLESETUPKEY":
					index = 16;
					break;

				case "USAGEDAYS":
					index = 17;
					break;

				case "USEFORPRORATING":
					index = 18;
					break;

				case "USEOVERAGE":
					index = 19;
					break;
				}

				return index;
			}
			#endregion 

			/// <summary> 
			/// Copies all values from one struct to another. 
			/// </summary> 
			/// <param name="from">The value struct from</param> 
			/// <param name="to">The value struct to</param> 
			protected override void Copy(CalculationTableBaseData from, CalculationTableBaseData to)
			{
				to.ADDBY = from.ADDBY;
				to.ADDDTTM = from.ADDDTTM;
				to.CALCULATIONTABLEKEY = from.CALCULATIONTABLEKEY;
				to.CYCLEDAYS = from.CYCLEDAYS;
				to.FORMULAINPUT = from.FORMULAINPUT;
				to.FORMULALAST = from.FORMULALAST;
				to.FORMULANAME = from.FORMULANAME;
				to.FORMULAOUTPUT = from.FORMULAOUTPUT;
				to.FORMULAUSED = from.FORMULAUSED;
				to.MAXIMUMCHARGE = from.MAXIMUMCHARGE;
				to.MAXIMUMUSED = from.MAXIMUMUSED;
				to.MINIMUMCHARGE = from.MINIMUMCHARGE;
				to.MINIMUMUSED = from.MINIMUMUSED;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
				to.PRORATED = from.PRORATED;
				to.RATETABLESETUPKEY = from.RATETABLESETUPKEY;
				to.USAGEDAYS = from.USAGEDAYS;
				to.USEFORPRORATING = from.USEFORPRORATING;
				to.USEOVERAGE = from.USEOVERAGE;
			}
		}
		#endregion 
	}
}
