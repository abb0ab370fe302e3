/*
 * Observable collection that also tracks a current position, moved by the MoveCurrent methods and
 * read through CurrentItem.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Draverix.Revisal.UI.Common.Wizard
{
    class MyPagedCollectionView<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Starts at 0 and changes only through the move methods or the CurrentItem setter.
        /// </summary>
        private int currentPosition;

        public MyPagedCollectionView()
            : base()
        { }

        public MyPagedCollectionView(IEnumerable<T> source)
            : base(source)
        { }

        public void AddRange(IEnumerable<T> items)
        {
            // Adds each item separately, so each raises its own change notification.
            foreach (T item in items)
                Add(item);
        }

        public int CurrentPosition
        {
            get
            {
                return currentPosition;
            }
        }

        public T CurrentItem
        {
            get
            {
                return this[currentPosition];
            }
            set
            {
                // Moves the position to the first index of the given item, as IndexOf finds it.
                currentPosition = IndexOf(value);
            }
        }
   
        public void MoveCurrentToNext()
        {
            if (currentPosition < Count)
                currentPosition++;
        }

        public void MoveCurrentToPrevious()
        {
            // Stops at 0, so moving back from the first item keeps the position.
            if (currentPosition > 0)
                currentPosition--;
        }

        public void MoveCurrentToFirst()
        {
            currentPosition = 0;
        }
        
    }
}
