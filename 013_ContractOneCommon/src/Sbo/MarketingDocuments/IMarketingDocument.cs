/*
 * Contract for a sales or purchase document as handed to the document service. It holds the header
 * fields and child lists for lines, down payments, withholding lines, batches and serials, plus a
 * single tax extension and a generic UserFields list. The document type is carried as an
 * eDocObjectType and the line kind as an eDocType.
 */
using System;
using System.Collections.Generic;
using ContractOne.Common.Sbo.Documents;

namespace ContractOne.Common.Sbo.MarketingDocuments
{
	public interface IMarketingDocument
	{
		List<IMarketingDocumentUserField> UserFields { get; set; }
		List<IMarketingDocumentLine> Lines { get; set; }
		List<IMarketingDocumentDownPayment> DownPayments { get; set; }
		IMarketingDocumentTaxExtension TaxExtension { get; set; }
		List<IMarketingDocumentWithholdingTaxLine> WithholdingTaxLines { get; set; }
		List<IMarketingDocumentBatchNumber> BatchNumbers { get; set; }
		List<IMarketingDocumentSerialNumber> SerialNumbers { get; set; }

		/// <summary>
		/// Only the enum forms of the object and document types are settable; the integer forms
		/// have only getters. eDocObjectType has alias names that share one value, for example
		/// Order, SalesOrder and Document are all 17, so the stored value does not keep which name
		/// was assigned.
		/// </summary>
		int BoObjectTypes { get; }

		eDocObjectType BoObjectTypesEnum { get; set; }

		int BoDocumentTypes { get; }

		eDocType BoDocumentTypesEnum { get; set; }
		string DocType { get; }
		string CardCode { get; set; }
		string CardName { get; set; }
		DateTime DocDueDate { get; set; }
		DateTime DocDate { get; set; }
		DateTime TaxDate { get; set; }
		decimal DiscountPercent { get; set; }

		string Comments { get; set; }
		string Confirmed { get; set; }
		string Pick { get; set; }
		string ReserveInvoice { get; set; }
		string OpeningRemarks { get; set; }
		string ClosingRemarks { get; set; }
		int SalesPersonCode { get; set; }
		int ContactPersonCode { get; set; }
		string DocCurrency { get; set; }
		string Project { get; set; }
		string PaymentMethod { get; set; }
		int PaymentGroupCode { get; set; }
		int GroupNumber { get; set; }

		string PayToCode { get; set; }
		string ShipToCode { get; set; }

		int BPL_IDAssignedToInvoice { get; set; }

		int AttachmentEntry { get; set; }

		int SequenceCode { get; set; }
		int SequenceSerial { get; set; }
		string SeriesString { get; set; }
		string SequenceModel { get; set; }
		int Series { get; set; }

		/// <summary>
		/// These U_ properties are typed slots that sit beside the generic UserFields list.
		/// </summary>
		int U_ContractId { get; set; }
		int U_MeasureId { get; set; }
		int U_InstallmentId { get; set; }
		int U_InstallmentSeq { get; set; }
		int U_DocumentSboType { get; set; }
		string U_TX_CodCei { get; set; }
		decimal U_IV_Juros { get; set; }
		decimal U_IV_Multa { get; set; }
        int U_Source_Id_NF { get; set; }
		string U_IB_Banco { get; set; }
		string U_IB_Agencia { get; set; }
		string U_IB_Conta { get; set; }
		int U_CreatedBy { get; set; }

		/// <summary>
		/// Takes a document argument besides the instance it is called on, together with the total
		/// the document is expected to reach.
		/// </summary>
		void CorrectRoundingDifferenceOnLastLine(IMarketingDocument marketingDocument, decimal expectedTotal);

		int U_C1_IntegrationKey { get; set; }

		int U_C1_IntegrationType { get; set; }
	}
}
