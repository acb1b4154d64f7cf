/*
 * Keeps FilteredCollection as the part of a source collection whose items pass FilterItem.
 * FilterItem uses FilterFunc when it is set. Otherwise it searches for FilterExpression as text in
 * FilteredObject(item), or in the item itself. The full rebuild, Filter(), runs at construction,
 * whenever FilterExpression changes and from FilterCommand, while the source's CollectionChanged
 * events update the filtered list item by item. Filter(TModel) re-checks a single item, such as
 * one whose values changed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace BraviRo
{
    /// <summary>
    /// ViewModel for search and filter collections
    /// </summary>
    /// <typeparam name="TModel">type of the collection item</typeparam>
    public class FilterCollectionVM<TModel> : ModelBase where TModel : ModelBase, new() {

        #region Constructor
        /// <summary>
        /// Leaves DataCollection null; Filter() and FilterCommand need the other constructor, which
        /// sets it.
        /// </summary>
        public FilterCollectionVM() {
            FilteredCollection = new ObservableCollectionEx<TModel>();
        }

        /// <summary>
        /// Filters dataCollection with filterFunc (or, without one, by FilterExpression over
        /// filteredObject(item)) and follows the collection's changes.
        /// </summary>
        public FilterCollectionVM(ObservableCollectionEx<TModel> dataCollection, Func<TModel, bool> filterFunc, Func<TModel, object> filteredObject = null)
            : this() {
            DataCollection = dataCollection;
            FilterFunc = filterFunc;
            FilteredObject = filteredObject;
            // Subscribed before the first Filter() so that later source changes keep the filtered
            // list in step.
            DataCollection.CollectionChanged += dataCollection_CollectionChanged;
            Filter();
        }
        #endregion // Constructor
        #region Private Properties
        private ObservableCollectionEx<TModel> _FilteredCollection; //observable filtered collection
        #endregion Private Properties

        #region Data Collection
        private ObservableCollectionEx<TModel> DataCollection; //where to look the objects from (filter source)
        private Func<TModel, object> FilteredObject; //specifies the filtred object, by default its the TModel itself. Usefull at ModelBase where its the TViewModel
        void dataCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // Only Add, Remove and Reset are handled; Replace and Move events change nothing here.
            switch (e.Action) {
                case NotifyCollectionChangedAction.Add:
                    List<TModel> added = new List<TModel>();
                    foreach (TModel item in e.NewItems) {
                        if (FilterItem(item))
                            added.Add(item);
                    }
                    // Matching new items are gathered first and then added with a single AddRange
                    // call.
                    FilteredCollection.AddRange(added);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (TModel item in e.OldItems) {
                        if (FilteredCollection.Contains(item))
                            FilteredCollection.Remove(item);
                    }
                    break;
                // Reset empties the filtered list without re-filtering; a later Filter() call
                // fills it from the source again.
                case NotifyCollectionChangedAction.Reset:
                    FilteredCollection.Clear();
                    break;
            }
        }
        public ObservableCollectionEx<TModel> FilteredCollection {
            get { return _FilteredCollection; }
            set {
                if (_FilteredCollection == value)
                    return;
                _FilteredCollection = value;
                RaisePropertyChanged(() => FilteredCollection);
            }
        }
        public Func<TModel, bool> FilterFunc;
        private string _FilterExpression;
        public string FilterExpression {
            get { return _FilterExpression; }
            set {
                if (_FilterExpression != value) {
                    LogUtils.Trace(String.Format("FilterExpression : {0}", value));
                    _FilterExpression = value;
                    RaisePropertyChanged(() => FilterExpression);
                    Filter();
                }
            }
        }
        /// <summary>
        /// FilterFunc takes precedence: when it is set, FilterExpression and FilteredObject are
        /// ignored, so FilterFunc = x =&gt; true shows every item whatever text is typed.
        /// </summary>
        public virtual bool FilterItem(TModel item) {
            if (FilterFunc != null)
                return FilterFunc(item);
            if (FilteredObject != null)
                return Utils.SearchTextInObject(FilteredObject(item), FilterExpression);
            return Utils.SearchTextInObject(item, FilterExpression);
        }
        /// <summary>
        /// Adds the item if it now passes and is missing, or removes it if it fails and is present,
        /// so calling it twice in a row changes nothing.
        /// </summary>
        public void Filter(TModel model) {
            LogUtils.Trace("Filter item");
            if (FilterItem(model)) {
                if (!FilteredCollection.Contains(model))
                    FilteredCollection.Add(model);
            }
            else {
                if (FilteredCollection.Contains(model))
                    FilteredCollection.Remove(model);
            }
        }

        /// <summary>
        /// Executes the filter
        /// </summary>
        public void Filter() {
            LogUtils.Trace("Filter");
            List<TModel> filteredItms = new List<TModel>();
            foreach (TModel item in DataCollection) {
                if (FilterItem(item))
                    filteredItms.Add(item);
            }
            // Except works on distinct items: with filtered {A, B} and matching {B, C}, A is
            // removed and C added, while B stays where it was.
            FilteredCollection.RemoveRange(FilteredCollection.Except(filteredItms));
            //add to filtered list those that are missing
            FilteredCollection.AddRange(filteredItms.Except(FilteredCollection).ToList());
        }

        /// <summary>
        /// Simple string search according to filter expression
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        [Obsolete("use that one from Utils")]
        public bool SearchTextInObject(TModel source, string text) {
            // Null, empty or whitespace text matches every item.
            if (String.IsNullOrWhiteSpace(text)) {
                return true;
            }
            // Both sides are lower-cased, so the match ignores case: text "Ab" finds a property
            // value "CABIN".
            text = text.ToLower();
            // Only public instance properties of TModel whose type is a value type or string are
            // searched, read through the declared type rather than the item's runtime type.
            var props = typeof(TModel).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.SetProperty).Where(pi => pi.PropertyType.IsValueType  || pi.PropertyType == typeof(string)).ToList();
            // ID and Length are never searched.
            foreach (var prop in props.Where(x => x.Name != "ID" && x.Name != "Length"))
            {
                var paramCount = prop.GetIndexParameters().Length;
                // Indexers are skipped because they cannot be read without arguments.
                if (paramCount == 0)
                {
                    var val = prop.GetValue(source, null);
                    if (val != null)
                    {
                        var valueText = val.ToString().ToLower();
                        if (valueText == text || valueText.Contains(text))
                        {
                            return true;
                        }
                    }
                }
            }
            // No searchable property contained the text.
            return false;
        }
        private RelayCommand _FilterCommand;
        public RelayCommand FilterCommand {
            get {
                if (_FilterCommand == null) {
                    // Created once on first access; the command parameter is ignored and the whole
                    // filter is rerun.
                    _FilterCommand = new RelayCommand(param => {
                        LogUtils.Trace("FilterCollectionVM FilterCommand in type:" + this.GetType().Name);
                        Filter();
                    });
                }
                return _FilterCommand;
            }
        }
        #endregion // Data Collection
    }
}
