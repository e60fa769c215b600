/*
 * Tells whether any purchase credit note line is based on a given document, by matching the line's
 * base entry and base type against the document's DocEntry and object code.
 */
using Obberel.DI;
using Obberel.DI.B1.Documents;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Sbo.Repositories;
using SAPbobsCOM;

namespace ContractOne.Infra.Sbo;

public class LineSboRepository : ILineSboRepository
{
	public bool ExistDevolution(Documents document)
	{
		// The company database comes from the shared connection, not from the document.
		var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
		var line = new Line(companyDb, eDocumentObjectType.oPurchaseCreditNotes);
		var mainTbQry = new TableQuery(line, false);
		line.Collumns[Line.FieldsName.DocEntry].Alias = TableAdapterInt.FieldsName.IntColumn;
		mainTbQry.Fields.Add(line.Collumns[Line.FieldsName.DocEntry]);
		mainTbQry.Where.Add(new QueryParam(line.Collumns[Line.FieldsName.BaseEntry], document.DocEntry));
		mainTbQry.Where.Add(new QueryParam(line.Collumns[Line.FieldsName.BaseType], (int)document.DocObjectCode));
		// Returns true as soon as at least one matching line exists.
		return line.FillCollection<TableAdapterInt>(mainTbQry).Any();
	}
}
