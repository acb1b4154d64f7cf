/*
 * Enforces device-count and per-terminal position limits for the terminals of a HeliosModel.
 * Attaching to the model registers each terminal. For each terminal the rule subscribes to its
 * quick-dial list, its zone collections and its phonebook tree. _References maps each observed
 * object to the terminals that use it, so a single change event recomputes every affected
 * terminal. _NeededPositions holds per-terminal counts for users, zone universal codes and zone
 * universal cards. ValidatePositionCount sums those counts against the terminal licence.
 * UpdateUserCount and the universal-card and universal-code handlers refresh the totals shown on
 * each terminal.
 */
using HeliosLibrary.Models;
using HeliosLibrary.Phonebook.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;

namespace HeliosLibrary.Services.Rules
{
    internal sealed class TerminalModelRule : BaseRule<TerminalModel>
    {
        #region Fields
        /// <summary>
        /// Fallback device limit used when the "Max devices" licence data yields 0.
        /// </summary>
        private const int MaxDevicesConst = 1;

        //Dictionary of positions needed to show this uses, first dictionary key is terminal, second dictionary key:
        //0 = users
        //1 = zone universal codes
        //2 = zone universal cards
        private Dictionary<TerminalModel, Dictionary<int, int>> _NeededPositions = new Dictionary<TerminalModel, Dictionary<int, int>>();
        // Dictionary maximum amount of devices allowed to connect
        private int _MaxDevices = 1;
        #endregion

        #region ROW

        private const int UsersKey = 0;
        private const int ZoneUniversalCodesKey = 1;
        private const int ZoneUniversalCardsKey = 2;
		
        /// <summary>
        /// Keys are the collections or tree roots being observed; values are the terminals that
        /// depend on each one. A shared zone collection therefore maps to several terminals.
        /// </summary>
        private Dictionary<object, List<TerminalModel>> _References = new Dictionary<object, List<TerminalModel>>();
        /// <summary>
        /// Reads the licence limit at once. HeliosModel is still null at this point, so only
        /// _MaxDevices is set.
        /// </summary>
        internal TerminalModelRule()
        {
            UpdateLicenseData();
        }

        private void AddReference(object reference, TerminalModel terminal)
        {
            if (!_References.ContainsKey(reference))
            {
                _References.Add(reference, new List<TerminalModel>());
            }
            _References[reference].Add(terminal);
        }

        protected override void AttachHeliosModel()
        {
            HeliosModel.MaxDevices = _MaxDevices;
            HeliosModel.Terminals.CollectionChanged += Terminals_CollectionChanged;
            RegisterInstances(HeliosModel.Terminals);
        }

        /// <summary>
        /// Seeds keys 0, 1 and 2 with zero before any handler is subscribed, because every handler
        /// and ValidatePositionCount index _NeededPositions[instance] directly. If the phonebook
        /// root has no child yet, the rule watches its Childs collection until one appears;
        /// otherwise it subscribes to the first child's TreeChanged. Counts are not computed here.
        /// They are filled in by Validate or by the first change event.
        /// </summary>
        protected override void AttachTo(TerminalModel instance)
        {
            _NeededPositions.Add(instance, new Dictionary<int, int>());
            for (int i = 0; i < 3; i++)
            {
                _NeededPositions[instance].Add(i, 0);
            }

            AddReference(instance.PhoneBookUsers, instance);
            instance.PhoneBookUsers.CollectionChanged += PhoneBookUsers_CollectionChanged;

            instance.ZoneChanged += Terminal_ZoneChanged;
            instance.ZoneChanging += Terminal_ZoneChanging;
            AttachTerminalsZoneEvents(instance);

            if (instance.PhonebookRoot.Childs.Count == 0)
            {
                AddReference(instance.PhonebookRoot.Childs, instance);
                instance.PhonebookRoot.Childs.CollectionChanged += Tree_CollectionChanged;
            }
            else
            {
                var root = (PhonebookRootModel)instance.PhonebookRoot.Childs[0];
                AddReference(root, instance);
                root.TreeChanged += Tree_TreeChanged;
            }
            return;
        }

        /// <summary>
        /// A terminal with no zone has no zone collections to watch. Terminal_ZoneChanged calls
        /// this again after a new zone is assigned.
        /// </summary>
        private void AttachTerminalsZoneEvents(TerminalModel source)
        {
            if (source.Zone == null)
            {
                return;
            }
            AddReference(source.Zone.Groups, source);
            AddReference(source.Zone.GroupsWhereIncludedInParentZone, source);
            AddReference(source.Zone.UniversalCards, source);
            AddReference(source.Zone.UniversalCodes, source);
            AddReference(source.Zone.Users, source);
            AddReference(source.Zone.UsersWhereIncludedInParentZone, source);
            source.Zone.Groups.CollectionChanged += ZoneUserOrGroup_CollectionChanged; ;
            source.Zone.GroupsWhereIncludedInParentZone.CollectionChanged += ZoneUserOrGroup_CollectionChanged; ;
            source.Zone.UniversalCards.CollectionChanged += ZoneUniversalCards_CollectionChanged; ;
            source.Zone.UniversalCodes.CollectionChanged += ZoneUniversalCodes_CollectionChanged; ;
            source.Zone.Users.CollectionChanged += ZoneUserOrGroup_CollectionChanged; ;
            source.Zone.UsersWhereIncludedInParentZone.CollectionChanged += ZoneUserOrGroup_CollectionChanged; ;
        }

        /// <summary>
        /// Releases the terminal's position entry and unsubscribes its handlers. The phonebook part
        /// runs only when PhonebookRoot is set. Each handler is removed only if its reference entry
        /// was found.
        /// </summary>
        protected override void DetachFrom(TerminalModel instance)
        {
            _NeededPositions.Remove(instance);
            _References.Remove(instance.PhoneBookUsers);
            instance.PhoneBookUsers.CollectionChanged -= PhoneBookUsers_CollectionChanged;
            instance.ZoneChanged -= Terminal_ZoneChanged;
            instance.ZoneChanging -= Terminal_ZoneChanging;
            DetachTerminalsZoneEvents(instance);
            if (instance.PhonebookRoot != null)
            {
                if (RemoveReference(instance.PhonebookRoot.Childs, instance))
                {
                    instance.PhonebookRoot.Childs.CollectionChanged -= Tree_CollectionChanged;
                }
                if (instance.PhonebookRoot.Childs.Count > 0)
                {
                    var root = (PhonebookRootModel)instance.PhonebookRoot.Childs[0];
                    if (RemoveReference(root, instance))
                    {
                        root.TreeChanged -= Tree_TreeChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Unregistering every terminal also detaches each one, provided the rule is enabled.
        /// </summary>
        protected override void DetachHeliosModel()
        {
            HeliosModel.Terminals.CollectionChanged -= Terminals_CollectionChanged;
            UnregisterInstances();
        }

        /// <summary>
        /// Called from ZoneChanging while the old zone is still assigned. Detaching at this point
        /// removes the handlers from the zone being replaced.
        /// </summary>
        private void DetachTerminalsZoneEvents(TerminalModel source)
        {
            if (source.Zone == null)
            {
                return;
            }
            _References.Remove(source.Zone.Groups);
            _References.Remove(source.Zone.GroupsWhereIncludedInParentZone);
            _References.Remove(source.Zone.UniversalCards);
            _References.Remove(source.Zone.UniversalCodes);
            _References.Remove(source.Zone.Users);
            _References.Remove(source.Zone.UsersWhereIncludedInParentZone);
            if (source.Zone != null)
            {
                source.Zone.Groups.CollectionChanged -= ZoneUserOrGroup_CollectionChanged; ;
                source.Zone.GroupsWhereIncludedInParentZone.CollectionChanged -= ZoneUserOrGroup_CollectionChanged; ;
                source.Zone.UniversalCards.CollectionChanged -= ZoneUniversalCards_CollectionChanged; ;
                source.Zone.UniversalCodes.CollectionChanged -= ZoneUniversalCodes_CollectionChanged; ;
                source.Zone.Users.CollectionChanged -= ZoneUserOrGroup_CollectionChanged; ;
                source.Zone.UsersWhereIncludedInParentZone.CollectionChanged -= ZoneUserOrGroup_CollectionChanged; ;
            }
        }

        /// <summary>
        /// Returns an empty list for unknown senders, so handlers can loop over the result without
        /// checking for null.
        /// </summary>
        private List<TerminalModel> GetReferencedTerminals(object reference)
        {
            if (!_References.ContainsKey(reference))
            {
                return new List<TerminalModel>();
            }
            return _References[reference];
        }

        private void PhoneBookUsers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateUserCount(GetReferencedTerminals(sender));
        }

        private bool RemoveReference(object reference, TerminalModel terminal)
        {
            if (_References.ContainsKey(reference))
            {
                _References[reference].Remove(terminal);
                return true;
            }
            return false;
        }

        private void Terminal_ZoneChanged(object sender, EventArgs e)
        {
            AttachTerminalsZoneEvents((TerminalModel)sender);
        }

        private void Terminal_ZoneChanging(object sender, EventArgs e)
        {
            DetachTerminalsZoneEvents((TerminalModel)sender);
        }

        /// <summary>
        /// Move and Replace leave registrations unchanged. Reset drops all registrations and
        /// re-registers the collection's current contents. Every action ends with a recount of
        /// devices against the limit.
        /// </summary>
        private void Terminals_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (TerminalModel item in e.NewItems)
                    {
                        RegisterInstance(item);
                    }
                    break;
                case NotifyCollectionChangedAction.Move:
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (TerminalModel item in e.OldItems)
                    {
                        UnregisterInstance(item);
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    break;
                case NotifyCollectionChangedAction.Reset:
                    UnregisterInstances();
                    var list = (BraviRo.ObservableCollectionEx<TerminalModel>)sender;
                    RegisterInstances(list);
                    break;
            }
            ValidateHeliosModel();
        }

        /// <summary>
        /// Runs only until the phonebook root gets exactly one child. It then stops watching Childs
        /// and switches the first referenced terminal to that child's TreeChanged event.
        /// </summary>
        private void Tree_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var terminal = GetReferencedTerminals(sender).FirstOrDefault();
            if (terminal != null && terminal.PhonebookRoot.Childs.Count == 1)
            {
                terminal.PhonebookRoot.Childs.CollectionChanged -= Tree_CollectionChanged;
                var root = (PhonebookRootModel)terminal.PhonebookRoot.Childs[0];
                AddReference(root, terminal);
                root.TreeChanged += Tree_TreeChanged;
            }
        }

        private void Tree_TreeChanged(object sender, EventArgs e)
        {
            UpdateUserCount(GetReferencedTerminals(sender));
        }

        /// <summary>
        /// Uses the largest parseable "Max devices" value from the licence, or 1 when that yields
        /// 0. The limit is pushed to HeliosModel only once a model is attached.
        /// </summary>
        public override void UpdateLicenseData()
        {
            var maxDevicesList = LicenseClientLibrary.LicenseClient.Instance.GetFeatureData("Max devices");
            _MaxDevices = GetMaxInt(maxDevicesList);
            if (_MaxDevices == 0)
            {
                _MaxDevices = MaxDevicesConst;
            }
            if (HeliosModel != null)
            {
                HeliosModel.MaxDevices = _MaxDevices;
            }
        }

        /// <summary>
        /// For each terminal, the user list is built from the zone's users, then quick-dial users
        /// not already in it, then users contained in the phonebook tree. Deputies of quick-dial
        /// users that were added are collected separately. Card and code totals start from the
        /// stored zone universal counts. Only the user count is written back to _NeededPositions,
        /// and ValidatePositionCount then checks the licence.
        /// </summary>
        private void UpdateUserCount(List<TerminalModel> instances)
        {
            int count;
            int cardCount;
            int codeCount;
            List<UserModel> position;
            List<UserModel> positionsInUsers;
            List<UserModel> usersInZone;
            foreach (var instance in instances)
            {
                usersInZone = new List<UserModel>();
                if (instance.Zone != null)
                {
                    foreach (var userWrapper in instance.Zone.GetAllUsers())
                    {
                        if (!usersInZone.Contains(userWrapper.Model))
                        {
                            usersInZone.Add(userWrapper.Model);
                        }
                    }
                }

                position = new List<UserModel>();
                List<UserModel> deputies = new List<UserModel>();
                foreach (var quickDial in instance.PhoneBookUsers)
                {
                    // A quick-dial user already found in the zone is counted in position only. Its
                    // deputy is not gathered here.
                    if (!usersInZone.Contains(quickDial.User) || position.Contains(quickDial.User))
                    {
                        //within zone positions will be merged outside quickdial
                        usersInZone.Add(quickDial.User);
                        if (quickDial.User.Deputy != null && !position.Contains(quickDial.User.Deputy) && !deputies.Contains(quickDial.User.Deputy))
                        {
                            deputies.Add(quickDial.User.Deputy);
                        }
                    }
                    position.Add(quickDial.User);
                }
				
                // TotalQuickDial counts every quick-dial entry, including repeats. The second
                // total also adds the distinct gathered deputies.
                instance.TotalQuickDial = position.Count;
                instance.TotalQuickDialIncludingDeputy = position.Count + deputies.Count;
                if (instance.PhonebookRoot.Childs.Count > 0)
                {
                    foreach (var item in ((PhonebookRootModel)instance.PhonebookRoot.Childs[0]).GetContainedUsers())
                    {
                        if (!usersInZone.Contains(item))
                        {
                            usersInZone.Add(item);
                        }
                    }
                }
                count = usersInZone.Count; //count position for users
                cardCount = _NeededPositions[instance][2]; //start with zone universal cards
                codeCount = _NeededPositions[instance][1]; //add positions needed for codes
                positionsInUsers = new List<UserModel>(deputies);

                // Each user takes one position, plus one for every card beyond the first. A deputy
                // takes a position once, and only if it is not in the list and was not already
                // gathered from quick dial. Example: zone users A (2 cards, PersonalCode set) and
                // B (no cards), plus quick-dial C (1 card) whose deputy D is found nowhere else.
                // With 3 universal cards this gives count 3+1=4, cardCount 3+2+1=6 and codeCount
                // 0+1=1, and D adds nothing because it is already in positionsInUsers.
                foreach (var user in usersInZone)
                {
                    if (user.UserCards.Count > 1)
                    {
                        count += user.UserCards.Count - 1;
                    }
                    cardCount += user.UserCards.Count;
                    if (!string.IsNullOrEmpty(user.PersonalCode))
                    {
                        codeCount++;
                    }
                    if (!string.IsNullOrEmpty(user.PersonalCode2))
                    {
                        codeCount++;
                    }
                    if (user.Deputy != null && !usersInZone.Contains(user.Deputy) && !positionsInUsers.Contains(user.Deputy))
                    {
                        positionsInUsers.Add(user.Deputy); //deputy exists, but isn't a member in the collections this terminal holds
                        count++;
                    }
                }


                _NeededPositions[instance][UsersKey] = count;

                instance.TotalUsers = count;
                instance.TotalCards = cardCount;
                instance.TotalCodes = codeCount;
            }
            ValidatePositionCount(instances);
        }

        /// <summary>
        /// Reaching the limit only sets a flag; exceeding it is fatal. With a limit of 1, one
        /// terminal sets MaxDevicesReached, and a second adds "Too many devices" to the model and
        /// to every registered terminal.
        /// </summary>
        protected override void ValidateHeliosModel()
        {
            bool maxDevicesReached = HeliosModel.Terminals.Count >= _MaxDevices;
            HeliosModel.MaxDevicesReached = maxDevicesReached;
            bool tooManyDevices = HeliosModel.Terminals.Count > _MaxDevices;
            SetHeliosModelFatalError("Too many devices", tooManyDevices);
            foreach (var terminal in GetRegisteredInstances())
            {
                SetInstanceFatalError(terminal, "Too many devices", tooManyDevices);
            }
        }

        /// <summary>
        /// Stores the zone's universal card and code counts under keys 2 and 1 before recounting,
        /// because UpdateUserCount starts its totals from them.
        /// </summary>
        protected override void ValidateInstance(TerminalModel instance)
        {
            if (instance.Zone != null)
            {
                this._NeededPositions[instance][2] = instance.Zone.UniversalCards.Count;
                this._NeededPositions[instance][1] = instance.Zone.UniversalCodes.Count;
            }

            UpdateUserCount(new List<TerminalModel>(new TerminalModel[] { instance }));
        }

        /// <summary>
        /// Sums users, universal codes and universal cards against the licence. For example, 4 + 2
        /// + 6 = 12 positions against a licence of 10 sets "Not enough positions in device". When
        /// the sum falls back to 10 or fewer, the error is cleared.
        /// </summary>
        private void ValidatePositionCount(List<TerminalModel> instances)
        {
            foreach (var instance in instances)
            {
                int count = 0;
                foreach (var needed in _NeededPositions[instance].Values)
                {
                    count += needed;
                }

                var errorState = count > instance.Licence.NumberOfUsers;
                SetInstanceError(instance, "Not enough positions in device", errorState);
                instance.TotalPositions = count;
            }
        }

        /// <summary>
        /// Adjusts TotalCards by the change in universal cards, so that per-user cards counted
        /// earlier are kept. Example: TotalCards 6, stored count 3, new count 5 gives 8. A zero
        /// total is treated as not yet computed and is set to the new count.
        /// </summary>
        private void ZoneUniversalCards_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var instances = GetReferencedTerminals(sender);
            foreach (var instance in instances)
            {
                var newCount = ((BraviRo.ObservableCollectionEx<CardModel>)sender).Count;
                if (instance.TotalCards != 0)
                {
                    instance.TotalCards += newCount - _NeededPositions[instance][2];
                }
                else
                {
                    instance.TotalCards = newCount;
                }
                _NeededPositions[instance][2] = newCount;
            }
            ValidatePositionCount(instances);
        }

        /// <summary>
        /// Same delta update as for cards, applied to TotalCodes with the universal code count
        /// under key 1.
        /// </summary>
        private void ZoneUniversalCodes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var instances = GetReferencedTerminals(sender);
            foreach (var instance in instances)
            {
                var newCount = ((ObservableCollection<string>)sender).Count;
                if (instance.TotalCodes != 0)
                {
                    instance.TotalCodes += newCount - _NeededPositions[instance][1];
                }
                else
                {
                    instance.TotalCodes = newCount;
                }
                _NeededPositions[instance][1] = newCount;
            }
            ValidatePositionCount(instances);
        }

        /// <summary>
        /// A change to any zone user or group list can change membership, so the user count is
        /// rebuilt in full for every terminal that shares the sender.
        /// </summary>
        private void ZoneUserOrGroup_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateUserCount(GetReferencedTerminals(sender));
        }

        #endregion
    }
}
