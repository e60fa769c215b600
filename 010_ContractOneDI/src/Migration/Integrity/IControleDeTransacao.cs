/*
 * Transaction wrapper over an SBO Company. It is disposable, covariant in TT, and ends with a
 * Complete call.
 */
using SAPbobsCOM;
using System;

namespace ContractOne.DI.Migration.Integrity;

public interface IControleDeTransacao<out TT> : IDisposable
{
    IControleDeTransacao<TT> ObterTransacaoEmpresaLogada();
    
    Company ObterEmpresaLogada();

    void Complete();
}
