/*
 * Lets code request user dialogs without depending on a UI: the application assigns the
 * Show...Action delegates, and each Show method hands its arguments to the matching delegate. When
 * a delegate is unset, errors, warnings, messages and save prompts are dropped silently, while
 * ShowConfirm answers Yes on the user's behalf so confirmed work still goes ahead.
 */
using System;
using System.Windows;
using System.Linq.Expressions;


namespace BraviRo
{
    public static class UserNotification
    {
        /// <summary>
        /// The answers of the save prompt as its handler passes them to resultAction.
        /// </summary>
        public enum SaveConfirmEnum
        {
            No = -1,
            Cancel = 0,
            Yes = 1,
            SaveAs = 2
        }

        public static Action<UserNotificationArgs> ShowErrorAction;
        public static Action<UserNotificationArgs> ShowWarningsAction;
        public static Action<UserNotificationArgs> ShowMessageAction;
        public static Action<UserNotificationArgs> ShowConfirmAction;
        /// <summary>
        /// Receives the caller's callback, which takes the answer as an int matching
        /// SaveConfirmEnum.
        /// </summary>
        public static Action<Action<int>> ShowSaveConfirmAction;

        public static void ShowSaveConfirm(Action<int> resultAction)
        {
            // With no handler resultAction is never called, so the caller gets no answer at all.
            if (ShowSaveConfirmAction != null)
            {
                ShowSaveConfirmAction(resultAction);
            }
        }

        public static void ShowConfirm(UserNotificationArgs args)
        {
            if (ShowConfirmAction!= null)
            {
                ShowConfirmAction(args);
            }
            else
            {
                // Default answer Yes, delivered synchronously through args.OnResult.
                args.InvokeResult(MessageBoxResult.Yes);
            }
        }

        public static void ShowError(UserNotificationArgs args)
        {
            if (ShowErrorAction != null)
            {
                ShowErrorAction(args);
            }
        }
        
        public static void ShowWarnings(UserNotificationArgs args)
        {
            if (ShowWarningsAction != null)
            {
                ShowWarningsAction(args);
            }
        }

        public static void ShowMessage(UserNotificationArgs args)
        {
            if (ShowMessageAction != null)
            {
                ShowMessageAction(args);
            }
        }
    }
}
