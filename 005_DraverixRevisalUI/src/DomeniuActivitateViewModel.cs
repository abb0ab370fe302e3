/*
 * A MEF-exported screen for picking a CAEN activity domain and storing it on the DetaliiAngajator
 * entity being edited. Items is re-queried whenever Cod changes. With no code entered, it lists
 * the top-level domains of the configured CAEN version; otherwise it lists exact code matches.
 * Only a leaf domain, one with no children, is assigned to Entity.DomeniuActivitate, and picking
 * it closes the screen.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Caliburn.PresentationFramework;
using NHibernate.Linq;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IDomeniuActivitateViewModel))]
    class DomeniuActivitateViewModel : EntityScreen<DetaliiAngajator>, IDomeniuActivitateViewModel
    {
        private string cod;

        [Import]
        public ISettings Settings { get; set; }

        public bool IsVizualizare { get; set; }

        public double MinHeight { get; set; }

        public double MaxHeight { get; set; }

        public string Cod
        {
            get { return cod; }
            set
            {
                // Ignoring an unchanged value avoids raising a needless Items notification and a
                // fresh query.
                if (cod == value) return;
                cod = value;
                // Notifies on Items rather than Cod, so a bound list reads the Items getter again
                // and runs the query for the new code.
                NotifyOfPropertyChange(() => Items);
            }
        }

        public DomeniuActivitateViewModel()
        {
            DisplayName = "Selectare CAEN";
            MinHeight = 400;
            MaxHeight = Double.PositiveInfinity;
        }

        public IQueryable<DomeniuActivitate> Items
        {
            get
            {
                // For example, with Cod empty only domains whose Parent is null are returned,
                // sorted by Nume. With Cod "0111", only domains of Settings.CaenVersion whose Cod
                // is exactly "0111" are returned, unsorted.
                if (Utils.IsNullOrEmpty(Cod))
                    return Session.Query<DomeniuActivitate>()
                                  .Where(d => d.Parent == null &&
                                              d.Versiune == Settings.CaenVersion)
                                  .OrderBy(d => d.Nume);

                return Session.Query<DomeniuActivitate>()
                              .Where(d => d.Versiune == Settings.CaenVersion && d.Cod == Cod);
            }
        }

        public bool IsTextAndButtonVisible
        {
            get { return !IsVizualizare; }
        }

        public DomeniuActivitate SelectedItem { get; set; }

        public void SelecteazaCaen()
        {
            // A null selection or a domain that still has children leaves the entity unchanged and
            // keeps the screen open. Unlike OnItemActivated, this method does not check
            // IsVizualizare.
            if (SelectedItem != null && SelectedItem.Children.Count == 0)
            {
                Entity.DomeniuActivitate = SelectedItem;

                TryClose();
            }
        }

        public void OnItemActivated(DomeniuActivitate selected)
        {
            if (selected == null)
                return;

            // Activation in view mode (IsVizualizare) never changes the entity.
            if ( selected.Children.Count == 0 && !IsVizualizare)
            {
                Entity.DomeniuActivitate = selected;

                TryClose();
            }
        }
    }


}
