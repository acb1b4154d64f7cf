/*
 * Root view model of the application: it holds one HeliosModel, builds the child view models over
 * its collections, and drives opening, creating, saving and network transfer of projects. Start-up
 * loads the project named on the command line, or a default file if one exists, points
 * ThemeManager and RulesManager at the model, builds the child view models and then runs any
 * command-line switches. LoadDataCommand shows the order a model swap needs: stop change watching,
 * reset themes and disable rules, replace Model, rebuild the view models with
 * InitializeViewModels, then hand the model to themes and rules and enable validation again.
 * Unsaved work is found either by change events on a never-saved project or by comparing
 * serialized XML with the file on disk. DoChangeConfirmationDialog uses that check before a
 * project is replaced.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;

using BraviRo;
using BraviRo.Persistence;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Collections.Specialized;
using HeliosLibrary.Models;
using HeliosLibrary.Models.Popups;
using HeliosLibrary.Phonebook.Models;
using System.Diagnostics.Eventing;
using System.Windows;
using HeliosLibrary.Services;
using HeliosLibrary.Servises;
using HeliosLibrary.NetServices;

using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation;



namespace HeliosLibrary.ViewModels
{
    /// <summary>
    /// Implements both root-model interfaces, so callers typed to either one reach the same Model;
    /// the non-generic interface is implemented explicitly further down.
    /// </summary>
    public class HeliosVM : ViewModelBase, IRootModelProvider<HeliosModel>, IRootModelProvider
    {
        #region additional contracts for VM interaction

        /// <summary>
        /// Static hooks set from outside this class; being static, one assignment serves every
        /// HeliosVM. The commands below invoke ShowBatchUploadWindow and ShowCopyConfigWindow
        /// without a null check, so each must be assigned before its command runs, or invoking it
        /// throws NullReferenceException.
        /// </summary>
        public static Action<HeliosVM> LoadData;
        public static Action<HeliosVM> ShowBatchUploadWindow;
        public static Action<HeliosVM> ShowCopyConfigWindow;
        public static Func<string, bool> ShowNewLicenseWindow;
        public static Action ShowRequestNewLicenceWindow;
        public static Func<string, SelectUserWindowArgs> ShowSelectNewUserWindow;
        
        #endregion
        #region Public interface

        /// <summary>
        /// Chains to the private constructor with a null model, so that constructor loads the
        /// start-up project before this body runs; LicenseVM is therefore created after Model and
        /// the child view models exist.
        /// </summary>
        public HeliosVM() : this(null)
        {
            LicenseVM = new LicenseVM(this); 
            // A new project is watched for changes, as NewDataCommand does, so closing it asks
            // to save; only from here, once the licence start-up has set the model's limits.
            if (!IsInDesignMode && String.IsNullOrEmpty(LastFilePath)) StartWatchingNewFileChanges();
            // The version of the assembly that contains this class, read by reflection.
            this.Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

        }

        /// <summary>
        /// Path of the file the project was loaded from or last saved to. Null or empty marks a
        /// never-saved project: IsModelChanged then uses the event flag, and Save asks for a path.
        /// </summary>
        public string LastFilePath=string.Empty;

        /// <summary>
        /// Does all start-up work except licensing. In design mode it skips everything and leaves
        /// Model, ProgressVM and the child view models null, so the command line and the file
        /// system are never read.
        /// </summary>
        private HeliosVM(HeliosModel model)
        {
            // Used only for the load-time log line at the end.
            var startTime = DateTime.Now;

            if (!IsInDesignMode)
            {
                Log = new LogVM();
                ProgressVM = new ProgressVM();
                ProgressVM.ShowProgress("Initializing ...", 5000);
                LeftNavigationVM = new LeftNavigationVM(this);

                // args[0] is the executable path; args[1] may name the project to open; args[2]
                // onwards are switches for HandleCommandLineArgs.
                var args = Environment.GetCommandLineArgs();
                // A relative default, so it is resolved against the current working directory; if
                // neither a given file nor this one exists, an empty project is created.
                var filePath = "temp.hproj";
                if (args.Length >= 2)
                {
                    // The extension match is case-sensitive: 'site.hproj' is taken, while
                    // 'SITE.HPROJ' or 'notes.txt' fall back to temp.hproj. A non-matching args[1]
                    // is not read as a switch either, because switch parsing starts at index 2.
                    if (args[1].EndsWith(".hproj") || args[1].EndsWith(".xml"))
                        filePath = args[1];
                }

                if (model != null)
                {
                    Model = model;
                }
                else if (Model == null)
                {
                    // Unlike LoadDataCommand, this load has no try block, so an exception from
                    // FromFile leaves the constructor.
                    var storageEngine = new XmlStorage(true);
                    if (File.Exists(filePath))
                    {
                        ThemeManager.Instance.Reset();
                        IsLoadingModel = true;
                        Model = (HeliosModel)storageEngine.FromFile(filePath);
                        IsLoadingModel = false;
                        // Only a successful load sets the path; once it is set, the public
                        // constructor skips change watching and IsModelChanged compares against
                        // this file.
                        LastFilePath = filePath;
                    }
                    else
                    {
                        // With no file the new, empty project keeps an empty LastFilePath, so the
                        // public constructor starts watching it for changes.
                        Model = new HeliosModel();
                    }
                    // Themes and rules get the model before validation is switched on, so the
                    // rules start out on the model just created or loaded.
                    ThemeManager.Instance.SetHeliosModel(Model);
                    RulesManager.Instance.SetHeliosModel(Model);
                    RulesManager.Instance.EnableValidation();
                    ProgressVM.ShowProgress("Data loaded ...", 5000);
                }

                // Runs in both branches and builds the child view models over whatever Model now
                // is; the switches come after it, so they act on the loaded project.
                InitializeViewModels();
                HandleCommandLineArgs(args);
            }

            // Example: a start-up of 1.25 s logs '1.25 seconds 250 ms', because TotalSeconds keeps
            // the fraction while Milliseconds is only the part under one second.
            var elapsed = DateTime.Now - startTime;
            LogUtils.Log(string.Format("HeliosVM loded in {0} seconds {1} ms", elapsed.TotalSeconds, elapsed.Milliseconds), GetType().Name, LogModelTypes.Info);
        }

        public string Version { get; set; }

        /// <summary>
        /// Cached after the first read, so only one DependencyObject is ever created; the attached
        /// IsInDesignMode value is true only when running under a WPF designer.
        /// </summary>
        bool? _IsInDesignMode;
        bool IsInDesignMode
        {
            get
            {
                if (!_IsInDesignMode.HasValue)
                {
                    _IsInDesignMode = DesignerProperties.GetIsInDesignMode(new DependencyObject());
                }
                return _IsInDesignMode.Value;
            }
        }

        #region Commands
        RelayCommand _CloseCommand;
        public RelayCommand CloseCommand
        {
            get
            {
                return _CloseCommand ?? (_CloseCommand = new RelayCommand(param =>
                    {   
                        // Closing the main window runs its Closing handler, which asks to save.
                        Application.Current.MainWindow.Close();
                    }));
            }
        }

        /// <summary>
        /// Creates a fresh NetAccess each time the command runs and hands DownloadSelected the
        /// whole Model.
        /// </summary>
        RelayCommand _DownloadDataCommand;
        public RelayCommand DownloadDataCommand
        {
            get
            {
                return _DownloadDataCommand ?? (_DownloadDataCommand = new RelayCommand(_ =>
                {
                    NetAccess netAccess = new NetAccess();
                    netAccess.DownloadSelected(Model);
                }));
            }
        }

        /// <summary>
        /// Replaces the current project with one chosen in a file dialog, and keeps the old project
        /// if the chosen file cannot be read.
        /// </summary>
        RelayCommand _LoadDataCommand;
        public RelayCommand LoadDataCommand
        {
            get
            {
                return _LoadDataCommand ?? (_LoadDataCommand = new RelayCommand(param =>
                                                                                    {
                                                                                        // Any result but 0 lets the load go on, including -1
                                                                                        // when nothing had changed and no question was
                                                                                        // asked.
                                                                                        var changeConfirmResult =
                                                                                            DoChangeConfirmationDialog
                                                                                                ();

                                                                                        if (changeConfirmResult != 0)
                                                                                        {
                                                                                            var filePath =
                                                                                                FileDialogService
                                                                                                    .OpenFile();
                                                                                            // Cancelling the dialog returns before anything is
                                                                                            // touched, so the current project, its watch and its
                                                                                            // validation stay as they were.
                                                                                            if (string.IsNullOrWhiteSpace
                                                                                                    (filePath))
                                                                                                return;
                                                                                            // Must come before Model is replaced: it
                                                                                            // unsubscribes from the collections of whatever
                                                                                            // Model holds now, so after the swap it would detach
                                                                                            // from the new model instead of the old one.
                                                                                            StopWatchingNewFileChanges();
                                                                                            ThemeManager.Instance.Reset();
                                                                                            // Rules stay off while the model is swapped and the
                                                                                            // view models rebuilt; both the success path and the
                                                                                            // catch turn them on again.
                                                                                            RulesManager.Instance.
                                                                                                DisableValidation();
                                                                                            // The same state list that InitializeViewModels sets
                                                                                            // at its end.
                                                                                            base.State =
                                                                                                "TimeProfileList,TerminalList,ZoneList,UserGroupList,UserList,Dashboard";

                                                                                            ProgressVM.ShowProgress
                                                                                                ("Data loading ...", 5000);
                                                                                            var storageEngine = new XmlStorage(true);

                                                                                            try
                                                                                            {
                                                                                                // Set before assigning Model and cleared after, so
                                                                                                // code that checks this static flag can tell a file
                                                                                                // load from an edit. The catch below clears it too.
                                                                                                IsLoadingModel = true;
                                                                                                Model =(HeliosModel) storageEngine.FromFile(filePath);
                                                                                                IsLoadingModel = false; 
                                                                                                // Set only after FromFile returns, so a failed load
                                                                                                // keeps the previous path.
                                                                                                LastFilePath = filePath;
                                                                                                // Runs on the UsersVM built for the previous model;
                                                                                                // the rebuild in finally creates a new UsersVM and
                                                                                                // recomputes again.
                                                                                                this.UsersVM.RecomputeUsersNotInGroups();
                                                                                                ThemeManager.Instance.SetHeliosModel(Model);
                                                                                                RulesManager.Instance.
                                                                                                    SetHeliosModel(Model);
                                                                                                RulesManager.Instance.
                                                                                                    EnableValidation();
                                                                                            }
                                                                                            catch (Exception)
                                                                                            {
                                                                                                IsLoadingModel = false;
                                                                                                // The current project goes on as it was: its
                                                                                                // themes, its rules and, while it is new and
                                                                                                // unchanged, its change watch.
                                                                                                ThemeManager.Instance.SetHeliosModel(Model);
                                                                                                RulesManager.Instance.EnableValidation();
                                                                                                if (String.IsNullOrEmpty(LastFilePath) && !_NewFileChanged) StartWatchingNewFileChanges();
                                                                                                // Reported after the old state is restored;
                                                                                                // LastFilePath still names the previous file.
                                                                                                UserNotification.ShowErrorAction.Invoke(
                                                                                                    new UserNotificationArgs()
                                                                                                        {
                                                                                                            Caption =
                                                                                                                "Errors during loading",
                                                                                                            MessageText =
                                                                                                                "Invalid or corrupted file"
                                                                                                        });
                                                                                            }
                                                                                            finally
                                                                                            {
                                                                                                // Runs on success and on failure: the child view
                                                                                                // models are rebuilt over the new model, or over the
                                                                                                // unchanged old one when the catch ran.
                                                                                                InitializeViewModels();

                                                                                            }


                                                                                            // Shows the licence violations of whichever project
                                                                                            // is now open; the return value is ignored, so the
                                                                                            // load completes either way.
                                                                                            ShowLicenceErrorMessage();

                                                                                            ProgressVM.ShowProgress
                                                                                                ("Data loaded", 5000);
                                                                                        }
                                                                                    }));
            }
        }

        
        /// <summary>
        /// After the change check, starts an empty project with no file path and watches it, so
        /// closing or replacing it asks to save once anything changes.
        /// </summary>
        RelayCommand _NewDataCommand;
        public RelayCommand NewDataCommand
        {
            get
            {
                return _NewDataCommand ?? (_NewDataCommand = new RelayCommand(param =>
                                                                                  {
                                                                                      var changeConfirmResult =
    DoChangeConfirmationDialog();

                                                                                      if (changeConfirmResult != 0)
                                                                                      {

                                                                                          // Null counts as never saved, like an empty string,
                                                                                          // because IsModelChanged tests with
                                                                                          // IsNullOrWhiteSpace and SaveFile with
                                                                                          // IsNullOrEmpty.
                                                                                          LastFilePath = null;
                                                                                          ThemeManager.Instance.Reset();
                                                                                          RulesManager.Instance.
                                                                                              DisableValidation();
                                                                                          base.State =
                                                                                              "TimeProfileList,TerminalList,ZoneList,UserGroupList,UserList,Dashboard";

                                                                                          // Created before InitializeViewModels so that the
                                                                                          // child view models bind to the new collections;
                                                                                          // themes and rules are handed the model after that.
                                                                                          Model = new HeliosModel();
                                                                                          InitializeViewModels();
                                                                                          ThemeManager.Instance.
                                                                                              SetHeliosModel(Model);

                                                                                          RulesManager.Instance.
                                                                                              SetHeliosModel(Model);
                                                                                          RulesManager.Instance.
                                                                                              EnableValidation();

                                                                                          ProgressVM.ShowProgress(
                                                                                              "New data created ...", 5000
                                                                                              );
                                                                                          // Comes last, so the rebuilding above never counts
                                                                                          // as a change: StartWatchingNewFileChanges clears
                                                                                          // _NewFileChanged, and only later events set it.
                                                                                          StartWatchingNewFileChanges();
                                                                                      }
                                                                                  }));
            }
        }

        RelayCommand _RefreshCommand;
        public RelayCommand RefreshCommand
        {
            get
            {return _RefreshCommand ?? (_RefreshCommand = new RelayCommand(_ =>
            {NetAccess.RefreshSelected(Model);}));}
        }


        RelayCommand _RevalidateTerminalsCommand;

        /// <summary>
        /// Runs only the terminal rule, against whatever model RulesManager was last given through
        /// SetHeliosModel.
        /// </summary>
        public RelayCommand RevalidateTerminalsCommand
        {
            get
            {
                return _RevalidateTerminalsCommand ??
                       (_RevalidateTerminalsCommand =
                        new RelayCommand(_ => RulesManager.Instance.GetTerminalModelRule().Validate()));
            }
        }

        RelayCommand _RecomputeStatisticsZonesCommand;

        /// <summary>
        /// Model.Zones also holds nested zones, as the ParentZone test in FilteredZoneVM shows, so
        /// every zone, nested or top-level, has its statistic updated.
        /// </summary>
        public RelayCommand RecomputeStatisticsZonesCommand
        {
            get
            {
                return _RecomputeStatisticsZonesCommand ?? (_RecomputeStatisticsZonesCommand = new RelayCommand(_ =>
                                            {
                                                foreach (ZoneModel zm in Model.Zones)
                                                {
                                                    zm.UpdateStatistic();
                                                }
                                            }));
            }
        }


        

        /// <summary>
        /// Always shows the save dialog, even when the project already has a path.
        /// </summary>
        RelayCommand _SaveAsDataCommand;
        public RelayCommand SaveAsDataCommand
        {
            get
            {
                return _SaveAsDataCommand ?? (_SaveAsDataCommand = new RelayCommand(param =>
                    {   
                        SaveFile(true);
                    }));
            }
        }

        /// <summary>
        /// Writes straight to LastFilePath, and asks for a path only when the project has none yet.
        /// </summary>
        RelayCommand _SaveDataCommand;
        public RelayCommand SaveDataCommand
        {
            get
            {
                return _SaveDataCommand ?? (_SaveDataCommand = new RelayCommand(param =>
                    {   
                        SaveFile(false);
                    }));
            }
        }

        RelayCommand _ShowCopyDataCommand;
        public RelayCommand ShowCopyDataCommand
        {
            get
            {
                return _ShowCopyDataCommand ?? (_ShowCopyDataCommand = new RelayCommand(param => ShowCopyConfigWindow(this)));
            }
        }



        /// <summary>
        /// True while the model lists any fatal error. FatalErrors_CollectionChanged tells bindings
        /// to read it again, and ShowLicenceErrorMessage uses it as its gate. Reading it throws
        /// NullReferenceException while Model is null, as it is in design mode.
        /// </summary>
        public bool ShowErrorMessages { get { return Model.FatalErrors.Count > 0; } }

        RelayCommand _ShowUploadDataCommand;
        public RelayCommand ShowUploadDataCommand
        {
            get
            {
                return _ShowUploadDataCommand ??
                       (_ShowUploadDataCommand = new RelayCommand(param =>
                                                                      {
                                                                          // Licence violations block the batch upload window:
                                                                          // the message is shown in its place and the command
                                                                          // stops.
                                                                          if (ShowLicenceErrorMessage()) return;
                                                                          ShowBatchUploadWindow(this);
                                                                      }));
            }
        }



        RelayCommand _UploadDataCommand;
        public RelayCommand UploadDataCommand
        {
            get
            {
                return _UploadDataCommand ?? (_UploadDataCommand = new RelayCommand(_ =>
                {
                    NetAccess netAccess = new NetAccess();
                    netAccess.UploadSelected(Model);
                }));
            }
        }
        #endregion

        #region ViewModels
        public LeftNavigationVM LeftNavigationVM { get; set; }

        /// <summary>
        /// Any change event marks the new project as changed and detaches every watch, since one
        /// change is enough to make closing ask to save.
        /// </summary>
        void Model_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _NewFileChanged = true;
            StopWatchingNewFileChanges();
        }
        /// <summary>
        /// The same handling for property changes on the model itself and on its AppSettings.
        /// </summary>
        void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _NewFileChanged = true;
            StopWatchingNewFileChanges();
        }
        /// <summary>
        /// Subscribes to the model, its AppSettings and six collections; StopWatchingNewFileChanges
        /// must run while Model is still this same instance. Clearing _NewFileChanged makes the
        /// project start out unchanged.
        /// </summary>
        void StartWatchingNewFileChanges()
        {
            _NewFileChanged = false;
            _NewFileWatched = true;


            Model.PropertyChanged += new PropertyChangedEventHandler(Model_PropertyChanged);
            Model.AppSettings.PropertyChanged += new PropertyChangedEventHandler(Model_PropertyChanged);
            Model.Cards.CollectionChanged += new NotifyCollectionChangedEventHandler(Model_CollectionChanged);
            Model.Terminals.CollectionChanged += new NotifyCollectionChangedEventHandler(Model_CollectionChanged);
            Model.TimeProfiles.CollectionChanged += new NotifyCollectionChangedEventHandler(Model_CollectionChanged);
            Model.Users.CollectionChanged += new NotifyCollectionChangedEventHandler(Model_CollectionChanged);
            Model.UserGroups.CollectionChanged += new NotifyCollectionChangedEventHandler(Model_CollectionChanged);
            Model.Zones.CollectionChanged += new NotifyCollectionChangedEventHandler(Model_CollectionChanged);
        }
        void StopWatchingNewFileChanges()
        {

            // The flag makes repeated calls harmless: the first change event and a later save can
            // both call this, and the handlers are removed only once.
            if (!_NewFileWatched) return;

            _NewFileWatched = false;

            // Removing through a new delegate instance works, because delegates compare equal when
            // their target and method match.
            Model.PropertyChanged -= new PropertyChangedEventHandler(Model_PropertyChanged);
            Model.AppSettings.PropertyChanged -= new PropertyChangedEventHandler(Model_PropertyChanged);
            Model.Cards.CollectionChanged -= new NotifyCollectionChangedEventHandler(Model_CollectionChanged);
            Model.Terminals.CollectionChanged -= new NotifyCollectionChangedEventHandler(Model_CollectionChanged);
            Model.TimeProfiles.CollectionChanged -= new NotifyCollectionChangedEventHandler(Model_CollectionChanged);
            Model.Users.CollectionChanged -= new NotifyCollectionChangedEventHandler(Model_CollectionChanged);
            Model.UserGroups.CollectionChanged -= new NotifyCollectionChangedEventHandler(Model_CollectionChanged);
            Model.Zones.CollectionChanged -= new NotifyCollectionChangedEventHandler(Model_CollectionChanged);

        }





        /// <summary>
        /// Static, so it is shared by every instance and by any code that reads
        /// HeliosVM.IsLoadingModel; it is true only while FromFile is building a model.
        /// </summary>
        public static bool IsLoadingModel;


        /// <summary>
        /// Set by the change handlers when a never-saved project is edited after watching began;
        /// read by IsModelChanged.
        /// </summary>
        bool _NewFileChanged;
        /// <summary>
        /// True while the change handlers are attached to the current Model.
        /// </summary>
        bool _NewFileWatched;

        public HeliosModel RootModel
        {
            get
            {
                return Model;
            }

            set
            {
                Model = value;
            }
        }

        /// <summary>
        /// Explicit non-generic implementation; the cast in the setter throws InvalidCastException
        /// for a ModelBase that is not a HeliosModel, while null passes through.
        /// </summary>
        ModelBase IRootModelProvider.RootModel
        {
            get
            {
                return RootModel;
            }

            set
            {
                RootModel = (HeliosModel)value;
            }
        }

        /// <summary>
        /// Returns -1 when nothing changed, otherwise the SaveConfirmEnum value chosen. Yes and
        /// SaveAs save first; any other choice comes back without saving. The choice is returned
        /// only if ShowSaveConfirm runs its callback before it returns; otherwise -1 comes back.
        /// </summary>
        public int DoChangeConfirmationDialog()
        {
            // Playback stops before any question is asked, whatever the answer turns out to be.
            HeliosLibrary.Services.WaveService.StopPlayback();
                int result = -1;

                if (IsModelChanged())
                {
                    UserNotification.ShowSaveConfirm(x =>
                    {
                        // Yes saves as the Save command does: to the known path without a file
                        // dialog, or, for a new project with no path, to the one it asks for.
                        if (x == (int)UserNotification.SaveConfirmEnum.Yes)
                        {
                            SaveFile(false);
                        }
                        
                        // SaveFile can stop on a licence error or a cancelled dialog. The choice
                        // is returned all the same, so callers go on as if it had been saved.
                        if (x == (int)UserNotification.SaveConfirmEnum.SaveAs)
                        {
                            SaveFile(true);
                        }
                    
                        result = x;
                    });
                }

                return result;
            }
            #endregion

            #region implementation

            /// <summary>
            /// Attached in InitializeViewModels, so every add or remove in FatalErrors raises
            /// ShowErrorMessages again.
            /// </summary>
            private void FatalErrors_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                RaisePropertyChanged(() => ShowErrorMessages);
            }

            /// <summary>
            /// Handles the switches after the project path, from left to right. Example: 'app
            /// site.hproj /saveini /upload /shutdown' writes an ini per terminal, uploads every
            /// terminal, then shuts down. /shutdown returns at once, so switches after it are
            /// ignored; unknown values are skipped.
            /// </summary>
            void HandleCommandLineArgs(string[] args)
            {
                for (int i = 2; i < args.Length; i++)
                {
                    var value = args[i];

                    if (value == "/shutdown")
                    {
                        var app = Application.Current;
                        app.Shutdown();
                        return;
                    }

                    // Writes one ini file per terminal through IniFileService.
                    if(value == "/saveini")
                    {
                        var iniFileService = new IniFileService();

                        foreach (var terminal in Model.Terminals)
                        {
                            iniFileService.SaveIniFile(terminal);
                        }
                    }

                    if (value == "/upload")
                    {
                        NetAccess netAccess = new NetAccess();
                        foreach (var terminalModel in Model.Terminals)
                        {
                            // Each terminal is uploaded in turn, after GenerateDda and GenerateIni
                            // have filled its data; nothing here catches a failed upload.
                            var data = new NetData(terminalModel, false);
                            data.GenerateDda();
                            data.GenerateIni();
                            netAccess.Upload(data);
                        }

                    }

                    if (value == "/download")
                    {
                        NetAccess netAccess = new NetAccess();
                        foreach (var terminalModel in Model.Terminals)
                        {
                            // The text that Download returns is stored unchanged.
                            var data = netAccess.Download(terminalModel);
                            // Example: terminal 'Main Door' is written to 'MainDoorHardware.ini'
                            // in the current directory; every space is removed, and an existing
                            // file is overwritten.
                            var fileName = terminalModel.Name + "Hardware.ini";
                            fileName = fileName.Replace(" ", "");
                            File.WriteAllText(fileName, data);

                        }

                    }
                }
            }

            /// <summary>
            /// Rebuilds every child view model over the current Model and must run after each model
            /// swap. UsersVM has to exist before RecomputeUsersNotInGroups at the end, and the
            /// event hooks are added to the Model current at the time of the call.
            /// </summary>
            void InitializeViewModels()
            {
                foreach (TerminalModel tm in Model.Terminals)
                {
                    // A terminal whose phonebook root has no child gets one titled 'Your company';
                    // this changes the model itself.
                    if (tm.PhonebookRoot.Childs.Count < 1) { tm.PhonebookRoot.Childs.Add(new PhonebookRootModel() { Title = "Your company" }); }
                }   
                SkinVM = new SkinVM();
                BulkTerminalVM = new BulkTerminalVM(this);

                // Each list view model is given the model's live collection and a DummyCRUDService
                // for its item type.
                UsersVM = new UsersVM(this, Model.Users, new DummyCRUDService<Models.UserModel>());
                UserGroupsVM = new UserGroupsVM(this, Model.UserGroups, new DummyCRUDService<Models.GroupModel>());
                TerminalsVM = new TerminalsVM(this, Model.Terminals, new DummyCRUDService<Models.TerminalModel>());
                ZonesVM = new ZonesVM(this, Model.Zones, new DummyCRUDService<Models.ZoneModel>());
                CardsVM = new CardsVM(this, Model.Cards, new DummyCRUDService<Models.CardModel>());
                TimeProfilesVM = new TimeProfilesVM(this, Model.TimeProfiles, new DummyCRUDService<Models.TimeProfileModel>());

                PhonebookVM = new HeliosLibrary.Phonebook.ViewModels.PhonebookVM(this);
                CopySettingsVM = new CopySettingsVM(this);
                AppSettingsVM = new AppSettingsVM(this);

                // The lambda reads FilteredUserVM, which is still null while its own constructor
                // runs, so null then lets every item pass. Matching is a case-insensitive
                // substring test on FullName: the filter 'ann' keeps 'Joanna Smith'. The equality
                // test is already covered by Contains.
                FilteredUserVM = new FilterCollectionVM<Models.UserModel>(Model.Users, (u) =>
                {
                    if (FilteredUserVM == null) return true;
                    if (string.IsNullOrWhiteSpace(FilteredUserVM.FilterExpression)) return true;

                    if (u.FullName.ToLower() == FilteredUserVM.FilterExpression.ToLower()) return true;
                    if (u.FullName.ToLower().Contains(FilteredUserVM.FilterExpression.ToLower())) return true;

                    return false;
                });
                UsersVM.SelectedObject = null;

                // A second filter over the same users, so a popup can filter apart from the main
                // user list.
                FilteredUserPopupsVM = new FilterCollectionVM<Models.UserModel>(Model.Users, (u) =>
                {
                    if (FilteredUserPopupsVM == null) return true;
                    if (string.IsNullOrWhiteSpace(FilteredUserPopupsVM.FilterExpression)) return true;

                    if (u.FullName.ToLower() == FilteredUserPopupsVM.FilterExpression.ToLower()) return true;
                    if (u.FullName.ToLower().Contains(FilteredUserPopupsVM.FilterExpression.ToLower())) return true;

                    return false;
                });

                // Same matching rules as the user filters, applied to GroupName.
                FilteredUserGroupsVM = new FilterCollectionVM<Models.GroupModel>(Model.UserGroups, (u) =>
                {
                    if (FilteredUserGroupsVM == null) return true;
                    if (string.IsNullOrWhiteSpace(FilteredUserGroupsVM.FilterExpression)) return true;

                    if (u.GroupName.ToLower() == FilteredUserGroupsVM.FilterExpression.ToLower()) return true;
                    if (u.GroupName.ToLower().Contains(FilteredUserGroupsVM.FilterExpression.ToLower())) return true;

                    return false;
                });

                UserGroupsVM.SelectedObject = null;

                // Has no text filter and shows only top-level zones, those with no ParentZone.
                // Zones_OnItemPropertyChanged runs it again for a zone whose properties change, so
                // a zone moved under a parent drops out.
                FilteredZoneVM = new FilterCollectionVM<Models.ZoneModel>(Model.Zones, (u) =>
                {
                    if (u.ParentZone == null) return true;
                    else return false;
                });
                

                // Same matching rules, applied to the terminal Name.
                FilteredTerminalsVM = new FilterCollectionVM<Models.TerminalModel>(Model.Terminals, (u) =>
                {
                    if (FilteredTerminalsVM == null) return true;
                    if (string.IsNullOrWhiteSpace(FilteredTerminalsVM.FilterExpression)) return true;

                    if (u.Name.ToLower() == FilteredTerminalsVM.FilterExpression.ToLower()) return true;
                    if (u.Name.ToLower().Contains(FilteredTerminalsVM.FilterExpression.ToLower())) return true;

                    return false;
                });

                TerminalsVM.SelectedObject = null;

                // Same matching rules, applied to the time profile Name.
                FilteredTimeProfilesVM = new FilterCollectionVM<Models.TimeProfileModel>(Model.TimeProfiles, (u) =>
                {
                    if (FilteredTimeProfilesVM == null) return true;
                    if (string.IsNullOrWhiteSpace(FilteredTimeProfilesVM.FilterExpression)) return true;

                    if (u.Name.ToLower() == FilteredTimeProfilesVM.FilterExpression.ToLower()) return true;
                    if (u.Name.ToLower().Contains(FilteredTimeProfilesVM.FilterExpression.ToLower())) return true;

                    return false;
                });




                TimeProfilesVM.SelectedObject = null;

                // Recomputed on the freshly built UsersVM, once every list view model exists.
                UsersVM.RecomputeUsersNotInGroups();
                
                // The handler is attached first and PrepareOnItemPropertyChanged is called after
                // it.
                Model.Zones.OnItemPropertyChanged += new PropertyChangedEventHandler(Zones_OnItemPropertyChanged);
                Model.Zones.PrepareOnItemPropertyChanged();
                Model.FatalErrors.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(FatalErrors_CollectionChanged);

                State = "TimeProfileList,TerminalList,ZoneList,UserGroupList,UserList,Dashboard";
            }
        
            /// <summary>
            /// New project: the event flag decides. Saved project whose file is gone: reported as
            /// unchanged, so no prompt appears. Otherwise the serialized current model is compared
            /// as text with the file's XML, so any textual difference counts as a change.
            /// </summary>
            bool IsModelChanged()
        {
            if (String.IsNullOrWhiteSpace(LastFilePath))
            {
                return _NewFileChanged;
            }

            if (!File.Exists(LastFilePath)) return false;

            var storageEngine = new XmlStorage(true);

            return (storageEngine.ToXml(Model) != XmlStorage.GetXml(LastFilePath));
        }

        /// <summary>
        /// saveAs forces the dialog, and so does a project without a path; a cancelled dialog
        /// returns null and leaves LastFilePath alone. Example: LastFilePath 'a.hproj' and saveAs
        /// false write a.hproj with no dialog.
        /// </summary>
        void SaveFile(bool saveAs)
        {
            // Licence violations block every save, including the save offered by
            // DoChangeConfirmationDialog.
            if (ShowLicenceErrorMessage()) return;

            var tmpLastFilePath = LastFilePath;

            if (saveAs || String.IsNullOrEmpty(tmpLastFilePath))
            {
                tmpLastFilePath = FileDialogService.SaveFile();
            }

            if (tmpLastFilePath != null)
            {
                LastFilePath = tmpLastFilePath;             
                ProgressVM.ShowProgress("Data saving ...", 5000);
                XmlStorage storageEngine = new XmlStorage(true);

                // The whole model is serialized to compressed XML and written over the file in one
                // call.
                var data = storageEngine.ToCompressedXml(Model);
             
                File.WriteAllBytes(LastFilePath, data);
                // Once saved, the project has a path, so IsModelChanged switches to the file
                // comparison and the event watch is dropped.
                StopWatchingNewFileChanges();
                ProgressVM.ShowProgress("Data saved", 5000);
            }
        }

        /// <summary>
        /// Returns false when there are no violations. Otherwise it shows a header line and then
        /// each FatalErrors entry on its own line, and returns true only if the dialog called
        /// OnResult before ShowMessage returned.
        /// </summary>
        public bool ShowLicenceErrorMessage()
        {
            var result = false;

            if (ShowErrorMessages)
            {
                var userNotificationArgs = new UserNotificationArgs()
                {
                    Caption = "Licence warning",
                    MessageBoxButtons = MessageBoxButton.OK,
                    MessageBoxImage = MessageBoxImage.Exclamation,
                    OnResult = _ => result = true
                };

                var sb = new StringBuilder("The following licence violations found:\n");
                foreach (var s in Model.FatalErrors) sb.AppendLine(s);

                userNotificationArgs.MessageText = sb.ToString();
                UserNotification.ShowMessage(userNotificationArgs);
            }
            return result;
        }

        /// <summary>
        /// The sender is cast with as, so a sender that is not a ZoneModel reaches Filter as null.
        /// </summary>
        void Zones_OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            FilteredZoneVM.Filter(sender as ZoneModel);
        }

        /// <summary>
        /// Needs TerminalsVM, so it must be called after construction outside design mode.
        /// </summary>
        public void mainWindow_Loaded()
        {
            ShowLicenceErrorMessage();
            // The window loads once: the terminals' background refresh starts here.
            TerminalsVM.StartAutoRefresh(this);
        }
        #endregion

        #region linkers for writeable viewmodel properties

        #region AppSettingsVM
        /// <summary>
        /// This property and those below are plain field-backed getters and setters; their setters
        /// raise nothing themselves, so any change notice rests on the [Notify] attribute.
        /// </summary>
        private AppSettingsVM _AppSettingsVM;
        [Notify]
        public AppSettingsVM AppSettingsVM
        {
            get
            {
                return _AppSettingsVM;
            }
            set
            {
                _AppSettingsVM = value;
            }
        }
        #endregion
        #region BulkTerminalVM
        private BulkTerminalVM _BulkTerminalVM;
        [Notify]
        public BulkTerminalVM BulkTerminalVM
        {
            get
            {
                return _BulkTerminalVM;
            }
            set
            {
                _BulkTerminalVM = value;
            }
        }
        #endregion
        #region CardsVM
        private CardsVM _CardsVM;
        [Notify]
        public CardsVM CardsVM
        {
            get
            {
                return _CardsVM;
            }
            set
            {
                _CardsVM = value;
            }
        }
        #endregion
        #region CopySettingsVM
        private CopySettingsVM _CopySettingsVM;
        [Notify]
        public CopySettingsVM CopySettingsVM
        {
            get
            {
                return _CopySettingsVM;
            }
            set
            {
                _CopySettingsVM = value;
            }
        }
        #endregion
        #region FilteredTerminalsVM
        private FilterCollectionVM<HeliosLibrary.Models.TerminalModel> _FilteredTerminalsVM;
        [Notify]
        public FilterCollectionVM<HeliosLibrary.Models.TerminalModel> FilteredTerminalsVM
        {
            get
            {
                return _FilteredTerminalsVM;
            }
            set
            {
                _FilteredTerminalsVM = value;
            }
        }
        #endregion
        #region FilteredTimeProfilesVM
        private FilterCollectionVM<HeliosLibrary.Models.TimeProfileModel> _FilteredTimeProfilesVM;
        [Notify]
        public FilterCollectionVM<HeliosLibrary.Models.TimeProfileModel> FilteredTimeProfilesVM
        {
            get
            {
                return _FilteredTimeProfilesVM;
            }
            set
            {
                _FilteredTimeProfilesVM = value;
            }
        }
        #endregion
        #region FilteredUserGroupsVM
        private FilterCollectionVM<HeliosLibrary.Models.GroupModel> _FilteredUserGroupsVM;
        [Notify]
        public FilterCollectionVM<HeliosLibrary.Models.GroupModel> FilteredUserGroupsVM
        {
            get
            {
                return _FilteredUserGroupsVM;
            }
            set
            {
                _FilteredUserGroupsVM = value;
            }
        }
        #endregion
        #region FilteredUserPopupsVM
        private FilterCollectionVM<HeliosLibrary.Models.UserModel> _FilteredUserPopupsVM;
        [Notify]
        public FilterCollectionVM<HeliosLibrary.Models.UserModel> FilteredUserPopupsVM
        {
            get
            {
                return _FilteredUserPopupsVM;
            }
            set
            {
                _FilteredUserPopupsVM = value;
            }
        }
        #endregion
        #region FilteredUserVM
        private FilterCollectionVM<HeliosLibrary.Models.UserModel> _FilteredUserVM;
        [Notify]
        public FilterCollectionVM<HeliosLibrary.Models.UserModel> FilteredUserVM
        {
            get
            {
                return _FilteredUserVM;
            }
            set
            {
                _FilteredUserVM = value;
            }
        }
        #endregion
        #region FilteredZoneVM
        private FilterCollectionVM<HeliosLibrary.Models.ZoneModel> _FilteredZoneVM;
        [Notify]
        public FilterCollectionVM<HeliosLibrary.Models.ZoneModel> FilteredZoneVM
        {
            get
            {
                return _FilteredZoneVM;
            }
            set
            {
                _FilteredZoneVM = value;
            }
        }
        #endregion
        #region LicenseVM
        /// <summary>
        /// Assigned only in the public constructor, after the private one has finished, so it is
        /// null during start-up loading.
        /// </summary>
        private LicenseVM _LicenseVM;
        [Notify]
        public LicenseVM LicenseVM
        {
            get
            {
                return _LicenseVM;
            }
            set
            {
                _LicenseVM = value;
            }
        }
        #endregion
        #region Log
        private LogVM _Log;
        [Notify]
        public LogVM Log
        {
            get
            {
                return _Log;
            }
            set
            {
                _Log = value;
            }
        }
        #endregion
        #region Model
        /// <summary>
        /// Setting Model alone rewires nothing: callers follow it with InitializeViewModels and
        /// with SetHeliosModel on ThemeManager and RulesManager, as the load and new commands do.
        /// </summary>
        private HeliosModel _Model;
        [Notify]
        public HeliosModel Model
        {
            get
            {
                return _Model;
            }
            set
            {
                _Model = value;
            }
        }
        #endregion
        #region PhonebookVM
        private HeliosLibrary.Phonebook.ViewModels.PhonebookVM _PhonebookVM;
        [Notify]
        public HeliosLibrary.Phonebook.ViewModels.PhonebookVM PhonebookVM
        {
            get
            {
                return _PhonebookVM;
            }
            set
            {
                _PhonebookVM = value;
            }
        }
        #endregion
        #region ProgressVM
        /// <summary>
        /// Created in the private constructor outside design mode; null in the designer.
        /// </summary>
        private ProgressVM _ProgressVM;
        [Notify]
        public ProgressVM ProgressVM
        {
            get
            {
                return _ProgressVM;
            }
            set
            {
                _ProgressVM = value;
            }
        }
        #endregion
        #region SkinVM
        private SkinVM _SkinVM;
        [Notify]
        public SkinVM SkinVM
        {
            get
            {
                return _SkinVM;
            }
            set
            {
                _SkinVM = value;
            }
        }
        #endregion
        #region TerminalsVM
        private TerminalsVM _TerminalsVM;
        [Notify]
        public TerminalsVM TerminalsVM
        {
            get
            {
                return _TerminalsVM;
            }
            set
            {
                _TerminalsVM = value;
            }
        }
        #endregion
        #region TimeProfilesVM
        private TimeProfilesVM _TimeProfilesVM;
        [Notify]
        public TimeProfilesVM TimeProfilesVM
        {
            get
            {
                return _TimeProfilesVM;
            }
            set
            {
                _TimeProfilesVM = value;
            }
        }
        #endregion
        #region UserGroupsVM
        private UserGroupsVM _UserGroupsVM;
        [Notify]
        public UserGroupsVM UserGroupsVM
        {
            get
            {
                return _UserGroupsVM;
            }
            set
            {
                _UserGroupsVM = value;
            }
        }
        #endregion
        #region UsersVM
        private UsersVM _UsersVM;
        [Notify]
        public UsersVM UsersVM
        {
            get
            {
                return _UsersVM;
            }
            set
            {
                _UsersVM = value;
            }
        }
        #endregion
        #region ZonesVM
        private ZonesVM _ZonesVM;
        [Notify]
        public ZonesVM ZonesVM
        {
            get
            {
                return _ZonesVM;
            }
            set
            {
                _ZonesVM = value;
            }
        }
        #endregion


        #endregion
        #endregion
    }
}
