/*
 * Links each terminal's master theme properties to the design properties of every node in that
 * terminal's phonebook tree, through one shared instance. SetHeliosModel registers every terminal
 * and then follows the model's terminal collection. Masters and per-terminal slave lists are keyed
 * by terminal, while _References maps the watched object, either the empty child collection or the
 * root node, back to its terminal. GetMasterThemeValue reads a value from a master,
 * DistributeMasterThemeValue raises property-changed on each slave, and Reset detaches the
 * handlers and empties all three maps.
 */
using BraviRo;
using HeliosLibrary.Models;
using HeliosLibrary.Phonebook.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Dynamic;

namespace HeliosLibrary.Services {
    public sealed class ThemeManager {
        private Dictionary<TerminalModel, ThemePropertiesModel> _MasterThemes = new Dictionary<TerminalModel, ThemePropertiesModel>();
        private Dictionary<object, TerminalModel> _References = new Dictionary<object, TerminalModel>();
        private Dictionary<TerminalModel, List<ThemePropertiesModel>> _Slaves = new Dictionary<TerminalModel, List<ThemePropertiesModel>>();
        private HeliosModel _HeliosModel;
        private static ThemeManager _Instance;

        static ThemeManager() {
            ThemeManager._Instance = new ThemeManager();
        }

        /// <summary>
        /// Adding the same terminal twice makes Dictionary.Add throw before any handler is
        /// attached. With an empty phonebook the child collection is watched instead; for example,
        /// once one child is added, PhonebookRoot_CollectionChanged swaps that watch for the root
        /// node's TreeChanged and fills the slave list.
        /// </summary>
        internal void AddTerminal(TerminalModel terminal) {
            ThemePropertiesModel designProperties = terminal.Theme.ThemeProperties;
            designProperties.IsMaster = true;
            designProperties.Terminal = terminal;
            this._MasterThemes.Add(terminal, designProperties);
            this._Slaves.Add(terminal, new List<ThemePropertiesModel>());
            if (terminal.PhonebookRoot.Childs.Count == 0) {
                // A collection already in _References had a handler attached earlier, so that
                // handler is removed first to avoid a second subscription.
                if (this._References.ContainsKey(terminal.PhonebookRoot.Childs))
                    this.DetachDeadPhonebook(terminal.PhonebookRoot.Childs);

                this._References[terminal.PhonebookRoot.Childs] = terminal;
                terminal.PhonebookRoot.Childs.CollectionChanged += new NotifyCollectionChangedEventHandler(this.PhonebookRoot_CollectionChanged);
            } else
                this.AddTerminalsTree(terminal);
        }

        private void AddTerminalsTree(TerminalModel terminal) {
            // Slaves are rebuilt before the root is watched, and the first child must be a
            // PhonebookRootModel or the cast below throws.
            this.SetSlaves(terminal);
            PhonebookRootModel phonebookRootModel = (PhonebookRootModel)terminal.PhonebookRoot.Childs[0];
            if (this._References.ContainsKey(phonebookRootModel))
                this.DetachDeadTree(phonebookRootModel);

            this._References[phonebookRootModel] = terminal;
            phonebookRootModel.TreeChanged += new EventHandler(this.Terminal_TreeChanged);
        }

        private void DetachDeadPhonebook(ObservableCollectionEx<PhonebookGroupModel> deadItem) {
            deadItem.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.PhonebookRoot_CollectionChanged);
        }

        private void DetachDeadTree(PhonebookRootModel deadItem) {
            deadItem.TreeChanged -= new EventHandler(this.Terminal_TreeChanged);
        }

        /// <summary>Distirub Master Theme value to a given terminal's Slaves</summary>
        /// <remarks>This will cause the slaves to raise a property chanced for that specific property.
        /// This property will then cause the terminal to re-pull it from the manager.
        /// This will also cause the terminal to re-pull all Inherited values.</remarks>
        /// <param name="terminal">The terminal whose Salves we need to get</param>
        /// <param name="binder">Bidner containing the property name</param>
        public void DistributeMasterThemeValue(TerminalModel terminal, SetMemberBinder binder) {
            if (terminal == null || !this._Slaves.ContainsKey(terminal))
                return;

            // The slave list is copied first, so a SetSlaves rebuild while notifications are
            // raised cannot break the loop.
            foreach (ThemePropertiesModel themePropertiesModel in this._Slaves[terminal].ToArray())
                themePropertiesModel.RaisePropertyChanged(binder);
        }

        ///<summary>Get a master theme value for a given terminal</summary>
        public object GetMasterThemeValue(TerminalModel terminal, GetMemberBinder binder) {
            // A null terminal, or one never added, yields null rather than an exception.
            if (terminal == null || !this._MasterThemes.ContainsKey(terminal))
                return null;

            object result = null;
            this._MasterThemes[terminal].TryGetMember(binder, out result, true);
            return result;
        }

        public static ThemeManager Instance {
            get {
                return ThemeManager._Instance;
            }
        }

        private void PhonebookRoot_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // A sender with no entry in _References is no longer tracked, so only its handler is
            // detached.
            if (!this._References.ContainsKey(sender)) {
                this.DetachDeadPhonebook((ObservableCollectionEx<PhonebookGroupModel>)sender);
            } else {
                TerminalModel terminalModel = this._References[sender];
                // Nothing happens until the collection holds exactly one child; then its handler
                // is dropped and the root's TreeChanged is watched, while the collection's entry
                // stays in _References until removal.
                if (terminalModel.PhonebookRoot.Childs.Count != 1)
                    return;

                terminalModel.PhonebookRoot.Childs.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.PhonebookRoot_CollectionChanged);
                this.AddTerminalsTree(terminalModel);
            }
        }

        private void RemoveRootReference(TerminalModel terminal) {
            // A terminal whose root was never filled may still have its empty-collection reference
            // registered, and that entry is removed below.
            if (terminal.PhonebookRoot == null)
                return;

            // An empty child list gives no root node, so only the collection entry can be removed.
            PhonebookRootModel phonebookRootModel = terminal.PhonebookRoot.Childs.Count == 0 ? null : (PhonebookRootModel)terminal.PhonebookRoot.Childs[0];
            if (phonebookRootModel != null && this._References.ContainsKey(phonebookRootModel)) {
                this._References.Remove(phonebookRootModel);
                phonebookRootModel.TreeChanged -= new EventHandler(this.Terminal_TreeChanged);
            }
            if (!this._References.ContainsKey(terminal.PhonebookRoot.Childs))
                return;

            this._References.Remove(terminal.PhonebookRoot.Childs);
            terminal.PhonebookRoot.Childs.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.PhonebookRoot_CollectionChanged);
        }

        internal void RemoveTerminal(TerminalModel terminal) {
            // A terminal never added is ignored, so removing it is a no-op.
            if (!this._MasterThemes.ContainsKey(terminal))
                return;

            this.RemoveRootReference(terminal);
            this._MasterThemes.Remove(terminal);
            this._Slaves.Remove(terminal);
        }

        public void Reset() {
            // Without an attached model, Reset returns at once and leaves the maps untouched.
            if (this._HeliosModel == null)
                return;

            this._HeliosModel.Terminals.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.Terminals_CollectionChanged);
            foreach (TerminalModel terminal in this._MasterThemes.Keys)
                this.RemoveRootReference(terminal);

            this._HeliosModel = null;
            this._MasterThemes.Clear();
            this._References.Clear();
            this._Slaves.Clear();
        }

        /// <summary>
        /// heliosModel must not be null. When replacing a model, call Reset first, because
        /// terminals already registered make Dictionary.Add in AddTerminal throw.
        /// </summary>
        public void SetHeliosModel(HeliosModel heliosModel) {
            this._HeliosModel = heliosModel;
            foreach (TerminalModel terminal in this._HeliosModel.Terminals)
                this.AddTerminal(terminal);

            this._HeliosModel.Terminals.CollectionChanged += new NotifyCollectionChangedEventHandler(this.Terminals_CollectionChanged);
        }

        private void SetSlaves(TerminalModel terminal) {
            // The list is emptied and refilled from every node of the root's tree on each call,
            // and each node's design properties are pointed at the terminal.
            this._Slaves[terminal].Clear();
            foreach (TreeNodeBase node in terminal.PhonebookRoot.Childs[0].GetAllNodes()) {
                node.DesignProperties.Terminal = terminal;
                this._Slaves[terminal].Add(node.DesignProperties);
            }
        }

        private void Terminal_TreeChanged(object sender, EventArgs e) {
            // An untracked root only loses its handler; a tracked one has its terminal's slave
            // list rebuilt on every tree change.
            if (!this._References.ContainsKey(sender))
                this.DetachDeadTree((PhonebookRootModel)sender);
            else
                this.SetSlaves(this._References[sender]);
        }

        private void Terminals_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // Add, Remove and Reset are handled; Replace and Move change nothing here.
            switch (e.Action) {
                case NotifyCollectionChangedAction.Add:
                foreach (TerminalModel terminal in e.NewItems)
                    this.AddTerminal(terminal);

                    break;
                case NotifyCollectionChangedAction.Remove:
                foreach (TerminalModel terminal in e.OldItems)
                    this.RemoveTerminal(terminal);

                    break;
                case NotifyCollectionChangedAction.Reset:
                // Keys are copied into a list because RemoveTerminal deletes from _MasterThemes
                // during the loop; the terminals are then re-added from the model's current
                // collection.
                foreach (TerminalModel terminal in new List<TerminalModel>(this._MasterThemes.Keys))
                    this.RemoveTerminal(terminal);
                foreach (TerminalModel terminal in this._HeliosModel.Terminals)
                    this.AddTerminal(terminal);

                    break;
            }
        }
    }
}
