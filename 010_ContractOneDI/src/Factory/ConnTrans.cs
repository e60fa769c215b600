using ContractOne.DI.Sbo;
using SAPbobsCOM;
using System;

namespace ContractOne.DI.Factory
{
    /// <summary>
    /// DI API transaction on the company shared with the UI: opened here unless one is already
    /// open (then this scope joins it and leaves it to its owner); Commit or RollBack ends it, and
    /// disposing without either rolls it back.
    /// </summary>
    public class ConnTrans : IDisposable
    {
        private readonly bool _ownsTransaction;
        private bool _finished;

        public ConnTrans()
        {
            _ownsTransaction = !SboCompany.InTransaction;
            if (_ownsTransaction)
                SboCompany.StartTransaction();
        }

        public void Commit() => End(BoWfTransOpt.wf_Commit);

        public void RollBack() => End(BoWfTransOpt.wf_RollBack);

        public void Dispose() => End(BoWfTransOpt.wf_RollBack);

        private void End(BoWfTransOpt option)
        {
            if (_ownsTransaction && !_finished)
                SboCompany.EndTransaction(option);

            _finished = true;
        }
    }
}
