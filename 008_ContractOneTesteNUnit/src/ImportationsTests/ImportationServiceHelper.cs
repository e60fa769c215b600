/*
 * Builds fixture data for importation tests: fake SAP sales and purchase documents, each carrying
 * an installment line, a recurrence line and a measurement line, which are turned into
 * DocumentImport objects through the importation service. Each Cria_Documento_De_* method can
 * first save an automatic contract approval model, then builds the SAP document, creates a
 * DocumentImport marked as waiting for importation, and hands both to
 * Preencher_Documento_e_Linhas, which fills the lines before the header. PegaTotal and
 * GetInstallments let tests check the expected totals and the installments read back from the
 * database.
 */
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using ContractOne.DI.Importations.ImportationSbo;
using Obberel.DI.B1.Documents;
using ContractOne.DI.UnitMeasures;
using ContractOneTesteNUnit.UnitMeasures;
using Obberel.DI;
using SAPbobsCOM;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Importations;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using ContractOne.DI.Approvals;
using Installment = ContractOne.DI.Contracts.Billings.Domain.Installment;

namespace ContractOneTesteNUnit.ImportationsTests;

public class ImportationServiceHelper : TestBase
{
	/// <summary>
	/// A new service is built on every read, so each call in Preencher_Documento_e_Linhas works
	/// with its own instance, all bound to the same DatabaseName.
	/// </summary>
	public IImportationSboService ImportationSboService => new ImportationSboService(DatabaseName);


	 public void Cria_Modelo_de_Aprovacao()
	 {
		var modeloDeAprovacao = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);

		modeloDeAprovacao.Add();
    }

    /// <summary>
    /// Dates are relative to the current time, so each run gives different values. DocDate and
    /// TaxDate fall one day ahead and DocDueDate ten months ahead. Classification is 2 for a
    /// customer contract and 1 for any other type.
    /// </summary>
    public DocumentSbo Cria_Documento_do_Sap(eDocumentObjectType objectType, ContractTypeEnum contractType, string contractOriginId)
	{
		var hoje = System.DateTime.Now;

		var documento = new DocumentSbo
		{
			ObjType = objectType,

			BPLId = 3,
            CardCode = "C00001",
            CardName = "CLIENTE FICTICIO SA",
			DocDate = hoje.AddDays(1),
			DocDueDate = hoje.AddMonths(10),
			TaxDate = hoje.AddDays(1),
			DocNum = 1,
			Project = "00001",
            SlpCode = 1,
			GroupNum = 1,
			Classification = (contractType == ContractTypeEnum.Customer ? 2 : 1),
			ContractOriginId = contractOriginId
		};
        
		// The lines are added in a fixed order: installment, then recurrence, then measurement.
		documento.Lines.Add(Cria_Linha_Parcelada());
        documento.Lines.Add(Cria_Linha_Recorrente());
        documento.Lines.Add(Cria_Linha_de_Medicao());        

        return documento;
    }
	/// <summary>
	/// Fills the passed line in place with shared item, price, unit and cost-center values. The
	/// three line builders ignore the returned object and keep working with the line they passed
	/// in.
	/// </summary>
	public DocumentLineSbo Cria_Linha_de_Documento_do_Sap(DocumentLineSbo line)
	{
        

        line.DocEntry = 1;
		line.TreeType = 0;
		line.ItemCode = "I01827";
		line.Dscription = "Qualquer item";
		line.Quantity = 4;
		line.Price = 100.0M;
		line.PriceBefDi = 100.0M;
		line.Usage = 1;
		// Units.First() throws if the Units collection from the base class is empty.
		line.unitMsr = Units.First().Symbol;
		line.UnitMeasureHired = Units.First().Symbol;
		line.LineNum = 0;
		line.MeasurementById = 1;
		line.OcrCode = "11";
        line.OcrCode2 = "11";
        line.OcrCode3 = "11";
        line.OcrCode4 = "11";
        line.OcrCode5 = "11";
        line.WhsCode = line.WhsCode;
		line.QtdHired = line.QtdHired;
		line.Project = line.Project;
		line.SlpCode = line.SlpCode;
		line.SegRecDLO = line.SegRecDLO;
		line.WhsCode = "02";
		line.FinancialIndexId = line.FinancialIndexId;

		return new DocumentLineSbo();
	}
	public DocumentLineSbo Cria_Linha_Parcelada()
	{
		var hoje = System.DateTime.Now;
		var line = new DocumentLineSbo();

		Cria_Linha_de_Documento_do_Sap(line);

		// With InstallmentsTotal 4, this line is billed in four installments.
		line.BillingType = (int)BillingTypeEnum.Installment;
		line.RecurrenceType = 2;
		line.InstallmentsTotal = 4;
		line.DueDateBase = hoje;
		return line;
	}
	public DocumentLineSbo Cria_Linha_Recorrente()
	{
		var hoje = System.DateTime.Now;
		var line = new DocumentLineSbo();

		Cria_Linha_de_Documento_do_Sap(line);

        line.BillingType = (int)BillingTypeEnum.Recurrence;
        line.RecurrenceType = 2;
		line.DueDateBase = hoje;
		// BirthdayDate is set one month after DueDateBase.
		line.BirthdayDate = hoje.AddMonths(1);
		return line;

	}
    public DocumentLineSbo Cria_Linha_de_Medicao()
    {
        var hoje = System.DateTime.Now;
        var line = new DocumentLineSbo();

		Cria_Linha_de_Documento_do_Sap(line);

        line.BillingType = (int)BillingTypeEnum.Measurement;
        
        line.DueDateBase = hoje;
        return line;

    }



	internal DocumentImport Cria_Documento_De_Cotacao_De_Venda(bool criaModeloAprovacao = true)
	{
		// Pass false when an approval model already exists from an earlier call in the same test,
		// so a second one is not saved.
		if (criaModeloAprovacao) Cria_Modelo_de_Aprovacao();

        var documentSbo = Cria_Documento_do_Sap(eDocumentObjectType.oQuotations, ContractTypeEnum.Customer, "cotação de venda");

		var documentImport = DBContractOne.CreateObject<DocumentImport>();

		documentImport.IntegrationSource = (int)IntegrationSourceEnum.SalesOrder;
		documentImport.StatusImportEnum = ImportStatusEnum.WaintingImportation;
		documentImport.ObjTypeEnum = BoObjectTypes.oQuotations;

        // The list is typed as the base Line class. Preencher_Documento_e_Linhas casts each item
        // back to DocumentLineSbo, which works because Cria_Documento_do_Sap only adds
        // DocumentLineSbo items.
        List<Obberel.DI.B1.Documents.Line> lines = documentSbo.Lines;

        Preencher_Documento_e_Linhas(documentImport, lines, documentSbo);

        return documentImport;
	}
    internal DocumentImport Cria_Documento_De_Pedido_De_Venda(bool criaModeloAprovacao = true)
    {
        if (criaModeloAprovacao) Cria_Modelo_de_Aprovacao();

        var documentSbo = Cria_Documento_do_Sap(eDocumentObjectType.oOrders, ContractTypeEnum.Customer, "pedido de venda");

        var documentImport = DBContractOne.CreateObject<DocumentImport>();

        documentImport.IntegrationSource = 4;
        documentImport.StatusImportEnum = ImportStatusEnum.WaintingImportation;
        documentImport.ObjTypeEnum = BoObjectTypes.oOrders;

        List<Obberel.DI.B1.Documents.Line> lines = documentSbo.Lines;

        Preencher_Documento_e_Linhas(documentImport, lines, documentSbo);

        return documentImport;
    }

    internal DocumentImport Cria_Documento_De_Oferta_De_Compra(bool criaModeloAprovacao = true)
    {
        if (criaModeloAprovacao) Cria_Modelo_de_Aprovacao();

        var documentSbo = Cria_Documento_do_Sap(eDocumentObjectType.oPurchaseQuotations, ContractTypeEnum.Provider, "oferta de compra");

        var documentImport = DBContractOne.CreateObject<DocumentImport>();

        documentImport.IntegrationSource = (int)IntegrationSourceEnum.PurchaseOrder;
        documentImport.StatusImportEnum = ImportStatusEnum.WaintingImportation;
        documentImport.ObjTypeEnum = BoObjectTypes.oPurchaseQuotations;

        List<Obberel.DI.B1.Documents.Line> lines = documentSbo.Lines;

        Preencher_Documento_e_Linhas(documentImport, lines, documentSbo);

        return documentImport;
    }
    internal DocumentImport Cria_Documento_De_Pedido_De_Compra(bool criaModeloAprovacao = true)
    {
        if (criaModeloAprovacao) Cria_Modelo_de_Aprovacao();

        var documentSbo = Cria_Documento_do_Sap(eDocumentObjectType.oPurchaseOrders, ContractTypeEnum.Provider, "oferta de compra");

        var documentImport = DBContractOne.CreateObject<DocumentImport>();

        documentImport.IntegrationSource = 3;
        documentImport.StatusImportEnum = ImportStatusEnum.WaintingImportation;
        documentImport.ObjTypeEnum = BoObjectTypes.oPurchaseOrders;

        List<Obberel.DI.B1.Documents.Line> lines = documentSbo.Lines;

        Preencher_Documento_e_Linhas(documentImport, lines, documentSbo);

        return documentImport;
    }
    /// <summary>
    /// Each SAP line is mapped to an import line and filled first. FillDocumentImport runs only
    /// after all lines are handled, and its false argument is passed on unchanged.
    /// </summary>
    public void Preencher_Documento_e_Linhas(DocumentImport docImport, List<Line> lines, DocumentSbo docSbo)
	{
		foreach (var line in lines)
		{
            DocumentLineSbo lineSbo = (DocumentLineSbo)line;

            var documentImportLine = ImportationSboService.GetDocumentLine(docImport, lineSbo);

			ImportationSboService.FillDocumentImportLine(documentImportLine, lineSbo);

			// A line is added only while the import has no Id, meaning Verify.IsNullOrZero reports
			// it as null or zero. For an import that already has an Id, GetDocumentLine's result
			// is filled but not appended here.
			if (Verify.IsNullOrZero(docImport.Id)) docImport.Lines.Add(documentImportLine);
		}

		ImportationSboService.FillDocumentImport(docImport,docSbo,false);
    }
    /// <summary>
    /// A recurrence line counts once for each installment. For example, LineTotal 400 with
    /// InstallmentsTotal 3 adds 1200, while an installment or measurement line adds only its
    /// LineTotal.
    /// </summary>
    public decimal PegaTotal(DocumentImport documentImport)
	{
		decimal total = 0;

		documentImport.Lines.ForEach(c =>
		{
			if (c.BillingTypeEnum == BillingTypeEnum.Recurrence)
				total += c.LineTotal * c.InstallmentsTotal;
			else
				total += c.LineTotal;
		});

        return total;
    }

	internal List<Installment> GetInstallments(int contractLineId)
	{
        // Passes a single field-name and value pair to GetAll, so only installments whose
        // ContractLineId field equals the given id are requested.
        return DBContractOne.GetAll<Installment>(new KeyValuePair<string, object>(Installment.FieldsName.ContractLineId, contractLineId));
    }
}
