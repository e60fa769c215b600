using System;
using System.Data;

namespace Obberel.DI
{
    /// <summary>
    /// A transaction on this thread's connection. GetTrans opens it, or joins the one already
    /// open; the outermost one commits on Dispose when it and every joined one that asks for it
    /// were completed, otherwise it rolls back.
    /// </summary>
    public class TransManager : IDisposable
    {
        [ThreadStatic]
        private static TransManager _current;

        private readonly TransManager _root;
        private readonly bool _abortTransactionIfNotCompleted;
        private bool _completed;
        private bool _aborted;
        private bool _disposed;

        public string Name { get; }
        public IDbTransaction Transaction { get; private set; }

        internal static TransManager Current => _current;

        private TransManager(string nameTrans, bool abortTransactionIfNotCompleted, TransManager root)
        {
            Name = nameTrans;
            _abortTransactionIfNotCompleted = abortTransactionIfNotCompleted;
            _root = root;
        }

        public static TransManager GetTrans(string nameTrans = "default", bool abortTransactionIfNotCompleted = false)
        {
            if (_current != null)
                return new TransManager(nameTrans, abortTransactionIfNotCompleted, _current);

            var trans = new TransManager(nameTrans, abortTransactionIfNotCompleted, null);
            trans.Transaction = Connection.Instance.GetConnection().BeginTransaction();
            _current = trans;
            return trans;
        }

        public void Complete()
        {
            _completed = true;
        }

        private readonly System.Collections.Generic.List<Action> _undo = new System.Collections.Generic.List<Action>();

        /// <summary>
        /// Runs the action if the transaction this one is or joins rolls back (a row saved in it takes back its key and state).
        /// </summary>
        public void OnRollback(Action undo)
        {
            (_root ?? this)._undo.Add(undo);
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;

            if (_root != null)
            {
                if (!_completed && _abortTransactionIfNotCompleted)
                    _root._aborted = true;
                return;
            }

            _current = null;
            try
            {
                if (_completed && !_aborted)
                    Transaction.Commit();
                else
                {
                    Transaction.Rollback();
                    for (var i = _undo.Count - 1; i >= 0; i--)
                        _undo[i]();
                }
            }
            finally
            {
                Transaction.Dispose();
            }
        }
    }
}
