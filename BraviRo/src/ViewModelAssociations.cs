/*
 * Maintains a collection of models associated with a source object. Add and remove requests go to
 * an association service, and the collection changes only from the success callbacks. Commands for
 * a single item or for a list take the items from the command parameter and read the current
 * source from a delegate at execution time. The single-item commands also raise
 * OnAssociationObjectAdded or OnAssociationObjectRemoved, with the item as sender, after handing
 * the request over, whatever the outcome; the list commands raise no events.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace BraviRo
{
    public class ViewModelAssociations<TModel, TSource> : ViewModelBase
        where TModel : ModelBase, new()
        where TSource : ModelBase, new()
    {
        // AssociationService provides Associate and Detach of Model and Source
        private IAssociationService<TModel, TSource> AssociationService;

        private Func<ObservableCollectionEx<TModel>> FuncDataCollection;
        private Func<TSource> SourceObject;

        /// <summary>
        /// Without a service, an in-memory MemoryAssociationService is used, so a caller can pass
        /// only the two delegates.
        /// </summary>
        public ViewModelAssociations(Func<ObservableCollectionEx<TModel>> funcDataCollection,
                                    Func<TSource> sourceObject,
                                    IAssociationService<TModel, TSource> associationService = null)
        {
            this.FuncDataCollection = funcDataCollection;
            this.SourceObject = sourceObject;

            if (associationService != null)
            {
                this.AssociationService = associationService;
            }
            else
            {
                this.AssociationService = new MemoryAssociationService<TModel, TSource>();
            }

        }

        public event EventHandler OnAssociationObjectAdded;
        public event EventHandler OnAssociationObjectRemoved;

        #region Commands

        RelayCommand _AddCommand;
        public RelayCommand AddCommand
        {
            get
            {
                if (_AddCommand == null)
                {
                    // The command is built on first access and then reused; its CanExecute always
                    // returns true.
                    _AddCommand = new RelayCommand(param =>
                    {
                        LogUtils.Trace("ViewModelAssociations AddCommand on type:" + this.GetType().Name);

                        var currentSource = this.SourceObject();

                        // param is cast to TModel, so a parameter of another type throws
                        // InvalidCastException, while a null parameter passes through as a null
                        // model.
                        this.Add((TModel)param, currentSource);

                        // The event fires after Add returns, whether or not the association
                        // succeeded.
                        if (OnAssociationObjectAdded != null)
                            OnAssociationObjectAdded(param, EventArgs.Empty);

                    },
                    param =>
                    {
                        return true;
                    });
                }

                return _AddCommand;
            }
        }

        RelayCommand _RemoveCommand;
        public RelayCommand RemoveCommand
        {
            get
            {
                if (_RemoveCommand == null)
                {
                    // Same lazy construction as AddCommand; the removal event likewise fires
                    // regardless of the outcome.
                    _RemoveCommand = new RelayCommand(param =>
                    {
                        LogUtils.Trace("ViewModelAssociations RemoveCommand on type:" + this.GetType().Name);

                        var currentSource = this.SourceObject();

                        this.Remove((TModel)param, currentSource);

                        if (OnAssociationObjectRemoved != null)
                            OnAssociationObjectRemoved(param, EventArgs.Empty);

                    },
                    param =>
                    {
                        return true;
                    });
                }

                return _RemoveCommand;
            }
        }


        RelayCommand _AddListdCommand;
        public RelayCommand AddListdCommand
        {
            get
            {
                if (_AddListdCommand == null)
                {
                    _AddListdCommand = new RelayCommand(param =>
                    {
                        LogUtils.Trace("ViewModelAssociations AddListCommand on type:" + this.GetType().Name);

                        var currentSource = this.SourceObject();
                        // param must be an ICollection whose items are TModel; a null parameter or
                        // one of another type throws when it is cast or enumerated.
                        List<TModel> models = new List<TModel>();

                        foreach (TModel item in (ICollection)param)
                        {
                            models.Add(item);
                        }

                        foreach (var model in models)
                        {
                            this.Add(model, currentSource);
                        }

                    },
                    param =>
                    {
                        return true;
                    });
                }

                return _AddListdCommand;
            }
        }

        /// <summary>
        /// Removes each item of an ICollection parameter through the service; an item leaves the
        /// collection only when the service reports success.
        /// </summary>
        RelayCommand _RemoveListCommand;
        public RelayCommand RemoveListCommand
        {
            get
            {
                if (_RemoveListCommand == null)
                {
                    _RemoveListCommand = new RelayCommand(param =>
                    {
                        LogUtils.Trace("ViewModelAssociations RemoveListCommand on type:" + this.GetType().Name);

                        var currentSource = this.SourceObject();
                        // Copying the items first means that RemoveOk removing a model from the
                        // data collection does not disturb this enumeration when param is a view
                        // over that same collection.
                        List<TModel> models = new List<TModel>();

                        foreach (TModel item in (ICollection)param)
                        {
                            models.Add(item);
                        }

                        foreach (var model in models)
                        {
                            this.Remove(model, currentSource);
                        }

                    },
                    param =>
                    {
                        return true;
                    });
                }

                return _RemoveListCommand;
            }
        }

        #endregion //Commands

        #region Methods

        /// <summary>
        /// Virtual, so a subclass can change how requests reach the service; the base version
        /// builds a fresh status for each call and never touches the collection itself.
        /// </summary>
        public virtual void Add(TModel model, TSource source)
        {
            LogUtils.Trace("ViewModelAssociations Add");

            // The callbacks capture this status and hand it to AddedOk or AddedError; which one
            // runs is left to the service, through the status.
            var status = new AssociationStatus<TModel, TSource>(model, source);

            status.OnOk = x =>
            {
                LogUtils.Trace("ViewModelAssociations Add.OnOk");
                AddedOk(status);
            };
            status.OnError = x =>
            {
                LogUtils.Trace("ViewModelAssociations Add.OnError");
                AddedError(status);
            };

            AssociationService.Add(status);
        }

        public virtual void AddedOk(AssociationStatus<TModel, TSource> modelstatus)
        {
            LogUtils.Trace("ViewModelAssociations AddedOK");

            // The delegate is called anew, so the model goes into whatever collection it returns
            // at the time of success.
            var currentCollection = this.FuncDataCollection();
            currentCollection.Add(modelstatus.Model);
        }

        /// <summary>
        /// Overrides can react to a failed association; this base version only traces.
        /// </summary>
        public virtual void AddedError(AssociationStatus<TModel, TSource> modelstatus)
        {
            LogUtils.Trace("ViewModelAssociations AddedError");
        }

        /// <summary>
        /// Mirrors Add, routing success to RemoveOk and failure to RemoveError.
        /// </summary>
        public virtual void Remove(TModel model, TSource source)
        {
            LogUtils.Trace("ViewModelAssociations Remove");

            var status = new AssociationStatus<TModel, TSource>(model, source);

            status.OnOk = x =>
            {
                LogUtils.Trace("ViewModelAssociations Remove.OnOk");
                RemoveOk(status);
            };
            status.OnError = x =>
            {
                LogUtils.Trace("ViewModelAssociations Remove.OnError");
                RemoveError(status);
            };

            AssociationService.Remove(status);
        }

        public virtual void RemoveOk(AssociationStatus<TModel, TSource> modelstatus)
        {
            LogUtils.Trace("ViewModelAssociations RemoveOK");

            var currentCollection = this.FuncDataCollection();
            // As in AddedOk, the collection is looked up when the removal succeeds, not when it
            // was requested.
            currentCollection.Remove(modelstatus.Model);
        }

        /// <summary>
        /// Overrides can react to a failed removal; this base version only traces.
        /// </summary>
        public virtual void RemoveError(AssociationStatus<TModel, TSource> modelstatus)
        {
            LogUtils.Trace("ViewModelAssociations RemoveError");
        }
        #endregion //Methods
    }
}
