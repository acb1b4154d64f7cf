/*
 * Generic base view model for a list screen with create, edit and delete. It holds three working
 * models: NewObject for the create form, SelectedObject from the list, and EditObject, a
 * registered copy of the selection, so edits leave the list item unchanged until a save succeeds.
 * Each command sets a visual state string, wraps the model in a CRUDStatus whose OnOk and OnError
 * call the matching *Ok or *Error method, and passes it to the ICRUDService. Those methods then
 * update DataCollection, the selection and the state. The can-execute checks require the working
 * model to be valid and not equal by keys to another item in DataCollection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mime;
using System.Reflection;
using System.Windows;
using BraviRo.Persistence;


namespace BraviRo
{
    /// <summary>
    /// When StatesPostFix is not empty, ApplySettings appends it to every state name.
    /// </summary>
    public class ViewModelSettings
    {
        public string StatesPrefix { get; set; }
        public string StatesPostFix { get; set; }
    }
    /// <summary>
    /// TModel needs a parameterless constructor because CloneObject creates instances with new, and
    /// TRoot supplies the RootModel that ModelFactory uses to create and register models.
    /// </summary>
    public abstract class ViewModelCRUDBase<TModel, TRoot> : ViewModelBase
        where TModel : ModelBase, new()
        where TRoot : ViewModelBase, IRootModelProvider
    {
        /// <summary>
        /// Set only by the four-argument constructor; stays null otherwise.
        /// </summary>
        ViewModelSettings Settings;


        /// <summary>
        /// The list the screen shows. CreatedOk adds to it, DeleteManyCommand reads its selected
        /// items, and the Allow checks test it for duplicates. It is assigned only by the
        /// four-argument constructor.
        /// </summary>
        ObservableCollectionEx<TModel> DataCollection;
        /// <summary>
        /// Never null after the four-argument constructor, which falls back to DummyCRUDService
        /// when given null.
        /// </summary>
        ICRUDService<TModel> CRUDService;
        public TRoot RootVM;

        /// <summary>
        /// These are public fields, and ApplySettings appends the configured postfix to each one.
        /// Example: with postfix "Grid", "Edit" becomes "EditGrid".
        /// </summary>
        public string DefaultState = "Default";
        public string ViewDetailState = "View";
        public string CreateState = "Create";
        public string EditState = "Edit";
        public string DeleteState = "Delete";

        /// <summary>
        /// Both working objects are built here so the bound fields have a model before any
        /// selection is made. RootModel is read at once, so with a null rootVM both stay unset.
        /// </summary>
        public ViewModelCRUDBase(TRoot rootVM)
        {
            RootVM = rootVM;
            if (rootVM != null)
            {
                // The backing fields are set directly, so no change notification is raised during
                // construction. CreateNewObject is virtual and runs here before a derived
                // constructor body, so an override cannot rely on fields that the derived
                // constructor sets.
                _NewObject = CreateNewObject();
                _EditObject = ModelFactory.Create<TModel>(rootVM.RootModel);
            }
        }

        /// <summary>
        /// Supplies a fresh create-form model. Called by the constructor, by Cancel, and by
        /// CreatedOk after each successful create.
        /// </summary>
        public virtual TModel CreateNewObject()
        {
            return ModelFactory.Create<TModel>(RootVM.RootModel);
        }



        private TModel _NewObject;

        /// <summary>
        /// The setter raises a notification only when a different instance is assigned. Because
        /// TModel is constrained to a class, != here is a reference comparison, not value equality.
        /// </summary>
        public TModel NewObject
        {
            get { return _NewObject; }
            set
            {
                if (this._NewObject != value)
                {
                    this._NewObject = value;
                    RaisePropertyChanged(() => NewObject);
                }

            }

        }




        private TModel _EditObject;

        public TModel EditObject
        {
            get { return _EditObject; }
            set
            {
                if (this._EditObject != value)
                {
                    this._EditObject = value;
                    RaisePropertyChanged(() => EditObject);
                }

            }

        }


        private TModel _SelectedObject;

        /// <summary>
        /// Order when a different instance is assigned: the OnSelectedObjectChanging event fires,
        /// the field is stored, BeforeSelectedObjectChanged runs after the field has already
        /// changed, the notification is raised, EditObject is rebuilt, then SelectedObjectChanged
        /// and OnSelectedObjectChanged run. Code that handles OnSelectedObjectChanging still sees
        /// the old selection.
        /// </summary>
        public TModel SelectedObject
        {
            get { return _SelectedObject; }
            set
            {
                if (this._SelectedObject != value)
                {

                    if (OnSelectedObjectChanging != null)
                    {
                        OnSelectedObjectChanging(this, EventArgs.Empty);
                    }

                    LogUtils.Trace("ViewModelCRUDBASE SelectedObject");

                    this._SelectedObject = value;
                    BeforeSelectedObjectChanged();
                    RaisePropertyChanged(() => SelectedObject);

                    if (value != null)
                    {
                        // A registered copy, so changes typed into EditObject stay off the list
                        // item until EditedOk copies them back. A null selection leaves EditObject
                        // null.
                        EditObject = CloneObject(value);
                    }
                    else
                    {
                        EditObject = default(TModel);
                    }
                    SelectedObjectChanged();

                    if (OnSelectedObjectChanged != null)
                    {
                        OnSelectedObjectChanged(this, EventArgs.Empty);
                    }

                }

            }
        }


        private bool _UseMultipleSelection;

        public bool UseMultiSelection
        {
            get { return _UseMultipleSelection; }
            set
            {
                if (_UseMultipleSelection != value)
                {
                    _UseMultipleSelection = value;
                    RaisePropertyChanged(() => UseMultiSelection);
                }
            }
        }

        /// <summary>
        /// Empty hooks for derived classes. See the SelectedObject setter for when each one runs.
        /// </summary>
        public virtual void BeforeSelectedObjectChanged() { }
        public virtual void SelectedObjectChanged() { }

        public event EventHandler OnSelectedObjectChanged;
        public event EventHandler OnSelectedObjectChanging;
        private RelayCommand _CancelCommand;

        /// <summary>
        /// Resets the state to DefaultState, plus the command parameter if it is a string, and then
        /// calls Cancel to discard pending edits.
        /// </summary>
        public RelayCommand CancelCommand
        {
            get
            {
                return _CancelCommand
                       ?? (_CancelCommand = new RelayCommand(
                                                param =>
                                                {
                                                    LogUtils.Trace("ViewModelCRUDBASE CancelCommand");

                                                    ApplyStates(DefaultState, param);
                                                    Cancel();

                                                }));

            }

        }

        private RelayCommand _UndoCommand;

        public RelayCommand UndoCommand
        {
            get
            {
                // The base Undo does nothing, so this command has an effect only when a derived
                // class overrides Undo.
                return _UndoCommand
                       ?? (_UndoCommand = new RelayCommand(
                                                param =>
                                                {
                                                    LogUtils.Trace("ViewModelCRUDBASE UndoCommand");
                                                    Undo();

                                                }));

            }

        }

        private RelayCommand _AllowMultiSelectionCommand;

        public RelayCommand AllowMultiSelectionCommand
        {
            get
            {
                return _AllowMultiSelectionCommand
                       ?? (_AllowMultiSelectionCommand = new RelayCommand(
                                                param =>
                                                {
                                                    LogUtils.Trace("ViewModelCRUDBASE AllowMultiSelectionCommand");
                                                    UseMultiSelection = true;
                                                }));

            }

        }

        private RelayCommand _DenyMultiSelectionCommand;

        public RelayCommand DenyMultiSelectionCommand
        {
            get
            {
                return _DenyMultiSelectionCommand
                       ?? (_DenyMultiSelectionCommand = new RelayCommand(
                                                param =>
                                                {
                                                    LogUtils.Trace("ViewModelCRUDBASE AllowMultiSelectionCommand");
                                                    UseMultiSelection = false;

                                                }));

            }

        }

        /// <summary>
        /// Empty hook for UndoCommand.
        /// </summary>
        public virtual void Undo()
        {

        }

        /// <summary>
        /// Gives a blank create form and copies the selection into EditObject again. With no
        /// selection, CloneObject still returns a blank registered model, so EditObject ends up
        /// non-null here. Setting SelectedObject to null gives a null EditObject instead.
        /// </summary>
        public virtual void Cancel()
        {
            NewObject = CreateNewObject();

            EditObject = CloneObject(SelectedObject);

        }

        /// <summary>
        /// Joins the state and a string parameter with a comma; a parameter that is not a string is
        /// ignored. Examples: ("Default", " Grid ") gives "Default,Grid"; (null, "Edit") gives
        /// ",Edit"; (null, null) gives an empty string.
        /// </summary>
        protected void ApplyStates(string state, object stateParam = null)
        {
            string totalState = string.Empty;

            if (!string.IsNullOrWhiteSpace(state))
            {
                totalState = state;
            }

            string paramStr = stateParam as string;
            if (!string.IsNullOrWhiteSpace(paramStr))
            {
                totalState += "," + paramStr.Trim();
            }

            State = totalState;

        }

        /// <summary>
        /// Uses only DefaultState, so any suffix passed earlier as a command parameter is dropped.
        /// </summary>
        protected void SetDefaultState()
        {
            State = DefaultState;
        }

        /// <summary>
        /// Chains with a null root, so the constructor it calls builds no working objects.
        /// </summary>
        public ViewModelCRUDBase()
            : this(null)
        {
        }




        /// <summary>
        /// Chains to this(rootVM) first, so the working objects exist before the settings and the
        /// service are assigned. ApplySettings appends to the state names, so it must run only once
        /// per instance.
        /// </summary>
        public ViewModelCRUDBase(TRoot rootVM, ObservableCollectionEx<TModel> dataCollection,
                                 ICRUDService<TModel> crudService, ViewModelSettings settings = null)
            : this(rootVM)
        {

            this.Settings = settings;
            ApplySettings();



            DataCollection = dataCollection;
            if (crudService != null)
            {
                CRUDService = crudService;
            }
            else
            {
                CRUDService = new DummyCRUDService<TModel>();
            }
        }

        /// <summary>
        /// Does nothing when there are no settings or the postfix is empty.
        /// </summary>
        private void ApplySettings()
        {
            if (Settings != null)
            {
                if (!string.IsNullOrEmpty(Settings.StatesPostFix))
                {
                    DefaultState += Settings.StatesPostFix;
                    ViewDetailState += Settings.StatesPostFix;
                    CreateState += Settings.StatesPostFix;
                    EditState += Settings.StatesPostFix;
                    DeleteState += Settings.StatesPostFix;
                }
            }
        }

        /// <summary>
        /// The order matters. A fresh NewObject replaces the form model first, because
        /// CreateCommand passed the old NewObject as the created model. The created model is then
        /// added to the list and selected, which clones it into EditObject, and the state returns
        /// to the default.
        /// </summary>
        public virtual void CreatedOk(CRUDStatus<TModel> modelstatus)
        {
            LogUtils.Trace("ViewModelCRUDBASE CreatedOK");
            NewObject = CreateNewObject();
            DataCollection.Add(modelstatus.Model);
            SelectedObject = modelstatus.Model;
            SetDefaultState();
        }

        /// <summary>
        /// The state returns to the default, and NewObject is kept so the user can correct it and
        /// try again.
        /// </summary>
        public virtual void CreatedError(CRUDStatus<TModel> modelstatus)
        {
            LogUtils.Trace("ViewModelCRUDBASE CreatedError");
            SetDefaultState();
        }


        /// <summary>
        /// Nothing local changes here. The callbacks use the captured status rather than their
        /// parameter, and all follow-up work happens in CreatedOk or CreatedError when the service
        /// invokes them.
        /// </summary>
        public virtual void Create(TModel model)
        {

            LogUtils.Trace("ViewModelCRUDBASE Create");

            var status = new CRUDStatus<TModel>(model);
            status.OnOk = (x) =>
                              {

                                  LogUtils.Trace("ViewModelCRUDBASE Create status.OnOK");
                                  CreatedOk(status);
                              };

            status.OnError = (x) =>
            {
                LogUtils.Trace("ViewModelCRUDBASE Create status.OnError");
                CreatedError(status);
            };


            CRUDService.Create(status);

        }

        /// <summary>
        /// Copies the saved values from the status model, normally the EditObject copy, back into
        /// the selected list item in place. Only writable value-type and string properties are
        /// copied.
        /// </summary>
        public virtual void EditedOk(CRUDStatus<TModel> modelstatus)
        {
            LogUtils.Trace("ViewModelCRUDBASE EditedOK");
            CopyProperties(modelstatus.Model, SelectedObject);
            SetDefaultState();
        }

        public virtual void EditedError(CRUDStatus<TModel> modelstatus)
        {
            LogUtils.Trace("ViewModelCRUDBASE EditedError");
            SetDefaultState();
        }

        /// <summary>
        /// Same pattern as Create: the service decides the result, and EditedOk or EditedError does
        /// the follow-up.
        /// </summary>
        public virtual void Edit(TModel model)
        {

            LogUtils.Trace("ViewModelCRUDBASE Edit");

            var status = new CRUDStatus<TModel>(model);
            status.OnOk = (x) =>
            {

                LogUtils.Trace("ViewModelCRUDBASE Edit status.OnOK");

                EditedOk(status);
            };

            status.OnError = (x) =>
            {

                LogUtils.Trace("ViewModelCRUDBASE Edit status.OnError");


                EditedError(status);
            };


            CRUDService.Edit(status);

        }

        /// <summary>
        /// Calls Delete on the model, then clears the selection, which also sets EditObject to null
        /// through the SelectedObject setter.
        /// </summary>
        public virtual void DeletedOk(CRUDStatus<TModel> modelstatus)
        {
            LogUtils.Trace("ViewModelCRUDBASE DeletedOk");
            modelstatus.Model.Delete();
            SelectedObject = default(TModel);
            SetDefaultState();

        }

        public virtual void DeletedError(CRUDStatus<TModel> modelstatus)
        {
            LogUtils.Trace("ViewModelCRUDBASE DeletedError");
            SetDefaultState();
        }



        /// <summary>
        /// Same pattern as Create, with DeletedOk or DeletedError as the follow-up.
        /// </summary>
        public virtual void Delete(TModel model)
        {

            LogUtils.Trace("ViewModelCRUDBASE Delete");

            var status = new CRUDStatus<TModel>(model);
            status.OnOk = (x) =>
            {

                LogUtils.Trace("ViewModelCRUDBASE Delete status.OnOK");
                DeletedOk(status);
            };

            status.OnError = (x) =>
            {
                LogUtils.Trace("ViewModelCRUDBASE Delete status.OnError");
                DeletedError(status);
            };


            CRUDService.Delete(status);


        }

        /// <summary>
        /// Builds a new TCloned, registers it with RootModel through ModelFactory, and copies the
        /// scalar properties into it. Properties that are neither value types nor strings, such as
        /// related models or collections, are not copied. A null source returns a blank registered
        /// instance. RootVM must be set.
        /// </summary>
        public virtual TCloned CloneObject<TCloned>(TCloned source)
            where TCloned : ModelBase, new()
        {
            TCloned result = new TCloned();

            if (result != null)
            {
                result = ModelFactory.Register<ModelBase>(RootVM.RootModel, result) as TCloned;

            }

            CopyProperties(source, result);
            return result;
        }

        /// <summary>
        /// Reads the properties of the compile-time type TCopy, not the runtime type, so properties
        /// declared only on a subclass are skipped when TCopy is a base type. Only writable,
        /// non-indexed value-type or string properties are copied. Example: a Name of "A" and a
        /// Count of 3 are copied, and a List property is left alone. A null source copies nothing.
        /// </summary>
        public virtual void CopyProperties<TCopy>(TCopy source, TCopy desc)
        {
            if (source != null)
            {
                LogUtils.Trace("Start copy properties");
                var sourceProperties = from x in typeof (TCopy).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.SetProperty)
                                       where x.PropertyType.IsValueType || x.PropertyType == typeof(string)
                                       select x;

                List<PropertyInfo> propertiesList = sourceProperties.ToList();

                var writeableProperties = from x in propertiesList
                                          where x.CanWrite
                                          select x;

                foreach (var property in writeableProperties)
                {

                    bool isIndexed = property.GetIndexParameters().Length > 0;

                    if (!isIndexed)
                    {
                        object sourceValue = property.GetValue(source, null);
                        property.SetValue(desc, sourceValue, null);
                        LogUtils.Trace("\tProperty : " + property.Name + " Type : " + property.PropertyType.FullName);
                    }

                }

                LogUtils.Trace("End copy properties");
            }
        }

        private RelayCommand _CreateCommand;

        /// <summary>
        /// The parameter sets the state before the request. The command is enabled only while
        /// NewObject is valid and no item in DataCollection equals it by keys.
        /// </summary>
        public RelayCommand CreateCommand
        {
            get
            {
                return _CreateCommand
                       ?? (_CreateCommand = new RelayCommand(
                                                param =>
                                                {
                                                    LogUtils.Trace("ViewModelCRUDBASE CreateCommand");
                                                    ApplyStates(null, param);
                                                    Create(NewObject);
                                                },
                                                param => AllowCreate()));
            }


        }

        private RelayCommand _EditCommand;

        /// <summary>
        /// Saves EditObject, the copy, and not SelectedObject. EditedOk later pushes the saved
        /// values back into the selection.
        /// </summary>
        public RelayCommand EditCommand
        {
            get
            {
                return _EditCommand
                       ?? (_EditCommand = new RelayCommand(
                                                param =>
                                                {
                                                    LogUtils.Trace("ViewModelCRUDBASE EditCommand");
                                                    ApplyStates(null, param);
                                                    Edit(EditObject);
                                                },
                                                param => AllowEdit()));

            }

        }

        /// <summary>
        /// Used by DeleteCommand's prompt when not blank; otherwise the prompt reads "Are you
        /// sure?".
        /// </summary>
        public string CustomDeleteMessage;

        private RelayCommand _DeleteCommand;

        /// <summary>
        /// A TModel passed as the parameter is deleted in preference to the selection. The fallback
        /// reads SelectedObject when the user answers, not when the command runs. Only a Yes answer
        /// deletes.
        /// </summary>
        public RelayCommand DeleteCommand
        {
            get
            {
                return _DeleteCommand
                       ?? (_DeleteCommand = new RelayCommand(
                                                param =>
                                                {
                                                    LogUtils.Trace("ViewModelCRUDBASE DeleteCommand");
                                                    TModel model = param as TModel;
                                                    UserNotificationArgs args = new UserNotificationArgs();
                                                    args.Caption = "Confirmation";

                                                    if (!string.IsNullOrWhiteSpace(this.CustomDeleteMessage))
                                                    {
                                                        args.MessageText = CustomDeleteMessage;
                                                    }
                                                    else
                                                    {
                                                        args.MessageText = "Are you sure?";
                                                    }
                                                 

                                                    args.OnResult = (x) =>
                                                                        {
                                                                            if (x == MessageBoxResult.Yes)
                                                                            {
                                                                                if (model != null)
                                                                                {
                                                                                    Delete(model);
                                                                                }
                                                                                else
                                                                                {
                                                                                    Delete(SelectedObject);
                                                                                }
                                                                            }
                                                                        };

                                                    UserNotification.ShowConfirmAction(args);
                                                },
                                                param => AllowDelete()));
            }

        }

        private RelayCommand _DeleteManyCommand;

        /// <summary>
        /// After a Yes answer, each item in DataCollection that implements ISelectable with
        /// IsSelected set gets its own Delete call and service request. ToList takes a snapshot, so
        /// changes made by the callbacks do not disturb the loop. This command has no can-execute
        /// check.
        /// </summary>
        public RelayCommand DeleteManyCommand
        {
            get
            {
                return _DeleteManyCommand
                       ?? (_DeleteManyCommand = new RelayCommand(
                                                _ =>
                                                {

                                                    LogUtils.Trace("ViewModelCRUDBASE DeleteManyCommand");

                                                    UserNotificationArgs args = new UserNotificationArgs();
                                                    args.Caption = "Confirmation";
                                                    args.MessageText = "Are you sure?";

                                                    args.OnResult = (x) =>
                                                    {
                                                        if (x == MessageBoxResult.Yes)
                                                        {
                                                            List<TModel> selectedItems = DataCollection.Where(y =>
                                                                                               y is ISelectable &&
                                                                                               ((ISelectable)y).
                                                                                                   IsSelected).
                                                                ToList();
                                                            foreach (TModel item in selectedItems)
                                                            {

                                                                Delete(item);


                                                            }

                                              
                                                        }

                                                    };

                                                    UserNotification.ShowConfirmAction(args);
                                                   
                                                   
                                                }));


            }

        }



        /// <summary>
        /// The item whose ID equals EditObject's ID is left out, so the copy does not count as a
        /// duplicate of the original it came from. Example: editing item 5 compares keys only
        /// against the other items. Static Equals handles boxed or null IDs.
        /// </summary>
        public virtual bool AllowEdit()
        {
            var filteredModels = DataCollection.Where(m => !Equals(m.ID, EditObject.ID));
            return isModelValidAndUnique(EditObject, filteredModels);
        }

        /// <summary>
        /// Deleting needs a selection. A model passed as the command parameter does not change this
        /// check.
        /// </summary>
        public virtual bool AllowDelete()
        {
            return SelectedObject != null;
        }

        public virtual bool AllowCreate()
        {
            return isModelValidAndUnique(NewObject, DataCollection);
        }

        /// <summary>
        /// A null model gives false, and a null repository gives validity alone. Otherwise the
        /// model must be valid and match no item in the repository by EqualsByKeys.
        /// </summary>
        static bool isModelValidAndUnique(TModel model, IEnumerable<TModel> modelRepo)
        {
            if (model == null)
            {
                return false;
            }

            bool isValid = model.IsValid();

            if (modelRepo == null)
            {
                return isValid;
            }

            bool itemAllreadyExist = modelRepo.Contains(m => m.EqualsByKeys(model));

            return isValid && !itemAllreadyExist;
        }
    }
}
