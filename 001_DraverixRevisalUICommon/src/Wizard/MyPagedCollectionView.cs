/*
 * Observable collection with a cursor index over its items, which Wizard uses to track the current
 * step. The position is a plain integer, so inserts and removals do not move it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Draverix.Revisal.UI.Common.Wizard
{
    /// <summary>
    /// ObservableCollection for IControllers
    /// </summary>    
    class MyPagedCollectionView<T> : ObservableCollection<T>
    {
        public MyPagedCollectionView()
        {
        }

        public MyPagedCollectionView(IEnumerable<T> source) : base(source)
        {
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                // Each item raises its own collection change notification.
                Add(item);
            }
        }

        public int CurrentPosition
        {
            get { return currentPosition; }
        }
        public T CurrentItem 
        {
            get { return this[currentPosition]; }
            // An item that is not in the collection sets the position to -1, because IndexOf
            // returns -1.
            set { currentPosition = this.IndexOf(value); }
        }

        public void MoveCurrentToNext()
        {
            if (currentPosition < Count) 
                currentPosition++;
        }

        public void MoveCurrentToPrevious() 
        {
            if (currentPosition > 0)
                currentPosition--;
        }

        public void MoveCurrentToFirst() 
        {
            // Resets to 0 even when the collection is empty.
            currentPosition = 0;
        }

        int currentPosition = 0;
    }
}
