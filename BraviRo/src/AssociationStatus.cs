/*
 * Carries the result of linking a model to a source: both models, the errors collected in Errors,
 * and two callbacks. HasError turns true once any error is added, and InvokeOk uses it to choose
 * which callback runs.
 */
using System;
using System.Collections.Generic;
using BraviRo.Persistence;

namespace BraviRo
{
    public class AssociationStatus<TModel, TSource> : IAssociationStatus
        where TModel : ModelBase
        where TSource : ModelBase
    {
            public TModel Model;
        public TSource Source;
        public Action<AssociationStatus<TModel, TSource>> OnOk;
        public Action<AssociationStatus<TModel, TSource>> OnError;

        public List<CRUDStatusError> Errors = new List<CRUDStatusError>();

        public bool HasError
        {
            get { return Errors.Count > 0; }
        }

        public AssociationStatus()
        {
        }

        public AssociationStatus(TModel model, TSource source)
        {
            Model = model;
            Source = source;
        }

        public class CRUDStatusError
        {
            public string Message { get; set; }
            public int ErrorType { get; set; }

        }

        /// <summary>
        /// Runs OnOk with this status when Errors is empty, otherwise OnError. Neither delegate is
        /// checked for null, so the one that is chosen must be set before this is called.
        /// </summary>
        public void InvokeOk()
        {

            if (!HasError)
            {
                OnOk.Invoke(this);
            }
            else
            {
                OnError.Invoke(this);       
            }

        }
    }
}
