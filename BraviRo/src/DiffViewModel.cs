/*
 * Keeps DiffCollection filled with the items of one collection that are absent from a second one,
 * both obtained from delegates. Refresh fetches the two collections, moves its change
 * subscriptions onto them and rebuilds. After that, each change to the data collection clears and
 * refills DiffCollection. DiffCollection stays empty until Refresh is first called.
 */
using System;
using System.Linq;
using System.Collections.Specialized;

namespace BraviRo
{
    public class DiffViewModel<TModel, TRoot> : ViewModelBase
        where TModel : ModelBase, new()
        where TRoot : ViewModelBase
    {
        #region Fields

        private Func<ObservableCollectionEx<TModel>> FuncDataCollection;
        private Func<ObservableCollectionEx<TModel>> FuncAllDataCollection;

        /// <summary>
        /// Set by Refresh from the two delegates.
        /// </summary>
        private ObservableCollectionEx<TModel> CurrentDataCollection;
        private ObservableCollectionEx<TModel> CurrentAllDataCollection;
        
        #endregion //Fields

        #region Constructors

        /// <summary>
        /// The delegates are only stored here, not called, so they may depend on state that is
        /// ready only by the time Refresh runs.
        /// </summary>
        public DiffViewModel(Func<ObservableCollectionEx<TModel>> funcDataCollection, Func<ObservableCollectionEx<TModel>> funcAllDataCollection)
            : base()
        {
            this.FuncDataCollection = funcDataCollection;
            this.FuncAllDataCollection = funcAllDataCollection;

            this.DiffCollection = new ObservableCollectionEx<TModel>();
        }        
        
        #endregion //Constructors

        private void CheckObjectInvariant()
        {
            
        }
        #region Properties

        public ObservableCollectionEx<TModel> DiffCollection { get; set; }
        
        #endregion //Properties

        #region Methods

        /// <summary>
        /// Reads both collections anew from their delegates, follows their changes and rebuilds
        /// the diff.
        /// </summary>
        public void Refresh()
        {
            // Unsubscribing from the previous collections first keeps them from triggering
            // rebuilds after they have been replaced.
            if (CurrentDataCollection != null)
                CurrentDataCollection.CollectionChanged -= CurrentDataCollection_CollectionChanged;
            if (CurrentAllDataCollection != null)
                CurrentAllDataCollection.CollectionChanged -= CurrentAllDataCollection_CollectionChanged;

            CurrentDataCollection = FuncDataCollection();
            CurrentAllDataCollection = FuncAllDataCollection();

            CurrentDataCollection.CollectionChanged += CurrentDataCollection_CollectionChanged;
            CurrentAllDataCollection.CollectionChanged += CurrentAllDataCollection_CollectionChanged;
            EvalData();
        }

        private void EvalData()
        {
            // Clearing first means each rebuild reflects only the current collections, with no
            // stale items left over.
            this.DiffCollection.Clear();

            // Except uses the default equality comparer and yields distinct items; for example,
            // all {A, B, C, A} with data {B} gives {A, C}.
            foreach (var item in CurrentAllDataCollection.Except(CurrentDataCollection))
            {
                this.DiffCollection.Add(item);
            }
        }

        private void CurrentDataCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.EvalData();
        }

        private void CurrentAllDataCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }
        #endregion //Methods



    }
}
