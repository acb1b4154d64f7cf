/*
 * Keeps one change-tracking transaction per model in a static dictionary shared by the whole
 * process. StartTraceChanges must come first; Commit and UndoChanges then act on that model's
 * transaction, and StopTraceChanges removes and disposes it. Any call for a model that is not
 * being traced does nothing, apart from StartTraceChanges, which registers it.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace BraviRo.Transactions
{
    public static class ObjectTransactions
    {
        /// <summary>        /// hash table, mapping one instance of application model to
        /// trsnsaction instance tied to this model
        /// </summary>
        static Dictionary<object, ObjectTransaction> globalTransactions =
            new Dictionary<object, ObjectTransaction>();

        public static void StartTraceChanges(INotifyPropertyChanging model)
        {
            ObjectTransaction transaction = new ObjectTransaction(model);

            // Tracing the same model twice throws ExistingTransactionException, and the
            // transaction built just above is then dropped.
            if (globalTransactions.ContainsKey(model))
            {
                throw new ExistingTransactionException(model);
            }

            globalTransactions.Add(model, transaction);
        }

        public static void StopTraceChanges(INotifyPropertyChanging model)
        {
            if (globalTransactions.ContainsKey(model))
            {
                ObjectTransaction transaction = globalTransactions[model];

                // Removed before Dispose, so the model can be traced again even if Dispose throws.
                globalTransactions.Remove(model);

                transaction.Dispose();
            }
        }

        public static void Commit(INotifyPropertyChanging model)
        {
            if (globalTransactions.ContainsKey(model))
            {
                ObjectTransaction transaction = globalTransactions[model];

                transaction.Commit();
            }
        }

        public static void UndoChanges(INotifyPropertyChanging model)
        {
            if (globalTransactions.ContainsKey(model))
            {
                ObjectTransaction transaction = globalTransactions[model];

                transaction.UndoChanges();
            }
        }
    }
}
