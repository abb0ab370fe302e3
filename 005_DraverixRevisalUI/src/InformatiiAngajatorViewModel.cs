/*
 * Backs the general employer-information screen, keeping the chosen county and person type outside
 * the Angajator entity. A county change reloads that county's localities through the screen's
 * session; a person-type change switches the address type and raises TipPersoanaChanged.
 * OnInitialize ensures a Contact exists and fills the county and person-type lists, and OnSetData
 * then derives both selections from the loaded entity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;
using uNhAddIns.WPF.Common;

namespace Draverix.Revisal.UI
{
	public struct NewAngajator
	{
		public Angajator Angajator { get; set; }
	}

	[Export(typeof(IInformatiiAngajatorViewModel))]
	public class InformatiiAngajatorViewModel : EntityScreen<Angajator>, IInformatiiAngajatorViewModel
	{
		public bool IsPreluare { get; set; }

		private Judet selectedJudet;
		private TipPersoana selectedTipPersoana;

		public IEnumerable<string> Judete { get; set; }
		public IEnumerable<Localitate> TipLocalitate { get; set; }
		public IEnumerable<string> TipPersoana { get; set; }

        /// <summary>
        /// Starts with an empty handler so raising it with no subscribers does not throw.
        /// </summary>
        public event EventHandler<EventArgs> TipPersoanaChanged = (a, b) => { };

		public Judet SelectedJudete
		{
			get { return selectedJudet; }
			set
			{
				// Equal values return early, so localities are reloaded only on a real change.
				if (selectedJudet == value) return;
				selectedJudet = value;
				SetLocalitati();
				NotifyOfPropertyChange(() => TipLocalitate);
			}
		}

		public bool AngajatorNou
		{
			get { return !Entity.Exists; }
		}

	    public TipAdresa TipAdresa
	    {
            get
            {
                // Fully qualified because inside this class TipPersoana names the string-list
                // property, not the enum.
                if(SelectedTipPersoana == Draverix.Revisal.UI.TipPersoana.Fizica)
                {
                    return TipAdresa.AdresaPersoanaFizica;
                }
                return TipAdresa.AdresaPersoanaJuridica;

            }
	    }
	    
        public TipPersoana SelectedTipPersoana
        {
            get { return selectedTipPersoana; }
            set
            {
                if (selectedTipPersoana == value) return;
                selectedTipPersoana = value;
                NotifyOfPropertyChange(() => TipAdresa);
                TipPersoanaChanged(this, EventArgs.Empty);
            }
        }
        
        protected override void OnInitialize()
		{
			DisplayName = "Informatii generale angajator";
			base.OnInitialize();

		    if (Entity.Contact == null)
		        Entity.Contact = NhConfiguration.Get<Contact>();

			Judete = StringEnum.GetStringValues<Judet>();
			TipPersoana = StringEnum.GetStringValues<TipPersoana>();
		}
		

		protected override void OnSetData()
		{
		    // Writes the backing field directly, so loading raises neither TipPersoanaChanged nor
		    // notifications; legal-entity details select Juridica, any other details Fizica, and a
		    // new employer keeps the previous selection.
		    if (!AngajatorNou)
		    {
                if (Entity.Detalii is DetaliiAngajatorPersoanaJuridica)
                {
                    selectedTipPersoana = Draverix.Revisal.UI.TipPersoana.Juridica;
                }
                else
                {
                    selectedTipPersoana = Draverix.Revisal.UI.TipPersoana.Fizica;
                }
		    }

		    // With no locality on the entity the previously selected county stays, and its
		    // localities are loaded again.
		    if (Entity.Localitate != null)
				selectedJudet = Entity.Localitate.Judet;
			NotifyOfPropertyChange(() => Judete);
			SetLocalitati();
		}

		private void SetLocalitati()
		{
			TipLocalitate = global::Revisal.Entities.Utils.GetLocalitati(Session, SelectedJudete);
		}

		protected override void OnDeactivate(bool close)
		{
			base.OnDeactivate(close);
		}
	}
}
