/*
 * Holds one model's form for XmlStorage output: the model, its type names, its value properties,
 * and references to other models by ID.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BraviRo.Persistence
{
    internal class ModelItem
    {
        internal ModelBase Model;
        internal string TypeName;
        internal string AssemblyTypeName;
        internal List<ModelProperty> Properties = new List<ModelProperty>();
        internal List<ModelReference> Referencies = new List<ModelReference>();
    }
}
