/*
 * Backs the form for a natural-person employer's details and keeps the dependent choices in step
 * with the chosen FormaJuridicaPF. SetDefaults fills the option lists at start. A change of
 * FormaJuridicaPF then reruns the same chain of setters and raises a change notice for each
 * derived property. Choosing a cetatenie narrows the nationality list, which can replace the
 * entity's Nationalitate and recompute its ActIdentitatePF. Two visibility getters also write to
 * the entity, clearing fields that the current legal form does not use.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Caliburn.Core.InversionOfControl;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.DataBinding;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IInformatiiPersoanaFizicaViewModel))]
    public class InformatiiPersoanaFizicaViewModel : EntityScreen<DetaliiAngajatorPersoanaFizica>, IInformatiiPersoanaFizicaViewModel
    {
        public bool IsPreluare { get; set; }

        /// <summary>
        /// Written directly by SetCetatenii and SetDefaults, so the setter's refiltering and
        /// Refresh do not run there.
        /// </summary>
        private Cetatenie selectedcetatenie;

        [Import]
        public IServiceLocator ServiceLocator { get; set; }

        [Import]
        public IWindowManager WindowManager { get; set; }

        public InformatiiPersoanaFizicaViewModel()
        {
            DisplayName = "Informatii persoana fizica";
        }

        public IEnumerable<string> TipFormeJuridice { get; set; }

        /// <summary>
        /// Reading this changes the entity: for Intreprindere_individuala an empty
        /// FormaOrganizarePF gets the first listed option, and for any other form it is cleared.
        /// </summary>
        public bool ProfesieVizibila
        {
            get
            {
                if (Entity.FormaJuridicaPF == FormaJuridicaPF.Intreprindere_individuala)
                {
                    if (FormeOrganizarePF != null && Entity.FormaOrganizarePF == null)
                    {
                        Entity.FormaOrganizarePF = FormeOrganizarePF.FirstOrDefault().Parse<FormaOrganizarePF>();
                    }
                    return true;
                }
                Entity.FormaOrganizarePF = null;
                return false;
            }
        }

        /// <summary>
        /// Also clears DomeniuActivitate for the two forms that hide it, so the hidden field holds
        /// no value.
        /// </summary>
        public bool DomeniuActivitateVizibil
        {
            get
            {
                switch (Entity.FormaJuridicaPF)
                {
                    case FormaJuridicaPF.Cetatean_strain_cu_drept_de_munca_in_Romania:
                        Entity.DomeniuActivitate = null;
                        return false;
                    case FormaJuridicaPF.Intreprindere_individuala:
                        Entity.DomeniuActivitate = null;
                        return false;
                    default:
                        return true;
                }
            }
        }

        public IEnumerable<string> FormeOrganizarePF { get; set; }

        public IEnumerable<string> Cetatenii { get; set; }

        public IEnumerable<Nationalitate> Nationalitati { get; set; }

        public string AbreviereFJ { get; set; }

        protected override void OnInitialize()
        {
            SetDefaults();

            OnEntityChanged(e => e.FormaJuridicaPF, () =>
                                                        {
                                                            SetAbreviereFormaJuridica();
                                                            NotifyOfPropertyChange(() => AbreviereFJ);
                                                            NotifyOfPropertyChange(() => DomeniuActivitateVizibil);
                                                            NotifyOfPropertyChange(() => ProfesieVizibila);

                                                            // Cetatenii must be reset before SetNationalitati,
                                                            // because the nationality filter reads the cetatenie
                                                            // that SetCetatenii has just selected.
                                                            SetCetatenii();
                                                            NotifyOfPropertyChange(() => Cetatenii);

                                                            SetNationalitati();
                                                            NotifyOfPropertyChange(() => Nationalitati);
                                                            SetIdentificator();
                                                            NotifyOfPropertyChange(() => Entity.ActIdentitatePF);
                                                            GetDomeniuActivitateText();
                                                            NotifyOfPropertyChange(() =>DomeniuActivitateText);
                                                        });
            
            base.OnInitialize();
        }

        public Cetatenie SelectedCetatenii
        {
            get
            {
                return selectedcetatenie;
            }
            set
            {
                // Equal values return early, so setting the same cetatenie again neither refilters
                // nor replaces the chosen nationality.
                if (selectedcetatenie == value)
                {
                    return;
                }
                selectedcetatenie = value;
                SetNationalitati();
                SetIdentificator();
                // Refresh raises change notices for every property, since the nationality list and
                // the identity document both depend on the new value.
                Refresh();
            }
        }

        protected override void OnSetData()
        {
        }

        public void SetDefaults()
        {
            TipFormeJuridice = StringEnum.GetStringValues<FormaJuridicaPF>();
            SetAbreviereFormaJuridica();
            SetCetatenii();
            if (!Entity.Exists)
            {
                // For a new entity Romania is set first, so its cetatenie becomes the selection
                // below; SetNationalitati then replaces the Nationalitate with the first
                // name-ordered entry of that cetatenie.
                SetNationalitateRomania();
            }
            if (Entity.Nationalitate != null)
            {
                selectedcetatenie = Entity.Nationalitate.Cetatenie;
            }
            SetNationalitati();

            FormeOrganizarePF = StringEnum.GetStringValues<FormaOrganizarePF>();
            GetDomeniuActivitateText();
            SetIdentificator();
        }

        private void SetNationalitateRomania()
        {
            Entity.Nationalitate = Utils.GetRomania(Session);
        }

        private void SetCetatenii()
        {
            Cetatenii = StringEnum.GetStringValues<Cetatenie>(Entity.GetCetatenii());
            // Resets the selection to the first allowed cetatenie each time the list is rebuilt.
            selectedcetatenie = Cetatenii.FirstOrDefault().Parse<Cetatenie>();
            NotifyOfPropertyChange(() => SelectedCetatenii);
        }

        private void SetIdentificator()
        {
            Entity.ActIdentitatePF = Entity.GetActIdentitatePF();
        }

        /// <summary>
        /// The Where and OrderBy are deferred, so the filter reads SelectedCetatenii whenever
        /// Nationalitati is enumerated.
        /// </summary>
        private void SetNationalitati()
        {
            Nationalitati =
                Utils.GetNationalitati(Session).Where(s => s.Cetatenie == SelectedCetatenii).OrderBy(n => n.Nume);

            // A new entity always takes the first match. An existing entity changes only when its
            // nationality no longer fits the selected cetatenie, and a null nationality stays
            // null. First throws if no nationality has that cetatenie.
            if (!Entity.Exists)
            {
                Entity.Nationalitate = Nationalitati.First();
            }
            else if (Entity.Nationalitate != null && SelectedCetatenii != Entity.Nationalitate.Cetatenie)
            {
                Entity.Nationalitate = Nationalitati.First();
            }
        }

        public string DomeniuActivitateText { get; set; }

        private void GetDomeniuActivitateText()
        {
            DomeniuActivitateText = Entity.GetDomeniuActivitateFullName();
        }

        private void SetAbreviereFormaJuridica()
        {
            AbreviereFJ = Entity.GetAbreviereFormaJuridica();
        }

        public void AlegereDomeniuActivitate()
        {
            // The dialog gets the same Entity, so any edits it makes land on this screen's entity;
            // the text is read again after ShowDialog returns.
            var domActView = ServiceLocator.GetInstance<IDomeniuActivitateViewModel>();
            domActView.Entity = Entity;
            domActView.MinHeight = domActView.MaxHeight = UIUtils.GetWindowHeight();
            WindowManager.ShowDialog(domActView);
            GetDomeniuActivitateText();
            NotifyOfPropertyChange(() => DomeniuActivitateText);

        }

        /// <summary>
        /// Returns true without any check when there is no nationality or it is not Romania; only
        /// Romanian nationals go through the CNP checksum test.
        /// </summary>
        public bool AllowCnpInvalid()
        {
            return Entity.Nationalitate == null || (!Entity.Nationalitate.EsteRomania || UIUtils.VerificaCNPSumaControl(Entity.Cnp,WindowManager));
        }
    }
}
