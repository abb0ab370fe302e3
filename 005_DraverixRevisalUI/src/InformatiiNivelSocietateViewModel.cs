/*
 * Edits a DetaliiAngajatorPersoanaJuridica entity whose option lists, abbreviations and default
 * values are recomputed from the entity. SetDefaults fills them and picks defaults for an entity
 * that has not been saved yet. OnInitialize runs SetDefaults, then registers handlers that redo
 * the dependent steps and raise notifications when FormaJuridicaPJ, FormaOrganizarePJ or
 * NivelInfiintare change. Several visibility getters also clear entity fields that no longer
 * apply, so a binding that reads them changes the entity. AlegereDomeniuActivitate edits the
 * activity domain in a dialog, and the indexer marks it required when the entity has one.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Caliburn.Core.InversionOfControl;
using Caliburn.PresentationFramework.ApplicationModel;
using Draverix.Revisal.UI.Common;
using System.Linq.Expressions;
using Revisal.Entities;
using System.Linq;
using uNhAddIns.Entities;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// View model for NivelSocietateList
    /// </summary>
    [Export(typeof(IInformatiiNivelSocietateViewModel))]
    public class InformatiiNivelSocietateViewModel : EntityScreen<DetaliiAngajatorPersoanaJuridica>, IInformatiiNivelSocietateViewModel
    {
        public bool IsPreluare { get; set; }

        [Import]
        public IServiceLocator ServiceLocator { get; set; }

        [Import]
        public IWindowManager WindowManager { get; set; }

        public InformatiiNivelSocietateViewModel()
        {
            DisplayName = "Informatii persoana juridica";
        }

        #region Visibility Properties

        /// <summary>
        /// Reading this clears DomeniuActivitate when the entity has no activity domain, so a
        /// hidden field does not keep a stale value.
        /// </summary>
        public bool DomeniuActivitateVizibil
        {
            get
            {
                if (!Entity.AreDomeniuActivitate())
                {
                    Entity.DomeniuActivitate = null;
                    return false;
                }

                return true;
            }
        }

        public bool FormaOrganizareVizibila
        {
            get
            {
                return Entity.AreFormaOrganizare();
            }
        }

        public bool NivelInfiintareVizibil
        {
            get
            {
                return Entity.AreNivelInfiintare();
            }
        }

        public bool NumeVizibil
        {
            get
            {
                // Visible only for a Sucursala level. For a null level or any other value,
                // NumeParinte is cleared as a side effect of the read.
                if (Entity.NivelInfiintare != null) if (Entity.NivelInfiintare.Value == NivelInfiintare.Sucursala) { return true; }
                Entity.NumeParinte = null;
                return false;
            }
        }

        public bool CuiVizibil
        {
            get
            {
                // Shown for any set level other than CuiAngajator; when the level is null or
                // CuiAngajator, CuiParinte is cleared. For example, the default level CuiAngajator
                // hides this field and empties CuiParinte.
                if (Entity.NivelInfiintare != null) if (Entity.NivelInfiintare.Value != NivelInfiintare.CuiAngajator) { return true; }
                Entity.CuiParinte = null;
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [forme proprietate visible].
        /// </summary>
        /// <value><c>true</c> if [forme proprietate visible]; otherwise, <c>false</c>.</value>
        public bool FormeProprietateVizibile
        {
            get
            {
                if (Entity.AreFormeProprietate())
                {
                    return true;
                }

                // The entity has no ownership forms here, so the current choice is dropped rather
                // than kept while hidden.
                Entity.FormaProprietate = null;
                return false;
            }
        }

        #endregion

        #region Default values

        private void SetDefaultFormaOrganizarePJ()
        {
            // Takes the first option string and parses it back to the enum. The guard skips the
            // null list that SetFormeOrganizare sets when organization forms do not apply.
            if (FormeOrganizarePJ != null)
                Entity.FormaOrganizarePJ = FormeOrganizarePJ.FirstOrDefault().Parse<FormaOrganizarePJ>();
        }

        private void SetFormeOrganizare()
        {
            // The list is rebuilt from the entity. A default is chosen only for an unsaved entity
            // with no value yet and a non-empty list. When forms do not apply, the list becomes
            // null but Entity.FormaOrganizarePJ itself is left unchanged.
            if (Entity.AreFormaOrganizare())
            {
                FormeOrganizarePJ = Entity.GetFormeOrganizare().GetStringValues();
                if (FormeOrganizarePJ.Length > 0 && !Entity.Exists)
                {
                    if (Entity.FormaOrganizarePJ == null) SetDefaultFormaOrganizarePJ();
                }
            }
            else FormeOrganizarePJ = null;
        }

        private void SetDefaultNivelInfiintare()
        {
            if (Entity.AreNivelInfiintare())
            {
                // The default level is CuiAngajator, which makes both CuiVizibil and NumeVizibil
                // false.
                Entity.NivelInfiintare = global::Revisal.Entities.NivelInfiintare.CuiAngajator;
            }
        }

        private void SetNiveleInfiintare()
        {
            // When levels apply, the list is refreshed and an unsaved entity without a level gets
            // the default. Otherwise the level is cleared while NiveleInfiintare keeps its earlier
            // contents.
            if (Entity.AreNivelInfiintare())
            {
                NiveleInfiintare = Entity.GetNiveleInfiintare().GetStringValues();
                if (!Entity.Exists)
                {
                    if (Entity.NivelInfiintare == null) SetDefaultNivelInfiintare();
                }
            }
            else Entity.NivelInfiintare = null;
        }

        /// <summary>
        /// Gets or sets the forme proprietate.
        /// </summary>
        /// <value>The forme proprietate.</value>
        public IEnumerable<string> FormeProprietate { get; set; }

        /// <summary>
        /// Sets the default forma proprietate.
        /// </summary>
        public void SetDefaultFormaProprietate()
        {
            // Whenever ownership forms apply, this overwrites FormaProprietate with the first
            // option, so callers decide when to use it. SetDefaults calls it only for an unsaved
            // entity with no value, while the FormaJuridicaPJ handler calls it on every change.
            if (Entity.AreFormeProprietate())
            {
                FormeProprietate = Entity.GetFormeProprietate().GetStringValues();
                Entity.FormaProprietate = FormeProprietate.FirstOrDefault().Parse<FormaProprietate>();
            }
        }
        #endregion

        #region Setup

        /// <summary>
        /// Called when [set data].
        /// </summary>
        protected override void OnSetData()
        {
            // Only refreshes the FormeProprietate list when data is set; defaults are left to
            // SetDefaults.
            if (Entity.AreFormeProprietate())
            {
                FormeProprietate = Entity.GetFormeProprietate().GetStringValues();
            }
        }

        public void SetDefaults()
        {
            // SetAbreviereFormaOrganizare runs after SetFormeOrganizare, which may assign a
            // default FormaOrganizarePJ, just as the FormaOrganizarePJ handler recomputes it. The
            // activity text is read last, once the other fields are settled.
            SetAbreviereFormaJuridica();
            SetFormeOrganizare();
            SetAbreviereFormaOrganizare();
            SetNiveleInfiintare();

            //Just when it is PersoanaJuridica
            if (Entity.AreFormeProprietate())
            {
                FormeProprietate = Entity.GetFormeProprietate().GetStringValues();
            }


            if (!Entity.Exists)
            {
                if (Entity.FormaProprietate == null)
                {
                    SetDefaultFormaProprietate();
                }
            }

            GetDomeniuActivitateText();
        }

        /// <summary>
        /// Gets or sets the forme juridice pj.
        /// </summary>
        /// <value>The forme juridice pj.</value>
        public IEnumerable<string> FormeJuridicePJ { get; set; }

        /// <summary>
        /// Gets or sets the forme organizare pj.
        /// </summary>
        /// <value>The forme organizare pj.</value>
        public string[] FormeOrganizarePJ { get; set; }

        /// <summary>
        /// Gets or sets the niveli infiintare.
        /// </summary>
        /// <value>The niveli infiintare.</value>
        public IEnumerable<string> NiveleInfiintare { get; set; }


        /// <summary>
        /// Gets or sets the abreviere forma juridica.
        /// </summary>
        /// <value>The abreviere forma juridica.</value>
        public string AbreviereFJ { get; set; }

        /// <summary>
        /// Gets or sets the abreviere forma organizare.
        /// </summary>
        /// <value>The abreviere forma organizare.</value>
        public string AbreviereFO { get; set; }

        protected override void OnInitialize()
        {
            // The legal-form list comes from the FormaJuridicaPJ enum through StringEnum, not from
            // the entity.
            FormeJuridicePJ = StringEnum.GetStringValues<FormaJuridicaPJ>();

            SetDefaults();

            #region Take data when entity is changed

            // A new legal form re-runs the dependent chain in the same order as SetDefaults. Here
            // the organization form, level and ownership form are reset to defaults where they
            // apply, even on saved entities. Each step is followed by the notifications its bound
            // properties need.
            OnEntityChanged<FormaJuridicaPJ>(e => Entity.FormaJuridicaPJ,
                () =>
                {
                    SetAbreviereFormaJuridica();
                    NotifyOfPropertyChange(() => AbreviereFJ);
                    SetFormeOrganizare();
                    SetDefaultFormaOrganizarePJ();
                    NotifyOfPropertyChange(() => FormeOrganizarePJ);
                    NotifyOfPropertyChange(() => FormaOrganizareVizibila);
                    SetAbreviereFormaOrganizare();
                    NotifyOfPropertyChange(() => AbreviereFO);
                    SetNiveleInfiintare();
                    SetDefaultNivelInfiintare();
                    NotifyOfPropertyChange(() => NiveleInfiintare);
                    NotifyOfPropertyChange(() => NivelInfiintareVizibil);
                    SetDefaultFormaProprietate();
                    NotifyOfPropertyChange(() => FormeProprietate);
                    NotifyOfPropertyChange(() => FormeProprietateVizibile);
                    // Raising this makes the binding re-read DomeniuActivitateVizibil. Its getter
                    // clears DomeniuActivitate when the new form has no activity domain, before
                    // the text below is recomputed.
                    NotifyOfPropertyChange(() => DomeniuActivitateVizibil);
                    GetDomeniuActivitateText();
                    NotifyOfPropertyChange(() => DomeniuActivitateText);
                });

            // A new organization form recomputes only its abbreviation, the level list and
            // default, and the activity domain; legal-form and ownership data are left as they
            // are.
            OnEntityChanged<FormaOrganizarePJ?>(e => Entity.FormaOrganizarePJ,
                () =>
                {
                    SetAbreviereFormaOrganizare();
                    NotifyOfPropertyChange(() => AbreviereFO);
                    SetNiveleInfiintare();
                    SetDefaultNivelInfiintare();
                    NotifyOfPropertyChange(() => NiveleInfiintare);
                    NotifyOfPropertyChange(() => NivelInfiintareVizibil);
                    NotifyOfPropertyChange(() => DomeniuActivitateVizibil);
                    GetDomeniuActivitateText();
                    NotifyOfPropertyChange(() => DomeniuActivitateText);
                });

            // The level affects only the parent CUI and parent name fields. Notifying them lets
            // their getters clear whichever one became hidden.
            OnEntityChanged<NivelInfiintare?>(e => Entity.NivelInfiintare,
                () =>
                {
                    NotifyOfPropertyChange(() => CuiVizibil);
                    NotifyOfPropertyChange(() => NumeVizibil);
                });

            #endregion

            base.OnInitialize();
        }

        #endregion

        #region Domeniu activitate

        public string DomeniuActivitateText { get; set; }

        private void GetDomeniuActivitateText()
        {
            DomeniuActivitateText = Entity.GetDomeniuActivitateFullName();
        }

        private void SetAbreviereFormaJuridica()
        {
            AbreviereFJ = Entity.GetAbreviereFormaJuridica();
        }

        private void SetAbreviereFormaOrganizare()
        {
            AbreviereFO = Entity.GetAbreviereFormaOrganizare();
        }

        public void AlegereDomeniuActivitate()
        {
            var viewModel = ServiceLocator.GetInstance<IDomeniuActivitateViewModel>();

            // The dialog receives this same entity, so the choice made there is already on Entity
            // when ShowDialog returns.
            viewModel.Entity = Entity;

            viewModel.MinHeight = viewModel.MaxHeight = UIUtils.GetWindowHeight();

            WindowManager.ShowDialog(viewModel);

            // DomeniuActivitateText is a plain auto-property, so it is recomputed and announced by
            // hand.
            GetDomeniuActivitateText();
            NotifyOfPropertyChange(() => DomeniuActivitateText);
        }

        #endregion

        #region Property changed overrided

        public override string this[string propertyName]
        {
            get
            {
                if (propertyName == "DomeniuActivitateText")
                { 
                    // The error appears only when the entity has an activity domain and none is
                    // chosen. In every other case validation falls through to the base indexer.
                    if(Entity.AreDomeniuActivitate())
                    {
                        if(Entity.DomeniuActivitate == null)
                        {
                            return "Domeniul de activitate este obligatoriu";
                        }
                    }
                }

                return base[propertyName];
            }
        }


        #endregion
    }
}
