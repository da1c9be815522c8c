/*
 * Pairs a value with a checked flag and raises PropertyChanged on every set, so a bound checkbox
 * list can track which values are selected.
 */
using System.ComponentModel;

namespace RaltaRia.Model
{
    public class CheckedListItem<T>
     : INotifyPropertyChanged
    {
        /// <summary>
        /// The empty delegate lets the setters raise the event without a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        private bool isChecked;
        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; PropertyChanged(this, new PropertyChangedEventArgs("IsChecked")); }
        }

        private T item;
        public T Item
        {
            get { return item; }
            set { item = value; PropertyChanged(this, new PropertyChangedEventArgs("Item")); }
        }

        public CheckedListItem() {}
        /// <summary>
        /// Writes the backing fields directly, so construction raises no change events.
        /// </summary>
        public CheckedListItem(T item, bool isChecked = false)
        {
            this.item = item;
            this.isChecked = isChecked;
        }
    }

}
