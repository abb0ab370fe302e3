/*
 * Lists NHibernate entities in a grid-bound screen and lets the user export that list. OnSetData
 * builds a query over TEntity, applies Filter and hands the query to the OnQuery hook. It then
 * raises SetData so subscribers can replace Items through the event args. Selection changes raise
 * SelectedItemChanged, and OnItemActivated raises ItemActivated. When the view loads, a grid named
 * "Items" gets a shared context menu that exports the screen's Items to one of four formats.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Caliburn.PresentationFramework.ApplicationModel;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;
using Revisal.Entities;
using uNhAddIns.Entities;
using Caliburn.PresentationFramework;
using Caliburn.PresentationFramework.Screens;
using System.Linq.Expressions;
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls;
using System.Windows;
using Microsoft.Win32;
using System.IO;

namespace Draverix.Revisal.UI.Common
{
    public class ListScreen<TEntity, TViewModel> : NhScreen, IListScreen<TEntity, TViewModel>
        where TEntity : Entity
        where TViewModel : TEntity
    {
        /// <summary>
        /// One menu instance is shared by every screen of the same closed generic type, since a
        /// static field exists once per type-argument combination; the click handler finds the grid
        /// to export through PlacementTarget, which is the grid the menu was opened on.
        /// </summary>
        private static readonly ContextMenu contextMenu = CreateContextMenu();

        /// <summary>
        /// The base OnSetData writes Items only from args.Data after SetData runs, so it holds
        /// whatever OnQuery or a SetData handler put there.
        /// </summary>
        public IQueryable<TViewModel> Items { get; set; }
        /// <summary>
        /// Applied as a Where clause in OnSetData; null means every entity of TEntity is queried.
        /// </summary>
        public Expression<Func<TEntity, bool>> Filter { get; set; }

        /// <summary>
        /// OnSetData must run first so that Refresh works from the rebuilt Items.
        /// </summary>
        public void RefreshList()
        {
            OnSetData();
            Refresh();
        }

        private TViewModel selectedItem;

        public TViewModel SelectedItem
        {
            get { return selectedItem; }
            set
            {
                // TViewModel is constrained to a class type, so this is reference equality;
                // assigning the same instance again raises no SelectedItemChanged.
                if (value == selectedItem)
                    return;
                selectedItem = value;
                selectedChanged(this, EventArgs.Empty);
            }
        }

        private static ContextMenu CreateContextMenu()
        {
            var context = new ContextMenu();
            var menuItem = new MenuItem { Header = "Export" };
            // Each Tag pairs the file extension, used for the dialog's default extension and
            // filter, with the Telerik export format; Excel output is ExcelML saved as "xml".
            menuItem.Items.Add(new MenuItem { Header = "Excel", Tag = new KeyValuePair<string, ExportFormat>("xml", ExportFormat.ExcelML) });
            menuItem.Items.Add(new MenuItem { Header = "Csv", Tag = new KeyValuePair<string, ExportFormat>("csv", ExportFormat.Csv) });
            menuItem.Items.Add(new MenuItem { Header = "Text", Tag = new KeyValuePair<string, ExportFormat>("txt", ExportFormat.Text) });
            menuItem.Items.Add(new MenuItem { Header = "Html", Tag = new KeyValuePair<string, ExportFormat>("html", ExportFormat.Html) });
            // The handler sits on the parent "Export" item, and clicks on the format sub-items
            // bubble up to it, so e.Source identifies the chosen format.
            menuItem.Click += ContextMenuClick;
            context.Items.Add(menuItem);
            return context;
        }

        private static void ContextMenuClick(object sender, RoutedEventArgs e)
        {
            var target = (KeyValuePair<string, ExportFormat>)((MenuItem)e.Source).Tag;
            Export((GridViewDataControl)contextMenu.PlacementTarget, target.Value, target.Key);
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            // A view without a grid named "Items" gets no export menu.
            var grid = FindGrid(view);
            if (grid == null)
                return;
            grid.ContextMenu = contextMenu;

        }
        private static void Export(GridViewDataControl grid, ExportFormat format, string extension)
        {
            // For extension "csv" the filter becomes "(*.csv)|*.csv|All files (*.*)|*.*", and
            // FilterIndex 1 preselects the csv entry.
            var dialog = new SaveFileDialog { FileName = "Export", DefaultExt = extension, Filter = string.Format("(*.{0})|*.{0}|All files (*.*)|*.*", extension), FilterIndex = 1 };
            var result = dialog.ShowDialog();
            // ShowDialog returns bool?, and only an explicit false (cancel) stops the export.
            if (result == false)
                return;
            Stream stream;
            using (stream = dialog.OpenFile())
            {
                // The rows exported are the Items of the screen bound as the grid's DataContext,
                // so that DataContext must implement IListScreen; column headers are written
                // first.
                grid.Export(stream, new GridViewExportOptions
                {
                    Items = ((IListScreen)grid.DataContext).Items,
                    Format = format,
                    ShowColumnHeaders = true
                });
            }
        }

        private GridViewDataControl FindGrid(object view)

        {
            // When no view is passed, the screen's default view is used. The grid is looked up by
            // name in the view, then in the view's direct content only, one level deep.
            var control = (view ?? GetView(null)) as ContentControl;
            if (control == null)
                return null;
            var items = control.FindName("Items") as GridViewDataControl;
            if (items != null)
                return items;
            var subView = control.Content as ContentControl;
            if (subView == null)
                return null;
            
            items = subView.FindName("Items") as GridViewDataControl;
            if (items != null)
                return items;
            
            return null;
        }

        /// <summary>
        /// Each event delegate starts as an empty lambda, so raising it never needs a null check.
        /// </summary>
        private EventHandler<EventArgs> activated = (a, e) => { };


        public event EventHandler<EventArgs> ItemActivated
        {
            add { activated += value; }
            remove { activated -= value; }
        }

        private EventHandler<EventArgs> selectedChanged = (a, e) => { };

        public event EventHandler<EventArgs> SelectedItemChanged
        {
            add { selectedChanged += value; }
            remove { selectedChanged -= value; }
        }

        private EventHandler<global::Revisal.Entities.EventArgs<IQueryable<TViewModel>>> setData = (a, e) => { };

        /// <summary>
        /// Handlers receive the args and may change its Data; whatever Data holds after all
        /// handlers run becomes Items.
        /// </summary>
        public event EventHandler<global::Revisal.Entities.EventArgs<IQueryable<TViewModel>>> SetData
        {
            add { setData += value; }
            remove { setData -= value; }
        }

        protected override void OnSetData()
        {
            var source = Session.Query<TEntity>();
            if (Filter != null)
                source = source.Where(Filter);

            OnQuery(source);
            // The args are built from the current Items, which OnQuery may just have set, so
            // subscribers see the latest query.
            var args = new global::Revisal.Entities.EventArgs<IQueryable<TViewModel>>(Items);
            setData(this, args);
            Items = args.Data;
        }

        /// <summary>
        /// Receives the filtered query before SetData is raised; the base does nothing with it.
        /// </summary>
        protected virtual void OnQuery(IQueryable<TEntity> source)
        {
        }
        #region IListScreen Members

        IEnumerable IListScreen.Items
        {
            get
            {
                return Items;
            }
            set
            {
                // A value that is not an IQueryable<TViewModel> throws InvalidCastException here;
                // null passes through.
                Items = (IQueryable<TViewModel>)value;
            }
        }

        object IListScreen.SelectedItem
        {
            get
            {
                return SelectedItem;
            }
            set
            {
                SelectedItem = (TViewModel)value;
            }
        }

        #endregion


        public virtual void OnItemActivated(TViewModel entity)
        {
            // A null item raises nothing; the event args carry no item.
            if (entity == null) 
                return;
            activated(this, EventArgs.Empty);
        }
    }
}
