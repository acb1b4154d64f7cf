/*
 * Pairs a model of type T with a ParentedTypes marker that says whether, and from where, the model
 * is parented. The IsParented, IsParentedFromGroup and IsParentedFromUser flags are derived from
 * ParentedType on every read, so they have no storage of their own. Changing ParentedType is the
 * only thing that raises change notifications here. Model is read and written through the private
 * _Model field.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using BraviRo;

namespace HeliosLibrary.Models
{
    public class WrapperParentModel<T>:ModelBase where T:ModelBase
    {
        #region Fields        
        private ParentedTypes _ParentedType;        
        #endregion

        #region Properties
        
        public bool IsParented
        {
            get { return !(ParentedType == ParentedTypes.None); }
        }
        public bool IsParentedFromGroup
        {
            get { return ParentedType == ParentedTypes.ParentedFromGroup; }
        }
        public bool IsParentedFromUser
        {
            get { return ParentedType == ParentedTypes.ParentedFromUser; }
        }
        public T Model
        {
            get
            {
                return GetModel();
            }
            set { _Model = value; }
        }

        /// <summary>
        /// Gets or sets the type of the parented.
        /// </summary>
        /// <value>
        /// The type of the parented.
        /// </value>
        public ParentedTypes ParentedType
        {
            get { return _ParentedType; }
            // The equality guard means assigning the current value raises nothing. A real change
            // raises four notifications, because each derived flag may have changed along with
            // ParentedType.
            set
            {
                if (_ParentedType != value)
                {
                    _ParentedType = value;
                    RaisePropertyChanged(() => ParentedType);
                    RaisePropertyChanged(() => IsParented);
                    RaisePropertyChanged(() => IsParentedFromUser);
                    RaisePropertyChanged(() => IsParentedFromGroup);                    
                }
            }
        }
        #endregion
        public WrapperParentModel()
        {
        }
        private T _Model;
        private T GetModel()
        {
            return _Model;
        }
    }
}
