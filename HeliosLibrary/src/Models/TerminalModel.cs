/*
 * Holds the editable state of one terminal: connection details, audio prompts, phonebook users,
 * extenders, theme, licence, zone membership and transfer progress. Setters raise property-change
 * notifications so bound views update, and derived flags are raised alongside the values they
 * depend on. The constructor wires PhoneBookUsers so that additions, removals or BookPosition
 * edits recompute extender positions through TerminalExtenderVM.RecomputeOnlyPositions. Assigning
 * Zone keeps both sides consistent: the terminal leaves the old zone's Terminals list and deletion
 * event, joins the new one and copies its name. Upload and download status run on a percentage
 * scale where only values strictly between 0 and 100 show progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using HeliosLibrary.Models.Validation.Validators;
using HeliosLibrary.Phonebook.Models;
using BraviRo;
using BridaRex.Notification;
using HeliosLibrary.Services;
using HeliosLibrary.Services.Rules;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HeliosLibrary.ViewModels;
using HeliosLibrary.Models.TerminalSettings;

namespace HeliosLibrary.Models
{
    public class TerminalModel : HeliosModelBase, IRuleValidable, ISelectable
    {
        public event EventHandler ZoneChanged;
        public event EventHandler ZoneChanging;

        /// <summary>
        /// Child models and collections are created before any setter that reads them runs.
        /// DeviceType is assigned last because its setter reads Extenders.Count, which would fail
        /// if Extenders were still null.
        /// </summary>
        public TerminalModel()
        {
            Users = new ObservableCollectionEx<UserModel>();
            Settings = new TerminalSettings.TerminalSettings();
            Licence = new LicenceModel{Terminal=this};

            PhoneBookUsers = new ObservableCollectionEx<PhoneBookUserModel>();
            PhoneBookUsers.CollectionChanged += PhoneBookUsers_CollectionChanged;
            PhoneBookUsers.OnItemPropertyChanged += PhoneBookUsers_OnItemPropertyChanged;

            HangupByRemoteParty = new AudioModel();
            BusyTone = new AudioModel();
            InvalidInput = new AudioModel();
            InvalidPosition = new AudioModel();
            SwitchActivation = new AudioModel();
            LocalRinging = new AudioModel();
            PhonebookRoot = new PhonebookModel();

            ElectronicTags = new ElectronicTagsModel();
            Advertisements = new ObservableCollectionEx<AdvertisementModel>();

            // Backing fields are written directly, so construction raises no change notifications;
            // a MinValue timestamp keeps IsOnline false until a real status time arrives.
            _Port = 80;
            _Password = "2n";
            _StatusTimestamp = DateTime.MinValue;

            // The Theme setter already marks the theme as root and fills defaults, so
            // FillDefaultValues runs twice here on the same instance.
            Theme = new ThemeModel();
            Theme.FillDefaultValues();

            ErrorMessages = new ObservableCollection<string>();
            FatalErrors = new ObservableCollection<string>();
            DdaPhonebook = new Dictionary<int, PhoneBookUserModel>();
            Extenders = new ObservableCollectionEx<ExtenderModel>();

            // Any change to the error list must re-announce ShowErrorMessages and
            // ErrorMessagesText, which are computed from it and raise nothing on their own.
            ErrorMessages.CollectionChanged += ErrorMessages_CollectionChanged;

            SkinTitle = "Default";

            DeviceType = "Device9137160_C_KDE";
        }

        /// <summary>
        /// Attached by the Zone setter to the current zone only; assigning null runs that setter,
        /// which removes this terminal from the zone's Terminals list, detaches this handler and
        /// clears ZoneName.
        /// </summary>
        private void zone_OnDelete(object sender, EventArgs e)
        {
            Zone = null;
        }

        /// <summary>
        /// Progress accumulates in the double and is truncated into UploadStatus, so fractional
        /// steps are not lost. From Start, the first call gives 1.67 and UploadStatus stays 1 with
        /// no notification; the third call gives 5.0 and UploadStatus becomes 5.
        /// </summary>
        internal void IncrementProgressBar()
        {
            UploadStatusDouble = UploadStatusDouble + ProgressBarTimeStep;

            UploadStatus = (int)UploadStatusDouble;
        }

        /// <summary>
        /// UploadStatus starts at 1 rather than 0 so ShowUploadStatus turns true at once, while the
        /// double counter still starts from zero.
        /// </summary>
        internal void StartProgressBar()
        {
            UploadStatusDouble = 0;
            UploadStatus = 1;
        }

        /// <summary>
        /// 101 lies outside the open 0–100 range, so ShowUploadStatus turns false and the progress
        /// display hides.
        /// </summary>
        internal void StopProgressBar()
        {
            UploadStatusDouble = 101;
            UploadStatus = 101;
        }


        /// <summary>
        /// Evaluates to 100 × 0.1 / 6 ≈ 1.667, so 60 calls to IncrementProgressBar carry
        /// UploadStatusDouble from 0 to about 100.
        /// </summary>
        public const double ProgressBarTimeStep = 100 * 0.1 / 6.0;

        #region fields

        private ZoneModel _Zone;

        private string _Name;
        private string _IPAdress;
        private string _Password;
        private int _Port;
        private DateTime _StatusTimestamp;


        [XmlIgnore]
        public double DownloadStatusDouble;

        /// <summary>
        /// A plain field with no notification; IncrementProgressBar uses it as the unrounded
        /// counter behind UploadStatus.
        /// </summary>
        [XmlIgnore]
        public double UploadStatusDouble;

        #endregion

        #region Properties

        public BraviRo.ObservableCollectionEx<AdvertisementModel> Advertisements { get; set; }

        [Notify]
        public AudioModel BusyTone { get; set; }

        [XmlIgnore]
        public Dictionary<int, PhoneBookUserModel> DdaPhonebook { get; set; }

        private string _DeviceType;
        /// <summary>
        /// Besides storing the value, a change retypes only the first extender, resets its start
        /// position to 0 and recomputes its positions; later extenders are left as they are, and
        /// nothing else happens when the list is empty.
        /// </summary>
        public string DeviceType
        {
            get { return _DeviceType; }
            set 
            {
                if (_DeviceType != value)
                {
                    _DeviceType = value;
                    RaisePropertyChanged(() => DeviceType);
                    if (Extenders.Count > 0)
                    {
                        Extenders[0].ModelType = value;
                        Extenders[0].StartPosition = 0;
                        Extenders[0].SetPositions();
                    }
                }
            }
        }

        [XmlIgnore]
        private string _DownloadErrorMessage;
        [XmlIgnore]
        public string DownloadErrorMessage
        {
            get { return _DownloadErrorMessage; }
            set
            {
                if (_DownloadErrorMessage != value)
                {
                    _DownloadErrorMessage = value;
                    RaisePropertyChanged(() => DownloadErrorMessage);
                    RaisePropertyChanged(() => ShowDownloadErrorMessage);
                }
            }
        }

        [XmlIgnore]
        private int _DownloadStatus;
        [XmlIgnore]
        public int DownloadStatus
        {
            get { return _DownloadStatus; }
            set
            {
                if (_DownloadStatus != value)
                {
                    _DownloadStatus = value;
                    RaisePropertyChanged(() => DownloadStatus);
                    RaisePropertyChanged(() => ShowDownloadStatus);
                }
            }
        }

        public ElectronicTagsModel ElectronicTags { get; set; }

        /// <summary>
        /// Rebuilt on every read, with a line terminator after each message including the last;
        /// with no messages it is an empty string.
        /// </summary>
        public string ErrorMessagesText
        {
            get
            {
                StringBuilder result = new StringBuilder();
                foreach (var errorMessage in ErrorMessages)
                {
                    result.AppendLine(errorMessage);
                }
                return result.ToString();
            }
        }

        public BraviRo.ObservableCollectionEx<ExtenderModel> Extenders { get; set; }

        [Notify]
        public AudioModel HangupByRemoteParty { get; set; }

        /// <summary>
        /// Marked as the model key for the BraviRo framework, and validated separately from the
        /// setter, which stores any value.
        /// </summary>
        [BraviRo.ModelKey]
        [NameValidator(ErrorMessage = "Name must be at least 3 characters", MessageTemplate = "Name must be at least 3 characters")]
        public string Name
        {
            get { return _Name; }
            set
            {
                if (_Name != value)
                {
                    _Name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        public string IPAdress
        {
            get { return _IPAdress; }
            set
            {
                if (_IPAdress != value)
                {
                    _IPAdress = value;
                    RaisePropertyChanged(() => IPAdress);
                }
            }
        }

        [Notify]
        public AudioModel InvalidInput { get; set; }

        [Notify]
        public AudioModel InvalidPosition { get; set; }

        /// <summary>
        /// True while the last status time is at most 300 seconds before the local clock's now. It
        /// is only re-announced when StatusTimestamp changes, so passing time alone raises no
        /// notification.
        /// </summary>
        public bool IsOnline
        {
            get { return (DateTime.Now - StatusTimestamp).TotalSeconds <= 300; }
        }

        [XmlIgnore]
        public LicenceModel Licence { get; set; }

        [Notify]
        public AudioModel LocalRinging { get; set; }

        public string Password
        {
            get { return _Password; }
            set
            {
                if (_Password != value)
                {
                    _Password = value;
                    RaisePropertyChanged(() => Password);
                }
            }
        }

        public BraviRo.ObservableCollectionEx<PhoneBookUserModel> PhoneBookUsers { get; set; }

        public PhonebookModel PhonebookRoot
        {
            get;
            set;
        }

        /// <summary>
        /// The validator accepts 1 to 65535 inclusive, but the setter stores any value, so
        /// out-of-range ports are only reported when validation runs.
        /// </summary>
        [RangeValidator(1, RangeBoundaryType.Inclusive, 65535, RangeBoundaryType.Inclusive)]
        public int Port
        {
            get { return _Port; }
            set
            {
                if (_Port != value)
                {
                    _Port = value;
                    RaisePropertyChanged(() => Port);
                }
            }
        }

        public TerminalSettings.TerminalSettings Settings { get; set; }

        [XmlIgnore]
        public bool ShowDownloadErrorMessage
        {
            get { return !string.IsNullOrEmpty(DownloadErrorMessage); }
        }

        [XmlIgnore]
        public bool ShowDownloadStatus
        {
            // True only strictly between 0 and 100, so 0 before a transfer and 100 or more after
            // it both hide the display.
            get { return DownloadStatus > 0 && DownloadStatus < 100; }
        }

        public bool ShowErrorMessages
        {
            get { return ErrorMessages.Count > 0; }
        }

        [XmlIgnore]
        public bool ShowUploadErrorMessage
        {
            get { return !string.IsNullOrEmpty(UploadErrorMessage); }
        }

        [XmlIgnore]
        public bool ShowUploadStatus
        {
            get { return UploadStatus > 0 && UploadStatus < 100; }
        }

        public DateTime StatusTimestamp
        {
            get { return _StatusTimestamp; }
            set
            {
                if (_StatusTimestamp != value)
                {
                    _StatusTimestamp = value;
                    RaisePropertyChanged(() => StatusTimestamp);
                    // IsOnline is computed from this timestamp, so it is raised alongside it.
                    RaisePropertyChanged(() => IsOnline);
                }
            }
        }

        public string SkinTitle { get; set; }

        [Notify]
        public AudioModel SwitchActivation { get; set; }

        private ThemeModel _Theme;
        /// <summary>
        /// Unlike the other setters this raises no notification and stores even an unchanged value.
        /// It expects a non-null theme, since it sets IsRootTheme on it right away, and it fills
        /// the theme's defaults each time it is assigned.
        /// </summary>
        public ThemeModel Theme
        {
            get { return _Theme; }
            set
            {
                _Theme = value;
                _Theme.IsRootTheme = true;
                _Theme.FillDefaultValues();
            }
        }

        [XmlIgnore]
        public int TotalCards { get; set; }

        [XmlIgnore]
        public int TotalCodes { get; set; }

        [XmlIgnore]
        public int TotalPositions { get; set; }

        [XmlIgnore]
        public int TotalQuickDial { get; set; }

        [XmlIgnore]
        public int TotalQuickDialIncludingDeputy { get; set; }

        [XmlIgnore]
        public int TotalUsers { get; set; }

        [XmlIgnore]
        private string _UploadErrorMessage;
        [XmlIgnore]
        public string UploadErrorMessage
        {
            get { return _UploadErrorMessage; }
            set
            {
                if (_UploadErrorMessage != value)
                {
                    _UploadErrorMessage = value;
                    RaisePropertyChanged(() => UploadErrorMessage);
                    RaisePropertyChanged(() => ShowUploadErrorMessage);
                }
            }
        }

        [XmlIgnore]
        private int _UploadStatus;
        [XmlIgnore]
        public int UploadStatus 
        {
            get { return _UploadStatus; }
            set
            {
                // ShowUploadStatus is derived from this value, so it is raised whenever the value
                // changes.
                if (_UploadStatus != value)
                {
                    _UploadStatus = value;
                    RaisePropertyChanged(() => UploadStatus);
                    RaisePropertyChanged(() => ShowUploadStatus);
                }
            }
        }

        public BraviRo.ObservableCollectionEx<UserModel> Users { get; set; }

        /// <summary>
        /// ZoneChanging fires before anything is altered, so handlers still see the old zone and
        /// its membership.
        /// </summary>
        public ZoneModel Zone
        {
            get { return _Zone; }
            set
            {
                if (value != _Zone)
                {
                    if (ZoneChanging != null)
                    {
                        ZoneChanging(this, EventArgs.Empty);
                    }
                    // Leaving the old zone's list and detaching from its OnDelete ensures that
                    // deleting a former zone no longer clears this terminal.
                    if (_Zone != null)
                    {
                        Zone.Terminals.Remove(this);
                        _Zone.OnDelete -= zone_OnDelete;
                    }
                    _Zone = value;
                    if (value != null)
                        value.OnDelete += zone_OnDelete;
                    // The Contains check avoids a duplicate entry when the new zone's list already
                    // holds this terminal.
                    if (_Zone != null && !Zone.Terminals.Contains(this))
                    {
                        Zone.Terminals.Add(this);
                    } 
                    
                    if (value == null)
                    {
                        ZoneName = string.Empty;
                    }
                    else
                    {
                        ZoneName = value.Name;
                    }

                    // Zone and ZoneName raise nothing themselves, so the change is announced here.
                    // ZoneChanged fires last, after membership, subscription and name all agree.
                    RaisePropertyChanged(() => Zone);
                    RaisePropertyChanged(() => ZoneName);

                    if (ZoneChanged != null)
                    {
                        ZoneChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Written only by the Zone setter, which also raises its change notification; setting it
        /// directly raises nothing.
        /// </summary>
        public string ZoneName { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the zone's users into a new list, or returns an empty list when there is no zone;
        /// this terminal's own Users collection is not included.
        /// </summary>
        public IEnumerable<WrapperParentModel<UserModel>> GetAllUsers()
        {
            List<WrapperParentModel<UserModel>> result = new List<WrapperParentModel<UserModel>>();
            if (Zone != null)
            {
                result.AddRange(Zone.GetAllUsers());
            }

            return result;
        }

        /// <summary>
        /// Appends the new extender after computing its own positions, but does not recompute the
        /// positions of the other extenders as InsertExtender does.
        /// </summary>
        public void AddExtender(string extenderType)
        {
            ExtenderModel extender = new ExtenderModel
            {
                Terminal = this,
                ModelType = extenderType
            };

            extender.SetPositions();
            Extenders.Add(extender);
        }

        public void RemoveExtender(string extenderType, int positions)
        {

        }

        /// <summary>
        /// Places the new extender directly after source and then recomputes positions across the
        /// terminal. If source is not in Extenders, IndexOf returns -1 and the new extender goes to
        /// index 0.
        /// </summary>
        public void InsertExtender(ExtenderModel source, string extenderType)
        {
            ExtenderModel extender = new ExtenderModel
            {
                Terminal = this,
                ModelType = extenderType
            };
            extender.SetPositions();

            int index = Extenders.IndexOf(source);

            Extenders.Insert(index + 1, extender);

            SetPosionsOnExtenders();
        }

        /// <summary>
        /// The setter is private so the instance subscribed in the constructor stays the one being
        /// watched.
        /// </summary>
        [XmlIgnore]
        public System.Collections.ObjectModel.ObservableCollection<string> ErrorMessages { get; private set; }

        [XmlIgnore]
        public System.Collections.ObjectModel.ObservableCollection<string> FatalErrors { get; private set; }

        [Notify]
        public bool IsSelected { get; set; }

        /// <summary>
        /// Runs for every add, remove, replace or reset of ErrorMessages.
        /// </summary>
        private void ErrorMessages_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(() => ShowErrorMessages);
            RaisePropertyChanged(() => ErrorMessagesText);
        }

        #endregion

        #region Media methods

        /// <summary>
        /// A blank or cancelled dialog result returns early and keeps the current audio; otherwise
        /// the converted file replaces it. The other upload methods below follow the same pattern
        /// for their own prompt.
        /// </summary>
        public void UploadBusyToneAudio()
        {

            var filename = FileDialogService.OpenAudioFile();
            if (string.IsNullOrWhiteSpace(filename))
                return;

            BusyTone = WaveService.ConvertWavFile(filename);
        }

        public void UploadHangupByRemotePartyAudio()
        {

            var filename = FileDialogService.OpenAudioFile();
            if (string.IsNullOrWhiteSpace(filename))
                return;

            HangupByRemoteParty = WaveService.ConvertWavFile(filename);
        }

        public void UploadInvalidInputAudio()
        {

            var filename = FileDialogService.OpenAudioFile();
            if (string.IsNullOrWhiteSpace(filename))
                return;

            InvalidInput = WaveService.ConvertWavFile(filename);
        }

        public void UploadInvalidPositionAudio()
        {

            var filename = FileDialogService.OpenAudioFile();
            if (string.IsNullOrWhiteSpace(filename))
                return;

            InvalidPosition = WaveService.ConvertWavFile(filename);
        }

        public void UploadLocalRingingAudio()
        {

            var filename = FileDialogService.OpenAudioFile();
            if (string.IsNullOrWhiteSpace(filename))
                return;

            LocalRinging = WaveService.ConvertWavFile(filename);
        }

        public void UploadSwitchActivationAudio()
        {

            var filename = FileDialogService.OpenAudioFile();
            if (string.IsNullOrWhiteSpace(filename))
                return;

            SwitchActivation = WaveService.ConvertWavFile(filename);
        }

        /// <summary>
        /// Clearing assigns a fresh empty AudioModel rather than null, so the audio properties stay
        /// non-null for code that reads them. The other clear methods do the same.
        /// </summary>
        public void ClearBusyTone()
        {
            BusyTone = new AudioModel();
        }

        public void ClearHangupByRemoteParty()
        {
            HangupByRemoteParty = new AudioModel();
        }

        public void ClearInvalidInput()
        {
            InvalidInput = new AudioModel();
        }

        public void ClearInvalidPosition()
        {
            InvalidPosition = new AudioModel();
        }

        public void ClearLocalRinging()
        {
            LocalRinging = new AudioModel();
        }

        public void ClearSwitchActivation()
        {
            SwitchActivation = new AudioModel();
        }

        #endregion

        /// <summary>
        /// Any add, remove, replace or reset of phonebook users recomputes extender positions.
        /// </summary>
        private void PhoneBookUsers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SetPosionsOnExtenders();
        }

        /// <summary>
        /// Only BookPosition edits affect extender positions; changes to other properties of a
        /// phonebook user are ignored here.
        /// </summary>
        private void PhoneBookUsers_OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "BookPosition")
            {
                SetPosionsOnExtenders();
            }
        }

        /// <summary>
        /// Delegates to the view model's static method, which recomputes positions for this whole
        /// terminal.
        /// </summary>
        private void SetPosionsOnExtenders()
        {
            TerminalExtenderVM.RecomputeOnlyPositions(this);
        }
    }
}
