/*
 * Keeps a parallel list of selectable wrappers over a model collection so a grid can bind row
 * selection, and copies each row's selection into a separate selection collection. The constructor
 * wraps every model already present and then follows the source collection's change events to add
 * and remove wrappers. When the view runs SelectionChangedCommand with a wrapper,
 * SelectionChangedMethod adds or removes that wrapper's model in the collection returned by
 * funcDataCollection, then raises OnSelectionChanged. Wrappers are matched to models by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraviRo.Helpers;

namespace BraviRo
{
    /// <summary>
    /// Обертка для библиотеки WPF
    /// Позволяет бизнес моделям реализовывать логику выбора строк для библиотеки DevExpress
    /// </summary>
    public class SelectableViewModel<TModel, TRoot> : ViewModelBase
        where TModel : ModelBase
        where TRoot:ViewModelBase, IRootModelProvider
    {
        /// <summary>
        /// Raised after each selection update, with the wrapper passed to the command as sender
        /// rather than this view model.
        /// </summary>
        public event EventHandler OnSelectionChanged;

        /// <summary>
        /// Source of the rows; only its changes drive the wrapper list.
        /// </summary>
        private ObservableCollectionEx<TModel> DataCollection;

        public ObservableCollectionEx<SelectableModel<TModel>> SelectableDataCollection
        {
            get;
            set;
        }

        /// <summary>
        /// Called on every selection change rather than cached, so the target selection collection
        /// may be swapped between calls.
        /// </summary>
        private Func<ObservableCollectionEx<TModel>> FuncDataCollection;

        /// <summary>
        /// Wraps each model of dataCollection; a row's selection is written into the collection
        /// funcDataCollection returns at that moment.
        /// </summary>
        public SelectableViewModel(TRoot rootVM, ObservableCollectionEx<TModel> dataCollection, Func<ObservableCollectionEx<TModel>> funcDataCollection)
        {
            DataCollection = dataCollection;
            FuncDataCollection = funcDataCollection;
            SelectableDataCollection = new ObservableCollectionEx<SelectableModel<TModel>>();
            foreach (var item in DataCollection)
            {
                SelectableDataCollection.Add(new SelectableModel<TModel> { Model = item });
            }
            // Subscribing after the copy loop means the models already present are wrapped exactly
            // once.
            DataCollection.CollectionChanged += dataCollection_CollectionChanged;
        }

        private void dataCollection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:

                    // New wrappers are appended at the end, not at e.NewStartingIndex, and start
                    // unselected.
                    foreach (TModel newItem in e.NewItems)
                    {
                        SelectableDataCollection.Add(new SelectableModel<TModel> {Model = newItem});
                    }

                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:

                    var iter = e.OldItems.GetEnumerator();

                    while (iter.MoveNext())
                    {
                        var removedItem = (TModel)iter.Current;

                        // SingleOrDefault allows at most one wrapper per model instance, so the
                        // same model must not sit in the source twice or this lookup throws
                        // InvalidOperationException; a model with no wrapper is ignored.
                        var selectableModel = SelectableDataCollection
                            .SingleOrDefault(x=>x.Model == removedItem);

                        if (selectableModel != null)
                        {
                            SelectableDataCollection.Remove(selectableModel);
                        }
                    }

                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:

                    // Old wrappers are dropped and new ones appended, so a replaced row loses its
                    // selection flag and moves to the end of the wrapper list.
                    foreach (TModel oldItem in e.OldItems)
                    {
                        var oldWrapper = SelectableDataCollection.FirstOrDefault(x => x.Model == oldItem);
                        if (oldWrapper != null)
                        {
                            SelectableDataCollection.Remove(oldWrapper);
                        }
                    }

                    foreach (TModel newItem in e.NewItems)
                    {
                        SelectableDataCollection.Add(new SelectableModel<TModel> {Model = newItem});
                    }

                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:

                    // Reset carries no item lists, so the source (sender) is read in full and the
                    // wrappers are reconciled by reference: with wrappers for A and B and a source
                    // now holding B and C, A's wrapper is removed, C gets a new one, and B's
                    // wrapper keeps its IsSelected value.
                    var current = ((System.Collections.IEnumerable)sender).Cast<TModel>().ToList();

                    // ToList takes a snapshot of the stale wrappers before removal, because
                    // removing from the collection while enumerating it would throw.
                    foreach (var stale in SelectableDataCollection.Where(x => !current.Any(m => m == x.Model)).ToList())
                    {
                        SelectableDataCollection.Remove(stale);
                    }

                    foreach (var model in current.Where(m => SelectableDataCollection.All(x => x.Model != m)).ToList())
                    {
                        SelectableDataCollection.Add(new SelectableModel<TModel> {Model = model});
                    }

                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                // Moves are not mirrored, so the wrapper collection's order may differ.
                default:
                    break;
            }
        }

        private RelayCommand _SelectionChangedCommand;

        /// <summary>
        /// Created on first read and reused afterwards.
        /// </summary>
        public RelayCommand SelectionChangedCommand
        {
            get
            {
                if (this._SelectionChangedCommand == null)
                {
                    this._SelectionChangedCommand = new RelayCommand(param =>
                    {
                        SelectionChangedMethod(param);
                    });
                }
                return this._SelectionChangedCommand;
            }
        }

        /// <summary>
        /// param must be a SelectableModel&lt;TModel&gt;.
        /// </summary>
        public virtual void SelectionChangedMethod(object param)
        {
            var selectableModel = param as SelectableModel<TModel>;

            var collection = FuncDataCollection();

            // The wrapper's IsSelected is expected to be updated already, so it decides whether
            // the model is added to or removed from the selection; a model is held there once.
            if (selectableModel.IsSelected && !collection.Contains(selectableModel.Model))
            {
                collection.Add(selectableModel.Model);
            }
            else if (!selectableModel.IsSelected)
            {
                collection.Remove(selectableModel.Model);
            }

            if (OnSelectionChanged != null)
            {
                OnSelectionChanged(param, EventArgs.Empty);
            }
        }
    }
}
