/*
 * Extension-method forms of the ObjectTransactions calls, so any INotifyPropertyChanging object
 * can call model.StartTraceChanges(), Commit(), UndoChanges() and StopTraceChanges() directly.
 */
using System.ComponentModel;
using System.Windows;

namespace BraviRo.Transactions
{
    public static class TransactionExtensions
    {
        public static void StartTraceChanges(this INotifyPropertyChanging model)
        {
            ObjectTransactions.StartTraceChanges(model);
        }

        public static void StopTraceChanges(this INotifyPropertyChanging model)
        {
            ObjectTransactions.StopTraceChanges(model);
        }

        public static void Commit(this INotifyPropertyChanging model)
        {
            ObjectTransactions.Commit(model);
        }

        public static void UndoChanges(this INotifyPropertyChanging model)
        {
            ObjectTransactions.UndoChanges(model);
        }

        /// <summary>
        /// Does nothing: a collection of models gets no tracking through this overload.
        /// </summary>
        public static void StartTraceChanges(this ObservableCollectionEx<ModelBase> model)
        {
        }

        /// <summary>
        /// Also empty, so stopping tracing on a collection has no effect.
        /// </summary>
        public static void StopTraceChanges(this ObservableCollectionEx<ModelBase> model)
        {
        }
    }
}
