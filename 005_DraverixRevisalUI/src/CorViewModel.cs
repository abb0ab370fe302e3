/*
 * Dialog for choosing a Cor entry for a contract, restricted to Settings.CorVersion. With no
 * search code it shows the top-level entries; a typed code narrows the query to the entry with
 * that numeric code. A leaf entry picked with the select command, or by activating a row, is
 * written to the contract and the dialog closes. In view-only mode the text box and button are
 * hidden, and row activation does not select.
 */
using System.ComponentModel.Composition;
using System.Linq;
using Caliburn.ShellFramework.Layout;
using NHibernate.Linq;
using Draverix.Revisal.UI.Common;
using System;
using Draverix.Revisal.UI.Common.Layout.Cor;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    [Export(typeof(ICorViewModel))]
    public class CorViewModel : EntityScreen<global::Revisal.Entities.Contract>, ICorViewModel
    {
        public CorViewModel()
        {
            DisplayName = "Selectare COR";
            MinHeight = 400;
            // Leaves the height unbounded so the dialog can grow with the list.
            MaxHeight = Double.PositiveInfinity;

        }

        [Import]
        public ISettings Settings
        {
            get; set;
        }

        public bool IsVizualizare { get; set; }

        public double MinHeight { get; set; }

        public double MaxHeight { get; set; }

        string cod;
        public string Cod
        {
            get
            {
                return cod;
            }
            set
            {
                if (cod == value) return;
                cod = value;
                // A new code raises a change for Items so the view re-runs the query; setting the
                // same value does nothing.
                NotifyOfPropertyChange(() => Items);

            }
        }

        public IQueryable<global::Revisal.Entities.Cor> Items
        {
            get
            {
                var query = Session.Query<global::Revisal.Entities.Cor>();

                if (global::Revisal.Entities.Utils.IsNullOrEmpty(Cod))
                {
                    // An empty code returns the root entries, those with no parent, sorted by
                    // code.
                    return query.Where(d => d.Parent == null && d.Versiune == Settings.CorVersion).OrderBy(d => d.Cod);
                }
                else
                {
                    int cortoint;
                    // TryParse leaves 0 for non-numeric text, so "abc" matches only an entry whose
                    // code is 0.
                    int.TryParse(Cod, out cortoint);
                    return query.Where(d => d.Versiune == Settings.CorVersion && d.Cod == cortoint).OrderBy(d => d.Cod);
                }
            }
        }

        public bool IsTextAndButtonVisible
        {
            get
            {
                return !IsVizualizare;
            }
        }

        public global::Revisal.Entities.Cor SelectedItem
        {
            get;
            set;
        }

        public void SelecteazaCor()
        {
            // Only entries with no children can be assigned; picking a group leaves the dialog
            // open.
            if (SelectedItem != null && SelectedItem.Children.Count == 0)
            {
                Entity.Cor = SelectedItem;
                TryClose();
            }
        }

        public void OnItemActivated(global::Revisal.Entities.Cor selected)
        {
            if (selected == null)
                return;

            // Unlike SelecteazaCor, activation also checks IsVizualizare, so double-clicking a
            // leaf in view-only mode changes nothing.
            if (selected.Children.Count == 0 && !IsVizualizare)
            {
                Entity.Cor = selected;
                TryClose();
            }
        }
    }
}
