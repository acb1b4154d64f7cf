/*
 * Backs card editing for the user currently selected in UsersVM. A new card is filled in through
 * NewCardModel and added with one command, and an existing card is removed with another after the
 * user confirms.
 */
using HeliosLibrary.Models;
using BraviRo;
using System;
using System.Collections.Generic;
using System.Linq;
using BridaRex.Notification;
using System.Windows;

namespace HeliosLibrary.ViewModels
{
    public class UserCardsVM : ViewModelBase
    {
        private readonly UsersVM UsersVM;
        private HeliosVM Root;

        public UserCardsVM(HeliosVM root, UsersVM usersVM)
        {
            Root = root;
            this.UsersVM = usersVM;
            NewCardModel = new CardModel();
        }

        private RelayCommand _CreateUserCardCommand;
        public RelayCommand CreateUserCardCommand
        {
            get
            {
                // Each command is created on first access and the same instance is reused
                // afterwards.
                if (_CreateUserCardCommand == null)
                    _CreateUserCardCommand = new RelayCommand(
                        param =>
                        {
                            UsersVM.SelectedObject.UserCards.Add(NewCardModel);
                            // The draft is replaced after adding, so later edits do not change the
                            // card that is now in the user's list.
                            NewCardModel = new CardModel();
                        },
                        param =>
                        {
                            // Adding is disabled while the draft card is invalid or the selected
                            // user already has a card with the same Identification.
                            return NewCardModel.IsValid(null) && !UsersVM.SelectedObject.UserCards.Contains(x => x.Identification == NewCardModel.Identification);
                        }
                    );
                return _CreateUserCardCommand;
            }
        }

        [NotifyPropertyChanged]
        public CardModel NewCardModel { get; set; }

        private RelayCommand _DeleteUserCardCommand;
        public RelayCommand DeleteUserCardCommand
        {
            get
            {
                if (_DeleteUserCardCommand == null)
                    _DeleteUserCardCommand = new RelayCommand(
                        param =>
                        {
                            // The card comes from the command parameter. Removal happens only in
                            // the confirmation callback and only for OK or Yes, so any other
                            // answer leaves the list unchanged.
                            CardModel deleteCard = param as CardModel;
                            UserNotification.ShowConfirmAction(new UserNotificationArgs()
                            {
                                Caption = "Confirmation",
                                MessageText = string.Format("Are you sure you want to remove card: {0}?", deleteCard.Identification),
                                OnResult = x =>
                                {
                                    if (x == MessageBoxResult.OK
                                        || x == MessageBoxResult.Yes)
                                        UsersVM.SelectedObject.UserCards.Remove(deleteCard);
                                }
                            });
                        }
                    );
                return _DeleteUserCardCommand;
            }
        }
    }
}
