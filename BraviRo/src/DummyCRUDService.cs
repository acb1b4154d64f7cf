/*
 * Implements the CRUD service contract without storing anything: Create, Edit and Delete each
 * report success at once by calling InvokeOk on the status passed in.
 */
using BraviRo;

namespace BraviRo
{
    public class DummyCRUDService<TModel>:
        ICRUDService<TModel>
        where TModel: ModelBase
    {
        public void Create(CRUDStatus<TModel> modelstatus)
        {
            modelstatus.InvokeOk();
        }

        public void Edit(CRUDStatus<TModel> modelstatus)
        {
            modelstatus.InvokeOk();
        }

        public void Delete(CRUDStatus<TModel> modelstatus)
        {
            modelstatus.InvokeOk();
        }
    }
}
