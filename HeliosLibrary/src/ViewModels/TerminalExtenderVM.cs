/*
 * Lets the user edit the chain of extenders on whichever terminal is currently selected in
 * HeliosVM.TerminalsVM. Commands add, insert, remove, reorder and retype entries in that
 * terminal's Extenders collection. After insert, remove, move and most retypes,
 * RecomputeAllPositionsAndSetUsers reassigns each extender's start position and refreshes whether
 * the move commands are enabled. Selection is held in SelectedObject and IsSelectedObject,
 * together with the IsSelected flag on the extender itself. Each command is built on the first
 * read of its property and then reused.
 */
using BraviRo;
using BridaRex.Notification;
using HeliosLibrary.Models;


namespace HeliosLibrary.ViewModels
{
    public class TerminalExtenderVM : ViewModelBase
    {
        /// <summary>
        /// Every command reads HeliosVM.TerminalsVM.SelectedObject when it runs, not when it is
        /// built. Commands therefore act on the terminal selected at the moment they execute.
        /// </summary>
        public HeliosVM HeliosVM { get; set; }

        public TerminalExtenderVM(HeliosVM root) 
        {
            HeliosVM = root;
        }

        /// <summary>
        /// SetSelectedCommand sets this from whether SelectedObject is non-null.
        /// </summary>
        [Notify]
        public bool IsSelectedObject { get; set; }

        [Notify]
        public ExtenderModel SelectedObject { get; set; }

        /// <summary>
        /// The string parameter is a device type handed straight to the selected terminal's
        /// AddExtender. This path does not recompute positions.
        /// </summary>
        private RelayCommand<string> _AddDeviceCommand;
        /// <summary>
        /// Gets the AddDeviceCommand.
        /// </summary>
        public RelayCommand<string> AddDeviceCommand
        {
            get
            {
                return _AddDeviceCommand
                ?? (_AddDeviceCommand = new RelayCommand<string>(
                    param =>
                    {
                        HeliosVM.TerminalsVM.SelectedObject.AddExtender(param);
                    }
                    ));
            }
        }

        private RelayCommand<ExtenderModel> _SetSelectedCommand;
        /// <summary>
        /// Gets the SetSelectedCommand.
        /// </summary>
        public RelayCommand<ExtenderModel> SetSelectedCommand
        {
            get
            {
                return _SetSelectedCommand
                ?? (_SetSelectedCommand = new RelayCommand<ExtenderModel>(
                    param =>
                    {
                        // Clearing the flag on the old extender before switching stops it from
                        // still showing as selected. A null parameter clears the selection
                        // entirely.
                        if (SelectedObject != null)
                            SelectedObject.IsSelected = false;

                        SelectedObject = param;

                        if (SelectedObject != null)
                            SelectedObject.IsSelected = true;

                        IsSelectedObject = SelectedObject != null;
                    }
                    ));
            }
        }

        private RelayCommand<ExtenderModel> _RemoveExtenderCommand;
        public RelayCommand<ExtenderModel> RemoveExtenderCommand
        {
            get
            {
                return _RemoveExtenderCommand
                ?? (_RemoveExtenderCommand = new RelayCommand<ExtenderModel>(
                    param =>
                    {
                        // Once an extender is removed, every extender after it must shift to new
                        // start positions, hence the recompute. The selection is then dropped.
                        HeliosVM.TerminalsVM.SelectedObject.Extenders.Remove(param);

                        RecomputeAllPositionsAndSetUsers();

                        SelectedObject = null;
                    }
                    ));
            }
        }

        private RelayCommand<ExtenderModel> _ChangedDeviceTypeCommand;
        public RelayCommand<ExtenderModel> ChangedDeviceTypeCommand
        {
            get
            {
                return _ChangedDeviceTypeCommand
                ?? (_ChangedDeviceTypeCommand = new RelayCommand<ExtenderModel>(
                    param =>
                    {
                        var terminal = HeliosVM.TerminalsVM.SelectedObject;
                        // With no terminal selected, retyping does nothing.
                        if (terminal == null)
                        {
                            return;
                        }

                        // The first extender's type follows the terminal's DeviceType. If the
                        // terminal has no extenders yet, one is created with that type instead of
                        // being retyped.
                        if (terminal.Extenders.Count > 0)
                        {
                            terminal.Extenders[0].ModelType = terminal.DeviceType;
                            RecomputeAllPositionsAndSetUsers();
                        }
                        else
                        {
                            terminal.AddExtender(terminal.DeviceType);
                        }
                    }
                    ));
            }
        }

        #region Insert extenders

        /// <summary>
        /// The insert commands differ only in the ExtenderTypes constant they pass. The clicked
        /// extender goes along as the reference point for the insertion.
        /// </summary>
        private RelayCommand<ExtenderModel> _InsertDevice9135181EAfterCommand;
        public RelayCommand<ExtenderModel> InsertDevice9135181EAfterCommand
        {
            get
            {
                return _InsertDevice9135181EAfterCommand
                ?? (_InsertDevice9135181EAfterCommand = new RelayCommand<ExtenderModel>(
                    param =>
                    {
                        InsertExtender(ExtenderTypes.Extender9135181E, param);
                    }
                    ));
            }
        }

        private RelayCommand<ExtenderModel> _InsertDevice9135182EAfterCommand;
        public RelayCommand<ExtenderModel> InsertDevice9135182EAfterCommand
        {
            get
            {
                return _InsertDevice9135182EAfterCommand
                ?? (_InsertDevice9135182EAfterCommand = new RelayCommand<ExtenderModel>(
                    param =>
                    {
                        InsertExtender(ExtenderTypes.Extender9135182E, param);
                    }
                    ));
            }
        }

        private RelayCommand<ExtenderModel> _InsertDevice9135310EAfterCommand;
        public RelayCommand<ExtenderModel> InsertDevice9135310EAfterCommand
        {
            get
            {
                return _InsertDevice9135310EAfterCommand
                ?? (_InsertDevice9135310EAfterCommand = new RelayCommand<ExtenderModel>(
                    param =>
                    {
                        InsertExtender(ExtenderTypes.Extender9135310E, param);
                    }
                    ));
            }
        }

        /// <summary>
        /// Where the new extender lands relative to param is decided by
        /// TerminalModel.InsertExtender. Positions are recomputed afterwards because later
        /// extenders shift.
        /// </summary>
        void InsertExtender(string deviceType, ExtenderModel param)
        {
            HeliosVM.TerminalsVM.SelectedObject.InsertExtender(param, deviceType);

            RecomputeAllPositionsAndSetUsers();
        }

        #endregion

        private RelayCommand<ExtenderModel> _MoveExtenderLeftCommand;
        public RelayCommand<ExtenderModel> MoveExtenderLeftCommand
        {
            get
            {
                return _MoveExtenderLeftCommand ?? (_MoveExtenderLeftCommand = new RelayCommand<ExtenderModel>(
                    extender =>
                    {
                        var collection = HeliosVM.TerminalsVM.SelectedObject.Extenders;
                        var idx = collection.IndexOf(extender);

                        // The check uses idx > 1 rather than idx > 0 because index 0 never moves,
                        // and nothing may be moved in front of it. The extender at index 1
                        // therefore cannot go left. An extender not in the collection gives -1 and
                        // is ignored.
                        if (idx > 1)
                        {
                            collection.Move(idx, idx - 1);

                            RecomputeAllPositionsAndSetUsers();
                        }
                    },
                    extender =>
                    {
                        // The CanExecute check repeats the Execute condition. It also guards
                        // against nulls, since it can be evaluated while no terminal is selected.
                        if (extender == null
                            || HeliosVM.TerminalsVM == null
                            || HeliosVM.TerminalsVM.SelectedObject == null)
                        {
                            return false;
                        }

                        var collection = HeliosVM.TerminalsVM.SelectedObject.Extenders;
                        var idx = collection.IndexOf(extender);

                        return idx > 1;
                    }
                    ));
            }
        }

        private RelayCommand<ExtenderModel> _MoveExtenderRightCommand;
        public RelayCommand<ExtenderModel> MoveExtenderRightCommand
        {
            get
            {
                return _MoveExtenderRightCommand ?? (_MoveExtenderRightCommand = new RelayCommand<ExtenderModel>(
                    extender =>
                    {
                        var collection = HeliosVM.TerminalsVM.SelectedObject.Extenders;
                        var idx = collection.IndexOf(extender);

                        // idx > 0 keeps the first extender fixed, and idx < Count - 1 excludes the
                        // last one. For example, with Count 4, indexes 1 and 2 can move right, but
                        // 0 and 3 cannot.
                        if (idx > 0 && idx < collection.Count - 1)
                        {
                            collection.Move(idx, idx + 1);

                            RecomputeAllPositionsAndSetUsers();
                        }
                    },
                    extender =>
                    {
                        if (extender == null
                            || HeliosVM.TerminalsVM == null
                            || HeliosVM.TerminalsVM.SelectedObject == null)
                        {
                            return false;
                        }

                        var collection = HeliosVM.TerminalsVM.SelectedObject.Extenders;
                        var idx = collection.IndexOf(extender);

                        return idx > 0 && idx < collection.Count - 1;
                    }
                    ));
            }
        }

        /// <summary>
        /// Reordering changes which extenders sit at the ends. RaiseCanExecuteChanged makes the
        /// move buttons re-evaluate their CanExecute checks against the new order.
        /// </summary>
        public void RecomputeAllPositionsAndSetUsers()
        {
            RecomputeOnlyPositions(HeliosVM.TerminalsVM.SelectedObject);
            MoveExtenderLeftCommand.RaiseCanExecuteChanged();
            MoveExtenderRightCommand.RaiseCanExecuteChanged();
        }

        //I had to make this static because HeliosVM.TerminalsVM.SelectedTerminal.LoadFromDataFile() needs to recompute the positions _before the Terminal object is selected_
        //This is in spite that this method could be refactored into the extender himself because it uses a TERMINAL to determine the length of the extenders preceding the current one
        public static void RecomputeOnlyPositions(TerminalModel terminal)
        {
            // RecomputeOnlyPositions is static and takes the terminal as a parameter, so it can
            // run on a terminal that is not selected.
            if (terminal == null)
            {
                return;
            }

            // pos counts button slots used by the preceding extenders, and each extender starts
            // where the previous one ended. An empty Extenders collection leaves nothing to
            // update.
            int pos = 0;
            foreach (var extender in terminal.Extenders)
            {
                extender.StartPosition = pos;
                extender.SetPositions();

                // Example: button counts 8, 8, 16 give start positions 0, 6 and 14, and pos ends
                // at 30. The first extender takes 6 slots, the second 8 and the third 16.
                int buttonCount = 8;

                // Only the first extender sees pos == 0, because pos grows by at least 6 after
                // each extender.
                if (pos == 0)
                    buttonCount = 6; //only the first extender has the settings and refresh buttons
                // This check comes after the first-extender check and overrides it. A first
                // extender with more than 8 buttons therefore takes 16 slots, not 6.
                if (extender.ButtonsCount > 8)
                    buttonCount = 16; //extenders that nominally have 16 buttons

                pos += buttonCount;
            }
        }
    }
}
