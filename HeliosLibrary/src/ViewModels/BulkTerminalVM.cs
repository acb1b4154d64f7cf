/*
 * Keeps a bulk terminal model in step with a selection of terminals. The constructor creates the
 * model and subscribes to its SelectedTerminals collection, so every selection change goes through
 * the handler. The handler imports added terminals, and for other changes it removes their
 * settings and refreshes from what is still selected.
 */
using BraviRo;
using BridaRex.Notification;
using HeliosLibrary.Models;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace HeliosLibrary.ViewModels
{
    public class BulkTerminalVM : ViewModelBase
    {
        HeliosVM root;
        public BulkTerminalVM(HeliosVM rootVM)
        {
            root = rootVM;
            Model = new BulkTerminalModel();
            Model.SelectedTerminals.CollectionChanged += new NotifyCollectionChangedEventHandler(SelectedTerminals_CollectionChanged);
        }

        void SelectedTerminals_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // An empty selection, for example after a Reset or after removing the last terminal,
            // starts over with fresh bulk settings and cleared user sounds.
            if (Model.SelectedTerminals.Count == 0)
            {
                Model.Settings = new Models.TerminalSettings.BulkTerminalSettings();
                Model.ResetAllUserSounds();
            }
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                Model.Import(e.NewItems.Cast<TerminalModel>().ToList()); 
            }
            else
            {
                // Reset events carry no OldItems, so only the refresh below applies to them.
                if (e.OldItems != null)
                {
                    foreach (TerminalModel terminal in e.OldItems)
                    {
                        Model.Settings.Remove(terminal.Settings);
                    }
                }
                Model.RefreshAll(Model.SelectedTerminals);
            }
            
        }

        [Notify]
        public BulkTerminalModel Model { get; set; }   

        RelayCommand _RefreshAllCommand;
        public RelayCommand RefreshAllCommand
        {
            get
            {
                return _RefreshAllCommand ?? (_RefreshAllCommand = new RelayCommand((_) =>
                    {
                        Model.RefreshAll(null);
                    }));
            }
        }

    }
}
