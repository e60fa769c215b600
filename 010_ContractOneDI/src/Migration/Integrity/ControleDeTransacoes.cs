using SAPbobsCOM;

namespace ContractOne.DI.Migration.Integrity;

/// <summary>
/// Transaction control on the logged company: ObterTransacaoEmpresaLogada opens a DI API
/// transaction unless one is already open; Complete commits it and disposing without Complete
/// rolls it back. A scope that joined an open transaction leaves it to its owner.
/// </summary>
public class ControleDeTransacoes<TT> : IControleDeTransacao<TT>
{
    private readonly Company _company;
    private readonly bool _ownsTransaction;
    private bool _completed;

    public ControleDeTransacoes(Company company)
    {
        _company = company;
    }

    private ControleDeTransacoes(Company company, bool ownsTransaction)
    {
        _company = company;
        _ownsTransaction = ownsTransaction;
    }

    public IControleDeTransacao<TT> ObterTransacaoEmpresaLogada()
    {
        var ownsTransaction = !_company.InTransaction;
        if (ownsTransaction)
            _company.StartTransaction();

        return new ControleDeTransacoes<TT>(_company, ownsTransaction);
    }

    public Company ObterEmpresaLogada()
    {
        return _company;
    }

    public void Complete()
    {
        if (_ownsTransaction && !_completed && _company.InTransaction)
            _company.EndTransaction(BoWfTransOpt.wf_Commit);

        _completed = true;
    }

    public void Dispose()
    {
        if (_ownsTransaction && !_completed && _company.InTransaction)
            _company.EndTransaction(BoWfTransOpt.wf_RollBack);

        _completed = true;
    }
}
