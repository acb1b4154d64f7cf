/*
 * Exception that keeps the object which already has a transaction in TransactionObject, with a
 * fixed message.
 */
using System;

namespace BraviRo.Transactions
{
    public class ExistingTransactionException : Exception
    {
        public object TransactionObject { get; set; }

      

        public ExistingTransactionException(object transactionObject) :
            base("Transaction allready exist on this object")
        {
            this.TransactionObject = transactionObject;
        }
    }
}
