/*
 * Starts the WPF application and reports crashes. Main picks one of two paths by argument count.
 * With switches, it builds an App and a HeliosVM and returns without running the message loop.
 * Otherwise it shows a splash image, loads the App markup and runs it. Both paths construct App,
 * which subscribes two crash handlers. Each handler shows the time and every exception in the
 * inner-exception chain. OnStartup, reached only through Run, turns off StateInvokerBehavior
 * animation and installs the validation provider.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using HeliosLibrary.Servises;
using CNInteractionLibrary;
using HeliosLibrary.ViewModels;
using System.Windows.Threading;
using System.Text;

namespace Helios
{
	public partial class App : Application
	{

		public App()
		{
            // The dispatcher event covers exceptions on the UI thread; the AppDomain event covers
            // those left unhandled on any thread.
            DispatcherUnhandledException += App_DispatcherUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
		}

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception)e.ExceptionObject;
            StringBuilder sb = new StringBuilder();
            DateTime now = DateTime.Now;

            sb.AppendLine("The error time: " + now.ToShortDateString() + " " + now.ToShortTimeString());


            // Appends each level in turn, outermost first, until InnerException is null.
            while (ex != null)
            {
                sb.AppendLine("Exception: " + ex.ToString());
                ex = ex.InnerException;
            }

            MessageBox.Show("The program crashed.\n" + sb.ToString());

        }

        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            Exception ex = e.Exception;
            DateTime now = DateTime.Now;
            sb.AppendLine("The error time: " + now.ToShortDateString() + " " + now.ToShortTimeString());

            while (ex != null)
            {
                sb.AppendLine("Exception: " + ex.ToString());
                ex = ex.InnerException;
            }

            MessageBox.Show("The program crashed.\n" + sb.ToString());
            // Handled stays false, so once the message box is dismissed the exception still ends
            // the application.
            e.Handled = false;
        }


        [STAThread]
        public static void Main()
        {
            string[] args = Environment.GetCommandLineArgs();

            // The first entry is the program path, so more than two entries means at least two
            // switches were passed.
            if (args.Length > 2)
            {
                // The switches need an Application (/shutdown, and the crash handlers it
                // subscribes) and a hook that shows the errors they report.
                var app = new App();
                BraviRo.UserNotification.ShowErrorAction = x => MessageBox.Show(x.MessageText, x.Caption, MessageBoxButton.OK, MessageBoxImage.Error);
                // Run is never called on this path, so OnStartup's setup is skipped and Main
                // returns once this constructor finishes.
                HeliosVM heliosVM = new HeliosVM();
                return;
            }
            else
            {

                SplashScreen s = new SplashScreen("helios-splash.png");
                // Passing true lets the splash image close by itself once the application has
                // loaded.
                s.Show(true);

                var app = new App();
                app.InitializeComponent();
                app.Run();
            }
		}

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            StateInvokerBehavior.UseAnimation = false;
            initValidationEngine();

        }

        private void initValidationEngine()
        {
            // init validation engine
            BraviRo.Validation.ModelValidator.ValidationProvider = new HeliosValidationService();
        }

        internal static void CreateStaticResourcesForDesigner(Control element)
        {
            // Resources are added only when the process runs from a folder whose path contains
            // "Blend 4"; any other designer gets nothing.
            if (AppDomain.CurrentDomain.BaseDirectory.Contains("Blend 4"))
            {
                ResourceDictionary designResourceDictionary = new ResourceDictionary();

                element.Resources.Add("HeliosVMDataSource", new HeliosLibrary.ViewModels.HeliosVM());
                element.Resources.Add("SkinVMDataSource", new HeliosLibrary.ViewModels.SkinVM());
                // Add throws on an existing key, so the converter is added only when it is absent.
                if (!element.Resources.Contains("bool2VisibilityConverter"))
                    element.Resources.Add("bool2VisibilityConverter", new BooleanToVisibilityConverter());

            }
        }

	}
}
