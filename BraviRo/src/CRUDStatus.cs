/*
 * Carries a model through a create, edit or delete call and collects errors; InvokeOk routes to
 * OnOk when Errors is empty and to OnError otherwise, passing the status itself.
 */
using System;
using System.Collections.Generic;

namespace BraviRo
{
    public class CRUDStatus<TModel> : ICRUDStatus
        where TModel : ModelBase
    {
        public TModel Model;

        public Action<CRUDStatus<TModel>> OnOk;
        public Action<CRUDStatus<TModel>> OnError;


        public class CRUDStatusError
        {
            public string Message { get; set; }
            public int ErrorType { get; set; }
        }


        /// <summary>
        /// Any entry here makes HasError true and sends InvokeOk to OnError.
        /// </summary>
        public List<CRUDStatusError> Errors = new List<CRUDStatusError>();

        public CRUDStatus()
        {
        }

        public CRUDStatus(TModel model)
        {
            this.Model = model;
        }

        public bool HasError
        {
            get { return this.Errors.Count > 0; }
        }

        public void InvokeOk()
        {
            if (!this.HasError)
            {
                OnOk(this);
            }
            else
            {
                OnError(this);
            }
        }

    }
}
