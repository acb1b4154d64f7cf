/*
 * Records one property's name, the Guid it refers to, and whether it is a collection.
 */
using System;

namespace BraviRo.Persistence
{
    
    class ModelReference
    {
        internal string PropertyName;
        internal Guid RefID;
        public bool IsCollectionValue;
    }
}
