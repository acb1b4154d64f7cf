namespace BraviRo.Helpers
{
    /// <summary>
    /// Обертка для библиотеки WPF
    /// Позволяет бизнес моделям реализовывать свойство IsSelected, используемое
    /// э библиотеке для формирования привили выделения строк DevExpress
    /// </summary>
    public class SelectableModel<TModelBase> : ModelBase
        where TModelBase : ModelBase
    {
        /// <summary>
        /// Row wrapper that adds IsSelected to a model without changing the model class.
        /// </summary>
        public TModelBase Model
        {
            get { return this._Model; }
            set
            {
                // Reference comparison; assigning the same instance does not notify.
                if (this._Model != value)
                {
                    this._Model = value;
                    RaisePropertyChanged(() => Model);
                }
            }
        }

        /// <summary>
        /// Bound to grid row selection. Notifies only on a real change.
        /// </summary>
        public bool IsSelected
        {
            get { return this._IsSelected; }
            set
            {
                if (this._IsSelected != value)
                {
                    this._IsSelected = value;
                    RaisePropertyChanged(() => IsSelected);
                }
            }
        }

        private TModelBase _Model;
        private bool _IsSelected;
    }
}
