/*
 * Carries the text, caption, buttons and icon of one user notification, plus the callback that
 * receives the user's answer.
 */
using System;
using System.Windows;

namespace BraviRo
{
    public class UserNotificationArgs: EventArgs
    {
        /// <summary>
        /// Defaults to a single OK button and the Hand icon, which is the same MessageBoxImage
        /// value as Error and Stop.
        /// </summary>
        public UserNotificationArgs()
        {
            MessageBoxButtons = MessageBoxButton.OK;
            MessageBoxImage = MessageBoxImage.Hand;
        }

        public string NoficationType { get; set; }
        public string MessageText { get; set; }
        public string Caption { get; set; }
        public MessageBoxButton MessageBoxButtons { get; set; }
        public MessageBoxImage MessageBoxImage { get; set; }
        public Action<MessageBoxResult> OnResult { get; set; }

        /// <summary>
        /// Does nothing when OnResult is unset.
        /// </summary>
        public void InvokeResult(MessageBoxResult result)
        {
            if (OnResult != null)
            {
                OnResult(result);
            }
        }
    }
}
