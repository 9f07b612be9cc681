/*
 * An ObservableCollection whose whole content is swapped with one Reset event rather than one
 * event per item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace App2.Helpers
{
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Replaces the whole content and notifies the change once.
        /// </summary>
        public void ReplaceRange(IEnumerable<T> collection)
        {
            // Items is the inner list, so clearing and adding through it raise no events of their
            // own.
            Items.Clear();
            foreach (var item in collection)
                Items.Add(item);

            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
