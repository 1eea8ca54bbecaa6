/*
 * Runs rate table processing for a calling component and looks up, with caching, the components
 * that the processing names by moniker. Both entry points do the same steps in order: store the
 * calling component, reset TotalChargeAmount to the decimal null default, pass the details to the
 * inherited ProcessRateTable, and clear the moniker cache only if the run succeeded.
 * RequestLoadedComponent answers from that cache or falls back to GetCalculationComponent.
 * GetCalculationComponent reads _callingProcess, so a lookup needs an entry point to have set the
 * caller first.
 */
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.AccessControl;
using Welririx.CDR.BusinessLicense;
using Welririx.CDR.Building;
using Welririx.CDR.Planning;
using Welririx.CDR.CodeEnforcement;
using Welririx.CDR.Project;
using Welririx.CDR.Use;
using Welririx.CDR.TradeLicense;
using System;
using System.Collections;
using System.Collections.Specialized;

namespace Welririx.Resources.RateTable
{
	public class ProcessCDR : ProcessBase, IProcessCDR
	{
		/// <summary>
		/// Cache from moniker to resolved component, filled by RequestLoadedComponent and shared by
		/// every lookup until a successful run clears it.
		/// </summary>
		private System.Collections.Specialized.ListDictionary compCollection = new ListDictionary();
		private DateTime _effectiveDate = DateTime.Today;
		public DateTime EffectiveDate
		{
			get{return _effectiveDate;}
			set{_effectiveDate = value;}
		}
		private DateTime _effectiveToDate = DateTime.Today;
		public DateTime EffectiveToDate
		{
			get{return _effectiveToDate;}
			set{_effectiveToDate = value;}
		}

		public Welririx.Core.Business.IComponent FormulaComponent
		{
			get{return _formulaComponent;}
			set{_formulaComponent = value;}
		}
		#region Constructors
		public ProcessCDR(Welririx.Core.AccessControl.IAccessUser p_currentUser)
		{
			_currentUser = p_currentUser;
		}
		#endregion

		/// <summary>
		/// Takes the details as an ArrayList. ProcessRateTableWithCollection below does the same
		/// steps for a typed collection.
		/// </summary>
		public override Result ProcessRateTableForBatchProcess(Welririx.Core.Business.IComponent p_callingProcess, ArrayList p_calcDetailParams)
		{
			Result _result = Welririx.Core.Result.Success;
			_callingProcess = p_callingProcess;

			TotalChargeAmount = Welririx.Core.Business.NullDefault.DecimalDefault;

			_result += this.ProcessRateTable(
				ref p_calcDetailParams);	
			
			if (_result.IsSuccess)
			{
				// A failed run skips this, so its cached components stay and the next run's
				// lookups reuse them.
				compCollection.Clear();
			}

			return _result;
		}

		public override Result ProcessRateTableWithCollection(Welririx.Core.Business.IComponent p_callingProcess, ref ICalculationDetailCollection p_calcDetails)
		{
			Result _result = Welririx.Core.Result.Success;
			_callingProcess = p_callingProcess;
			TotalChargeAmount = Welririx.Core.Business.NullDefault.DecimalDefault;
			_result += this.ProcessRateTable( ref p_calcDetails);	

			if (_result.IsSuccess)
			{
				compCollection.Clear();
			}

			return _result;
		}
		public override Welririx.Core.Result RequestLoadedComponent(string p_moniker, out Welririx.Core.Business.IComponent p_component)
		{
			Welririx.Core.Result _result = Welririx.Core.Result.Success;
			// The out value stays null when the moniker equals the string null default, or when a
			// new lookup fails or finds nothing.
			p_component = null;

			if (p_moniker != Welririx.Core.Business.NullDefault.StringDefault)
			{
				if (!compCollection.Contains(p_moniker))
				{
					_result += this.GetCalculationComponent(p_moniker, out p_component);
					// Failed or null lookups are not cached, so a later request for the same
					// moniker tries the lookup again.
					if (_result.IsSuccess && p_component != null)
					{
						compCollection.Add(p_moniker, p_component);
					}
				}
				else
				{
					// A hit returns the stored component without checking whether the caller has
					// changed since it was cached.
					p_component = (Welririx.Core.Business.IComponent) this.compCollection[p_moniker];
				}
						
			}

			return _result;
		}

		/// <summary>
		/// Returns Success without reading any argument, so p_chargeAmount comes back unchanged.
		/// </summary>
		public override Welririx.Core.Result ValidateExclusionList(Welririx.Resources.RateTable.IRateTableSetup rateTableSetup, string p_nodeSource, Welririx.Resources.RateTable.IRateTableDetail p_child, System.Collections.Generic.IEnumerable<Welririx.Resources.RateTable.IRateTableDetail> p_rateDetails, ref double p_chargeAmount)
		{
			Result _result = Result.Success;
			return _result;
		}

		/// <summary>
		/// Returns Success without using the detail or the amounts.
		/// </summary>
		public override Result SetCalculationContext(IRateTableDetail detail, double lastNodeAmount, double totalChargeAmount)
		{
			return Result.Success;
		}

		#region Private Methods
		private Result GetCalculationComponent(string p_moniker, out Welririx.Core.Business.IComponent p_component)
		{
			Result _result = Welririx.Core.Result.Success;
			p_component = null;

			// A moniker equal to the caller's own MonikerName resolves to the caller itself, with
			// no linked lookup.
			if (p_moniker.CompareTo(_callingProcess.MonikerName) == 0)
			{
				p_component = _callingProcess;
			}
			else
			{
				// If the caller implements none of the seven interfaces below, this stays null and
				// the result stays Success.
				IEnhancedComponent linkedComponent = null;
				// The checks run in this order and the first match wins, so a caller that
				// implements several interfaces is resolved through the earliest one.
				if (_callingProcess is Welririx.CDR.Building.IBuildingApplication)
				{
					_result = ((Welririx.CDR.Building.IBuildingApplication)_callingProcess).Application.GetLinkedAgencyComponent(
						p_moniker, _callingProcess, out linkedComponent);
				}
				else if (_callingProcess is Welririx.CDR.BusinessLicense.ILicenseApplication)
				{
					_result = ((Welririx.CDR.BusinessLicense.ILicenseApplication)_callingProcess).Application.GetLinkedAgencyComponent(
						p_moniker, _callingProcess, out linkedComponent);
				}
				else if (_callingProcess is Welririx.CDR.CodeEnforcement.ICase)
				{
					_result = ((Welririx.CDR.CodeEnforcement.ICase)_callingProcess).Application.GetLinkedAgencyComponent(
						p_moniker, _callingProcess, out linkedComponent);
				}
				else if (_callingProcess is Welririx.CDR.Planning.IPlanningApplication)
				{
					_result = ((Welririx.CDR.Planning.IPlanningApplication)_callingProcess).Application.GetLinkedAgencyComponent(
						p_moniker, _callingProcess, out linkedComponent);
				}
				else if (_callingProcess is Welririx.CDR.Project.IProjectApplication)
				{
					_result = ((Welririx.CDR.Project.IProjectApplication)_callingProcess).Application.GetLinkedAgencyComponent(
						p_moniker, _callingProcess, out linkedComponent);
				}
				else if (_callingProcess is Welririx.CDR.TradeLicense.ITradeLicense)
				{
					_result = ((Welririx.CDR.TradeLicense.ITradeLicense)_callingProcess).Application.GetLinkedAgencyComponent(
						p_moniker, _callingProcess, out linkedComponent);
				}
				else if (_callingProcess is Welririx.CDR.Use.IUseApplication)
				{
					_result = ((Welririx.CDR.Use.IUseApplication)_callingProcess).Application.GetLinkedAgencyComponent(
						p_moniker, _callingProcess, out linkedComponent);
				}

				// Whatever the linked lookup returned is passed out, even when _result reports a
				// failure.
				p_component = linkedComponent;

			}

			return _result;
		}

		#endregion
	}
}
