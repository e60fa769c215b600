/*
 * Builds a purchase order for a measurement through the SAP Business One DI API, adds it under
 * approval control, and can cancel it later. CreatePurchaseOrder fills the header from the
 * measurement and contract, then the measured lines, then the additional expenses, user fields and
 * attachments, and returns the unsaved document. While the lines are built, each line total is
 * rounded to two places; a rounding pass and a withholding-tax pass then adjust the totals back
 * toward the measurement's figures. AddPurchaseOrder saves the document. The measurement passed to
 * the constructor is the state shared by every method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common;
using ContractOne.DI.Approvals;
using ContractOne.DI.Archives;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.ApprovationSbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.DI.B1.WithholdingTaxes;
using Obberel.DI.B1.Helpers;
using ContractOne.DI.Contracts.Measurements.MeasurementAdditionalExpenses;
using Obberel.Framework;
using SAPbobsCOM;
using Array = System.Array;
using Expression = Obberel.Framework.Expression;
using Math = System.Math;
using Obberel.DI.B1.Documents;

namespace ContractOne.DI.Contracts.Measurements
{
	public class MeasurementPurchaseOrderService
	{
		/// <summary>
		/// Held so that withholding codes can be looked up in this company's database when totals
		/// are compared.
		/// </summary>
		private Company _sboCompany;
		private ISboRepository _sboRepository;
		private IAttachmentSboService _attachmentSboService;
		private UserFieldHelper _userFieldHelper;
		private Measurement _measurement;
		private Setting _setting;

		/// <summary>
		/// The attachment service gets the same repository instance that this class uses to create
		/// and add documents.
		/// </summary>
		public MeasurementPurchaseOrderService(Company sboCompany, Measurement measurement)
		{
			_sboRepository = new SboRepository();
			_userFieldHelper = new UserFieldHelper();
			_attachmentSboService = new AttachmentSboService(_sboRepository);
			_sboCompany = sboCompany;
			_measurement = measurement;
		}

		/// <summary>
		/// Fills a new purchase order but does not add it; the caller passes the result to
		/// AddPurchaseOrder. The steps run in order: header fields, lines (with their rounding and
		/// tax corrections), expenses, contract and measurement user fields, type, attachments.
		/// </summary>
		public Documents CreatePurchaseOrder(Contract contract, DimensionService dimensionService, Setting setting)
		{
			// Kept on the instance; the date choice below reads the parameter directly.
			_setting = setting;
			var msrCompany = _measurement.GetCompany(_measurement.CompanyId);
			var document = _sboRepository.CreateDocument(BoObjectTypes.oPurchaseOrders);
			// Either the measurement's add date or the server's current date, depending on the
			// setting; the same value is used for both TaxDate and DocDate.
			var docDate = setting.UseMsrDateAddAsPurchaseOrderDocDate ? _measurement.DateAdd : DataBaseAdapter.GetServerDate();
			// Runs before any field is set, so a company with no branch in a multi-branch database
			// stops here with an exception.
			ValidMultiFilial(msrCompany);
			document.DocumentsOwner = _measurement.EmpId;
			document.OpeningRemarks = contract.Header;
			document.ClosingRemarks = contract.Footer;
			document.BPL_IDAssignedToInvoice = msrCompany.BusinessPlaceId;
			document.CardCode = _measurement.CardCode;
			document.CardName = _measurement.CardName;
			document.TaxDate = document.DocDate = docDate;
			document.DocDueDate = _measurement.DueDate;
			document.DocType = BoDocumentTypes.dDocument_Items;
			document.Comments = _measurement.GetComments();
			document.DocCurrency = _measurement.Currency;
			// A header discount is only set when the contract does not account for participation;
			// otherwise the line totals are used as they are.
			if (_measurement.DiscPrcnt != decimal.Zero && !contract.AccountsForParticipation)
				document.DiscountPercent = _measurement.DiscPrcnt.To<double>();
			if (!string.IsNullOrEmpty(contract.ProjectId))
				document.Project = contract.ProjectId;
			// The decimal group number is cast to int, which drops any fractional part.
			if (_measurement.GroupNum != decimal.Zero)
				document.PaymentGroupCode = (int)_measurement.GroupNum;
			if (!string.IsNullOrEmpty(_measurement.PaymentMethod))
				document.PaymentMethod = _measurement.PaymentMethod;
			if (!string.IsNullOrEmpty(contract.PayToCode))
				document.PayToCode = contract.PayToCode;
			if (contract.EngineerId != decimal.Zero)
				document.SalesPersonCode = contract.EngineerId;
			document.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.MeasureId).Value = _measurement.Id;
			document.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.ContractId).Value = _measurement.ContractId;
			document.UserFields.Fields.Item("U_" + QueryUserService.UserFieldsName.InstallmentId).Value = _measurement.InstallmetId;
			document.UserFields.Fields.Item("U_" + Measurement.FieldsName.TX_CodCei).Value = _measurement.TX_CodCei;
			document.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.CreatedBy)).Value = 1;
			// Lines come before expenses and user fields, because the line pass also reconciles
			// the withholding totals against the measurement.
			CreateLines(document, msrCompany, dimensionService, contract.AccountsForParticipation);
			CreateAdditionalExpenses(document, _measurement, contract);
			FillPurchaseOrderUserFieldsByContract(document, _measurement.ContractId);
			_userFieldHelper.FillDocumentByUserFields(document, _measurement.UserFields);
			_sboRepository.SetType(document, DocumentSboTypeEnum.PreProvision);
			AddAttachmentInInvoice(document);
			return document;
		}

		/// <summary>
		/// If the measurement has no expenses loaded, it fills them once; if it still has none, the
		/// document keeps its default empty expense row. The first expense is written into the row
		/// the collection already holds, and Add() is called only for the next ones. Amounts are
		/// rounded to six places, with halves rounded away from zero.
		/// </summary>
		private void CreateAdditionalExpenses(Documents document, Measurement measurement, Contract contract)
		{
			if (!measurement.AdditionalExpenses.Any())
				measurement.FillAdditionalExpenses();
			bool firstExpenses = true;
			var projectId = contract.ProjectId;
			foreach (MeasurementAdditionalExpense expense in measurement.AdditionalExpenses)
			{
				if (firstExpenses)
					firstExpenses = false;
				else
					document.Expenses.Add();
				document.Expenses.ExpenseCode = expense.ExpnsCode;
				document.Expenses.LineTotal = Math.Round((double)expense.LineTotal, 6, MidpointRounding.AwayFromZero);
				document.Expenses.Remarks = expense.Comments;
				if (!string.IsNullOrEmpty(projectId))
					document.Expenses.Project = projectId;
			}
		}

		/// <summary>
		/// Only lines for which IsMeasured() is true become order lines. As with expenses, the
		/// first line reuses the existing row and later ones call Add() first, so every setter
		/// below writes to the current row.
		/// </summary>
		private void CreateLines(Documents pDoc, CompanySource pCompany, DimensionService dimensionService, bool accountsForParticipation)
		{
			bool firstLine = true;
			foreach (MeasurementLine line in _measurement.Lines.Where(c => c.IsMeasured()))
			{
				if (firstLine)
					firstLine = false;
				else
					pDoc.Lines.Add();
				dimensionService.FillDimensionLineByMeasurementLine(pDoc.Lines, line);
				pDoc.Lines.ItemCode = line.ItemCode;
				pDoc.Lines.ItemDescription = line.ItemName;

				// A measurement-level account, when set, overrides the account on every line.
				if (_measurement is not null && !string.IsNullOrEmpty(_measurement.Account))
				{
					pDoc.Lines.AccountCode = _measurement.Account;
				}

				SetQuantityAndUnitPrice(pDoc, line, accountsForParticipation, _measurement.DiscTotal);
				SetShipDateIfNecessary(pDoc.Lines, _measurement, line);
				pDoc.Lines.Usage = line.UsageId.To<string>();

				if (!string.IsNullOrEmpty(line.WhsCode))
					pDoc.Lines.WarehouseCode = line.WhsCode;
				if (!string.IsNullOrEmpty(line.PrjCode))
					pDoc.Lines.ProjectCode = line.PrjCode;
				if (!string.IsNullOrEmpty(line.Notes))
					pDoc.Lines.FreeText = line.Notes.Length > 100 ? line.Notes.Substring(0, 100) : line.Notes;
				pDoc.Lines.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.ContractLineId)).Value = line.ContractLineId;
				pDoc.Lines.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.LineItemDesc)).Value = line.ContractLineItemDesc;
				pDoc.Lines.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.MeasurementLineId)).Value = line.Id;
				FillPurchaseOrderLineUserFieldsByContractLine(pDoc.Lines, line.ContractLineId);
				_userFieldHelper.FillDocumentByUserFields(pDoc.Lines, line.UserFields);
			}
			// Both corrections read the complete line set, so they have to run after the loop has
			// finished.
			ApplyLineTotalRoundingCorrection(pDoc, accountsForParticipation);
			CorrectionDifferenceTaxPurchaseOrder(pDoc, _measurement);
		}

		/// <summary>
		/// Aplica correção de arredondamento na última linha da NF para garantir que o total da NF
		/// seja igual ao total calculado com valores de medição (arredondado em 2 casas).
		/// </summary>
		private void ApplyLineTotalRoundingCorrection(Documents pDoc, bool accountsForParticipation)
		{
			// The sum over the measurement uses the same sources as SetQuantityAndUnitPrice, but
			// without the two-place rounding per line. Example with three measured lines of 10.004
			// each: each order line holds 10.00, so invoiceTotal is 30.00 and msrTotal is
			// round(30.012) = 30.01. The difference of 0.01 is within 3 × 0.005, so the last line
			// becomes 10.01.
			if (pDoc.Lines.Count == 0)
				return;

			// Tolerância: meio centavo por linha da medição (1 centavo no total para 2 linhas).
			// Diferenças maiores não são corrigidas e chegam ao SBO como estão.
			double tolerance = _measurement.Lines.Count * 0.005;
			var msrLines = _measurement.Lines.Where(c => c.IsMeasured()).ToList();

			if (msrLines.Count == 0)
				return;

			double msrTotal = Math.Round((double)msrLines.Sum(line => accountsForParticipation
				? line.GetUnitPriceAccountsForParticipation(line)
				: GetLineTotalToInvoice(line)), 2);

			double invoiceTotal = 0;
			for (int i = 0; i < pDoc.Lines.Count; i++)
			{
				pDoc.Lines.SetCurrentLine(i);
				invoiceTotal += pDoc.Lines.LineTotal;
			}
			invoiceTotal = Math.Round(invoiceTotal, 2);

			double difference = msrTotal - invoiceTotal;

			if (difference != 0 && Math.Abs(difference) <= tolerance)
			{
				pDoc.Lines.SetCurrentLine(pDoc.Lines.Count - 1);
				// The whole difference goes to the last line only, and the result is rounded again
				// to two places.
				pDoc.Lines.LineTotal = Math.Round(pDoc.Lines.LineTotal + difference, 2);
			}
		}

		/// <summary>
		/// The first tax marks the line as withholding-liable and reuses the existing withholding
		/// row; each later tax adds a row. A zero TaxSum leaves WTAmount unset, so the amount is
		/// left to the DI API.
		/// </summary>
		private void SetTaxLinePurchaseOrder(Document_Lines pDocLine, MeasurementLine line)
		{
			bool firstTax = true;
			foreach (MeasurementLineTax tax in line.Taxes)
			{
				if (firstTax)
				{
					firstTax = false;
					pDocLine.WTLiable = BoYesNoEnum.tYES;
				}
				else
					pDocLine.WithholdingTaxLines.Add();
				pDocLine.WithholdingTaxLines.WTCode = tax.WtCode;
				pDocLine.WithholdingTaxLines.TaxableAmount = Math.Round(tax.TaxBase.To<double>(), 2);
				if (tax.TaxSum != decimal.Zero)
					pDocLine.WithholdingTaxLines.WTAmount = Math.Round(tax.TaxSum.To<double>(), 2);
			}
		}

		/// <summary>
		/// Looks up the tax code for the usage, supplier, item, warehouse and branch, and stops
		/// quietly if none is found. The CST code is set only when a CFOP is also found, so a line
		/// can end up with a tax code and no CST.
		/// </summary>
		private void SetTaxInfoPurchaseOrder(CompanySource pCompany, Documents pDoc, Document_Lines pDocLine, MeasurementLine line)
		{
			var strDB = Connection.Instance.ConnectionParameter.CompanyDb;
			var taxCodes = new TaxCodeDetermination(strDB, eTransactionType.trPurchase);
			if (!taxCodes.GetTaxCode(line.UsageId, pDoc.CardCode, line.ItemCode, "", line.WhsCode, pCompany.BusinessPlaceId))
				return;
			pDocLine.TaxCode = taxCodes.TaxCode;
			var cfops = new CfopDetermination(strDB, taxCodes.TransType);
			if (!cfops.GetCfop(taxCodes.Usage, taxCodes.TaxCode, taxCodes.ItemCode))
				return;
			pDocLine.CSTCode = cfops.CstForIcms;
		}

		/// <summary>
		/// The first pass sums the withholding amounts of rows whose code is not a payment
		/// category. The target is the measurement's non-payment taxes. Example: target 100, order
		/// sum 98, difference 2; a row holding 49 gets 49 + 2 × 49 / 98 = 50.
		/// </summary>
		private void CorrectionDifferenceTaxPurchaseOrder(Documents pDoc, Measurement measurement)
		{
			double sumWtAmountInvoice = 0;
			for (int i = 0; i < pDoc.Lines.Count; i++)
			{
				pDoc.Lines.SetCurrentLine(i);
				for (int j = 0; j < pDoc.Lines.WithholdingTaxLines.Count; j++)
				{
					pDoc.Lines.WithholdingTaxLines.SetCurrentLine(j);
					// Each row whose code is not empty calls IsCategoryIsPayment, and that call
					// performs a lookup.
					if (!string.IsNullOrEmpty(pDoc.Lines.WithholdingTaxLines.WTCode)
					     && !IsCategoryIsPayment(pDoc.Lines.WithholdingTaxLines.WTCode, _sboCompany))
						sumWtAmountInvoice += pDoc.Lines.WithholdingTaxLines.WTAmount;
				}
			}

			var tax = measurement.Taxes
				.Where(c=> !c.IsPaymentCategory())
				.Sum(x=> x.TaxSum).To<double>();
			// A positive difference means the order withholds less than the measurement. It is
			// spread over every withholding row that has a code, in proportion to its amount.
			var difference = (tax - sumWtAmountInvoice);

			for (int i = 0; i < pDoc.Lines.Count; i++)
			{
				pDoc.Lines.SetCurrentLine(i);
				for (int j = 0; j < pDoc.Lines.WithholdingTaxLines.Count; j++)
				{
					pDoc.Lines.WithholdingTaxLines.SetCurrentLine(j);
					// Unlike the first pass, this check does not test the category.
					if (string.IsNullOrEmpty(pDoc.Lines.WithholdingTaxLines.WTCode))
						continue;
					// When the sum is zero, the divisor falls back to 1
					// so the division never divides by zero.
					var totalTaxLine = sumWtAmountInvoice == 0 ? 1 : sumWtAmountInvoice;
					pDoc.Lines.WithholdingTaxLines.WTAmount += difference * pDoc.Lines.WithholdingTaxLines.WTAmount / totalTaxLine;
				}
			}
		}

		/// <summary>
		/// Approval templates are activated and checked before the add, and the measurement's order
		/// status comes from that check. If Add throws, the exception leaves this method after the
		/// finally block, so the new key is read only after a successful add.
		/// </summary>
		internal int AddPurchaseOrder(Documents purchaseOrder, Measurement measurement)
		{
			var apprSboService = new ApprovationSboService();
			var parameters = new ApprovationSboParams
			{
				ContractId = measurement.ContractId,
				MeasurementId = measurement.Id
			};
			apprSboService.ActiveAndCheckApproval(purchaseOrder, parameters);
			measurement.StatusPurchaseOrderEnum = apprSboService.MeasurementStatus;
			try
			{
				_sboRepository.Add(purchaseOrder, "Erro ao criar pedido de compra no SAP.");
			}
			finally
			{
				// Templates are switched off again after the add, even a failed one, so that later
				// documents in the same session are not caught by them.
				apprSboService.DisableApprovalTemplates();
			}

			int documentEntry = _sboRepository.GetNewObjectKey();
			return documentEntry;
		}

		/// <summary>
		/// Returns an empty purchase request object unless the contract has an attached quotation.
		/// In that case the object is loaded by its SBO entry, and the method throws if the entry
		/// cannot be found.
		/// </summary>
		private Documents GetDocument(Contract contract)
		{
			var document = _sboRepository.CreateDocument(BoObjectTypes.oPurchaseRequest);
			if (contract.HasPurchaseQuotationAtached() && !_sboRepository.GetByKey(document, contract.DocEntrySbo))
				throw new Exception($"Não foi possível localizar a cotação [{contract.DocEntrySbo}]");
			return document;
		}

		private void LinkDocumentSbo(Documents pDocDestination, Documents pDocSource)
		{
			pDocDestination.SequenceCode = pDocSource.SequenceCode;
			pDocDestination.SequenceSerial = pDocSource.SequenceSerial;
			pDocDestination.SeriesString = pDocSource.SeriesString;
		}

		/// <summary>
		/// A source line links only when its item code and line number both match and the line is
		/// still open. If several lines match, the last one wins.
		/// </summary>
		private void LinkDocumentLineSbo(Documents pDocSource, Document_Lines pLine, MeasurementLine msrLine)
		{
			for (int i = 0; i < pDocSource.Lines.Count; i++)
			{
				pDocSource.Lines.SetCurrentLine(i);
				if (msrLine.ItemCode == pDocSource.Lines.ItemCode
				     && msrLine.LineNumSbo == pDocSource.Lines.LineNum
				     && pDocSource.Lines.LineStatus == BoStatus.bost_Open)
				{
					pLine.BaseLine = pDocSource.Lines.LineNum;
					pLine.BaseEntry = pDocSource.Lines.DocEntry;
					pLine.BaseType = eDocumentObjectType.PurchaseRequest.To<int>();
				}
			}
		}

		private void ValidMultiFilial(CompanySource companySource)
		{
			if (Setting.IsMultiBranch() && companySource.BusinessPlaceId == 0)
				throw new Exception("Não foi definida empresa Multi Filial SAP\nVerifique cadastro de empresas fiscais");
		}

		/// <summary>
		/// Fetches the withholding tax on every call and returns true when its category is "P".
		/// </summary>
		private static bool IsCategoryIsPayment(String wtCode, Company sboCompany)
		{
			WithholdingTax withholdingTax = B1Helper.GetWitholdingTax(wtCode, sboCompany.CompanyDB);
			return withholdingTax.Category == "P";
		}

		/// <summary>
		/// Falls back to the server date when the latest due date is DateTime.MinValue. Max throws
		/// on an empty line list.
		/// </summary>
		private DateTime GetMaxDate()
		{
			var maxDate = _measurement.Lines.Max(c => c.DueDate);
			return maxDate != DateTime.MinValue ? maxDate : DataBaseAdapter.GetServerDate();
		}

		/// <summary>
		/// Copies the user fields stored on the contract header row with this id into the document
		/// header.
		/// </summary>
		public void FillPurchaseOrderUserFieldsByContract(Documents invoice, int contractId)
		{
			var parameters = new UserFieldHelperParams(Contract.Definition.TableName, Contract.FieldsName.Id, contractId,
				ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Header);
			_userFieldHelper.FillDocumentByUserFields(invoice, parameters);
		}

		/// <summary>
		/// Copies the line-level user fields from the contract line with this id into the current
		/// document line.
		/// </summary>
		public void FillPurchaseOrderLineUserFieldsByContractLine(Document_Lines invoiceLine, int contractLine)
		{
			var parameters = new UserFieldHelperParams(ContractLine.Definition.TableName, ContractLine.FieldsName.Id, contractLine,
				ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line);
			_userFieldHelper.FillDocumentByUserFields(invoiceLine, parameters);
		}

		/// <summary>
		/// Lines measured by quantity get the measured quantity, or MeasurementValue under
		/// participation. All other lines get quantity 1. In both cases LineTotal is set directly,
		/// rounded to two places, and the price follows from it.
		/// </summary>
		private void SetQuantityAndUnitPrice(Documents pDoc, MeasurementLine line, bool accountsForParticipation, decimal discTotal)
		{
			if (line.IsMeasurementByQuantity())
			{
				decimal quantity = line.GeMeasuredQuantity();

				decimal totalLine = accountsForParticipation ? line.GetUnitPriceAccountsForParticipation(line) : GetLineTotalToInvoice(line);
				pDoc.Lines.Quantity = !accountsForParticipation ? quantity.To<double>() : line.MeasurementValue.To<double>();
				pDoc.Lines.LineTotal = Math.Round(totalLine.To<double>(), 2);
			}
			else
			{
				decimal totalLine = accountsForParticipation ? line.GetUnitPriceAccountsForParticipation(line) : GetLineTotalToInvoice(line);
				pDoc.Lines.Quantity = 1;
				pDoc.Lines.LineTotal = Math.Round(totalLine.To<double>(), 2);
			}
		}

		/// <summary>
		/// When the line does not carry its own discount, the discount is added back to the base.
		/// Example: base 100 plus discount 5 gives 105.0000.
		/// </summary>
		private decimal GetLineTotalToInvoice(MeasurementLine msrLine)
		{
			return (msrLine.UseDiscountLine) ? Math.Round(msrLine.TaxCalcBase, 4) : Math.Round(msrLine.TaxCalcBase + msrLine.Discount, 4);
		}

		public decimal GetQuantityToInvoice(MeasurementLine msrLine)
		{
			return (msrLine.IsListItemOrigin) ? GetQuantityByLineItem(msrLine) : GetQuantityByLine(msrLine);
		}

		/// <summary>
		/// Loads the item history before reading its quantity.
		/// </summary>
		private decimal GetQuantityByLineItem(MeasurementLine msrLine)
		{
			msrLine.FillMeasurementLineItemHist();
			return msrLine.MeasurementLineItemHist.Quantity;
		}

		private decimal GetQuantityByLine(MeasurementLine msrLine)
		{
			// Quantities below 1 become 1, so 0.5 yields 1 and 2.5 stays 2.5.
			decimal quantity = msrLine.GeMeasuredQuantity();
			int minValue = 1;
			return quantity.To<double>() < minValue ? minValue : quantity;
		}

		/// <summary>
		/// Orders whose status is Pending or Disapproved are cancelled through the draft service.
		/// Every other status uses order cancellation by the stored purchase order id.
		/// </summary>
		internal void CancelPurchaseOrderSbo()
		{
			if (_measurement.StatusPurchaseOrderEnum == MeasurementStatusInvoiceEnum.Pending ||
			    _measurement.StatusPurchaseOrderEnum == MeasurementStatusInvoiceEnum.Disapproved)
			{
				var draftDocumentSboService = new DraftDocumentSboService();
				draftDocumentSboService.CancelDraftDocument(_measurement.PurchaseOrderId, BoObjectTypes.oPurchaseOrders);
			}
			else
			{
				ICancelDocumentSboService cancelInvoiceSbo = new CancelDocumentSboService();
				cancelInvoiceSbo.CancelOrder(BoObjectTypes.oPurchaseOrders, eDocumentObjectType.PurchaseOrder, _measurement.PurchaseOrderId);
			}
		}

		/// <summary>
		/// Only measurement documents flagged SaveAttachmentInNfe are used. Their attachments are
		/// loaded, each is resolved to its archive record by id, and all of them are attached in a
		/// single call.
		/// </summary>
		private void AddAttachmentInInvoice(Documents document)
		{
			var columnsLits = _measurement.Documents.Where(c => c.SaveAttachmentInNfe);
			if (columnsLits.IsEmpty())
				return;
			var archiveList = new List<Archive>();
			foreach (MeasurementDocument column in columnsLits)
			{
				column.FillAttachments();
				if (column.Attachments.IsEmpty())
					continue;
				column.Attachments.ForEach(c => archiveList.Add(DBContractOne.GetByKey<Archive>(c.ArchiveId)));
			}
			_attachmentSboService.AddAttachmentInDocSbo(document, archiveList);
		}

		/// <summary>
		/// Applies only to lines from a list item with loaded history. For example, an add date of
		/// the 10th with 5 delivery days gives a ship date of the 15th.
		/// </summary>
		public void SetShipDateIfNecessary(Document_Lines docLine, Measurement measurement, MeasurementLine measurementLine)
		{
			if (measurementLine.IsListItemOrigin && measurementLine.MeasurementLineItemHist != null)
			{
				DateTime shipDate = measurement.DateAdd.AddDays(measurementLine.MeasurementLineItemHist.DaysForDelivery);
				docLine.ShipDate = shipDate;
			}
		}
	}
}
