/*
 * Manages the list of terminals and the editing screens for the selected terminal, on top of the
 * generic CRUD view-model base. Commands are created on first access and cached in private fields.
 * They play or replace the terminal's six prompt sounds, choose electronic tags, tag users and
 * zones, and run download, refresh and upload through NetAccess on thread-pool tasks. The
 * constructor and three event handlers keep RootVM.BulkTerminalVM.Model.SelectedTerminals matched
 * to each terminal's IsSelected flag and to additions and removals. They also point the extender,
 * advertisement and tag selections at the newly selected terminal. StartAutoRefresh is a separate
 * static loop that refreshes every terminal on a configurable interval.
 */
using BraviRo;
using BridaRex.Notification;
using HeliosLibrary.Models;
using HeliosLibrary.Models.Popups;
using HeliosLibrary.Models.TerminalSettings;
using HeliosLibrary.NetServices;
using HeliosLibrary.Phonebook.Models;
using HeliosLibrary.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Controls;

namespace HeliosLibrary.ViewModels
{
    /// <summary>
    /// SelectedObject is the terminal being viewed or edited, and most commands below act on it.
    /// Background tasks copy it into a local first, so changing the selection later does not change
    /// which terminal they work on.
    /// </summary>
    public class TerminalsVM : ViewModelCRUDBase<TerminalModel, HeliosVM>
    {
        /// <summary>
        /// Backing fields for the lazily built commands. Each getter creates its command on first
        /// access and returns the same instance afterwards, so bindings and CanExecute requeries
        /// always reach one object.
        /// </summary>
        RelayCommand _DownloadDataCommand;
        RelayCommand _PlayBusyToneCommand;
        RelayCommand _PlayHangupByRemotePartyCommand;
        RelayCommand _PlayInvalidInputCommand;
        RelayCommand _PlayInvalidPositionCommand;
        RelayCommand _PlayLocalRingingCommand;
        RelayCommand _PlaySwitchActivationCommand;
        RelayCommand _RefreshCommand;
        RelayCommand<ElectronicTagProperties> _SetSelectedElectronicTagCommand;
        RelayCommand<ElectronicTagProperties> _SetUserOnElectronicTagCommand;
        RelayCommand _SetZoneCommand;
        RelayCommand _UploadBusyToneAudioCommand;
        RelayCommand _UploadDataCommand;
        RelayCommand _UploadHangupByRemotePartyAudioCommand;
        RelayCommand _UploadInvalidInputAudioCommand;
        RelayCommand _UploadInvalidPositionAudioCommand;
        RelayCommand _UploadLocalRingingAudioCommand;
        RelayCommand _UploadSwitchActivationAudioCommand;
        RelayCommand<ElectronicTagProperties> _SetSelectedDefaultElectronicTagCommand;

        /// <summary>
        /// Child view models and the phonebook slots are built before any event is wired, so
        /// handlers that use them never see them unset.
        /// </summary>
        public TerminalsVM(HeliosVM root, ObservableCollectionEx<TerminalModel> dataCollection, ICRUDService<TerminalModel> crudService)
            : base(root, dataCollection, crudService)
        {
            // The advertisement, extender and phonebook view models get the root, not this object.
            // TerminalsVM_OnSelectedObjectChanged later points their selections at the chosen
            // terminal.
            AdvertisementVM = new AdvertisementVM(root);
            TerminalExtenderVM = new TerminalExtenderVM(root);
            PhoneBookVM = new PhoneBookVM(root);
            // One slot for each phonebook position 1 to 999, at index position - 1.
            PhoneBookItems = new ObservableCollectionEx<WrapperPhoneBookModel>();
            for (int position = 1; position <= TerminalConstants.MAX_PHONEBOOK_ENTRIES; position++)
                PhoneBookItems.Add(new WrapperPhoneBookModel { Position = position });
            // A filtered view over the same live collection, so adding or removing terminals shows
            // up in the filtered list as well.
            FilteredTerminalsVM = new FilterCollectionVM<TerminalModel>(dataCollection, null);
            // CollectionChanged only reports later changes, so terminals that are already ticked
            // when the view model is built are copied into the bulk list here, before the handlers
            // are attached.
            AddNewSelectedTerminals(dataCollection);
            // From here on, added and removed terminals and changes to their IsSelected flag keep
            // the bulk list up to date. The matching handlers are at the end of the class.
            dataCollection.CollectionChanged += Terminals_CollectionChanged;
            dataCollection.OnItemPropertyChanged += dataCollection_OnItemPropertyChanged;
            OnSelectedObjectChanged += TerminalsVM_OnSelectedObjectChanged;
        }

        [Notify]
        public AdvertisementVM AdvertisementVM { get; set; }

        /// <summary>
        /// Starts a download from the device into the selected terminal's model on a background
        /// task. With no terminal selected, the command does nothing.
        /// </summary>
        public RelayCommand DownloadDataCommand
        {
            get
            {
                if (this._DownloadDataCommand == null)
                    this._DownloadDataCommand = new RelayCommand(delegate (object _)
                    {
                        // There is no CanExecute delegate, so the button stays enabled and this
                        // check is the only guard.
                        if (this.SelectedObject != null)
                        {
                            ProgressVM.ShowProgress("Downloading ...", 5000);
                            // The terminal is captured here so the background task keeps working
                            // on it even if the user selects another terminal before it runs.
                            var curTeminal = this.SelectedObject;
                            // Any exception from NetAccess is logged inside the task, so the task
                            // never ends faulted. Unlike refresh, no progress message follows when
                            // the task finishes.
                            Task downloadTask = new Task(() =>
                            {
                                try
                                {
                                    NetAccess netAccess = new NetAccess();
                                    netAccess.Download(curTeminal);
                                }
                                catch (Exception ex)
                                {
                                    LogUtils.Error("Download Device Error Message ", ex);
                                }
                            });
                            downloadTask.Start();
                        }
                    }
                );
                return this._DownloadDataCommand;
            }
        }

        [Notify]
        public FilterCollectionVM<TerminalModel> FilteredTerminalsVM { get; set; }

        public ObservableCollectionEx<WrapperPhoneBookModel> PhoneBookItems { get; set; }

        public PhoneBookVM PhoneBookVM { get; set; }

        /// <summary>
        /// Plays the busy-tone audio of the terminal or bulk model passed as the command parameter.
        /// The same pattern is used for the other five prompt sounds below.
        /// </summary>
        public RelayCommand PlayBusyToneCommand
        {
            get
            {
                if (this._PlayBusyToneCommand == null)
                    this._PlayBusyToneCommand = new RelayCommand(delegate (object param)
                    {
                        AudioModel audio = null;
                        // Only TerminalModel and BulkTerminalModel parameters are recognised. Null
                        // or any other type leaves audio null, so nothing plays.
                        if (param is TerminalModel)
                        {
                            audio = (param as TerminalModel).BusyTone;
                        }
                        else if (param is BulkTerminalModel)
                        {
                            audio = (param as BulkTerminalModel).BusyTone;
                        }
                        // Both the model and its Data must exist. An AudioModel without data
                        // counts as not uploaded.
                        if (audio != null && audio.Data != null)
                        {
                            WaveService.PlayWaveFile(audio);
                        }
                    }, delegate (object param)
                    {
                        // CanExecute repeats the lookup done by Execute, so the play button is
                        // disabled until this sound has data. For example, a terminal whose
                        // BusyTone is null, or has null Data, returns false.
                        AudioModel audio = null;
                        if (param is TerminalModel)
                        {
                            audio = (param as TerminalModel).BusyTone;
                        }
                        else if (param is BulkTerminalModel)
                        {
                            audio = (param as BulkTerminalModel).BusyTone;
                        }
                        if (audio != null && audio.Data != null)
                        {
                            return true;
                        }
                        return false;
                    }
                );
                return this._PlayBusyToneCommand;
            }
        }

        /// <summary>
        /// Same lookup and play logic as PlayBusyToneCommand, applied to the HangupByRemoteParty
        /// sound.
        /// </summary>
        public RelayCommand PlayHangupByRemotePartyCommand
        {
            get
            {
                if (this._PlayHangupByRemotePartyCommand == null)
                    this._PlayHangupByRemotePartyCommand = new RelayCommand(delegate (object param)
                    {
                        AudioModel audio = null;
                        if (param is TerminalModel)
                        {
                            audio = (param as TerminalModel).HangupByRemoteParty;
                        }
                        else if (param is BulkTerminalModel)
                        {
                            audio = (param as BulkTerminalModel).HangupByRemoteParty;
                        }
                        if (audio != null && audio.Data != null)
                        {
                            WaveService.PlayWaveFile(audio);
                        }
                    }, delegate (object param)
                    {
                        AudioModel audio = null;
                        if (param is TerminalModel)
                        {
                            audio = (param as TerminalModel).HangupByRemoteParty;
                        }
                        else if (param is BulkTerminalModel)
                        {
                            audio = (param as BulkTerminalModel).HangupByRemoteParty;
                        }
                        if (audio != null && audio.Data != null)
                        {
                            return true;
                        }
                        return false;
                    }
                );
                return this._PlayHangupByRemotePartyCommand;
            }
        }

        /// <summary>
        /// Same lookup and play logic as PlayBusyToneCommand, applied to the InvalidInput sound.
        /// </summary>
        public RelayCommand PlayInvalidInputCommand
        {
            get
            {
                if (this._PlayInvalidInputCommand == null)
                    this._PlayInvalidInputCommand = new RelayCommand(delegate (object param)
                    {
                        AudioModel audio = null;
                        if (param is TerminalModel)
                        {
                            audio = (param as TerminalModel).InvalidInput;
                        }
                        else if (param is BulkTerminalModel)
                        {
                            audio = (param as BulkTerminalModel).InvalidInput;
                        }
                        if (audio != null && audio.Data != null)
                        {
                            WaveService.PlayWaveFile(audio);
                        }
                    }, delegate (object param)
                    {
                        AudioModel audio = null;
                        if (param is TerminalModel)
                        {
                            audio = (param as TerminalModel).InvalidInput;
                        }
                        else if (param is BulkTerminalModel)
                        {
                            audio = (param as BulkTerminalModel).InvalidInput;
                        }
                        if (audio != null && audio.Data != null)
                        {
                            return true;
                        }
                        return false;
                    }
                );
                return this._PlayInvalidInputCommand;
            }
        }

        /// <summary>
        /// Same lookup and play logic as PlayBusyToneCommand, applied to the InvalidPosition sound.
        /// </summary>
        public RelayCommand PlayInvalidPositionCommand
        {
            get
            {
                if (this._PlayInvalidPositionCommand == null)
                    this._PlayInvalidPositionCommand = new RelayCommand(delegate (object param)
                    {
                        AudioModel audio = null;
                        if (param is TerminalModel)
                        {
                            audio = (param as TerminalModel).InvalidPosition;
                        }
                        else if (param is BulkTerminalModel)
                        {
                            audio = (param as BulkTerminalModel).InvalidPosition;
                        }
                        if (audio != null && audio.Data != null)
                        {
                            WaveService.PlayWaveFile(audio);
                        }
                    }, delegate (object param)
                    {
                        AudioModel audio = null;
                        if (param is TerminalModel)
                        {
                            audio = (param as TerminalModel).InvalidPosition;
                        }
                        else if (param is BulkTerminalModel)
                        {
                            audio = (param as BulkTerminalModel).InvalidPosition;
                        }
                        if (audio != null && audio.Data != null)
                        {
                            return true;
                        }
                        return false;
                    }
                );
                return this._PlayInvalidPositionCommand;
            }
        }

        /// <summary>
        /// Same lookup and play logic as PlayBusyToneCommand, applied to the LocalRinging sound.
        /// </summary>
        public RelayCommand PlayLocalRingingCommand
        {
            get
            {
                if (this._PlayLocalRingingCommand == null)
                    this._PlayLocalRingingCommand = new RelayCommand(delegate (object param)
                    {
                        AudioModel audio = null;
                        if (param is TerminalModel)
                        {
                            audio = (param as TerminalModel).LocalRinging;
                        }
                        else if (param is BulkTerminalModel)
                        {
                            audio = (param as BulkTerminalModel).LocalRinging;
                        }
                        if (audio != null && audio.Data != null)
                        {
                            WaveService.PlayWaveFile(audio);
                        }
                    }, delegate (object param)
                    {
                        AudioModel audio = null;
                        if (param is TerminalModel)
                        {
                            audio = (param as TerminalModel).LocalRinging;
                        }
                        else if (param is BulkTerminalModel)
                        {
                            audio = (param as BulkTerminalModel).LocalRinging;
                        }
                        if (audio != null && audio.Data != null)
                        {
                            return true;
                        }
                        return false;
                    }
                );
                return this._PlayLocalRingingCommand;
            }
        }

        /// <summary>
        /// Same lookup and play logic as PlayBusyToneCommand, applied to the SwitchActivation
        /// sound.
        /// </summary>
        public RelayCommand PlaySwitchActivationCommand
        {
            get
            {
                if (this._PlaySwitchActivationCommand == null)
                    this._PlaySwitchActivationCommand = new RelayCommand(delegate (object param)
                    {
                        AudioModel audio = null;
                        if (param is TerminalModel)
                        {
                            audio = (param as TerminalModel).SwitchActivation;
                        }
                        else if (param is BulkTerminalModel)
                        {
                            audio = (param as BulkTerminalModel).SwitchActivation;
                        }
                        if (audio != null && audio.Data != null)
                        {
                            WaveService.PlayWaveFile(audio);
                        }
                    }, delegate (object param)
                    {
                        AudioModel audio = null;
                        if (param is TerminalModel)
                        {
                            audio = (param as TerminalModel).SwitchActivation;
                        }
                        else if (param is BulkTerminalModel)
                        {
                            audio = (param as BulkTerminalModel).SwitchActivation;
                        }
                        if (audio != null && audio.Data != null)
                        {
                            return true;
                        }
                        return false;
                    }
                );
                return this._PlaySwitchActivationCommand;
            }
        }

        /// <summary>
        /// Re-reads the selected terminal's state from the device through the static
        /// NetAccess.Refresh on a background task.
        /// </summary>
        public RelayCommand RefreshCommand
        {
            get
            {
                if (this._RefreshCommand == null)
                    this._RefreshCommand = new RelayCommand(delegate (object _)
                    {
                        if (this.SelectedObject != null)
                        {
                            ProgressVM.ShowProgress("Refreshing ...", 5000);
                            // Captured for the same reason as in DownloadDataCommand: the task and
                            // its final message stay tied to this terminal.
                            var curTeminal = this.SelectedObject;
                            Task refreshTask = new Task(() =>
                            {
                                try
                                {
                                    NetAccess.Refresh(curTeminal);
                                }
                                catch (Exception ex)
                                {
                                    LogUtils.Error("Refresh Device Error Message ", ex);
                                }
                                // This runs after the try/catch, so the "Refreshed" message also
                                // appears when the refresh failed and was only logged.
                                ProgressVM.ShowProgress("Refreshed " + curTeminal.Name, 5000);
                            });
                            refreshTask.Start();
                        }
                    }
                );
                return this._RefreshCommand;
            }
        }

        /// <summary>
        /// The one electronic tag whose details are being edited. The tag commands below and the
        /// selection-change handler set it, and they also set the IsSelected flags on the tags.
        /// </summary>
        [Notify]
        public ElectronicTagProperties SelectedElectronicTag { get; set; }

        public RelayCommand<ElectronicTagProperties> SetSelectedElectronicTagCommand
        {
            get
            {
                if (this._SetSelectedElectronicTagCommand == null)
                    this._SetSelectedElectronicTagCommand = new RelayCommand<ElectronicTagProperties>(delegate (ElectronicTagProperties param)
                    {
                        // All four tags are cleared before the chosen one is marked, so exactly
                        // one tag stays selected; the view enables it only with a terminal.
                        this.SelectedObject.ElectronicTags.LeftTop.IsSelected = false;
                        this.SelectedObject.ElectronicTags.LeftBottom.IsSelected = false;
                        this.SelectedObject.ElectronicTags.RightBottom.IsSelected = false;
                        this.SelectedObject.ElectronicTags.RightTop.IsSelected = false;
                        param.IsSelected = true;
                        SelectedElectronicTag = param;
                    });
                return this._SetSelectedElectronicTagCommand;
            }
        }

        /// <summary>
        /// Resets the tag selection to LeftTop whatever the parameter is. The parameter is ignored.
        /// </summary>
        public RelayCommand<ElectronicTagProperties> SetSelectedDefaultElectronicTagCommand
        {
            get
            {
                if (this._SetSelectedDefaultElectronicTagCommand == null)
                    this._SetSelectedDefaultElectronicTagCommand = new RelayCommand<ElectronicTagProperties>(delegate (ElectronicTagProperties param)
                    {
                        // Unlike SetSelectedElectronicTagCommand, this one checks for a missing
                        // terminal or tag set and does nothing in that case.
                        if (this.SelectedObject != null && this.SelectedObject.ElectronicTags != null)
                        {
                            this.SelectedObject.ElectronicTags.LeftTop.IsSelected = true;
                            this.SelectedObject.ElectronicTags.LeftBottom.IsSelected = false;
                            this.SelectedObject.ElectronicTags.RightBottom.IsSelected = false;
                            this.SelectedObject.ElectronicTags.RightTop.IsSelected = false;
                            SelectedElectronicTag = this.SelectedObject.ElectronicTags.LeftTop;
                        }
                    });
                return this._SetSelectedDefaultElectronicTagCommand;
            }
        }

        /// <summary>
        /// Opens the user picker and assigns the chosen user to the tag passed as the parameter.
        /// </summary>
        public RelayCommand<ElectronicTagProperties> SetUserOnElectronicTagCommand
        {
            get
            {
                if (this._SetUserOnElectronicTagCommand == null)
                    this._SetUserOnElectronicTagCommand = new RelayCommand<ElectronicTagProperties>(delegate (ElectronicTagProperties param)
                    {
                        SelectUserWindowArgs args = HeliosVM.ShowSelectNewUserWindow("Select User");
                        // DialogResult is a nullable bool. Only an explicit true assigns the user.
                        // Cancel (false) or a closed dialog (null) leaves the tag's current user
                        // in place.
                        if (args.DialogResult != null && args.DialogResult.Value)
                        {
                            param.User = args.NewUser;
                        }
                    });
                return this._SetUserOnElectronicTagCommand;
            }
        }

        /// <summary>
        /// The zone picked in a terminal's zone tree becomes the selected terminal's zone, which
        /// puts the terminal in that zone's Terminals.
        /// </summary>
        public RelayCommand SetZoneCommand
        {
            get
            {
                if (this._SetZoneCommand == null)
                    this._SetZoneCommand = new RelayCommand(delegate (object param)
                    {
                        // The parameter must be a ZoneModel or null. Any other type makes the cast
                        // throw InvalidCastException.
                        this.SelectedObject.Zone = (ZoneModel)param;
                    }, _ => this.SelectedObject != null);
                return this._SetZoneCommand;
            }
        }

        [Notify]
        public TerminalExtenderVM TerminalExtenderVM { get; set; }

        /// <summary>
        /// Replaces the busy-tone audio with a WAV file the user picks. The other five upload-audio
        /// commands work the same way.
        /// </summary>
        public RelayCommand UploadBusyToneAudioCommand
        {
            get
            {
                if (this._UploadBusyToneAudioCommand == null)
                    this._UploadBusyToneAudioCommand = new RelayCommand(delegate (object param)
                    {
                        string filename = FileDialogService.OpenAudioFile();
                        // An empty or whitespace file name, as returned when the dialog is
                        // cancelled, leaves the existing audio unchanged.
                        if (string.IsNullOrWhiteSpace(filename))
                        {
                            return;
                        }
                        // The converted AudioModel replaces the old one outright.
                        // PlayBusyToneCommand then finds its Data and becomes enabled.
                        SelectedObject.BusyTone = WaveService.ConvertWavFile(filename);
                    });
                return this._UploadBusyToneAudioCommand;
            }
        }

        /// <summary>
        /// Builds the upload package for the selected terminal on the calling thread, then sends it
        /// on one task while a second task advances the terminal's progress bar.
        /// </summary>
        public RelayCommand UploadDataCommand
        {
            get
            {
                if (this._UploadDataCommand == null)
                    this._UploadDataCommand = new RelayCommand(delegate (object _)
                    {
                        // When ShowLicenceErrorMessage returns true, the upload stops before
                        // anything is generated or sent.
                        if (RootVM.ShowLicenceErrorMessage())
                        {
                            return;
                        }
                        if (SelectedObject != null)
                        {
                            ProgressVM.ShowProgress("Uploading ...", 5000);
                            var curTeminal = SelectedObject;
                            try
                            {
                                // The DDA and INI data are generated synchronously, before any
                                // task starts. If they throw, the outer catch logs the error and
                                // neither task runs.
                                NetData data = new NetData(curTeminal, true);
                                data.GenerateDda();
                                data.GenerateIni();
                                // The status is set to 1 before the progress task starts, so its
                                // loop condition (below 100) holds from the first check.
                                SelectedObject.UploadStatus = 1;
                                // The progress task has no link to the upload task apart from
                                // UploadStatus and the terminal's progress-bar methods.
                                Task progressTask = new Task(() =>
                                {
                                    curTeminal.StartProgressBar();
                                    // Runs until UploadStatus reaches 100, one progress step per
                                    // second. The loop reads the terminal being uploaded. It
                                    // never ends if the status never reaches 100.
                                    while (curTeminal.UploadStatus < 100)
                                    {
                                        curTeminal.IncrementProgressBar();
                                        System.Threading.Thread.Sleep(1000);
                                    }
                                });
                                progressTask.Start();
                                // The upload task reports success or failure through ProgressVM.
                                // Either way it reaches StopProgressBar, because the catch does
                                // not rethrow.
                                Task uploadTask = new Task(() =>
                                {
                                    try
                                    {
                                        NetAccess netAccess = new NetAccess();
                                        netAccess.Upload(data);
                                        ProgressVM.ShowProgress("Upload finished", 5000);
                                    }
                                    catch (Exception ex)
                                    {
                                        LogUtils.Error("Upload Device background Error Message ", ex);
                                        ProgressVM.ShowProgress("Upload failed", 5000);
                                    }
                                    // This runs after both the success path and the failure path,
                                    // so the bar stops no matter how the upload ended.
                                    curTeminal.StopProgressBar();
                                });
                                uploadTask.Start();
                            }
                            catch (Exception ex)
                            {
                                // Only failures from building NetData or generating the DDA and
                                // INI data reach here. Errors inside the upload task are handled
                                // in that task.
                                LogUtils.Error("Upload Device Error Message ", ex);
                            }
                        }
                    }
                );
                return this._UploadDataCommand;
            }
        }

        /// <summary>
        /// Same pick-and-convert flow as UploadBusyToneAudioCommand, stored in HangupByRemoteParty.
        /// </summary>
        public RelayCommand UploadHangupByRemotePartyAudioCommand
        {
            get
            {
                if (this._UploadHangupByRemotePartyAudioCommand == null)
                    this._UploadHangupByRemotePartyAudioCommand = new RelayCommand(delegate (object param)
                    {
                        string filename = FileDialogService.OpenAudioFile();
                        if (string.IsNullOrWhiteSpace(filename))
                        {
                            return;
                        }
                        SelectedObject.HangupByRemoteParty = WaveService.ConvertWavFile(filename);
                    });
                return this._UploadHangupByRemotePartyAudioCommand;
            }
        }

        /// <summary>
        /// Same pick-and-convert flow as UploadBusyToneAudioCommand, stored in InvalidInput.
        /// </summary>
        public RelayCommand UploadInvalidInputAudioCommand
        {
            get
            {
                if (this._UploadInvalidInputAudioCommand == null)
                    this._UploadInvalidInputAudioCommand = new RelayCommand(delegate (object param)
                    {
                        string filename = FileDialogService.OpenAudioFile();
                        if (string.IsNullOrWhiteSpace(filename))
                        {
                            return;
                        }
                        SelectedObject.InvalidInput = WaveService.ConvertWavFile(filename);
                    });
                return this._UploadInvalidInputAudioCommand;
            }
        }

        /// <summary>
        /// Same pick-and-convert flow as UploadBusyToneAudioCommand, stored in InvalidPosition.
        /// </summary>
        public RelayCommand UploadInvalidPositionAudioCommand
        {
            get
            {
                if (this._UploadInvalidPositionAudioCommand == null)
                    this._UploadInvalidPositionAudioCommand = new RelayCommand(delegate (object param)
                    {
                        string filename = FileDialogService.OpenAudioFile();
                        if (string.IsNullOrWhiteSpace(filename))
                        {
                            return;
                        }
                        SelectedObject.InvalidPosition = WaveService.ConvertWavFile(filename);
                    });
                return this._UploadInvalidPositionAudioCommand;
            }
        }

        /// <summary>
        /// Same pick-and-convert flow as UploadBusyToneAudioCommand, stored in LocalRinging.
        /// </summary>
        public RelayCommand UploadLocalRingingAudioCommand
        {
            get
            {
                if (this._UploadLocalRingingAudioCommand == null)
                    this._UploadLocalRingingAudioCommand = new RelayCommand(delegate (object param)
                    {
                        string filename = FileDialogService.OpenAudioFile();
                        if (string.IsNullOrWhiteSpace(filename))
                        {
                            return;
                        }
                        SelectedObject.LocalRinging = WaveService.ConvertWavFile(filename);
                    });
                return this._UploadLocalRingingAudioCommand;
            }
        }

        /// <summary>
        /// Same pick-and-convert flow as UploadBusyToneAudioCommand, stored in SwitchActivation.
        /// </summary>
        public RelayCommand UploadSwitchActivationAudioCommand
        {
            get
            {
                if (this._UploadSwitchActivationAudioCommand == null)
                    this._UploadSwitchActivationAudioCommand = new RelayCommand(delegate (object param)
                    {
                        string filename = FileDialogService.OpenAudioFile();
                        if (string.IsNullOrWhiteSpace(filename))
                        {
                            return;
                        }
                        SelectedObject.SwitchActivation = WaveService.ConvertWavFile(filename);
                    });
                return this._UploadSwitchActivationAudioCommand;
            }
        }

        /// <summary>
        /// Copies only the ticked terminals into the bulk-edit list. An empty input, or one with
        /// nothing ticked, adds nothing.
        /// </summary>
        private void AddNewSelectedTerminals(IEnumerable<TerminalModel> newTerminals)
        {
            List<TerminalModel> selectedTerminals = new List<TerminalModel>();
            foreach (TerminalModel item in newTerminals)
            {
                if (item.IsSelected)
                {
                    selectedTerminals.Add(item);
                }
            }
            // The ticked terminals are gathered first and added in one AddRange call, not one Add
            // per terminal.
            RootVM.BulkTerminalVM.Model.SelectedTerminals.AddRange(selectedTerminals);
        }

        /// <summary>
        /// After the base cancel, the view falls back to the terminal detail view if a terminal is
        /// still selected, and to the terminal list otherwise.
        /// </summary>
        public override void Cancel()
        {
            base.Cancel();
            if (SelectedObject == null)
            {
                State = "Terminal,TerminalList";
            }
            else
            {
                State = "Terminal,ViewTerminal";
            }
        }

        /// <summary>
        /// Copies only what the edit form edits, so a saved edit leaves the terminal's tick and
        /// status as they are, and the ID, so the edit copy is not a duplicate of its own terminal.
        /// A null source does nothing.
        /// </summary>
        public override void CopyProperties<TCopy>(TCopy source, TCopy desc)
        {
            // Both arguments are meant to be TerminalModel. If source is one but desc is not, "to"
            // is null and the first assignment throws NullReferenceException.
            TerminalModel from = source as TerminalModel;
            TerminalModel to = desc as TerminalModel;
            if (from != null)
            {
                to.ID = from.ID;
                to.Name = from.Name;
                to.IPAdress = from.IPAdress;
                to.Port = from.Port;
                to.Password = from.Password;
                to.DeviceType = from.DeviceType;
            }
        }

        /// <summary>
        /// Runs after a terminal has been created. It gives the new terminal its default structure,
        /// then fetches its live state in the background.
        /// </summary>
        public override void CreatedOk(CRUDStatus<TerminalModel> modelstatus)
        {
            base.CreatedOk(modelstatus);
            // A new terminal always ends up with at least one extender, built from its DeviceType.
            // TerminalsVM_OnSelectedObjectChanged selects Extenders[0] when one exists.
            if (modelstatus.Model.Extenders.Count == 0)
            {
                modelstatus.Model.AddExtender(modelstatus.Model.DeviceType);
            }
            // The phonebook root is seeded with one default child only when it has none, so a
            // terminal that already has an entry keeps it.
            if (modelstatus.Model.PhonebookRoot.Childs.Count < 1)
            {
                modelstatus.Model.PhonebookRoot.Childs.Add(new PhonebookRootModel() { Title = "Your company" });
            }
            // The refresh runs in the background and failures are only logged, so creation is
            // reported as successful even if the device cannot be reached.
            Task refreshTask = new Task(() =>
            {
                try
                {
                    NetAccess.Refresh(modelstatus.Model);
                }
                catch (Exception ex)
                {
                    LogUtils.Error("Refresh Device on create Error Message ", ex);
                }
            });
            refreshTask.Start();
            // The return value is ignored here: the licence message is only shown, and it does not
            // undo the creation.
            RootVM.ShowLicenceErrorMessage();
        }

        /// <summary>
        /// Starts one background loop for the life of the process that keeps refreshing all
        /// terminals while the RefreshTerminals setting is on. It is static, so it reads everything
        /// through the HeliosVM it is given.
        /// </summary>
        public static void StartAutoRefresh(HeliosVM helios)
        {
            Task autorefreshTask = new Task(() =>
            {
                try
                {
                    // Thread.Sleep takes milliseconds, so the first round starts ten seconds after
                    // this call.
                    System.Threading.Thread.Sleep(10000);
                    while (true)
                    {
                        // The setting is read again in every round, so turning it off pauses
                        // refreshing without stopping the loop, and turning it back on resumes it.
                        if (helios.Model.AppSettings.RefreshTerminals)
                        {
                            // The terminals are copied with ToList, so terminals added or removed
                            // during a round cannot break the foreach.
                            List<TerminalModel> refreshList = helios.Model.Terminals.ToList();
                            foreach (var terminal in refreshList)
                            {
                                TerminalModel xTerm = terminal;
                                // Each terminal is passed as the task's state object and refreshed
                                // on its own task, so one slow device does not hold up the others.
                                Task runRefreshTask = new Task((object xTermObj) =>
                                {
                                    TerminalModel _xTerm = xTermObj as TerminalModel;
                                    // DownloadStatus works as a busy flag here. A refresh starts
                                    // only when the status is 0 or above 100. A terminal left at 1
                                    // by a refresh still running from an earlier round is skipped.
                                    if (_xTerm.DownloadStatus == 0 || _xTerm.DownloadStatus > 100)
                                    {
                                        // The status is set to 1 before the network call, so later
                                        // rounds skip this terminal while the refresh runs.
                                        _xTerm.DownloadStatus = 1;
                                        try
                                        {
                                            NetAccess.Refresh(_xTerm);
                                        }
                                        catch (Exception ex)
                                        {
                                            LogUtils.Error("Automatic refresh of Device Error Message ", ex);
                                        }
                                        ProgressVM.ShowProgress("Refreshed " + _xTerm.Name, 5000);
                                        // 101 is above 100, so the terminal qualifies again in the
                                        // next round. The code reaches this line even when the
                                        // refresh failed and was only logged.
                                        _xTerm.DownloadStatus = 101;
                                    }
                                }, xTerm);
                                runRefreshTask.Start();
                            }
                        }
                        // Interval between rounds: for example, IntervalSeconds = 30 waits 30 *
                        // 1000 = 30000 ms. A value of 0 starts the next round at once.
                        System.Threading.Thread.Sleep(helios.Model.AppSettings.IntervalSeconds * 1000);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception that escapes the loop body ends the loop for good after being
                    // logged. No code here restarts it.
                    LogUtils.Error("Autorefresh Task Error Message ", ex);
                }
            });
            autorefreshTask.Start();
        }

        /// <summary>
        /// Updates the navigation state, the delete prompt and the selections in child view models
        /// whenever another terminal is selected or the selection is cleared.
        /// </summary>
        private void TerminalsVM_OnSelectedObjectChanged(object sender, EventArgs e)
        {
            if (SelectedObject == null)
            {
                RootVM.LeftNavigationVM.GotoTerminalStateParam = "Terminal,TerminalList";
                this.DefaultState = "Terminal,TerminalList";
                this.AdvertisementVM.SelectedObject = null;
            }
            else
            {
                RootVM.LeftNavigationVM.GotoTerminalStateParam = "Terminal";
                this.DefaultState = "Terminal";
                // The delete prompt is rebuilt on each selection so it names the terminal now
                // selected.
                this.CustomDeleteMessage = "Do you really want to delete the selected terminal " + SelectedObject.Name + "?";
                // A SkinTitle of exactly "Red" is changed to "Default" on the model itself each
                // time the terminal is selected. Other values are left as they are.
                if (SelectedObject.SkinTitle == "Red")
                {
                    SelectedObject.SkinTitle = "Default";
                }
                // The first extender becomes the extender view model's selection and is marked
                // selected. With no extenders, the previous selection stays as it was.
                if (SelectedObject.Extenders.Count > 0)
                {
                    TerminalExtenderVM.SelectedObject = SelectedObject.Extenders[0];
                    TerminalExtenderVM.SelectedObject.IsSelected = true;
                }
                // A tag is picked only when none has been chosen yet. Once set,
                // SelectedElectronicTag is kept when a different terminal is selected.
                if (SelectedElectronicTag == null)
                {
                    SelectedElectronicTag = SelectedObject.ElectronicTags.LeftTop;
                    SelectedElectronicTag.IsSelected = true;
                }
                if (SelectedObject.Advertisements.Count > 0)
                {
                    this.AdvertisementVM.SelectedObject = SelectedObject.Advertisements[0];
                    this.AdvertisementVM.SelectedObject.IsSelected = true;
                }
                else
                {
                    this.AdvertisementVM.SelectedObject = null;
                }
            }
            // These two calls run for both a null and a non-null selection, after the child
            // selections above are set.
            PhoneBookVM.SetUsersToPhoneBookItems();
            TerminalExtenderVM.RecomputeAllPositionsAndSetUsers();
        }

        /// <summary>
        /// Other actions, such as Replace or Reset, leave the bulk list unchanged.
        /// </summary>
        private void Terminals_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                // Terminals that are already selected when added to the collection join the
                // bulk-edit list. Removed terminals leave that list.
                AddNewSelectedTerminals(e.NewItems.Cast<TerminalModel>().ToList());
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove && e.OldItems != null)
            {
                // Each removed terminal is taken out of the bulk list, whether or not it was
                // ticked.
                foreach (TerminalModel item in e.OldItems.Cast<TerminalModel>().ToList())
                {
                    RootVM.BulkTerminalVM.Model.SelectedTerminals.Remove(item);
                }
            }
        }

        /// <summary>
        /// Adds a terminal to the bulk-edit list or removes it when its IsSelected property
        /// changes. Changes to other properties are ignored.
        /// </summary>
        private void dataCollection_OnItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            string propertyName = null;
            TerminalModel senderModel = sender as TerminalModel;
            if (senderModel != null)
            {
                // The member name is read from the lambda's expression tree, so propertyName
                // becomes "IsSelected" and follows the property if it is ever renamed.
                System.Linq.Expressions.Expression<Func<bool>> expression = () => senderModel.IsSelected;
                if (expression.Body.NodeType == System.Linq.Expressions.ExpressionType.MemberAccess)
                {
                    System.Linq.Expressions.MemberExpression memberExpression = (System.Linq.Expressions.MemberExpression)expression.Body;
                    propertyName = memberExpression.Member.Name;
                }
                // Changes to any other property leave propertyName unmatched, and the handler does
                // nothing.
                if (e.PropertyName == propertyName)
                {
                    // The new value of the flag decides the action: true adds the terminal to
                    // SelectedTerminals, false removes it.
                    if (senderModel.IsSelected)
                    {
                        RootVM.BulkTerminalVM.Model.SelectedTerminals.Add(senderModel);
                    }
                    else
                    {
                        RootVM.BulkTerminalVM.Model.SelectedTerminals.Remove(senderModel);
                    }
                }
            }
        }
    }
}
