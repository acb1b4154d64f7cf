/*
 * Declares create, edit and delete operations that take a CRUDStatus, and the status contract of
 * InvokeOk and HasError.
 */
namespace BraviRo
{
    public interface ICRUDService<TModel> where TModel : ModelBase
    {
        void Create(CRUDStatus<TModel> modelstatus);

        void Edit(CRUDStatus<TModel> modelstatus);

        void Delete(CRUDStatus<TModel> modelstatus);
    }

    public interface ICRUDStatus
    {
        void InvokeOk();
        bool HasError { get; }
    }

}
