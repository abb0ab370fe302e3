/*
 * Loads a queryable list of entities from the current NHibernate session whenever the screen
 * refreshes, and tracks a selected item. OnSetData builds the base query and lets a subclass
 * adjust it through OnQuery. SetData subscribers may then replace it before it becomes Items.
 * Selection changes and item activations are reported through events whose handlers are added and
 * removed under a lock on the instance.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Caliburn.PresentationFramework;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.Filters;
using Caliburn.PresentationFramework.Screens;
using Revisal.Entities;
using Revisal.Entities.BusinessLogic.Validation;
using uNhAddIns.ComponentBehaviors.Castle;
using uNhAddIns.Entities;
using NHibernate.Linq;

namespace Draverix.Revisal.UI.Common
{
    public class ListScreen<TEntity> : NhScreen, IListScreen<TEntity>
          where TEntity : Entity
    {
        private TEntity selectedItem;
        /// <summary>
        /// Each backing delegate starts as an empty handler, so raising it needs no null check even
        /// when nobody subscribes.
        /// </summary>
        event EventHandler<EventArgs> _itemActivated = delegate { };
        event EventHandler<EventArgs> _selectedItemChanged = delegate { };
        event EventHandler<global::Revisal.Entities.EventArgs<IQueryable<TEntity>>> _setData = delegate { };

        public IQueryable<TEntity> Items { get; set; }

        public TEntity SelectedItem
        {
            get { return selectedItem; }
            set
            {
                // Assigning the item that is already selected raises no SelectedItemChanged.
                if (value == selectedItem)
                    return;

                selectedItem = value;
                _selectedItemChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler<EventArgs> ItemActivated
        {
            add { lock (this) _itemActivated += value; }
            // ReSharper disable DelegateSubtraction
            remove { lock (this) _itemActivated -= value; }
            // ReSharper restore DelegateSubtraction
        }

        public event EventHandler<EventArgs> SelectedItemChanged
        {
            add { lock (this) _selectedItemChanged += value; }
            // ReSharper disable DelegateSubtraction
            remove { lock (this) _selectedItemChanged -= value; }
            // ReSharper restore DelegateSubtraction
        }

        public event EventHandler<global::Revisal.Entities.EventArgs<IQueryable<TEntity>>> SetData
        {
            add { lock (this) _setData += value; }
            // ReSharper disable DelegateSubtraction
            remove { lock (this) _setData -= value; }
            // ReSharper restore DelegateSubtraction
        }

        /// <summary>
        /// Sealed, so every list screen follows the same order: query, then hook, then event.
        /// Subclasses customise the result through OnQuery or SetData instead.
        /// </summary>
        protected sealed override void OnSetData()
        {
            // Session.Query only builds a LINQ query here; nothing is loaded until Items is
            // enumerated.
            Items = Session.Query<TEntity>();

            OnQuery();

            global::Revisal.Entities.EventArgs<IQueryable<TEntity>> eventArgs = new global::Revisal.Entities.EventArgs<IQueryable<TEntity>>(Items);

            _setData(this, eventArgs);

            // A handler may have swapped Data for a different query; whatever Data holds after all
            // handlers run becomes Items.
            Items = eventArgs.Data;
        }

        protected virtual void OnQuery()
        {
        }

        public virtual void OnItemActivated(TEntity entity)
        {
            // A null entity raises nothing; the event carries empty args, not the entity.
            if (entity == null)
                return;

            _itemActivated(this, EventArgs.Empty);
        }

        object IListScreen.SelectedItem
        {
            get { return SelectedItem; }
            // A value that is not a TEntity throws InvalidCastException; null passes the cast and
            // is stored as the selection.
            set { SelectedItem = (TEntity)value; }
        }
    }
}
