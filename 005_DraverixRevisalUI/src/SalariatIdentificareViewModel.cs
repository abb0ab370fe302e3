/*
 * Edits an employee's identification data. Nationality, statelessness and identity document type
 * are kept consistent through change handlers registered at initialisation. A nationality change
 * recomputes the allowed document types, and a document type change updates its label. Setting
 * Apatrid clears the nationality, and clearing it restores Romania. AllowCnpInvalid rejects a CNP
 * already held by another employee before applying the checksum test.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Caliburn.PresentationFramework.ApplicationModel;
using NHibernate;
using NHibernate.Linq;
using Revisal.Entities;
using uNhAddIns.Entities;
using Caliburn.PresentationFramework;
using Caliburn.PresentationFramework.Screens;
using System.Linq.Expressions;
using Caliburn.ShellFramework;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof (ISalariatIdentificareViewModel))]
    public class SalariatIdentificareViewModel : EntityScreen<Salariat>, ISalariatIdentificareViewModel
    {
        
        [Import]
        public IWindowManager WindowManager { get; set; }

        public SalariatIdentificareViewModel()
        {
            DisplayName = "Date Salariat";
        }

        public IEnumerable<Nationalitate> Nationalitati { get; set; }

        public IEnumerable<string> ValoriApatrid { get; set; }
        
        private IEnumerable<string> tipuriActIdentitate;
        public IEnumerable<string> TipuriActIdentitate
        {
            get { return tipuriActIdentitate; }
            set
            {
                if (value == tipuriActIdentitate)
                    return;
                tipuriActIdentitate = value;
                // Notification is raised only on a real change, because the list is rebuilt each
                // time nationality changes.
                NotifyOfPropertyChange(() => TipuriActIdentitate);
            }
        }

        private string labelTipActIdentitate;
        public string LabelTipActIdentitate
        {
            get { return labelTipActIdentitate; }
            set
            {
                if (value == labelTipActIdentitate)
                    return;
                labelTipActIdentitate = value;
                NotifyOfPropertyChange(() => LabelTipActIdentitate);
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            OnInit();
        }
        protected void OnInit()
        {
            SetDefaults();
            // These handlers fire when the named entity property changes; SetDefaults runs first
            // so they see the initial nationality.
            OnEntityChanged(e => e.Nationalitate, SetTipActIdentitate);
            OnEntityChanged(e => e.TipActIdentitate, SetLabelActDeIdentitate);


            OnEntityChanged(e => e.Apatrid, () =>
                                                {
                                                    // A stateless employee has no nationality, and
                                                    // returning to non-stateless defaults it back to
                                                    // Romania. IsNotApatrid is derived from Apatrid, so
                                                    // its change is announced here.
                                                    if (Entity.Apatrid != null)
                                                        Entity.Nationalitate = null;
                                                    else
                                                        Entity.Nationalitate = Utils.GetRomania(Session);
                                                    NotifyOfPropertyChange(() => IsNotApatrid);

                                                });
        }

        public void SetDefaults()
        {
            Nationalitati = Utils.GetNationalitati(Session);
            // Only new entities get the default nationality; an existing employee keeps the stored
            // value.
            if (!Entity.Exists)
                Entity.Nationalitate = Utils.GetRomania(Session);
            // The choices come from the string values of the Apatrid? enum.
            ValoriApatrid = StringEnum.GetStringValues<Apatrid?>();
        }

        /// <summary>
        /// Fills the document type list and label for the loaded entity, which the change handlers
        /// cover only on later edits.
        /// </summary>
        protected override void OnSetData()
        {
            SetTipActIdentitate();
            SetLabelActDeIdentitate();
        }

        private void SetLabelActDeIdentitate()
        {
            LabelTipActIdentitate = StringEnum.GetExtraInfo(Entity.TipActIdentitate);
        }

        private void SetTipActIdentitate()
        {
            var tipuri = Entity.GetTipuriActIdentitate();
            TipuriActIdentitate = StringEnum.GetStringValues(tipuri);

            // If the current type is not allowed for the new nationality, the first allowed type
            // is chosen; this indexing needs a non-empty list.
            if (!tipuri.Contains(Entity.TipActIdentitate))
                Entity.TipActIdentitate = tipuri[0];
        }

        public bool AllowCnpInvalid()
        {
            // Another employee (different Id) with the same Cnp is reported using the lower-cased
            // document label, and the value is rejected.
            if(Session.Query<Salariat>().Any(s=>s.Cnp==Entity.Cnp && Entity.Id!=s.Id))
            {
                WindowManager.ShowMessageBox(string.Format("Salariatul cu {0}: ", LabelTipActIdentitate.ToLower()) + Entity.Cnp + " exista deja in baza de date", "Eroare");
                return false;
            }
            // When the CNP cannot be checksum-validated for this entity, it is accepted once the
            // duplicate check has passed.
            if (!Entity.CanValidateCnp())
                return true;
            return UIUtils.VerificaCNPSumaControl(Entity.Cnp, WindowManager);
        }

        public bool IsNotApatrid
        {
            get
            {
                return Entity.Apatrid == null;
            }
        }
    }
}
