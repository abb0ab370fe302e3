/*
 * Observable list that also keeps one cursor, currentPosition. The Move methods step that cursor,
 * CurrentItem reads or sets it through an item lookup, and AddRange appends items one at a time.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Draverix.Revisal.UI.Common.Wizard {
    internal partial class MyPagedCollectionView<T> : ObservableCollection<T> {
        public MyPagedCollectionView() {
        }

        public MyPagedCollectionView(IEnumerable<T> source) : base(source) {
        }

        /// <summary>
        /// Each item goes through Add, so one change notification is raised per item.
        /// </summary>
        public void AddRange(IEnumerable<T> items) {
            foreach (T current in items) {
                Add(current);
            }
        }

        public int CurrentPosition {
            get {
                return currentPosition;
            }
        }
        public T CurrentItem {
            get {
                return this[currentPosition];
            }
            set {
                // IndexOf gives -1 for an item that is not in the list.
                currentPosition = IndexOf(value);
            }
        }

        public void MoveCurrentToNext() {
            if (currentPosition < Count) currentPosition++;
        }

        public void MoveCurrentToPrevious() {
            if (currentPosition > 0) currentPosition--;
        }

        public void MoveCurrentToFirst() {
            currentPosition = 0;
        }
    }
}
