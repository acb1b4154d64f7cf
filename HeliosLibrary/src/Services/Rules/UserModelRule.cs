/*
 * Enforces the licensed maximum number of users on a HeliosModel. Only the model-wide count is
 * checked. Per-user attach, detach and validation do nothing, so registration here only tracks
 * membership.
 */
using HeliosLibrary.Models;
using System;
using System.Collections.Specialized;

namespace HeliosLibrary.Services.Rules
{
    internal sealed class UserModelRule : BaseRule<UserModel>
    {
        #region Fields
        /// <summary>
        /// Fallback limit used when the "Max users" licence data yields 0.
        /// </summary>
        private const int MaxUsersConst = 9999;
        private int _MaxUsers = MaxUsersConst;
        #endregion
        /// <summary>
        /// Existing users are not registered here. Only later changes to Users reach
        /// Users_CollectionChanged and register or unregister items.
        /// </summary>
        protected override void AttachHeliosModel()
        {
            HeliosModel.MaxUsers = _MaxUsers;
            HeliosModel.Users.CollectionChanged += Users_CollectionChanged;
        }

        protected override void AttachTo(UserModel instance)
        {
        }

        protected override void DetachFrom(UserModel instance)
        {
        }

        protected override void DetachHeliosModel()
        {
            HeliosModel.Users.CollectionChanged -= Users_CollectionChanged;
        }

        /// <summary>
        /// Uses the largest parseable "Max users" value from the licence, falling back to 9999. The
        /// limit is pushed to HeliosModel only once a model is attached.
        /// </summary>
        public override void UpdateLicenseData()
        {
            var maxUsersList = LicenseClientLibrary.LicenseClient.Instance.GetFeatureData("Max users");
            _MaxUsers = GetMaxInt(maxUsersList);
            if (_MaxUsers == 0)
            {
                _MaxUsers = MaxUsersConst;
            }
            if (HeliosModel != null)
            {
                HeliosModel.MaxUsers = _MaxUsers;
            }
        }

        /// <summary>
        /// Move and Replace are ignored. Reset re-registers the collection's current contents.
        /// Every action ends with a recount against the limit.
        /// </summary>
        private void Users_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (UserModel item in e.NewItems)
                    {
                        RegisterInstance(item);
                    }
                    break;
                case NotifyCollectionChangedAction.Move:
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (UserModel item in e.OldItems)
                    {
                        UnregisterInstance(item);
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    break;
                case NotifyCollectionChangedAction.Reset:
                    UnregisterInstances();
                    var list = (BraviRo.ObservableCollectionEx<UserModel>)sender;
                    RegisterInstances(list);
                    break;
            }
            ValidateHeliosModel();
        }
        /// <summary>
        /// Reaching the limit only sets a flag; exceeding it is fatal. With a limit of 9999, 9999
        /// users sets MaxUsersReached, and 10000 users adds "Too many users".
        /// </summary>
        protected override void ValidateHeliosModel()
        {
            bool maxUsersReached = HeliosModel.Users.Count >= _MaxUsers;
            HeliosModel.MaxUsersReached = maxUsersReached;
            bool tooManyUsers = HeliosModel.Users.Count > _MaxUsers;
            SetHeliosModelFatalError("Too many users", tooManyUsers);
        }
        protected override void ValidateInstance(UserModel instance)
        {
        }
    }
}
