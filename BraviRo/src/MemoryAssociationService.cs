/*
 * Implements the association service contract without keeping any associations: Add and Remove
 * each report success straight away by calling InvokeOk on the given status, so callers see every
 * link change succeed.
 */
using BraviRo;

namespace BraviRo
{
    public class MemoryAssociationService<TModel, TSource> :
        IAssociationService<TModel, TSource> where TModel : ModelBase, new()
                                                 where TSource : ModelBase, new()
    {
        public void Add(AssociationStatus<TModel, TSource> status)
        {
            status.InvokeOk();
        }

        public void Remove(AssociationStatus<TModel, TSource> status)
        {
            status.InvokeOk();
        }
    }
}
