/*
 * Moves terminal configuration between the application and networked terminals and refreshes their
 * status. The single-terminal calls (Upload, Download, Refresh) check the IP address and talk to
 * the device through WebClientPost or TerminalStatus. They report failures through the terminal's
 * error-message and status properties instead of throwing. The *Selected methods pick the model's
 * selected terminals that have an address and run the single-terminal call for each, one at a
 * time, on a background task, showing progress through ProgressVM. For uploads, the INI and DDA
 * payloads are built on the calling thread first, and a second task advances each terminal's
 * progress bar while the upload runs.
 */
using HeliosLibrary.Models;
using HeliosLibrary.Services;
using HeliosLibrary.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace HeliosLibrary.NetServices
{
    public sealed class NetAccess
    {
        #region Constructor

        public NetAccess()
        {
        }

        #endregion Constructor

        #region Public methods

        /// <summary>
        /// Pushes the INI, DDA and WAV content in that order, then re-reads the device status
        /// through Refresh, which clears both error messages again. An empty address sets
        /// UploadStatus to 100 so the progress ticker in UploadSelected stops for this terminal.
        /// Exceptions from WebClientPost are not caught here; BatchUpload catches them.
        /// </summary>
        public void Upload(NetData data)
        {
			var term = data.Terminal;

			term.UploadErrorMessage = "";

			if(data.IPAddress == null || data.IPAddress == "")
			{
				term.UploadStatus = 100;
				term.UploadErrorMessage = "Invalid IP Adress";
				return;
			}
			WebClientPost wc = new WebClientPost(data);
            wc.UploadIniFile();
            wc.UploadDdaFile();
			wc.UploadWavFiles();
            NetAccess.Refresh(data.Terminal);
		}

        /// <summary>
        /// Fetches the INI file from the device, parses it with a fresh IniFileService and writes
        /// the values into Term.Settings. It returns the raw INI text, or an empty string when the
        /// address is missing. If parsing or updating throws after the download, the downloaded
        /// text is still returned and the exception message and stack trace go into
        /// DownloadErrorMessage.
        /// </summary>
        public string Download(TerminalModel Term)
        {

            Term.DownloadErrorMessage = "";
			Term.UploadErrorMessage = "";

			if (Term.IPAdress == null || Term.IPAdress == "")
			{
				Term.DownloadErrorMessage = "Invalid IP Adress";
				return "";
			}

			string iniFile = string.Empty;
			try
			{
                NetData data = new NetData(Term);
				WebClientPost wc = new WebClientPost(data);
                iniFile = wc.DownloadIniFile();
				Servises.IniFileService process = new Servises.IniFileService();
				process.ParseIni(iniFile);
				process.UpdateTerminalData(Term);
            }
			catch (Exception e)
			{
				Term.DownloadErrorMessage = "Error encountered: " + e.Message + System.Environment.NewLine + e.StackTrace;
			}
			return iniFile;
        }

		/// <summary>
		/// Returns as soon as the task is started. Download records its own errors on each
		/// terminal, so the catch here only logs exceptions raised outside Download, such as from
		/// ProgressVM.
		/// </summary>
		public void DownloadSelected(HeliosModel model)
		{
			IList<TerminalModel> selectedAndValidTerminals = model.Terminals
				.Where(t => t.IsSelected && !string.IsNullOrEmpty(t.IPAdress))
				.ToList();

			System.Threading.Tasks.Task task = new System.Threading.Tasks.Task(() =>
			{
				try
				{
					int i = 0;
					foreach (TerminalModel term in selectedAndValidTerminals)
					{
						ProgressVM.ShowProgress($"Downloading {++i} / {selectedAndValidTerminals.Count}", 5000);
						Download(term);
					}
					ProgressVM.ShowProgress($"Download finished", 5000);

				}
				catch (Exception ex)
				{
					BraviRo.LogUtils.Error("Download Device Error Message ", ex);
				}
				return;
			});

			task.Start();
		}



        /// <summary>
        /// Reads the status XML through TerminalStatus, copies it into Settings.State and updates
        /// the licence from the reported feature word. An empty status string skips parsing and the
        /// timestamp but still sets DownloadStatus to 101. A missing address returns before
        /// DownloadStatus is touched.
        /// </summary>
        public static void Refresh(TerminalModel term)
        {

			term.DownloadErrorMessage = "";
			term.UploadErrorMessage = "";

			if (term.IPAdress == null || term.IPAdress == "")
			{
				term.DownloadErrorMessage = "Invalid IP Adress";
				return;
			}
			try
            {
                NetData data = new NetData(term);
                TerminalStatus wc = new TerminalStatus(data);
                string statusFile = wc.ReadStatus();

                if (statusFile != "")
                {
					var xdoc = System.Xml.Linq.XDocument.Parse(statusFile);
					var elem = xdoc.Root;
                    wc.FeedModelFromXML(term.Settings.State, elem);

					term.StatusTimestamp = System.DateTime.Now;


					// Update license info
					term.Licence.SetLicence(term.Settings.State.License.FeaturesWord);
                }
            }
			catch (Exception e)
			{
				term.DownloadErrorMessage = "Error encountered: " + e.Message + System.Environment.NewLine + e.StackTrace;
			}
			term.DownloadStatus = 101;
		}

		/// <summary>
		/// Follows the same one-at-a-time background pattern as DownloadSelected. The final message
		/// counts the processed terminals, for example 'Refreshed 3 devices' for three selected
		/// terminals with addresses.
		/// </summary>
		public static void RefreshSelected(HeliosModel model)
		{
			IList<TerminalModel> selectedAndValidTerminals = model.Terminals
				.Where(t => t.IsSelected && !string.IsNullOrEmpty(t.IPAdress))
				.ToList();

			System.Threading.Tasks.Task task = new System.Threading.Tasks.Task(() =>
			{
				try
				{

					int i = 0;
					foreach (TerminalModel term in selectedAndValidTerminals)
					{
						HeliosLibrary.ViewModels.ProgressVM.ShowProgress($"Refreshing {++i} / {selectedAndValidTerminals.Count}", 5000);
						Refresh(term);
					}
					HeliosLibrary.ViewModels.ProgressVM.ShowProgress($"Refreshed {i} devices", 5000);

				}
				catch (Exception ex)
				{
					BraviRo.LogUtils.Error("Refresh Device Error Message ", ex);
				}
				return;
			});

			task.Start();
		}


		/// <summary>
		/// DDA and INI generation runs synchronously on the caller's thread; only the network
		/// transfer moves to a task. Each NetData is created with handleExceptions set to false.
		/// </summary>
		public void UploadSelected(HeliosModel model)
        {

			List<NetData> AllData = new List<NetData>();
			int count = 1;

			IList<TerminalModel> selectedAndValidTerminals =
				model.Terminals
					.Where(t => t.IsSelected && !string.IsNullOrEmpty(t.IPAdress))
					.ToList();

			foreach (TerminalModel term in selectedAndValidTerminals)
            {

                term.StartProgressBar();
                ProgressVM.ShowProgress($"Generating {count} / {selectedAndValidTerminals.Count}", 5000);
                NetData data = new NetData(term, false);
                data.GenerateDda();

                data.GenerateIni();

				AllData.Add(data);
				count++;
			}

			if (AllData.Count == 0)
			{
				BraviRo.UserNotification.ShowErrorAction.Invoke(new BraviRo.UserNotificationArgs()
                    { Caption = "No terminals for upload", MessageText = "No terminals with valid IP address are selected.\nPlease select terminals in Terminal list view." });
				return;
			}


			// Once a second, the ticker advances the bar of every terminal whose UploadStatus is
			// still below 100. It exits only when all terminals reach 100 or more, so the upload
			// path has to leave each terminal's UploadStatus at 100 or higher.
			System.Threading.Tasks.Task taskProgress = new System.Threading.Tasks.Task(() =>
			{
				while(true)
				{
					var undone = selectedAndValidTerminals.Where(u => u.UploadStatus < 100).ToList();
					if(undone.Count == 0)
					{

						return;
					}
					foreach (TerminalModel t in undone)
					{
						t.IncrementProgressBar();
					}
					System.Threading.Thread.Sleep(1000);
				}
			});
			taskProgress.Start();


			// Runs alongside the ticker; the two tasks share the terminal objects, and their
			// UploadStatus values are what end the ticker.
			System.Threading.Tasks.Task task = new System.Threading.Tasks.Task(() =>
			{
				try
				{

					BatchUpload(AllData);

				}
				catch (Exception e)
				{
					BraviRo.LogUtils.Error("Upload Error Message ", e);
				}
				return;
			});

			task.Start();
		}
        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Uploads terminals in list order. When Upload throws, the error becomes a 'Login failed'
        /// line and UploadStatus is set to 100 so the ticker releases that terminal. The port is
        /// shown only when it is not 80, as in ':8080'. Every progress bar is stopped whether or
        /// not the upload failed, and all failure lines are shown in one notification after the
        /// loop.
        /// </summary>
        private void BatchUpload(List<NetData> allData)
		{
			int count = 1;

			var sb = new System.Text.StringBuilder();

			foreach (var data in allData)
			{
				HeliosLibrary.ViewModels.ProgressVM.ShowProgress($"Uploading {count} / {allData.Count}", 60000);
				try
				{
					Upload(data);

				}
				catch (Exception e)
				{
					var portStr = data.Port == 80 ? "" : ":" + data.Port;
					sb.AppendLine($"Device {data.Name} ({data.IPAddress}{portStr}): Login failed: {e.Message}");
					data.Terminal.UploadErrorMessage = "Login failed: " + e.Message;
					data.Terminal.UploadStatus = 100;
				}
				data.Terminal.StopProgressBar();
				count++;
            }
			var errors = sb.ToString(); ;
			if (!string.IsNullOrEmpty(errors))
			{
				BraviRo.UserNotification.ShowErrorAction.Invoke(new BraviRo.UserNotificationArgs()
                { Caption = "Errors during upload", MessageText = errors});
			}
			HeliosLibrary.ViewModels.ProgressVM.ShowProgress($"Upload finished", 5000);
		}

		#endregion Private methods

	}
}
