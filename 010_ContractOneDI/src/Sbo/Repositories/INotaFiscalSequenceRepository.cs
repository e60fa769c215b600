/*
 * Declares loading a NotaFiscalSequence by company database and short sequence code.
 */
using Obberel.DI.B1.Documents;

namespace ContractOne.DI.Sbo.Repositories
{
    public interface INotaFiscalSequenceRepository
    {
        NotaFiscalSequence GetFiscalSeq(string companyDb, short seqCode);
    }
}
