/*
 * Closes a customer contract's linked sales quotation in SAP Business One. CloseLinesOfQuotation
 * returns early unless the contract is a customer contract with an attached quotation and the
 * Service Layer setting is on. When DoNotCloseSalesQuotationLines is set, the whole quotation is
 * closed through the DI API. Otherwise, through the Service Layer, it closes only the open lines
 * whose items are not stock controlled. The async path is run synchronously so the caller sees it
 * finish or throw.
 */
using Obberel.DI.B1;
using Obberel.DI.B1.Itens;
using B1SLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ContractOne.DI.Contracts.Services
{
    public class ContractDocumentLinesClosingService: IContractDocumentLinesClosingService
	{
		private readonly Sbo.ServiceLayer.B1Slayer.ISlConnectionFactory _slConnectionFactory;

		public ContractDocumentLinesClosingService()
		{
			_slConnectionFactory = new Sbo.ServiceLayer.B1Slayer.SlConnectionFactory();
		}

		public void CloseLinesOfQuotation(Contract contract, Settings.Setting setting)
		{
			// Both conditions must hold; any other contract leaves the quotation untouched.
			if (!contract.IsConstumerContract() || !contract.HasSalesQuotationAtached())
				return;

			if (!setting.UseServiceLayer)
				return;
			
			if (setting.DoNotCloseSalesQuotationLines)
			{
				CloseDocumentByDi(contract);
			}
			else 
				Task.Run(() => CloseLinesOfQuotationAsync(contract, setting))
					.GetAwaiter().GetResult();
		}

		private async Task CloseLinesOfQuotationAsync(Contract contract, Settings.Setting setting)
		{
			// Item codes are taken from every contract line; only those returned by
			// GeItensWithNotStockControl are closed.
			var listItemCode = contract.Lines.Select(c => c.ItemCode).ToList();
			var itensToCloseLine = ContractSboService.GeItensWithNotStockControl(listItemCode).ToList();

			if (!itensToCloseLine.Any())
				return;

			// The connection is made only after it is known that some items qualify.
			var serviceLayer = CreateServiceLayerConnection(setting, contract.CompanyId);

			await CloseQuotationLinesAsync(serviceLayer, contract.DocEntrySbo, contract.Id, itensToCloseLine)
				.ConfigureAwait(false);
		}

		private SLConnection CreateServiceLayerConnection(Settings.Setting setting, int companyId)
		{
			// The contract's CompanyId selects the company source used for the connection, and the
			// prerequisites are checked before connecting.
			var compSource = Factory.DBContractOne.GetByKey<Settings.CompanySource>(companyId);

			_slConnectionFactory.ValidatePrerequisites(setting);
			return _slConnectionFactory.CreateConnection(setting, compSource);
		}

		private async Task CloseQuotationLinesAsync(SLConnection serviceLayer, int docEntry, int contractId, List<Item> items)
		{
			// Only DocEntry, DocumentStatus and DocumentLines are requested; they are mapped onto
			// SlQuotation.
			var quotation = await serviceLayer.Request($"Quotations", docEntry)
				.Select("DocEntry, DocumentStatus, DocumentLines")
				.GetAsync<SlQuotation>().ConfigureAwait(false);

			// A closed quotation, or one with no lines, needs no patch.
			if (quotation.DocumentStatus == "bost_Close" ||
				quotation?.DocumentLines == null || !quotation.DocumentLines.Any())
				return;

			var linesToClose = quotation.DocumentLines
				.Where(line => (line.LineStatus == "bost_Open" ||
								line.LineStatus == "O") &&
							   items.Any(i => i.ItemCode == line.ItemCode))
				.Select(line => new { LineNum = line.LineNum, LineStatus = "C" })
				.Cast<object>()
				.ToList();

			if (!linesToClose.Any())
				return;

			await PatchDocumentLines(serviceLayer, docEntry, contractId, linesToClose).ConfigureAwait(false);
		}

		private async Task PatchDocumentLines(SLConnection serviceLayer, int docEntry, int contractId,
			List<object> documentLines)
		{
			try
			{
				// The patch also writes the contract id into the quotation header field together
				// with the lines.
				var documentPatch = new
				{
					U_SIS_CTR_ID = contractId,
					DocumentLines = documentLines
				};

				// With B1S-ReplaceCollectionsOnPatch set to false, the Service Layer updates only
				// the lines sent and keeps the other lines.
				await serviceLayer.Request($"Quotations", docEntry)
					.WithHeader("B1S-ReplaceCollectionsOnPatch", "false")
					.PatchAsync(documentPatch).ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				// The new message adds the DocEntry and the number of lines, and the original
				// error is kept as the inner exception.
				throw new Exception(
					$"Falha ao fechar linhas de cotação para DocEntry {docEntry}. Linhas a fechar: {documentLines.Count}. Erro: {ex.Message}",
					ex);
			}
		}

		public void CloseDocumentByDi(Contract contract)
		{
			var doc = ContractSboService.GetDocumentSbo(SAPbobsCOM.BoObjectTypes.oQuotations, contract.DocEntrySbo);

			// Closing is skipped when the quotation is already closed, but the contract id is
			// written to it in either case.
			if (!ContractSboService.IsDocumentClosed(doc))
				ContractSboService.CloseDocSbo(doc);

			ContractSboService.SetContractIdInDocSbo(SAPbobsCOM.BoObjectTypes.oQuotations, contract.Id, contract.DocEntrySbo);
		}
	}

	/// <summary>
	/// Holds the quotation JSON returned by the Service Layer; the property names match the fields
	/// selected in CloseQuotationLinesAsync.
	/// </summary>
	internal class SlQuotation
	{
		public int DocEntry { get; set; }
		public string DocumentStatus { get; set; }
		public List<SlQuotationLine> DocumentLines { get; set; }
	}

	internal class SlQuotationLine
	{
		public int LineNum { get; set; }
		public string ItemCode { get; set; }
		public string LineStatus { get; set; }
	}
}
