/*
 * Copies a chosen set of settings from the terminal currently selected in the terminal list onto
 * every other terminal whose IsSelected flag is true. The command's execute delegate passes the
 * current CopySettingsModel, whose flags pick the sections, to CopySettings and then swaps in a
 * new model. CopySettings switches rule validation off and resets the theme manager first. It then
 * copies each chosen section from the source to the targets. Finally it hands the whole HeliosVM
 * model to both managers and switches validation back on.
 */
using System.Linq;
using BraviRo;
using HeliosLibrary.Models;
using HeliosLibrary.Services;
using BridaRex.Notification;

namespace HeliosLibrary.ViewModels
{
    public class CopySettingsVM : ViewModelBase
    {
        #region Members

        /// <summary>
        /// Shared view model that supplies both the selection in the terminal list (the source) and
        /// the full terminal collection (the targets).
        /// </summary>
        private readonly HeliosVM root;
        /// <summary>
        /// Backing field for CopyDataCommand; it stays null until the getter first runs.
        /// </summary>
        private RelayCommand _CopyDataCommand;

        #endregion //Members

        #region Constructors

        public CopySettingsVM(HeliosVM rootVM)
        {
            this.root = rootVM;
            this.Model = new CopySettingsModel();
        }  

        #endregion //Constructors

        #region Commands

        public RelayCommand CopyDataCommand
        {
            get
            {
                // The command is built on the first get and reused afterwards. Its can-execute
                // check reads the terminal list's selection each time it is evaluated, so
                // CopySettings can rely on a non-null source.
                return _CopyDataCommand ?? (_CopyDataCommand = new RelayCommand((_) =>
                    {
                        // The model is replaced after the copy so the dialog's checkboxes start
                        // afresh, all ticked, for the next run.
                        CopySettings(this.Model);
                        this.Model = new CopySettingsModel();
                    }, (_) => root.TerminalsVM.SelectedObject != null));
            }
        }

        #endregion //Commands

        #region Properties

        [Notify]
        public CopySettingsModel Model { get; set; }


        #endregion //Properties

        #region Methods

        /// <summary>
        /// Each section flag set on the model is handled on its own, and unset sections leave the
        /// targets untouched. If no other terminal is marked, the loops do nothing and each
        /// CopyData call gets an empty list.
        /// </summary>
        private void CopySettings(CopySettingsModel model)
        {
            // The source is whatever terminal is selected in the terminal list; the command runs
            // only while one is selected.
            TerminalModel sourceTerminal = root.TerminalsVM.SelectedObject;
            var sourceTerminalSettings = sourceTerminal.Settings;

            // The source is left out even if it is marked itself, so it is never copied onto
            // itself. For example, with terminals A (selected in the list, marked), B (marked) and
            // C (unmarked), only B is a target. The `== true` test also leaves out terminals whose
            // flag is not exactly true.
            var targetTerminals = root.Model.Terminals.Where(t => t.IsSelected == true && t != sourceTerminal).ToList();

            //Validation temp. ausschalten für performance
            RulesManager.Instance.DisableValidation();

            //Themen zurücksetzen
            ThemeManager.Instance.Reset();

            // Phonebook
            if (model.PhoneBook)
            {
                foreach (var terminal in targetTerminals)
                {
                    // Each target's phonebook is emptied first. A source copy is added only when
                    // the source root holds exactly one child group. If the source root holds zero
                    // or two groups, the targets end up with an empty phonebook.
                    terminal.PhonebookRoot.Childs.Clear();
                    if (sourceTerminal.PhonebookRoot.Childs.Count == 1)
                    {
                        terminal.PhonebookRoot.Childs.Add((Phonebook.Models.PhonebookGroupModel)sourceTerminal.PhonebookRoot.Childs[0].CreateCopy());
                    }
                }
            }

            // Themes
            if (model.Themes)
            {
                foreach (var terminal in targetTerminals)
                {
                    // Each target gets its own CreateCopy result instead of the source's
                    // ThemeProperties instance.
                    terminal.Theme.ThemeProperties = sourceTerminal.Theme.ThemeProperties.CreateCopy();
                }
            }
          
            // Web
            if (model.Web)
            {
                // Each settings section below follows the same pattern: the source section's
                // CopyData receives a list built from the matching section of every target.
                sourceTerminalSettings.WebServer.CopyData(targetTerminals.Select(x => x.Settings.WebServer).ToList());
            }

            // Phone
            if (model.Phone)
            {
                sourceTerminalSettings.Phone.CopyData(targetTerminals.Select(x => x.Settings.Phone).ToList());
            }

            // RtspServer
            if (model.RtspServer)
            {
                sourceTerminalSettings.RtspServer.CopyData(targetTerminals.Select(x => x.Settings.RtspServer).ToList());
            }

            // Picture
            if (model.Picture)
            {
                sourceTerminalSettings.Picture.CopyData(targetTerminals.Select(x => x.Settings.Picture).ToList());
            }

            // Keyboard
            if (model.Keyboard)
            {
                sourceTerminalSettings.Keyboard.CopyData(targetTerminals.Select(x => x.Settings.Keyboard).ToList());
            }

            // Audio
            if (model.Audio)
            {
                sourceTerminalSettings.Speaker.CopyData(targetTerminals.Select(x => x.Settings.Speaker).ToList());
            }

            // Camera
            if (model.Camera)
            {
                sourceTerminalSettings.Camera.CopyData(targetTerminals.Select(x => x.Settings.Camera).ToList());
            }

            // Display
            if (model.Display)
            {
                sourceTerminalSettings.Display.CopyData(targetTerminals.Select(x => x.Settings.Display).ToList());
            }

            // NtpClient
            if (model.NtpClient)
            {
                sourceTerminalSettings.NtpClient.CopyData(targetTerminals.Select(x => x.Settings.NtpClient).ToList());
            }

            // Switches
            if (model.Switches)
            {
                sourceTerminalSettings.Switches.CopyData(targetTerminals.Select(x => x.Settings.Switches).ToList());
            }

            // CardReader
            if (model.CardReader)
            {
                sourceTerminalSettings.CardReader.CopyData(targetTerminals.Select(x => x.Settings.CardReader).ToList());
            }

            // Email
            if (model.Email)
            {
                sourceTerminalSettings.Email.CopyData(targetTerminals.Select(x => x.Settings.Email).ToList());
            }

            // Syslog
            if (model.SysLog)
            {
                sourceTerminalSettings.Syslog.CopyData(targetTerminals.Select(x => x.Settings.Syslog).ToList());
            }

            // AutoUpdate
            if (model.AutoUpdate)
            {
                sourceTerminalSettings.AutoUpdate.CopyData(targetTerminals.Select(x => x.Settings.AutoUpdate).ToList());
            }

            // Sounds
            if (model.UserSounds)
            {
                foreach (var terminal in targetTerminals)
                {                   
                    // All six sound properties are replaced together per target. Each one gets a
                    // separate CreateCopy of the source's value.
                    terminal.BusyTone = sourceTerminal.BusyTone.CreateCopy();
                    terminal.HangupByRemoteParty = sourceTerminal.HangupByRemoteParty.CreateCopy();
                    terminal.InvalidInput = sourceTerminal.InvalidInput.CreateCopy();
                    terminal.InvalidPosition = sourceTerminal.InvalidPosition.CreateCopy();
                    terminal.LocalRinging = sourceTerminal.LocalRinging.CreateCopy();
                    terminal.SwitchActivation = sourceTerminal.SwitchActivation.CreateCopy();
                }
            }

            //Advertisment
            if (model.Advertisment)
            {
                foreach (var terminal in targetTerminals)
                {
                    // Existing advertisements are dropped, and then the source's are added one by
                    // one in the same order. A source with no advertisements leaves each target
                    // with none.
                    terminal.Advertisements.Clear();
                    foreach (var ad in sourceTerminal.Advertisements)
                    {
                        terminal.Advertisements.Add(ad.CreateCopy());
                    }
                }
            }

            //ElectronicTags
            if (model.ElectronicTags)
            {
                foreach (var terminal in targetTerminals)
                {
                    // Replaces the target's whole ElectronicTags object with a copy of the
                    // source's.
                    terminal.ElectronicTags = sourceTerminal.ElectronicTags.CreateCopy();
                }
            }

            //Themes initialisieren und Validatorsregeln mit dem Model updaten
            ThemeManager.Instance.SetHeliosModel(root.Model);
            // Both managers get the whole model again after every change has been made and before
            // validation resumes. This way they see the copied state, not the state they held
            // before the reset.
            RulesManager.Instance.SetHeliosModel(root.Model);

            //Validation wieder an
            RulesManager.Instance.EnableValidation();
        } 
        #endregion //Methods
    }
}
