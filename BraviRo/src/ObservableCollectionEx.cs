using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace BraviRo
{
    /// <summary>
    /// ObservableCollection with range operations, in-place sorting, links that keep the inverse
    /// collection of a many-to-many relation in step, and change notification of its items. An
    /// item that deletes itself (ModelBase.Delete) leaves the collection.
    /// </summary>
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Raised when an item of the collection raises PropertyChanged; sender is the item.
        /// </summary>
        public event PropertyChangedEventHandler OnItemPropertyChanged;

        private readonly List<Action<T, bool>> _Refs = new List<Action<T, bool>>();

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
            {
                Add(item);
            }
        }

        public void RemoveRange(IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
            {
                Remove(item);
            }
        }

        public void Sort<TKey>(Func<T, TKey> keySelector, bool isDescending = false)
        {
            var sorted = isDescending ? this.OrderByDescending(keySelector).ToList() : this.OrderBy(keySelector).ToList();
            for (int i = 0; i < sorted.Count; i++)
            {
                int oldIndex = IndexOf(sorted[i]);
                if (oldIndex != i)
                {
                    Move(oldIndex, i);
                }
            }
        }

        /// <summary>
        /// Links this collection to the inverse collection of each item: an item added here gets
        /// owner in inverse(item), an item removed here loses it.
        /// </summary>
        public void Ref<TOther>(Func<T, ObservableCollectionEx<TOther>> inverse, TOther owner)
        {
            _Refs.Add((item, added) =>
            {
                var other = inverse(item);
                if (other == null)
                    return;
                if (added && !other.Contains(owner))
                    other.Add(owner);
                else if (!added && other.Contains(owner))
                    other.Remove(owner);
            });
        }

        /// <summary>
        /// Hooks the items already in the collection again; added items are hooked as they come.
        /// </summary>
        public void PrepareOnItemPropertyChanged()
        {
            foreach (var item in this)
            {
                Unhook(item);
                Hook(item);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Hook(item);
            ApplyRefs(item, true);
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            Unhook(item);
            ApplyRefs(item, false);
        }

        protected override void SetItem(int index, T item)
        {
            T old = this[index];
            base.SetItem(index, item);
            Unhook(old);
            ApplyRefs(old, false);
            Hook(item);
            ApplyRefs(item, true);
        }

        protected override void ClearItems()
        {
            var items = this.ToList();
            base.ClearItems();
            foreach (var item in items)
            {
                Unhook(item);
                ApplyRefs(item, false);
            }
        }

        private void ApplyRefs(T item, bool added)
        {
            foreach (var link in _Refs)
            {
                link(item, added);
            }
        }

        private void Hook(T item)
        {
            var notify = item as INotifyPropertyChanged;
            if (notify != null)
                notify.PropertyChanged += Item_PropertyChanged;
            var model = item as ModelBase;
            if (model != null)
                model.OnDelete += Item_OnDelete;
        }

        private void Unhook(T item)
        {
            var notify = item as INotifyPropertyChanged;
            if (notify != null)
                notify.PropertyChanged -= Item_PropertyChanged;
            var model = item as ModelBase;
            if (model != null)
                model.OnDelete -= Item_OnDelete;
        }

        private void Item_OnDelete(object sender, EventArgs e)
        {
            Remove((T)sender);
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (OnItemPropertyChanged != null)
                OnItemPropertyChanged(sender, e);
        }
    }
}
