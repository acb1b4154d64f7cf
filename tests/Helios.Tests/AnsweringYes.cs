using System;
using System.Windows;
using BraviRo;
using HeliosLibrary.ViewModels;
using Xunit;

namespace Helios.Tests
{
    /// <summary>
    /// Starts the program's view models with the confirmation hook answering Yes, as a user
    /// would, and puts the hook back after each test.
    /// </summary>
    public abstract class AnsweringYes : IDisposable
    {
        readonly Action<UserNotificationArgs> _confirm = UserNotification.ShowConfirmAction;
        protected readonly HeliosVM _vm = TheProgram.Start();

        protected AnsweringYes()
        {
            UserNotification.ShowConfirmAction = args => args.InvokeResult(MessageBoxResult.Yes);
        }

        public void Dispose()
        {
            UserNotification.ShowConfirmAction = _confirm;
        }
    }
}
