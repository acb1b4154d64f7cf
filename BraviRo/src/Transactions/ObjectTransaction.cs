/*
 * Records which properties of one object are about to change, and can undo those changes or accept
 * them. Only the first PropertyChanging per property name is recorded until Commit or UndoChanges
 * clears the list; undo calls each change's UndoChange in reverse order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System;

namespace BraviRo.Transactions
{
    public class ObjectTransaction : IDisposable
    {
        private List<ObjectTransactionChange> changes = new List<ObjectTransactionChange>();

        public ObjectTransaction(INotifyPropertyChanging sourceObject)
        {
            SourceObject = sourceObject;
            SourceObject.PropertyChanging += new PropertyChangingEventHandler(model_PropertyChanging);
        }

        public INotifyPropertyChanging SourceObject { get; private set; }

        void model_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            // Later changes to an already recorded property add nothing, so undo returns it to its
            // state before the first change.
            if (!changes.Exists(x => x is PropertyTransactionChange && x.PropertyName == e.PropertyName))
            {
                PropertyTransactionChange change = new PropertyTransactionChange(sender as INotifyPropertyChanging, e.PropertyName);
                changes.Add(change);
                IsDirty = true;
            }
        }

        public void Commit()
        {
            changes.Clear();
            IsDirty = false;
        }

        public void UndoChanges()
        {
            // Reverse order undoes the most recently recorded property first.
            foreach (var change in changes.Reverse<ObjectTransactionChange>())
            {
                change.UndoChange();
            }
            changes.Clear();
            IsDirty = false;
        }

        private bool _IsDirty;
        public bool IsDirty
        {
            get { return _IsDirty; }
            private set
            {
                _IsDirty = value;
                // OnChanged fires on every set, even when IsDirty keeps its value.
                if (OnChanged != null)
                    OnChanged(this, EventArgs.Empty);

            }
        }
        public EventHandler OnChanged;

        #region IDisposable Members

        public void Dispose()
        {
            // A new delegate for the same method and target removes the handler added in the
            // constructor.
            SourceObject.PropertyChanging -= new PropertyChangingEventHandler(model_PropertyChanging);
        }

        #endregion
    }
}
