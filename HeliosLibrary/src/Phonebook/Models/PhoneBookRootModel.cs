/*
 * Acts as the top node of a phonebook tree. It gathers the users held anywhere below it, and it
 * turns change notices that bubble up from child nodes into its TreeChanged event.
 */
using BridaRex.Notification;
using HeliosLibrary.Models;
using System;
using System.Collections.Generic;

namespace HeliosLibrary.Phonebook.Models
{
    [NotifyPropertyChanged]
    public class PhonebookRootModel : PhonebookGroupModel
    {
        internal event EventHandler TreeChanged;

        internal override string GetDisplayName()
        {
            return "Root";
        }

        internal List<UserModel> GetContainedUsers()
        {
            List<UserModel> users = new List<UserModel>();
            GetContainedUsers(this, users);
            return users;
        }

        /// <summary>
        /// This is a depth-first walk. A user node adds its User and its own children are not
        /// visited, while any other node descends into all of its children. A user referenced by
        /// two nodes is listed twice.
        /// </summary>
        private void GetContainedUsers(TreeNodeBase node, List<UserModel> list)
        {
            if (node is PhonebookUserModel)
                list.Add(((PhonebookUserModel)node).User);
            else
                foreach (var child in node.Childs)
                    GetContainedUsers(child, list);
        } 

        /// <summary>
        /// Does not pass the notice further up as the base version would, and raises TreeChanged
        /// with the root as sender.
        /// </summary>
        internal override void OnTreeChanged()
        {
            if (TreeChanged != null)
                TreeChanged(this, EventArgs.Empty);
        }
    }
}
