/*
 * Event data holding a user-selection dialog's nullable result and any newly selected user.
 */
namespace HeliosLibrary.Models.Popups
{
    using System;

    public class SelectUserWindowArgs : EventArgs
    {
        public bool? DialogResult { get; set; }

        public bool IsNewUserSelected { get; set; }

        public UserModel NewUser { get; set; }
    }
}
