/*
 * Looks up one fiscal sequence of a company database by its SeqCode, returning the first matching
 * row, or null when none exists.
 */
using Obberel.DI;
using Obberel.DI.B1.Documents;
using ContractOne.DI.Sbo.Repositories;

namespace ContractOne.Infra.Sbo;

public class NotaFiscalSequenceRepository : INotaFiscalSequenceRepository
{
	public NotaFiscalSequence GetFiscalSeq(string companyDb, short seqCode)
	{
		var notaFiscalSeq = new NotaFiscalSequence(companyDb);
		var mainTbQry = new TableQuery(notaFiscalSeq, false);
		mainTbQry.Where.Add(new QueryParam(notaFiscalSeq.Collumns[NotaFiscalSequence.FieldsName.SeqCode], seqCode));

		return notaFiscalSeq.FillCollection(mainTbQry).FirstOrDefault();
	}
}
