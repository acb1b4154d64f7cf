/*
 * Provides the general node of the phonebook tree and keeps each node's Parent in step with its
 * parent's Childs collection in both directions. Adding to or removing from Childs reassigns
 * Parent through the collection handler, and assigning Parent moves the node between Childs
 * collections; each path stops calling the other once the two agree. Every change to a Childs
 * collection is reported upward through OnTreeChanged until an override, such as the root's,
 * handles it. Nodes can also be deep-copied, flattened and given path-style ids.
 */
using BraviRo;
using BridaRex.Notification;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace HeliosLibrary.Phonebook.Models
{
    [NotifyPropertyChanged]
    public class TreeNodeBase : ModelBase, ITitle
    {
        private TreeNodeBase _Parent;

        public TreeNodeBase()
        {
            DesignProperties = new ThemePropertiesModel();
            Childs = new ObservableCollectionEx<TreeNodeBase>();
            Childs.CollectionChanged += Childs_CollectionChanged;
        }

        /// <summary>
        /// For example, Childs.Add(n) raises Add here, which sets n.Parent to this. The setter
        /// stores this as the new parent and skips re-adding, because Childs already contains n.
        /// </summary>
        private void Childs_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (TreeNodeBase node in e.NewItems)
                        node.Parent = this;
                    break;
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                    foreach (TreeNodeBase node in e.OldItems)
                        if (node.Parent == this)
                            node.Parent = null;
                    break;
            }
            OnTreeChanged();
        }

        public ObservableCollectionEx<TreeNodeBase> Childs { get; set; }

        public virtual TreeNodeBase CreateCopy()
        {
            // The runtime type needs a public parameterless constructor. The copy starts with no
            // Parent, and adding the copied children to its Childs makes it their parent.
            var node = (TreeNodeBase)Activator.CreateInstance(GetType());
            node.DesignProperties = DesignProperties.CreateCopy();
            if (PhotoBytes != null)
                node.PhotoBytes = (byte[])PhotoBytes.Clone();
            node.Title = Title;
            foreach (var child in Childs)
                node.Childs.Add(child.CreateCopy());
            return node;
        }

        public ThemePropertiesModel DesignProperties { get; set; }

        /// <summary>
        /// Builds a pre-order list with the node itself first, then each child's subtree in Childs
        /// order.
        /// </summary>
        public List<TreeNodeBase> GetAllNodes()
        {
            List<TreeNodeBase> result = new List<TreeNodeBase>();
            result.Add(this);
            foreach (var node in Childs)
                result.AddRange(node.GetAllNodes());
            return result;
        }

        [KeepCopy]
        public virtual byte[] PhotoBytes { get; set; }

        public TreeNodeBase Parent
        {
            get { return _Parent; }
            set
            {
                if (_Parent == value)
                    return;

                // Removing from the old parent runs its Remove handler, which sets Parent to null
                // while this setter is still running. The field is then overwritten with the new
                // value.
                if (_Parent != null)
                    _Parent.Childs.Remove(this);

                _Parent = value;

                if (_Parent != null && !_Parent.Childs.Contains(this))
                    _Parent.Childs.Add(this);
            }
        }

        internal string GenerateId()
        {
            if (_Parent == null)
                return "i";
            // The root yields "i" and each level appends the node's index among its siblings, so
            // the second child of the root's first child gets "i-0-1".
            return _Parent.GenerateId() + "-" + _Parent.Childs.IndexOf(this).ToString();
        }

        internal virtual string GetDisplayName()
        {
            return "Undefined";
        }

        [KeepCopy]
        public virtual string Title { get; set; }

        internal virtual void OnTreeChanged()
        {
            if (Parent != null)
                Parent.OnTreeChanged();
        }
    }
}
