/*
 * Narrows the inherited RootModel to HeliosModel by hiding it with new and storing the value
 * through the untyped IRootModelProvider property.
 */
using BraviRo;
 
namespace HeliosLibrary.Models
{
    /// <summary>
    /// Base model providing a strongly typed root model.
    /// </summary>
    public abstract class HeliosModelBase : ModelBase, IRootModelProvider<HeliosModel>
    {
        [System.Xml.Serialization.XmlIgnore]
        public new HeliosModel RootModel
        {
            get
            {
                // Direct cast: null passes through, and any other type throws.
                return (HeliosModel)((IRootModelProvider)this).RootModel;
            }
            set
            {
                ((IRootModelProvider)this).RootModel = value;
            }
        }
    }
}
