/*
 * Dialog screen for choosing one salary increment on a contract. On initialize it loads both
 * increment type lists. The entity is put in edit mode on each data set and its edit is cancelled
 * on every deactivation. SelecteazaSpor checks type, value and duplicates, showing a message and
 * stopping at the first failure, and otherwise commits the edit with EndEdit before closing, so
 * the commit comes before the cancel in OnDeactivate. The Suffix label follows IsProcent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using Caliburn.ShellFramework;
using Draverix.Revisal.UI.Common;
using Revisal.Entities;
using NHibernate.Linq;
using Caliburn.PresentationFramework.ApplicationModel;
using System.Xml.Serialization;

namespace Draverix.Revisal.UI
{
    [Export(typeof(ISporSalariuViewModel))]
    public class SporSalariuViewModel : EntityScreen<Spor>, ISporSalariuViewModel
    {
        public IEnumerable<TipSpor> SporuriSalariale { get; set; }

        [Import]
        public IWindowManager WindowManager { get; set; }

        public SporSalariuViewModel()
        {
            DisplayName = "Selectare spor / indemnizatie / alt adaos salarial";
        }

        public string Suffix { get; set; }

        public bool IsProcent
        {
            get
            {
                return Entity.IsProcent;
            }
            set
            {
                Entity.IsProcent = value;
                SetSuffixLabel();
            }
        }

        protected override void OnInitialize()
        {
            // Both queries are cached and turned into lists, so Concat below joins two in-memory
            // lists.
            IEnumerable<TipSpor> tipuriPredefinite = Session.Query<TipSporPredefinit>().Cached().OrderBy(x => x.NumeAfisat).Cast<TipSpor>().ToList();
            IEnumerable<TipSpor> tipuriAngajator = Session.Query<TipSporAngajator>().Cached().OrderBy(x => x.Nume).Cast<TipSpor>().ToList();
            // Predefined types come first, ordered by display name, followed by the employer's own
            // types ordered by name.
            SporuriSalariale = tipuriPredefinite.Concat(tipuriAngajator);
        }

        protected override void OnSetData()
        {
            SetSuffixLabel();
            // A new edit starts on every data set, including refreshes caused by entity changes.
            Editable.BeginEdit();
            base.OnSetData();
        }

        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
            Editable.CancelEdit();
        }

        private IEditableObject Editable
        {
            get
            {
                // Spor is returned as IEditableObject without a cast, so Entity must be set.
                return Entity;
            }
        }

        public void SelecteazaSpor()
        {
            if (Entity.Tip == null)
            {
                WindowManager.ShowMessageBox(string.Format("Tipul nu este completat"));
                return;
            }

            // Zero is rejected too; only values greater than 0 pass.
            if (Entity.Valoare <= 0)
            {
                WindowManager.ShowMessageBox(string.Format("Valoarea trebuie sa fie pozitiva"));
                return;
            }

            // Counts other increments on the same contract with the same Tip, excluding this
            // entity by reference. Example: if the contract holds this entity and one other
            // increment of type X, the count is 1 and the selection is refused.
            int countTipSpor = Entity.Contract.SporuriSalariu.Count(s => s.Tip == Entity.Tip && s != Entity);

            if (countTipSpor > 0)
            {
                WindowManager.ShowMessageBox(string.Format("Contractul contine sporul/indemnizatia/alt adaos selectat"));
                return;
            }

            Editable.EndEdit();
            TryClose();
        }

        private void SetSuffixLabel()
        {
            // Percentage values are labelled "%", and all others "lei".
            if (Entity.IsProcent)
            {
                Suffix = "%";
            }
            else
            {
                Suffix = "lei";
            }
            // Raised explicitly because Suffix is a plain auto-property.
            NotifyOfPropertyChange(() => Suffix);
        }
    }
}
