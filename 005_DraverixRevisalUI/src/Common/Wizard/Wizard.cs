/*
 * Base conductor that shows its screens one at a time in page order. It tracks the current page
 * through a paged collection view that is kept parallel to Items. MoveNext runs the OnMovingNext
 * hook and advances; on the last page it calls Finish instead and reports any exception in a
 * message box and the log. Adding and inserting pages go through OnAddItem, and removing them
 * through OnRemoveItem, so subclasses can hook page events. Changes to the page collection or to
 * the current page's properties refresh the caption and navigation state.
 */
using System.ComponentModel;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.Screens;
using Caliburn.ShellFramework;
using Revisal.Entities;
using System.ComponentModel.Composition;

namespace Draverix.Revisal.UI.Common.Wizard
{
	public abstract partial class Wizard<T> : Conductor<T>.Collection.OneActive where T : class
	{
		/// <summary>
		/// Holds the same pages as Items, in the same order; CurrentPosition is the index of the
		/// page being shown, so both collections must be changed together.
		/// </summary>
		private MyPagedCollectionView<T> collectionView;
		public virtual string MoveNextCaption
		{
			get
			{
				return IsLastView ? "Salveaza" : "Continuare >>";
			}
		}

	    [Import]
		public IApplication Application { get; set; }

		[Import]
		public IEventAggregator EventAggregator { get; set; }

		[Import]
		public IWindowManager WindowManager { get; set; }

		public virtual bool CanMovePrevious
		{
			get { return collectionView.CurrentPosition > 0; }
		}

		public virtual bool CanMoveNext
		{
			// Holds for every valid position, the last included; on the last page MoveNext calls
			// Finish instead of advancing.
			get { return collectionView.CurrentPosition < collectionView.Count; }
		}

		public Wizard()
		{
			collectionView = new MyPagedCollectionView<T>();
			
			// Keeps the navigation bindings in sync whenever pages are added, inserted or removed.
			collectionView.CollectionChanged += delegate
			{
				NotifyOfPropertyChange(() => MoveNextCaption);
				NotifyOfPropertyChange(() => CanMovePrevious);
				NotifyOfPropertyChange(() => CanMoveNext);
			};
		}

		public override void ActivateItem(T item)
		{
			base.ActivateItem(item);
			// Keeps the view's current item in step when a page is activated directly.
			collectionView.CurrentItem = item;
		}

		protected virtual void OnMovingNext(ref bool cancel)
		{
		}

		[ValidateFieldSet]
		public void MoveNext()
		{
			if (IsLastView)
			{
				try
				{
					// Exceptions from Finish are shown and logged, not rethrown, so the wizard
					// stays open.
					Finish();
				}
				catch (System.Exception exc)
				{
					string errorMessage = exc.Message;
					WindowManager.ShowMessageBox(errorMessage, "Eroare");
					Application.LogError(exc);
				}
			}
			else
			{
				bool cancel = false;
				// A subclass may set cancel to stay on the current page.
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

		public override void CanClose(System.Action<bool> callback)
		{
			// Closing is never vetoed.
			callback(true);
		}

		public virtual void Cancel()
		{
			TryClose();
		}

		protected void InsertItem(T item)
		{
			// Inserts right after the current page: at position 0, the new page goes to index 1.
			int newIndex = collectionView.CurrentPosition + 1;
			this.InsertItem(item, newIndex);
		}

		protected void InsertItem(T item, int newIndex)
		{
			// Duplicates are ignored, so OnAddItem runs only once per page.
			if (this.Items.Contains(item))
			{
				return;
			}
			this.Items.Insert(newIndex, item);
			this.collectionView.Insert(newIndex, item);
			this.OnAddItems(new T[]
			{
				item
			});
		}



		private void OnAddItems(params T[] items)
		{
			foreach (T item in items)
			{
				OnAddItem(item);
			}
		}

		protected virtual void OnAddItem(T item)
		{
		}

		protected virtual void OnRemoveItem(T item)
		{
		}

		protected void AddItems(params T[] items)
		{
			Items.AddRange(items);
			collectionView.AddRange(items);
            
            OnAddItems(items);
            
            // AddItems always moves back to the first page.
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

		protected bool IsLastView
		{
			// With two pages, position 1 is the last view.
			get { return collectionView.CurrentPosition == collectionView.Count - 1; }
		}

		private void ActivateCurrentItem()
		{
			ActivateItem(collectionView.CurrentItem);
			var notifyPropertyChanged = collectionView.CurrentItem as INotifyPropertyChanged;
			if (notifyPropertyChanged != null)
			{
				// Detaching before attaching means activating the same page again still leaves a
				// single subscription.
				notifyPropertyChanged.PropertyChanged -= notifyPropertyChanged_PropertyChanged;
				notifyPropertyChanged.PropertyChanged += notifyPropertyChanged_PropertyChanged;
			}
		}

		void notifyPropertyChanged_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			Refresh();
		}
	}
}
