/*
 * Adds and removes strings in a collection that DataCollectionFunc returns anew each time a
 * command runs, so the commands always act on the current collection. Both commands take the
 * string from their parameter, not from InputText, and both can always execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace BraviRo
{
    public class StringCollectionVM : ViewModelBase
    {
        public StringCollectionVM(Func<ObservableCollection<string>> dataCollectionFunc)
        {
            // Kept as a function rather than a collection, so a replaced source collection is
            // picked up.
            DataCollectionFunc = dataCollectionFunc;
        }

        #region Private Properties

        Func<ObservableCollection<string>> DataCollectionFunc;

        string _InputText;
        public string InputText
        {
            get { return _InputText; }
            set
            {
                if (_InputText != value)
                {
                    _InputText = value;
                    RaisePropertyChanged(() => InputText);
                }
            }
        }

        #endregion

        #region Command Handlers

        RelayCommand _AddCommand;
        RelayCommand _RemoveCommand;
        public RelayCommand AddCommand {
            get {
                if (_AddCommand == null) {
                    _AddCommand = new RelayCommand(param =>
                    {
                        string input = param as string;
                        var currDataColl = DataCollectionFunc();
                        // Null, empty, whitespace and already-present strings are ignored;
                        // Contains compares with string equality, so "a" and "A" are different
                        // entries.
                        if (input != null && !String.IsNullOrWhiteSpace(input) && !currDataColl.Contains(input))
                        {
                            currDataColl.Add(input);
                            // InputText is cleared only after a successful add, so a rejected
                            // entry stays in the input.
                            InputText = string.Empty;
                        }
                    }, param => {
                        return true;
                    });
                }
                return _AddCommand;
            }
        }

        public RelayCommand RemoveCommand {
            get {
                if (_RemoveCommand == null) {
                    _RemoveCommand = new RelayCommand(param =>
                    {
                        string input = param as string;
                        var currDataColl = DataCollectionFunc();
                        // Removes the first equal string; a string that is absent is ignored.
                        if (input != null && currDataColl.Contains(input))
                            currDataColl.Remove(input);
                    }, param => {
                        //precondition that must occur so the command can be performed.
                        return true;
                    });
                }
                return _RemoveCommand;
            }
        }
        #endregion // Command Handlers
    }
}
