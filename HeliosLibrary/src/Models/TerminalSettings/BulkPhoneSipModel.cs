/*
 * Keeps one editable set of SIP settings, split into user, client, proxy, registrar and misc
 * sections, for a list of phone targets. Targets are added through Import, which calls MergeValues
 * so that each section merges the matching section of every target. Edits reach the targets in two
 * ways: assigning a non-null section copies it into every current target, and CopyData pushes the
 * non-null sections into given models. Remove drops a target and merges the remaining ones again.
 * The section properties and the target list are the shared state that all of these methods read.
 */
using BridaRex.Notification;
using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkPhoneSipModel : BaseTerminalSettingsModel
    {
        #region CONSTRUCTORS
        public BulkPhoneSipModel()
        {
            // Each section is assigned through its property setter, so it is given the Terminal
            // value the base model holds at this point. No copy happens here because field
            // initializers run before the constructor body, which means the target list is still
            // empty.
            this.User = new BulkPhoneSipUserModel() { Terminal = this.Terminal };
            this.Client = new BulkPhoneSipClientModel() { Terminal = this.Terminal };
            this.Proxy = new BulkPhoneSipProxyModel() { Terminal = this.Terminal };
            this.Registrar = new BulkPhoneSipRegistrarModel() { Terminal = this.Terminal };
            this.Misc = new BulkPhoneSipMiscModel() { Terminal = this.Terminal };
        }
        #endregion
        #region FIELDS
        /// <summary>
        /// These are the phone models the bulk settings apply to. MergeValues can replace this list
        /// with the list it is given instead of a copy, so the list may be shared with the caller.
        /// </summary>
        private List<PhoneSipModel> _Targets = new List<PhoneSipModel>();
        private BulkPhoneSipUserModel _User;
        private BulkPhoneSipClientModel _Client;
        private BulkPhoneSipProxyModel _Proxy;
        private BulkPhoneSipRegistrarModel _Registrar;
        private BulkPhoneSipMiscModel _Misc;
        #endregion
        #region PROPS
        [Notify]
        public BulkPhoneSipUserModel User
        {
            get { return this._User; }
            set
            {
                this._User = value;
                // A null section is stored but not copied into the targets. A non-null section
                // overwrites that section in every current target, so swapping in a new section
                // model applies it to all targets at once.
                if (value != null)
                {
                    foreach (PhoneSipModel item in this._Targets)
                    {
                        this.User.CopyData(item.User);
                    }
                }
            }
        }
        [Notify]
        public BulkPhoneSipClientModel Client
        {
            get { return this._Client; }
            set
            {
                this._Client = value;
                if (value != null)
                {
                    foreach (PhoneSipModel item in this._Targets)
                    {
                        this.Client.CopyData(item.Client);
                    }
                }
            }
        }
        [Notify]
        public BulkPhoneSipProxyModel Proxy
        {
            get { return this._Proxy; }
            set
            {
                this._Proxy = value;
                if (value != null)
                {
                    foreach (PhoneSipModel item in this._Targets)
                    {
                        this.Proxy.CopyData(item.Proxy);
                    }
                }
            }
        }
        [Notify]
        public BulkPhoneSipRegistrarModel Registrar
        {
            get { return this._Registrar; }
            set
            {
                this._Registrar = value;
                if (value != null)
                {
                    foreach (PhoneSipModel item in this._Targets)
                    {
                        this.Registrar.CopyData(item.Registrar);
                    }
                }
            }
        }
        [Notify]
        public BulkPhoneSipMiscModel Misc
        {
            get { return this._Misc; }
            set
            {
                this._Misc = value;
                if (value != null)
                {
                    foreach (PhoneSipModel item in this._Targets)
                    {
                        this.Misc.CopyData(item.Misc);
                    }
                }
            }
        }
        #endregion
        public void CopyData(IEnumerable<PhoneSipModel> targets)
        {
            foreach (PhoneSipModel item in targets)
            {
                this.CopyData(item);
            }
        }
        /// <summary>
        /// Only non-null sections are copied into the target. With Client set to null, for example,
        /// the target's Client section keeps its own values.
        /// </summary>
        public void CopyData(PhoneSipModel target)
        {
            if (this.User != null)
                this.User.CopyData(target.User);
            if (this.Client != null)
                this.Client.CopyData(target.Client);
            if (this.Proxy != null)
                this.Proxy.CopyData(target.Proxy);
            if (this.Registrar != null)
                this.Registrar.CopyData(target.Registrar);
            if (this.Misc != null)
                this.Misc.CopyData(target.Misc);
        }
        public void Import(PhoneSipModel import)
        {
            this.Import(new List<PhoneSipModel>() { import });
        }
        /// <summary>
        /// A null or empty list changes nothing. Otherwise the new models are appended and all
        /// targets are merged again, so the section values reflect both the old targets and the new
        /// ones.
        /// </summary>
        public void Import(List<PhoneSipModel> import)
        {
            if (import == null || import.Count == 0)
            {
                return;
            }

            this._Targets.AddRange(import);

            this.MergeValues(this._Targets);
        }
        public void MergeValues(List<PhoneSipModel> collection)
        {
            // The early return leaves both the target list and the section values as they were.
            // When Remove takes out the last target, the sections therefore keep the values from
            // the last merge.
            if (collection == null || collection.Count == 0)
            {
                return;
            }

            // After Import, this assigns the list back to itself. When a caller passes its own
            // list, later Import and Remove calls change that same list.
            this._Targets = collection;

            List<PhoneSipUserModel> userCollection = new List<PhoneSipUserModel>();
            foreach (PhoneSipModel item in collection) { userCollection.Add(item.User); }

            // The sections are merged in the order user, client, proxy, registrar, misc. Each
            // section gets one entry per target, in the same order as the collection.
            this.User.MergeValues(userCollection);

            List<PhoneSipClientModel> clientCollection = new List<PhoneSipClientModel>();
            foreach (PhoneSipModel item in collection) { clientCollection.Add(item.Client); }

            this.Client.MergeValues(clientCollection);

            List<PhoneSipProxyModel> proxyCollection = new List<PhoneSipProxyModel>();
            foreach (PhoneSipModel item in collection) { proxyCollection.Add(item.Proxy); }

            this.Proxy.MergeValues(proxyCollection);

            List<PhoneSipRegistrarModel> registrarCollection = new List<PhoneSipRegistrarModel>();
            foreach (PhoneSipModel item in collection) { registrarCollection.Add(item.Registrar); }

            this.Registrar.MergeValues(registrarCollection);

            List<PhoneSipMiscModel> miscCollection = new List<PhoneSipMiscModel>();
            foreach (PhoneSipModel item in collection) { miscCollection.Add(item.Misc); }

            this.Misc.MergeValues(miscCollection);
        }
        /// <summary>
        /// Drops the terminal from the targets and remerges the remaining targets.
        /// </summary>
        public void Remove(PhoneSipModel instance)
        {
            // List.Remove deletes only the first entry equal to the instance. If the instance is
            // not in the list, nothing is removed, but the remaining targets are still merged
            // again.
            this._Targets.Remove(instance);
            this.MergeValues(this._Targets);
        }
    }
}
