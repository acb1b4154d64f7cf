/*
 * Declares a service that adds or removes an association given by a status, and the status
 * contract of InvokeOk and HasError.
 */
namespace BraviRo
{
    public interface IAssociationService<TModel, TSource>
        where TModel : ModelBase, new()
        where TSource : ModelBase, new()
    {
        void Add(AssociationStatus<TModel, TSource> status);
        void Remove(AssociationStatus<TModel, TSource> status);
    }

    public interface IAssociationStatus
    {
        void InvokeOk();
        bool HasError { get; }
    }

}
