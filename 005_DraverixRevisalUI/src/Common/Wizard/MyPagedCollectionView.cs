/*
 * Observable collection that also keeps a current position, which the step methods move and
 * CurrentItem reads. AddRange adds items one at a time through the base Add, so each added item
 * raises its own change notification. No bulk notification is raised.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Draverix.Revisal.UI.Common.Wizard
{
    internal partial class MyPagedCollectionView<T> : ObservableCollection<T>
    {
        public MyPagedCollectionView()
            : base()
        {
        }

        public MyPagedCollectionView(IEnumerable<T> source)
            : base(source)
        {
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                base.Add(item);
            }
        }
       
        public int CurrentPosition
        {
            get
            {
                return this.currentPosition;
            }
        }

        public T CurrentItem
        {
            get
            {
                return base[this.currentPosition];
            }
            set
            {
                // IndexOf returns -1 for an item that is not in the collection, and that -1
                // becomes the stored position.
                this.currentPosition = base.IndexOf(value);
            }
        }

        public void MoveCurrentToNext()
        {
            if (this.currentPosition < this.Count)
            {
                this.currentPosition++;
            }
        }

        public void MoveCurrentToPrevious()
        {
            // Stops at zero, so repeated calls at the first item leave the position at 0.
            if (this.currentPosition > 0)
            {
                this.currentPosition--;
            }
        }

        public void MoveCurrentToFirst()
        {
            this.currentPosition = 0;
        }
    }
}
