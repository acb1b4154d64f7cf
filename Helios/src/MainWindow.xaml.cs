/*
 * Connects the library's static hooks to this WPF window, so view-model code can ask for dialogs,
 * message boxes, file pickers, logging and error reports without referring to any window. The
 * constructor sets those hooks, builds the XAML, and then calls HeliosVM.LoadData, which stores
 * the view model as an application resource and makes it LayoutRoot's DataContext. The closing and
 * loaded handlers later read the view model back from that DataContext. The window also runs a
 * busy indicator that collects key presses into a code and writes it into a chosen text box. It
 * also handles dragging, maximizing by double-click, and resetting indeterminate checkboxes.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.IO;
using BraviRo;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using HeliosLibrary;
using HeliosLibrary.ViewModels;
using Helios.Popups;
using HeliosLibrary.Phonebook.ViewModels;
using HeliosLibrary.Models.Popups;
using HeliosLibrary.Phonebook.Models;
using CNInteractionLibrary;

namespace Helios
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Keys typed while the indicator is busy, collected as text; ShowIndicator and
        /// HideIndicator reset it to empty.
        /// </summary>
        String ActualIndicatorCode;
        /// <summary>
        /// Text box that receives the collected code when Return is pressed; it is null while the
        /// indicator is hidden.
        /// </summary>
        TextBox indicatorTextBox;

        public MainWindow()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                App.CreateStaticResourcesForDesigner(this);
            }

            // Log entries are written to the console with a time stamp and then passed to LogVM.
            // Unlike the error hook below, this hook does not switch to the UI thread.
            LogUtils.LogAction = x =>
            {
                var message = x.Message;

                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.ffff") + "\tLog: " + message);
                LogVM.AddLog(x);
            };
            // The message box is owned by this window, so it is shown through Dispatcher.Invoke on
            // the window's thread. Invoke blocks the reporting thread until the user closes the
            // box.
            LogUtils.ErrorAction = x =>
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    var sb = new StringBuilder();
                    var ex = x.Exception;
                    var now = DateTime.Now;
                    sb.AppendLine("The error time: " + now.ToShortDateString() + " " + now.ToShortTimeString());
                    // Walks the InnerException chain, so each nested exception gets its own
                    // "Exception:" line after the error time.
                    while (ex != null)
                    {
                        sb.AppendLine("Exception: " + ex.ToString());
                        ex = ex.InnerException;
                    }

                    MessageBox.Show(this, x.Message + ".\n" + sb.ToString());
                }));
            };
            

            // LayoutRoot and the other named elements exist only after InitializeComponent, so
            // LoadData must not run before this call.
            InitializeComponent();

            // The resource is replaced before DataContext is set, so XAML bindings that look up
            // "HeliosVMDataSource" and LayoutRoot's bindings see the same instance.
            HeliosVM.LoadData = (x) =>
            {
                Helios.App.Current.Resources["HeliosVMDataSource"] = x;
                LayoutRoot.DataContext = Helios.App.Current.Resources["HeliosVMDataSource"];
            };

            initFileDialogsActions();
            initNotificationActions();

            // Every dialog factory below sets Owner inside a try with an empty catch. WPF throws
            // when the owner window has not been shown yet, and in that case the dialog still
            // opens without an owner. ShowDialog blocks until the dialog closes.
            HeliosVM.ShowBatchUploadWindow = heliosVM =>
            {
                var dialog = new BatchUploadWindow();
                try
                {
                    dialog.Owner = this;
                }
                catch (Exception){}

                dialog.DataContext = heliosVM;

                dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                dialog.ShowInTaskbar = false;
                dialog.ShowDialog();
            };

            HeliosVM.ShowCopyConfigWindow = heliosVM =>
            {
                var dialog = new CopyConfigWindow();
                try
                {
                    dialog.Owner = this;
                }
                catch (Exception){}

                dialog.DataContext = heliosVM;
                dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                dialog.ShowInTaskbar = false;
                dialog.ShowDialog();
            };
            // Returns the dialog's Result after it closes, so the caller receives the outcome for
            // the given license path.
            HeliosVM.ShowNewLicenseWindow = (path) => 
            {
                var dialog = new NewLicenseWindow();
                dialog.LicensePath = path;
                try
                {
                    dialog.Owner = this;
                }
                catch (Exception) { }
                dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                dialog.ShowInTaskbar = false;
                dialog.ShowDialog();
                return dialog.Result;
            };


            PhonebookVM.ShowPhonebookAddUserWindow = () =>
                {
                    var dialog = new PhonebookAddUserWindow();
                    try
                    {
                        dialog.Owner = this;
                    }
                    catch (Exception) { }
                    dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    dialog.ShowInTaskbar = false;
                    // The nullable result of ShowDialog is stored in the args, so the caller can
                    // tell OK from cancel (false) or no result (null). The args object is returned
                    // in every case.
                    dialog.SelectUserWindowArgs.DialogResult = dialog.ShowDialog();
                    return dialog.SelectUserWindowArgs;
                };

            PhonebookVM.ShowPhonebookAddGroupWindow = () =>
                {
                    var dialog = new PhonebookAddGroupWindow();
                    try
                    {
                        dialog.Owner = this;
                    }
                    catch (Exception) { }
                    dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    dialog.ShowInTaskbar = false;
                    var result = dialog.ShowDialog();
                    // Only an OK result (true) returns the entered group; cancelling or closing
                    // the window returns null.
                    return (result.HasValue && result.Value) ? dialog.Group : null;
                };

            HeliosVM.ShowSelectNewUserWindow = (title) =>
            {
                var dialog = new SelectUserWindow();
                try
                {
                    dialog.Owner = this;
                }
                catch (Exception) { }
                dialog.Title = title;
                dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                dialog.ShowInTaskbar = false;

                // Same pattern as the add-user dialog, with the caller's title shown on the
                // window.
                dialog.SelectUserWindowArgs.DialogResult = dialog.ShowDialog();
                return dialog.SelectUserWindowArgs;
            };

            HeliosVM.ShowRequestNewLicenceWindow = () => 
            {
                var dialog = new RequestNewLicenceWindow();
                try
                {
                    dialog.Owner = this;
                }
                catch (Exception) { }
                dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                dialog.ShowInTaskbar = false;
                dialog.ShowDialog();
            };

            // The one HeliosVM is App.xaml's resource, made at this first look-up: after
            // App.OnStartup has set the validation provider and after the hooks above are set.
            HeliosVM.LoadData((HeliosVM)Helios.App.Current.Resources["HeliosVMDataSource"]);
        }

        private void initNotificationActions()
        {
            // The caller's callback receives the Save/Save As/Cancel choice only after the modal
            // dialog closes. Unlike the three message hooks below, this one does not switch to the
            // UI thread.
            UserNotification.ShowSaveConfirmAction = (x) =>
            {
                var saveSaveAsCancelDialog = new SaveSaveAsCancelDialog();
                try
                {
                    saveSaveAsCancelDialog.Owner = this;
                }
                catch (Exception) { }
                saveSaveAsCancelDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                saveSaveAsCancelDialog.ShowInTaskbar = false;
                saveSaveAsCancelDialog.ShowDialog();
                x(saveSaveAsCancelDialog.Result);
            };
            // The Yes/No answer is handed to InvokeResult inside the dispatched call, so the
            // requesting thread waits until the user answers.
            UserNotification.ShowConfirmAction = x =>
            {
                this.Dispatcher.Invoke(new Action(() =>
                    {
                        var res = Microsoft.Windows.Controls.MessageBox.Show(this, x.MessageText, x.Caption, MessageBoxButton.YesNo, MessageBoxImage.Question);
                        x.InvokeResult(res);
                    }));
            };
            // Buttons and icon come from the request, unlike the confirm and error hooks, which
            // fix them.
            UserNotification.ShowMessageAction = x =>
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    var res = Microsoft.Windows.Controls.MessageBox.Show(this, x.MessageText, x.Caption, x.MessageBoxButtons, x.MessageBoxImage);
                    x.InvokeResult(res);
                }));
            };
            UserNotification.ShowErrorAction = x =>
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    var res = Microsoft.Windows.Controls.MessageBox.Show(this, x.MessageText, x.Caption, MessageBoxButton.OK, MessageBoxImage.Error);
                    x.InvokeResult(res);
                }));
            };
        }


        private void MainWindow_Initialized(object sender, EventArgs e)
        {
            // logdata.txt is a relative path, so the file in the current working directory is
            // deleted each time the window initializes.
            this.Focus();
            if (File.Exists(@"logdata.txt"))
            {
                File.Delete(@"logdata.txt");
            }
        }

        private void mainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The view model decides whether unsaved changes need a prompt. Only a Cancel answer
            // keeps the window open; any other result lets it close.
            var heliosVM = LayoutRoot.DataContext as HeliosVM;
            int result = heliosVM.DoChangeConfirmationDialog();
            if (result == (int)UserNotification.SaveConfirmEnum.Cancel)
            {
                e.Cancel = true;
            }
        }

        private void initFileDialogsActions()
        {
            // Opening accepts both .hproj and .xml files; saving offers only .hproj.
            FileDialogService.OpenFile = () =>
            {
                var openFileDialog = new OpenFileDialog();
                initHeliosFileDialog(openFileDialog, true);
                openFileDialog.Multiselect = false;
                openFileDialog.CheckFileExists = true;
                return showHeliosFileDialog(openFileDialog);
            };
            FileDialogService.OpenImageFile = () =>
            {
                var openFileDialog = new OpenFileDialog();
                initHeliosImageFileDialog(openFileDialog);
                openFileDialog.Multiselect = false;
                openFileDialog.CheckFileExists = true;
                return showHeliosFileDialog(openFileDialog);
            };
            FileDialogService.SaveFile = () =>
            {
                var saveFileDialog = new SaveFileDialog();
                initHeliosFileDialog(saveFileDialog, false);
                saveFileDialog.CheckPathExists = true;
                return showHeliosFileDialog(saveFileDialog);
            };
            FileDialogService.OpenAudioFile = () => 
            {
                var openFileDialog = new OpenFileDialog();
                openFileDialog.DefaultExt = ".wav";
                openFileDialog.Filter = "Audio files (.wav)|*.wav|PCM files (.pcm)|*.pcm";
                openFileDialog.Multiselect = false;
                openFileDialog.CheckFileExists = true;
                return showHeliosFileDialog(openFileDialog);
            };
            FileDialogService.OpenLicenseFile = () =>
            {
                var openFileDialog = new OpenFileDialog();
                openFileDialog.DefaultExt = ".lic";
                openFileDialog.Filter = "License files (.lic)|*.lic";
                openFileDialog.Multiselect = false;
                openFileDialog.CheckFileExists = true;
                return showHeliosFileDialog(openFileDialog);            
            };
        }

        private static String showHeliosFileDialog(FileDialog dialog)
        {
            // Returns the chosen path only on OK; cancelling or closing the dialog returns null.
            bool? result = dialog.ShowDialog();
            return (result.HasValue && result.Value) ? dialog.FileName : null;
        }

        private static void initHeliosFileDialog(FileDialog dialog, bool includeXml)
        {
            dialog.DefaultExt = ".hproj";
            // With includeXml true the filter becomes "Helios database
            // (.hproj)|*.hproj|Decompressed helios database (.xml)|*.xml", which gives two choices
            // in the type list. With includeXml false only the first pair remains.
            dialog.Filter = "Helios database (.hproj)|*.hproj" + (includeXml ? "|Decompressed helios database (.xml)|*.xml" : "");
        }

        private static void initHeliosImageFileDialog(FileDialog dialog)
        {
            dialog.DefaultExt = ".jpg";
            // The pictures System.Drawing's Image.FromStream reads, which every image loader uses.
            dialog.Filter = "Image files (.jpg, .jpeg, .png, .bmp, .gif)|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
        }

        private void QuickLaunchComponent_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove requires the left button to be down, which this event guarantees. It lets
            // the quick launch area act as a title bar.
            DragMove();
        }

        private void QuickLaunchComponent_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e == null)
                return;
            // Only a double-click toggles the window state; single clicks fall through to
            // dragging.
            if (e.ClickCount == 2)
            {
                this.WindowMaximize();
            }
        }

        private void WindowMaximize()
        {
            // Any state other than Maximized, including Minimized, becomes Maximized; a maximized
            // window returns to Normal.
            if (this.WindowState != WindowState.Maximized)
            {
                this.WindowState = WindowState.Maximized;
            }
            else
            {
                this.WindowState = WindowState.Normal;
            }
        }

        private void indicator_KeyDown(object sender, KeyEventArgs e)
        {
            if (indicator.IsBusy)
            {
                // While the indicator is busy, every key is marked handled so it does not reach
                // other controls.
                e.Handled = true;
                if (e.Key == Key.Return)
                {
                    // The code gathered so far is written with a "1*" prefix. For example,
                    // pressing 4, 2 and then Return writes "1*42". HideIndicator then clears the
                    // code and the target.
                    indicatorTextBox.Text = "1*" + ActualIndicatorCode;
                    HideIndicator();
                }
                KeyConverter kc = new KeyConverter();
                // KeyConverter gives the key's name, not the typed character, so digit keys are
                // mapped to their digit (for example "1", not "D1").
                String keyText = kc.ConvertToString(e.Key);
                if (e.Key >= Key.D0 && e.Key <= Key.D9)
                    keyText = (e.Key - Key.D0).ToString();
                else if (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
                    keyText = (e.Key - Key.NumPad0).ToString();
                // Keys other than digits append their key names, so pressing A adds "A".
                ActualIndicatorCode = ActualIndicatorCode + keyText;
            }
        }

        public void ShowIndicator(TextBox textBox)
        {
            // Must be called before typing starts: it clears the previous code and sets the text
            // box that Return will fill.
            indicator.IsBusy = true;
            ActualIndicatorCode = String.Empty;
            indicatorTextBox = textBox;
        }

        public void HideIndicator()
        {
            indicator.IsBusy = false;
            ActualIndicatorCode = String.Empty;
            indicatorTextBox = null;
        }

        void Button_Click(object sender, RoutedEventArgs e)
        {
            HideIndicator();
        }

        /// <summary>
        /// Searches the visual tree depth-first and returns the first descendant of type T whose
        /// Name equals childName. With an empty name, it returns the first T found; if nothing
        /// matches, it returns null.
        /// </summary>
        public static T FindChild<T>(DependencyObject parent, string childName) where T : DependencyObject
        {
            if (parent == null) return null;

            T foundChild = null;

            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var childType = child as T;

                // Only elements that are not T are searched into. A T whose name does not match is
                // skipped along with its descendants.
                if (childType == null)
                {
                    foundChild = FindChild<T>(child, childName);

                    if (foundChild != null) break;
                }
                else if (!String.IsNullOrEmpty(childName))
                {
                    var frameworkElement = child as FrameworkElement;
                    if (frameworkElement != null && (frameworkElement.Name == childName))
                    {
                        foundChild = (T)child;
                        break;
                    }
                }
                else
                {
                    foundChild = (T)child;
                    break;
                }
            }

            return foundChild;
        }

        /// <summary>
        /// When the indicator becomes visible, its "IndicatorCode" text box gets focus, so key
        /// presses start arriving while the indicator is busy.
        /// </summary>
        private void indicator_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == true)
            {
                var itb = FindChild<TextBox>(indicator, "IndicatorCode");
                itb.Focus();
            }
        }

        private void mainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The handler is forwarded only when the DataContext is a HeliosVM; otherwise nothing
            // happens.
            var heliosVM = LayoutRoot.DataContext as HeliosVM;
            if (heliosVM != null)
            {
                heliosVM.mainWindow_Loaded();
            }
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        /// <summary>
        /// This handler is listening for the checkbox clicks -->> if it has no value the value will be set to false, not 
        /// indetermined anymore
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Click(Object sender, RoutedEventArgs e)
        {
            // Reads the element that raised the click rather than the sender, so any checkbox
            // whose click reaches this handler is covered.
            CheckBox checkBox = e.OriginalSource as CheckBox;

            if (null != checkBox)
            {
                // Click fires after the box has toggled. A three-state box that moves from checked
                // to indeterminate (null) is set straight to unchecked (false), which skips the
                // indeterminate step.
                if (checkBox.IsChecked.HasValue == false)
                {
                    checkBox.IsChecked = false;
                    e.Handled = true;
                }
            }
        }
    }
}
