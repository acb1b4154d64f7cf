/*
 * Holds one set of six user sound clips, plus bulk settings, for several selected terminals at
 * once. Assigning a sound property stores the value, hands each terminal in SelectedTerminals the
 * result of CreateCopy, and raises a change notification. The Clear, Reset and Upload methods all
 * go through these setters. Import and RefreshAll work the other way: they rebuild the sounds from
 * a list of terminals and pass the terminals' settings to Settings. They write the backing fields
 * directly, so nothing is pushed back to the terminals while loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraviRo;
using BridaRex.Notification;
using HeliosLibrary.Models.TerminalSettings;
using HeliosLibrary.Services;
using Microsoft.Practices.EnterpriseLibrary.Validation;

// ReSharper disable once CheckNamespace
namespace HeliosLibrary.Models
{
    public class BulkTerminalModel : ModelBase
    {
        /// <summary>
        /// Backing fields for the six sounds; ImportUserSounds assigns these directly to avoid the
        /// setters' push to every selected terminal.
        /// </summary>
        private AudioModel _BusyTone;

        private AudioModel _HangupByRemoteParty;

        private AudioModel _InvalidInput;

        private AudioModel _InvalidPosition;

        private AudioModel _LocalRinging;

        private AudioModel _SwitchActivation;

        /// <summary>
        /// SelectedTerminals must be created before the sound setters run, because each setter
        /// enumerates it and a null collection would throw in the foreach.
        /// </summary>
        public BulkTerminalModel()
        {
            Settings = new BulkTerminalSettings();
            SelectedTerminals = new ObservableCollectionEx<TerminalModel>();
            BusyTone = new AudioModel();
            HangupByRemoteParty = new AudioModel();
            InvalidInput = new AudioModel();
            InvalidPosition = new AudioModel();
            LocalRinging = new AudioModel();
            SwitchActivation = new AudioModel();
        }

        /// <summary>
        ///     Gets or sets the uploaded BusyTone audio model.
        /// </summary>
        public AudioModel BusyTone
        {
            get { return _BusyTone; }
            set
            {
                // Assigning the value already held does nothing: no terminal is updated and no
                // notification is raised.
                if (this._BusyTone == value)
                    return;

                _BusyTone = value;
                foreach (var item in SelectedTerminals)
                {
                    // Each terminal receives the result of CreateCopy rather than the bulk model's
                    // own instance.
                    item.BusyTone = _BusyTone.CreateCopy();
                }
                RaisePropertyChanged(() => BusyTone);
            }
        }

        /// <summary>
        ///     Gets or sets the uploaded HangupByRemoteParty audio file.
        /// </summary>
        public AudioModel HangupByRemoteParty
        {
            get { return _HangupByRemoteParty; }
            set
            {
                if (this._HangupByRemoteParty == value)
                    return;

                _HangupByRemoteParty = value;
                foreach (var item in SelectedTerminals)
                {
                    item.HangupByRemoteParty = _HangupByRemoteParty.CreateCopy();
                }
                RaisePropertyChanged(() => HangupByRemoteParty);
            }
        }

        /// <summary>
        ///     Gets or sets the user uploaded InvalidInput audio file.
        /// </summary>
        public AudioModel InvalidInput
        {
            get { return _InvalidInput; }
            set
            {
                if (this._InvalidInput == value)
                    return;

                _InvalidInput = value;
                foreach (var item in SelectedTerminals)
                {
                    item.InvalidInput = _InvalidInput.CreateCopy();
                }
                RaisePropertyChanged(() => InvalidInput);
            }
        }

        /// <summary>
        ///     Gets or sets the user uploaded InvalidPosition audio file.
        /// </summary>
        public AudioModel InvalidPosition
        {
            get { return _InvalidPosition; }
            set
            {
                if (this._InvalidPosition == value)
                    return;

                _InvalidPosition = value;
                foreach (var item in SelectedTerminals)
                {
                    item.InvalidPosition = _InvalidPosition.CreateCopy();
                }
                RaisePropertyChanged(() => InvalidPosition);
            }
        }

        /// <summary>
        ///     Gets or sets the user uploaded LocalRinging audio file for the terminals.
        /// </summary>
        public AudioModel LocalRinging
        {
            get { return _LocalRinging; }
            set
            {
                if (this._LocalRinging == value)
                    return;

                _LocalRinging = value;
                foreach (var item in SelectedTerminals)
                {
                    item.LocalRinging = _LocalRinging.CreateCopy();
                }
                RaisePropertyChanged(() => LocalRinging);
            }
        }

        /// <summary>
        ///     Gets or sets the terminal models.
        /// </summary>
        [Notify]
        public ObservableCollectionEx<TerminalModel> SelectedTerminals { get; set; }

        /// <summary>
        /// Receives the terminals' settings list in Import and is refreshed in RefreshAll.
        /// </summary>
        [Notify]
        public BulkTerminalSettings Settings { get; set; }

        /// <summary>
        ///     Gets or sets the user uploaded SwitchActivation audio file for the terminals.
        /// </summary>
        public AudioModel SwitchActivation
        {
            get { return _SwitchActivation; }
            set
            {
                if (this._SwitchActivation == value)
                    return;

                _SwitchActivation = value;
                foreach (var item in SelectedTerminals)
                {
                    item.SwitchActivation = _SwitchActivation.CreateCopy();
                }
                RaisePropertyChanged(() => SwitchActivation);
            }
        }

        /// <summary>
        /// Assigns a fresh default AudioModel through the setter, so every selected terminal also
        /// receives a copy of it; the other Clear methods work the same way.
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

        /// <summary>
        /// A null or empty list returns early and leaves both sounds and Settings unchanged;
        /// otherwise sounds are merged first, then the settings are passed in the same order as the
        /// terminals.
        /// </summary>
        public void Import(List<TerminalModel> import)
        {
            if (import == null || import.Count == 0)
                return;

            ImportUserSounds(import);
            Settings.Import(import.Select(x => x.Settings).ToList());
        }

        /// <summary>
        /// Keeps a sound only where all terminals agree. Example: terminals A and B have BusyTone
        /// equal to X and C has Y. The field starts as a copy of A's X, stays after comparing with
        /// B, then is cleared on comparing with C.
        /// </summary>
        private void ImportUserSounds(IList<TerminalModel> import)
        {
            if (import == null || import.Count == 0)
                return;

            // The first terminal's clips form the baseline. A null clip there leaves the field
            // null, and the loop below then skips that sound for every other terminal.
            _BusyTone = import[0].BusyTone == null ? null : import[0].BusyTone.CreateCopy();
            _HangupByRemoteParty = import[0].HangupByRemoteParty == null ? null : import[0].HangupByRemoteParty.CreateCopy();
            _InvalidInput = import[0].InvalidInput == null ? null : import[0].InvalidInput.CreateCopy();
            _InvalidPosition = import[0].InvalidPosition == null ? null : import[0].InvalidPosition.CreateCopy();
            _LocalRinging = import[0].LocalRinging == null ? null : import[0].LocalRinging.CreateCopy();
            _SwitchActivation = import[0].SwitchActivation == null ? null : import[0].SwitchActivation.CreateCopy();
            for (var i = 1; i < import.Count; i++)
            {
                // Clear acts on this model's field obtained from CreateCopy, not on import[i]'s
                // clip. Later iterations compare the cleared clip against the remaining terminals.
                if (_BusyTone != null
                    && !_BusyTone.Equals(import[i].BusyTone))
                    _BusyTone.Clear();

                if (_HangupByRemoteParty != null
                    && !_HangupByRemoteParty.Equals(import[i].HangupByRemoteParty))
                    _HangupByRemoteParty.Clear();

                if (_InvalidInput != null
                    && !_InvalidInput.Equals(import[i].InvalidInput))
                    _InvalidInput.Clear();

                if (_InvalidPosition != null
                    && !_InvalidPosition.Equals(import[i].InvalidPosition))
                    _InvalidPosition.Clear();

                if (_LocalRinging != null
                    && !_LocalRinging.Equals(import[i].LocalRinging))
                    _LocalRinging.Clear();

                if (_SwitchActivation != null
                    && !_SwitchActivation.Equals(import[i].SwitchActivation))
                    _SwitchActivation.Clear();
            }
            // The setters were bypassed, so the notifications are raised here, once for each
            // sound, after all fields are settled.
            RaisePropertyChanged(() => BusyTone);
            RaisePropertyChanged(() => HangupByRemoteParty);
            RaisePropertyChanged(() => InvalidInput);
            RaisePropertyChanged(() => InvalidPosition);
            RaisePropertyChanged(() => LocalRinging);
            RaisePropertyChanged(() => SwitchActivation);
        }

        /// <summary>
        /// Returns early when no terminal is selected, whatever import holds. With the default null
        /// import, ImportUserSounds returns at once and only Settings.RefreshAll has an effect.
        /// </summary>
        public void RefreshAll(IList<TerminalModel> import = null)
        {
            if (SelectedTerminals == null || SelectedTerminals.Count == 0)
                return;

            ImportUserSounds(import);
            Settings.RefreshAll();
        }

        /// <summary>
        /// Same effect as calling all six Clear methods: every selected terminal receives a copy of
        /// each default clip, and a notification is raised for each sound that changed.
        /// </summary>
        public void ResetAllUserSounds()
        {
            BusyTone = new AudioModel();
            HangupByRemoteParty = new AudioModel();
            InvalidInput = new AudioModel();
            InvalidPosition = new AudioModel();
            LocalRinging = new AudioModel();
            SwitchActivation = new AudioModel();
        }

        /// <summary>
        /// A blank or whitespace path, as returned when no file is chosen, leaves the clip
        /// untouched. Otherwise the converted file is assigned through the setter and so reaches
        /// every selected terminal.
        /// </summary>
        public void UploadBusyToneAudio()
        {
            var path = FileDialogService.OpenAudioFile();
            if (string.IsNullOrWhiteSpace(path))
                return;

            BusyTone = WaveService.ConvertWavFile(path);
        }

        /// <summary>
        /// Same flow as UploadBusyToneAudio, targeting HangupByRemoteParty.
        /// </summary>
        public void UploadHangupByRemotePartyAudio()
        {
            var path = FileDialogService.OpenAudioFile();
            if (string.IsNullOrWhiteSpace(path))
                return;

            HangupByRemoteParty = WaveService.ConvertWavFile(path);
        }

        /// <summary>
        /// Same flow as UploadBusyToneAudio, targeting InvalidInput.
        /// </summary>
        public void UploadInvalidInputAudio()
        {
            var path = FileDialogService.OpenAudioFile();
            if (string.IsNullOrWhiteSpace(path))
                return;

            InvalidInput = WaveService.ConvertWavFile(path);
        }

        /// <summary>
        /// Same flow as UploadBusyToneAudio, targeting InvalidPosition.
        /// </summary>
        public void UploadInvalidPositionAudio()
        {
            var path = FileDialogService.OpenAudioFile();
            if (string.IsNullOrWhiteSpace(path))
                return;

            InvalidPosition = WaveService.ConvertWavFile(path);
        }

        /// <summary>
        /// Same flow as UploadBusyToneAudio, targeting LocalRinging.
        /// </summary>
        public void UploadLocalRingingAudio()
        {
            var path = FileDialogService.OpenAudioFile();
            if (string.IsNullOrWhiteSpace(path))
                return;

            LocalRinging = WaveService.ConvertWavFile(path);
        }

        /// <summary>
        /// Same flow as UploadBusyToneAudio, targeting SwitchActivation.
        /// </summary>
        public void UploadSwitchActivationAudio()
        {
            var path = FileDialogService.OpenAudioFile();
            if (string.IsNullOrWhiteSpace(path))
                return;

            SwitchActivation = WaveService.ConvertWavFile(path);
        }
    }
}
