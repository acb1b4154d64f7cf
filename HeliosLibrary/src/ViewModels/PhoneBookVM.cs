/*
 * Lets the user pick who sits at a numbered phone book position of the selected terminal. It keeps
 * that terminal's PhoneBookUsers list in step with the PhoneBookItems wrappers shown on screen. A
 * command stores the chosen position in Position, asks for a user through a dialog and passes the
 * result to SetQuickDialUser, which reads that Position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaRex;
using BraviRo;
using System.Linq.Expressions;
using PostSharp.Aspects;
using PostSharp.Reflection;
using BridaRex.Notification;
using HeliosLibrary.Models;
using System.Windows;
using HeliosLibrary.Models.Popups;

namespace HeliosLibrary.ViewModels
{
    public class PhoneBookVM : ViewModelBase
    {
        public static Action<int, UserModel> ShowAddQuickDialUserWindow;
        private readonly HeliosVM Root;

        public PhoneBookVM(HeliosVM root)
        {
            Root = root;
        }
        #region Properties

        [Notify]
        public int Position { get; set; }
        
        #endregion

        #region UI Logic
        private RelayCommand _StartChangeUserOnPosition;
        public RelayCommand StartChangeUserOnPosition
        {
            get
            {
                // The command is created on first read and reused afterwards.
                return _StartChangeUserOnPosition ?? (_StartChangeUserOnPosition = new RelayCommand(param =>
                {
                    // Must be set before SetQuickDialUser runs, because that method finds both the
                    // old entry and the wrapper by Position.
                    Position = (int)param;
                    SelectUserWindowArgs res = HeliosVM.ShowSelectNewUserWindow("Phonebook position: "+ Position);
                    // DialogResult is a nullable bool; only true changes the book, while null or
                    // false leave it untouched.
                    if (res.DialogResult != null)
                    {
                        if ((bool)res.DialogResult)
                        {
                            SetQuickDialUser(res.NewUser);
                        }
                    }
                }));
            }
        }

        #endregion
        
        private void SetQuickDialUser(UserModel user)
        {
            // Any entry already at this position is removed before a new one is added, so choosing
            // a null user empties the slot.
            PhoneBookUserModel prev = Root.TerminalsVM.SelectedObject.PhoneBookUsers.FirstOrDefault(x => x.BookPosition == Position);
            if (prev != null)
            {
                Root.TerminalsVM.SelectedObject.PhoneBookUsers.Remove(prev);
            }
            WrapperPhoneBookModel ui = Root.TerminalsVM.PhoneBookItems.FirstOrDefault(x => x.Position == Position);
            if (user != null)
            {
                ui.PhoneBookUser = new PhoneBookUserModel { BookPosition = Position, User = user };
                PhoneBookUserModel same = Root.TerminalsVM.SelectedObject.PhoneBookUsers.FirstOrDefault(x => x.BookPosition == Position && x.User == user);
                if (same == null)
                {
                    Root.TerminalsVM.SelectedObject.PhoneBookUsers.Add(ui.PhoneBookUser);
                }
            }
            else
            {
                ui.PhoneBookUser = null;
            }
        }
        public void SetUsersToPhoneBookItems()
        {
            TerminalModel selected = Root.TerminalsVM.SelectedObject;
            // Every wrapper is cleared first, so positions the selected terminal does not use show
            // nothing.
            foreach (WrapperPhoneBookModel item in Root.TerminalsVM.PhoneBookItems)
            {
                item.PhoneBookUser = null;
            }
            if (selected != null)
            {
                foreach (PhoneBookUserModel item in selected.PhoneBookUsers)
                {
                    // BookPosition is 1-based: position 1 fills PhoneBookItems[0].
                    Root.TerminalsVM.PhoneBookItems[item.BookPosition - 1].PhoneBookUser = item;
                }
            }
        }
    }
}
