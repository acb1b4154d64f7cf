/*
 * Shows a status message that clears itself after a timeout. Static ShowProgress stores the
 * timeout and calls a static action that each constructor binds to its own instance. A ProgressVM
 * must therefore exist before ShowProgress is called, and the most recently constructed one
 * receives the messages.
 */
using System;
using System.Threading.Tasks;
using BraviRo; 
using BridaRex.Notification;

namespace HeliosLibrary.ViewModels
{
    public class ProgressVM : ViewModelBase
    {
        static Action<string> MessageAction;
        Task Timer;
        static int ProgressTimeout = 5000;

        public ProgressVM()
        {
            MessageAction = new Action<string>((message) =>
                {
                    Message = message;
                    ShowMessage = true;
                    if (Timer != null)
                        try { Timer.Dispose(); }
                        catch (Exception) { }
                    // Sleeps for the timeout and then clears the message, so ShowProgress("Saved",
                    // 2000) hides it after about two seconds.
                    Timer = new Task(() => { System.Threading.Thread.Sleep(ProgressTimeout); Message = null; ShowMessage = false; });
                    try
                    {
                        if (Timer.Status != TaskStatus.Running)
                            Timer.Start();
                    }
                    catch (Exception) { }
                });
        }

        [Notify]
        public string Message { get; set; }

        [Notify]
        public bool ShowMessage { get; set; }

        #region statics

        public static void ShowProgress(string message, int timeout = 5000)
        {
            ProgressTimeout = timeout;
            MessageAction(message);
        }

        #endregion

    }
}
