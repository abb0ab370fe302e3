/*
 * Summary screen for a Contract that also hosts an employee-summary screen. On data set, it passes
 * the contract's employee to that child, builds the list of pay bonuses and computes CorText.
 * StareContract works out a displayed state text from the current state, the IsIstoric and
 * IsFromList flags, and any transfer details. Loading the view reruns the data setup and raises
 * change notification for Sporuri.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Caliburn.Core;
using Caliburn.PresentationFramework;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;
using NHibernate.Linq;
using uNhAddIns.SessionEasier;

namespace Draverix.Revisal.UI
{
	[System.ComponentModel.Composition.Export(typeof(IContractSumarViewModel))]
	public class ContractSumarViewModel : MasterEntityScreen<Contract>, IContractSumarViewModel
	{
		public IEnumerable<Spor> Sporuri { get; set; }

		[System.ComponentModel.Composition.Import]
		public IContractSumarSalariatViewModel ContractSumarSalariatViewModel { get; set; }

		public bool IsPerioadaDeterminata
		{
			get { return Entity.TipDurata == TipDurata.PerioadaDeterminata; }
		}

		public bool IsIstoric { get; set; }

		public bool IsFromList { get; set; }

		public string StareContract
		{
			get
			{
			    // Starts from the current state's text and overrides it only outside history and
			    // list use. Example: if the current operation is a transfer-state change and
			    // StarePrecedenta is null, the result is "Activ". A termination-state change gives
			    // "Incetat". If DetaliiMutare exists, " (preluat prin " plus the lowercased
			    // transfer type plus ")" is appended in every case.
			    string stareContract = StringEnum.GetStringValue(Entity.StareCurenta.Tip);
                if (!IsIstoric)
                {
                    if (!IsFromList)
                    {
                        if (Entity.StareCurenta.TipOperatie == TipOperatie.ModificareaStareaDeTransfer ||
                            Entity.StareCurenta.TipOperatie == TipOperatie.ModificareaStareaDeSuspendareaDeTransfer ||
                            Entity.StareCurenta.TipOperatie == TipOperatie.TransmitereCatreAlEmpDestinatar)
                        {
                            stareContract = Entity.StareCurenta.StarePrecedenta == null
                                                ? "Activ"
                                                : StringEnum.GetStringValue(Entity.StareCurenta.StarePrecedenta.Tip);
                        }
                        else if (Entity.StareCurenta.TipOperatie == TipOperatie.ModificareaStareaDeIncetare)
                        {
                            stareContract = "Incetat";
                        }
                    }
                }

                if (Entity.DetaliiMutare != null)
				{
                    stareContract += string.Format(" (preluat prin {0})", Entity.DetaliiMutare.TipMutare.ToStringLower());
				}

				return stareContract;
			}
		}

		public ContractSumarViewModel()
		{
			DisplayName = "Sumar";
		}

        protected override void OnInitialize()
        {
			// The child screen is added to ViewHolder before base initialization.
			ViewHolder.Add(ContractSumarSalariatViewModel);
            base.OnInitialize();
        }

		protected override void OnSetData()
		{
			ContractSumarSalariatViewModel.Entity = Entity.Salariat;
			// Select yields a projection over SporuriSalariu that is evaluated when enumerated.
			Sporuri = Entity.SporuriSalariu.Select(s => s);

			GetCorText();

			base.OnSetData();
		}

		protected override void OnViewLoaded(object view)
		{
			// Sporuri is set here without a change notification, so it is raised explicitly after
			// the setup reruns.
			OnSetData();
			NotifyOfPropertyChange(() => Sporuri);
			base.OnViewLoaded(view);
		}

		public string CorText { get; set; }
		private void GetCorText()
		{
			CorText = Entity.GetCorFullName();
			NotifyOfPropertyChange(() => CorText);
		}
	}
}
