/*
 * Step-by-step conductor that shows one page at a time and moves through them with MoveNext and
 * MovePrevious. A private MyPagedCollectionView mirrors Items in the same order and holds the
 * current position. AddItems, InsertItem and RemoveItem change both lists together so that their
 * indexes match. A move changes only the position, so each move calls Refresh to update the
 * caption and the guard properties, while item changes update them through CollectionChanged. On
 * the last page, MoveNext calls Finish instead of advancing.
 */
using System.ComponentModel.Composition;
using System.Linq;
using Caliburn.PresentationFramework.Screens;
using System;
using System.Collections.Generic;
using Draverix.Revisal.UI.Common.Wizard;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.ShellFramework;
using Caliburn.PresentationFramework.RoutedMessaging;

namespace Draverix.Revisal.UI.Common.Wizard
{
    /// <summary>
    /// Represent a Wizard, which is a Conductor with all
    /// items active.
    /// </summary>    
    public abstract class Wizard<T> : Conductor<T>.Collection.OneActive where T : class
    {
        private MyPagedCollectionView<T> collectionView = new MyPagedCollectionView<T>();

        public Wizard()
        {
            collectionView.CollectionChanged += (c, d) => 
            {
                NotifyOfPropertyChange(() => MoveNextCaption);
                NotifyOfPropertyChange(() => CanMovePrevious);
                NotifyOfPropertyChange(() => CanMoveNext);
            };
        }

        public virtual string MoveNextCaption { get { return IsLastView ? "Salveaza" : "Continuare >>"; }  }

        [Import]
        public IApplication Application { get; set;}

        [Import]
        public IEventAggregator EventAggregator { get; set; }

        [Import]
        public IWindowManager WindowManager { get; set; }

        public override void ActivateItem(T item)
        {
            base.ActivateItem(item);
            // Keeps the cursor on the activated page; a page that is not in the list gives
            // position -1.
            collectionView.CurrentItem = item;
        }

        public virtual bool CanMovePrevious
        {
            get { return collectionView.CurrentPosition > 0; }
        }

        protected virtual void OnMovingNext(ref bool cancel) { }

        public virtual bool CanMoveNext
        { 
            get { return collectionView.CurrentPosition < collectionView.Count; }
        }

        /// <summary>
        /// Runs as a Caliburn pre-processor with an empty field set name before MoveNext.
        /// </summary>
        [ValidateFieldSet]
        public void MoveNext()
        {
            if (IsLastView)
            {
                try
                {
                    // Errors from Finish are shown in a message box and logged, and the wizard
                    // stays on the last page.
                    Finish();
                }
                catch (Exception ex)
                {
                    WindowManager.ShowMessageBox(ex.Message, "Eroare");
                    Application.LogError(ex);
                }
            }
            else
            {
                bool cancel = false;
                // A subclass sets cancel to true to keep the current page.
                OnMovingNext(ref cancel);

                if (cancel)
                    return;

                collectionView.MoveCurrentToNext();
                ActivateCurrentItem();
                Refresh();
            }
        }

        public void RemoveItem(T item)
        {
            // The current position is not adjusted.
            Items.Remove(item);
            collectionView.Remove(item);
            OnRemoveItem(item);
        }

        public void MovePrevious()
        {
            collectionView.MoveCurrentToPrevious();
            ActivateCurrentItem();
            Refresh();
        }

        /// <summary>
        /// Closing is never vetoed.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            callback(true);
        }

        public virtual void Cancel()
        {
            TryClose();
        }

        protected void InsertItem(T item)
        {
            // Example: with three pages at position 1, the new page goes to index 2 and becomes
            // the next step.
            var currentIndex = collectionView.CurrentPosition + 1;
            InsertItem(item, currentIndex);
        }

        protected void InsertItem(T item, int newIndex)
        {
            // Only Items is checked; an item already present is ignored.
            if (Items.Contains(item))
                return;

            Items.Insert(newIndex, item);
            collectionView.Insert(newIndex, item);
            OnAddItems(item);
        }

        void OnAddItems(params T[] items)
        {
            foreach (var item in items)
                OnAddItem(item);
        }

        protected virtual void OnAddItem(T item)
        { }

        protected virtual void OnRemoveItem(T item)
        { }

        protected void AddItems(params T[] items)
        {
            Items.AddRange(items);
            collectionView.AddRange(items);
            OnAddItems(items);
            // Adding pages always restarts at the first page.
            ActivateFirstItem();
        }

        protected void ActivateFirstItem()
        {
            collectionView.MoveCurrentToFirst();
            ActivateCurrentItem();
        }

        public virtual void Finish()
        {
            TryClose();
        }

        ///<summary>
        /// Gets a value to indicate if current view is the last view in collection
        ///</summary>
        protected bool IsLastView
        {
            // An empty wizard has position 0 and Count - 1 of -1, so it is not on the last view.
            get { return collectionView.CurrentPosition == (collectionView.Count - 1); }
        }

        private void ActivateCurrentItem()
        {
            this.ActivateItem(collectionView.CurrentItem);
            var notifyPropertyChanged = collectionView.CurrentItem as System.ComponentModel.INotifyPropertyChanged;

            if (notifyPropertyChanged != null)
            {
                // Removed first, so that activating the same page again does not add a second
                // handler.
                notifyPropertyChanged.PropertyChanged -= notifyPropertyChanged_PropertyChanged;
                notifyPropertyChanged.PropertyChanged += notifyPropertyChanged_PropertyChanged;
            }
        }

        void notifyPropertyChanged_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any property change on a page re-evaluates the wizard's guards and caption.
            Refresh();
        }
    }
}
