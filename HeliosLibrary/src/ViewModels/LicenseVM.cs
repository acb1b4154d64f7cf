/*
 * Keeps an observable list of licenses in sync with the shared LicenseClient. The constructor
 * reads the computer ID, initializes the client with it, and then fills Licenses. The import
 * command asks for a file and a confirmation, adds the license, and refreshes the list. Changing
 * IsShowExpiredLicences also refreshes the list.
 */
using BraviRo;
using LicenseClientLibrary;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;

namespace HeliosLibrary.ViewModels
{
	public class LicenseVM : ViewModelBase
	{
		HeliosVM Root;

		private RelayCommand _ShowRequestNewLicenceWindowCommand;
		private RelayCommand _addLicenseCommand;
		private RelayCommand _deleteLicenseCommand;
		private bool _isShowExpiredLicences;

		public LicenseVM(HeliosVM root)
		{
			Root = root;

			Licenses = new ObservableCollection<IReadableProductLicense>();

			// Compute UserID to be used for licensed features
			UserID = LicenseClient.Instance.ComputerID;

			// Initialization runs before the first refresh reads the client's licenses.
			LicenseClient.Instance.InitializeLicenses(UserID);

			RefreshLicenses();
		}


		public RelayCommand AddLicenseCommand
		{
			get
			{
				if (_addLicenseCommand == null)
					_addLicenseCommand = new RelayCommand((object param) =>
					{
						string filename = FileDialogService.OpenLicenseFile();

						if (string.IsNullOrWhiteSpace(filename))
							return;

						if (HeliosVM.ShowNewLicenseWindow(filename))
						{
							var result = LicenseClient.Instance.AddLicense(UserID, filename);
							// The result is nullable, so only an explicit false shows the error;
							// null counts as no failure.
							if (result != null && result == false)
							{
								var notification = new UserNotificationArgs()
								{
									Caption = "Error importing license",
									MessageText = "License import failed. The imported license is not valid."
								};

								UserNotification.ShowError(notification);
							}

							RefreshLicenses();
						}
					});
				return _addLicenseCommand;
			}
		}

		public bool IsShowExpiredLicences
		{
			get { return _isShowExpiredLicences; }
			set
			{
				if (_isShowExpiredLicences != value)
				{
					_isShowExpiredLicences = value;

					RefreshLicenses();

					RaisePropertyChanged<bool>(() => IsShowExpiredLicences);
				}
			}
		}

		public ObservableCollection<IReadableProductLicense> Licenses
		{
			get;
			set;
		}

		public RelayCommand ShowRequestNewLicenceWindowCommand
		{
			get
			{
				if (_ShowRequestNewLicenceWindowCommand == null)
					_ShowRequestNewLicenceWindowCommand = new RelayCommand((_x_) => HeliosVM.ShowRequestNewLicenceWindow());
				return _ShowRequestNewLicenceWindowCommand;
			}
		}

		public string UserID { get; set; }

		private void RefreshLicenses()
		{
			List<IReadableProductLicense> newLicenses = LicenseClient.Instance.GetReadableLicenses();

			// Only licenses not already in the collection are added. The query is copied with
			// ToList before Licenses is changed inside the loop.
			foreach (var license in newLicenses.Except(Licenses).ToList())
			{
				if (!IsShowExpiredLicences)
					if (license.Expire != null && license.Expire < DateTime.Now)
						if (license.ExpireDays != null && license.Activated.Value.AddDays(license.ExpireDays.Value) < DateTime.Now)
							continue;

				Licenses.Add(license);

				foreach (var feature in license.FeaturesList)
				{
					// Each newly added license's features get UserDataInfo copied from DataXml.
					feature.UserDataInfo = feature.DataXml.Value;
				}
			}

			// Licenses the client no longer returns are removed, again from a ToList copy.
			foreach (var license in Licenses.Except(newLicenses).ToList())
			{
				Licenses.Remove(license);
			}

		}

	}
}
