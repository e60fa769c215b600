/*
 * Builds an SAP Business One sales order (oOrders) from a condominium distribution, saves it to
 * SAP, and records a local CondominiumMeasurementOrder row that points to the new DocEntry. It can
 * also cancel such an order. Two parallel pipelines produce the order. CreateDocument fills a DI
 * API Documents object. CreateDocumentXmlFile writes the same data as a BOM XML string through
 * StringBuilder overloads of the same helpers. The caller passes either result to the matching
 * SaveMeasurementOrder overload. In both pipelines, the header dates come from
 * SetDocDateAndTaxDate, and the lines come from CreateLines or CreateLinesByCondMsrLine, which
 * hand each line to FillLineByMsrLine or FillLineByMsrExtraCost. The SAP add must run before the
 * local row is written, because the DocEntry is read right after the add.
 */
using ContractOne.Common;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Helpers;
using ContractOne.DI.Contracts.SboApiXml;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using static ContractOne.DI.Sbo.QueryUserService;
using ContractOne.DI.Settings;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI.B1.Documents;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace ContractOne.DI.Contracts.Billings.Services.CondominiumMeasurements
{
    public class CondominiumMeasurementOrderService : ICondominiumMeasurementOrderService
    {
		private const int ZERO = 0;
		/// <summary>
		/// ONE and NEGATIVE supply the line quantity and the price sign flip in the Documents
		/// pipeline; the XML pipeline uses literals instead.
		/// </summary>
		private const double ONE = 1.0;
		private const int NEGATIVE = -1;

        /// <summary>
        /// Creates DI documents, adds them, and reports the key of the most recently added object.
        /// </summary>
        private ISboRepository _sboRepository;
        private ICancelDocumentSboService _cancelDocSboService;
        private IProvisionHelper _helper;
        private DimensionService _dimensionService;
        private UserFieldHelper _userFieldHelper;

        /// <summary>
        /// The three services are injected; the dimension and user-field helpers are constructed
        /// here.
        /// </summary>
        public CondominiumMeasurementOrderService(ISboRepository sboRepository, ICancelDocumentSboService cancelDocSboService, IProvisionHelper helper)
        {
            _sboRepository = sboRepository;
            _cancelDocSboService = cancelDocSboService;
            _helper = helper;
            _dimensionService = new DimensionService();
            _userFieldHelper = new UserFieldHelper();
        }

        /// <summary>
        /// Takes a Documents object already filled by CreateDocument. Returns the Id of the local
        /// CondominiumMeasurementOrder row, not the SAP DocEntry.
        /// </summary>
        public int SaveMeasurementOrder(CondominiumDistributionDocSbo docSbo, CondominiumDistributionDocToAllow docToAllow, BillingCalcParams billCalcParams, Documents document)
        {
            int docEntry = AddDocument(document);
            return AddCondominiumMeasurementOrder(docSbo, docToAllow, billCalcParams, docEntry);
        }

        public int SaveMeasurementOrder(CondominiumDistributionDocSbo docSbo, CondominiumDistributionDocToAllow docToAllow, BillingCalcParams billCalcParams, string documentXmlFile)
        {
            // Loads the order from the XML produced by CreateDocumentXmlFile into a fresh, empty
            // order object, reading its first (index 0) business object.
            Documents document = _sboRepository.CreateDocument(BoObjectTypes.oOrders);
            document.Browser.ReadXml(documentXmlFile, 0);
            int docEntry = AddDocument(document);
            return AddCondominiumMeasurementOrder(docSbo, docToAllow, billCalcParams, docEntry);
        }

        /// <summary>
        /// Persists the link between the SAP order and the condominium measurement. DocTotal is
        /// copied from docSbo, not read back from SAP, and the add date is the server date from the
        /// billing parameters.
        /// </summary>
        private int AddCondominiumMeasurementOrder(CondominiumDistributionDocSbo docSbo, CondominiumDistributionDocToAllow docToAllow, BillingCalcParams billCalcParams, int docEntry)
        {
            CondominiumMeasurementOrder msrOrder = DBContractOne.CreateObject<CondominiumMeasurementOrder>();
            msrOrder.DocEntry = docEntry;
            msrOrder.CardCode = docSbo.CardCode;
            msrOrder.CardName = docSbo.CardName;
            msrOrder.DocTotal = docSbo.DocTotal;
            msrOrder.CondominiumMeasurementId = docToAllow.CondominiumMeasurement.Id;
            msrOrder.DateAdd = billCalcParams.ServerDate;
            msrOrder.Add();
            return msrOrder.Id;
        }

		/// <summary>
		/// Adds the order to SAP, passing the message used when the add fails. It then returns the
		/// new DocEntry via GetNewObjectKey, which reports the most recent add, so no other add may
		/// run on the same connection in between.
		/// </summary>
		private int AddDocument(Documents document)
        {
            _sboRepository.Add(document, "Erro ao criar pedido no SAP.");
            // Releases the COM object; the document must not be touched after this point. The key
            // is read from the repository, not from the document.
            ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(document);
            return _sboRepository.GetNewObjectKey();
        }

        /// <summary>
        /// Gera documento SAP de medições.
        /// </summary>
        public Documents CreateDocument(CondominiumDistributionDocSbo docSbo, CondominiumDistributionDocToAllow docToAllow, BillingCalcParams billCalcParams)
        {
            // Fills a new, unsaved sales order. The caller saves it through SaveMeasurementOrder,
            // which releases it.
            Documents document = _sboRepository.CreateDocument(BoObjectTypes.oOrders);

			Contract contract = docToAllow.Contract;
			Measurement measurement = docToAllow.Measurement;

            // Sets the document date and tax date before the card code, following the order used
            // in this method.
            SetDocDateAndTaxDate(document, billCalcParams);
			document.CardCode = docSbo.CardCode;
			document.CardName = docSbo.CardName;
			document.DocDueDate = measurement.DueDate;
            document.Project = contract.ProjectId;
            document.DocType = BoDocumentTypes.dDocument_Items;
            document.Confirmed = BoYesNoEnum.tYES;
            document.Pick = BoYesNoEnum.tYES;
            // For sequence number 3 of contract 12, this produces "Baseado na Medição [3] do
            // Contrato [12]. " followed by the measurement's own comments.
            document.Comments = $"Baseado na Medição [{measurement.SequenceNumber}] do Contrato [{measurement.ContractId}]. {measurement.Comments}";
            document.OpeningRemarks = contract.Header;
            document.ClosingRemarks = contract.Footer;
            document.SalesPersonCode = contract.SlpCode;

            // Any measurement currency other than the literal "##" is written as DocCurrency; "##"
            // leaves the field untouched.
            if (!"##".Equals(measurement.Currency))
                document.DocCurrency = measurement.Currency;

            if (!Verify.IsNullOrEmpty(contract.PaymentMethod))
                document.PaymentMethod = contract.PaymentMethod;

            // A GroupNum of 0 leaves the payment terms unset; any other value is cast to int.
            if (contract.GroupNum != 0)
                document.PaymentGroupCode = (int) contract.GroupNum;

            if (!string.IsNullOrEmpty(contract.ShipToCode))
                document.ShipToCode = contract.ShipToCode;

            SetUserFields(document, measurement);

            // Centralized classification gives one line per distinct condominium measurement line,
            // priced at its MeasurementValue. Otherwise there is one line per owner, priced at
            // that owner's DocTotal.
            if (docToAllow.CondominiumMeasurement.IsClassificationProvisionTypeCentralized())
                CreateLinesByCondMsrLine(document, docSbo.Owners, measurement, docToAllow.Setting);
            else
                CreateLines(document, docSbo.Owners, measurement, docToAllow.Setting);

			// The branch is assigned only when UseTaxLogon is off, and here it is assigned even
			// when BplId is 0; the XML pipeline skips a 0.
			if (!docToAllow.Setting.UseTaxLogon)
				document.BPL_IDAssignedToInvoice = docToAllow.BplId;

			return document;
        }

        /// <summary>
        /// The DI Lines collection starts with one line, so the first owner fills it and each later
        /// owner first calls Lines.Add to move to a new line. For example, 3 owners give 2 Add
        /// calls and 3 lines. With no owners, no line is filled.
        /// </summary>
        private void CreateLines(Documents pDoc, List<CondominiumMeasurementOwner> owners, Measurement measurement, Setting setting)
        {
			bool firstLine = true;
			foreach (CondominiumMeasurementOwner owner in owners)
            {
				if (firstLine)
				    firstLine = false;
                else
					pDoc.Lines.Add();

                CondominiumMeasurementLine condMsrLine = owner.CondominiumMeasurementLine;
				decimal price = owner.DocTotal;

                if (condMsrLine.IsSourceExtraCost())
					FillLineByMsrExtraCost(pDoc.Lines, price, condMsrLine, measurement, setting);
				else
					FillLineByMsrLine(pDoc.Lines, price, condMsrLine, measurement, setting);
			}
        }

        private void CreateLinesByCondMsrLine(Documents pDoc, List<CondominiumMeasurementOwner> owners, Measurement measurement, Setting setting)
        {
			bool firstLine = true;
            // Groups by the CondominiumMeasurementLine object, using that type's equality. Groups
            // come out in order of first appearance. For owners A and B on L1 and C on L2, the
            // result is two lines priced L1.MeasurementValue and L2.MeasurementValue. The owners
            // inside a group are not read.
            var groups = owners.GroupBy(x => x.CondominiumMeasurementLine);

			foreach (IGrouping<CondominiumMeasurementLine, CondominiumMeasurementOwner> group in groups)
			{
				if (firstLine)
					firstLine = false;
				else
					pDoc.Lines.Add();

				CondominiumMeasurementLine condMsrLine = group.Key;
				decimal price = condMsrLine.MeasurementValue;

				if (condMsrLine.IsSourceExtraCost())
					FillLineByMsrExtraCost(pDoc.Lines, price, condMsrLine, measurement, setting);
				else
					FillLineByMsrLine(pDoc.Lines, price, condMsrLine, measurement, setting);
			}
		}

        private void FillLineByMsrLine(
            Document_Lines docLine
            , decimal price
            , CondominiumMeasurementLine condMsrLine
            , Measurement measurement
            , Setting setting)
        {
			// Expects a measurement line whose Id equals the condominium line's
			// MeasurementDocLineId; the result is used without a null check.
			MeasurementLine msrLine = measurement.Lines.FirstOrDefault(c => c.Id == condMsrLine.MeasurementDocLineId);
            docLine.ItemCode = condMsrLine.ItemCode;
            docLine.ItemDescription = condMsrLine.ItemName;
            docLine.WarehouseCode = msrLine.WhsCode;
            docLine.Quantity = ONE;
            // Because the quantity is 1, the line total equals the price. The price is converted
            // to double and rounded to 4 places with the default midpoint-to-even rule, so
            // 123.456789 becomes 123.4568.
            docLine.UnitPrice = Math.Round(price.To<double>(), 4);

			if (!string.IsNullOrEmpty(msrLine.PrjCode))
                docLine.ProjectCode = msrLine.PrjCode;

			// The contract's unit of measure is copied only when the setting UseUnitContratSale is
			// enabled.
			if (setting.UseUnitContratSale)
                docLine.MeasureUnit = msrLine.UnitMeasureId;

			// A UsageId of 0 leaves Usage unset. Other values are written as invariant-culture
			// text.
			if (msrLine.UsageId != 0)
                docLine.Usage = msrLine.UsageId.ToString(CultureInfo.InvariantCulture);

			// Each of the five costing codes is copied only when it is not blank, so blanks keep
			// the item's defaults.
			if(!string.IsNullOrWhiteSpace(msrLine.OcrCode))
				docLine.CostingCode = msrLine.OcrCode;

			if (!string.IsNullOrWhiteSpace(msrLine.OcrCode2))
				docLine.CostingCode2 = msrLine.OcrCode2;

			if (!string.IsNullOrWhiteSpace(msrLine.OcrCode3))
				docLine.CostingCode3 = msrLine.OcrCode3;

			if (!string.IsNullOrWhiteSpace(msrLine.OcrCode4))
				docLine.CostingCode4 = msrLine.OcrCode4;

			if (!string.IsNullOrWhiteSpace(msrLine.OcrCode5))
				docLine.CostingCode5 = msrLine.OcrCode5;

            // These three fields link the order line back to the contract line and the measurement
            // line, using the prefixed field names from Prefix.UserFieldName.
            docLine.UserFields.Fields.Item(Prefix.UserFieldName(UserFieldsName.ContractLineId)).Value = msrLine.ContractLineId;
            docLine.UserFields.Fields.Item(Prefix.UserFieldName(UserFieldsName.MeasurementLineId)).Value = msrLine.Id;
            docLine.UserFields.Fields.Item(Prefix.UserFieldName(UserFieldsName.LineItemDesc)).Value = msrLine.ContractLineItemDesc;
        }

        private void FillLineByMsrExtraCost(
            Document_Lines docLine
            , decimal price
            , CondominiumMeasurementLine condMsrLine
            , Measurement measurement
            , Setting setting)
        {
            // Extra-cost lines are matched by MeasurementDocLineId against the measurement's
            // ExtraCosts. If none is found, the code throws with a message that names the id.
            var extraCost = measurement.ExtraCosts.FirstOrDefault(c => c.Id == condMsrLine.MeasurementDocLineId);
            if (extraCost == null)
                throw new Exception($"Cobrança extra da medição Nº [{condMsrLine.MeasurementDocLineId}] não encontrada.");

            bool isDiscount = extraCost.IsTypeDiscount();

            docLine.ItemCode = condMsrLine.ItemCode;
            docLine.ItemDescription = condMsrLine.ItemName;
            // A discount gets quantity -1. A negative price is made positive, so the line total is
            // always negative. Price -50 gives -1 × 50 = -50, and a positive price of 50 also
            // gives -1 × 50. A non-discount line keeps quantity 1 and its price as is.
            docLine.Quantity = isDiscount ? NEGATIVE : ONE;
            docLine.UnitPrice =
                (isDiscount && price < decimal.Zero) ? Math.Round(price.To<double>(), 4) * NEGATIVE : Math.Round(price.To<double>(), 4);

			// Unlike measurement lines, extra-cost lines in this pipeline get no warehouse and no
			// user fields.
			if (!string.IsNullOrEmpty(extraCost.PrjCode))
                docLine.ProjectCode = extraCost.PrjCode;

			if (setting.UseUnitContratSale)
                docLine.MeasureUnit = extraCost.MeasureUnitId;

			if (extraCost.UsageId != 0)
                docLine.Usage = extraCost.UsageId.ToString(CultureInfo.InvariantCulture);

			if (!string.IsNullOrWhiteSpace(extraCost.OcrCode))
				docLine.CostingCode = extraCost.OcrCode;

			if (!string.IsNullOrWhiteSpace(extraCost.OcrCode2))
				docLine.CostingCode2 = extraCost.OcrCode2;

			if (!string.IsNullOrWhiteSpace(extraCost.OcrCode3))
				docLine.CostingCode3 = extraCost.OcrCode3;

			if (!string.IsNullOrWhiteSpace(extraCost.OcrCode4))
				docLine.CostingCode4 = extraCost.OcrCode4;

			if (!string.IsNullOrWhiteSpace(extraCost.OcrCode5))
				docLine.CostingCode5 = extraCost.OcrCode5;
		}

        /// <summary>
        /// Stamps the header with the measurement and contract ids.
        /// </summary>
        private void SetUserFields(Documents document, Measurement measurement)
        {
            document.UserFields.Fields.Item(Prefix.UserFieldName(UserFieldsName.MeasureId)).Value = measurement.Id;
            document.UserFields.Fields.Item(Prefix.UserFieldName(UserFieldsName.ContractId)).Value = measurement.ContractId;
        }

        /// <summary>
        /// Writes the three link fields on the line currently selected in document.Lines.
        /// </summary>
        private void SetUserFields(Documents document, MeasurementLine line, Measurement measurement)
        {
            document.Lines.UserFields.Fields.Item(Prefix.UserFieldName(UserFieldsName.ContractLineId)).Value = line.ContractLineId;
            document.Lines.UserFields.Fields.Item(Prefix.UserFieldName(UserFieldsName.MeasurementLineId)).Value = line.Id;
            document.Lines.UserFields.Fields.Item(Prefix.UserFieldName(UserFieldsName.LineItemDesc)).Value = line.ContractLineItemDesc;
        }

        private void SetDocDateAndTaxDate(Documents document, BillingCalcParams billCalcParams)
        {
            // With UseDatesFromBillCalc, the dates from the billing calculation are used.
            // Otherwise both the document date and the tax date take the server date.
            if (billCalcParams.UseDatesFromBillCalc)
            {
                document.DocDate = billCalcParams.CalculationDocDate;
                document.TaxDate = billCalcParams.CalculationTaxDate;
            }
            else
                document.TaxDate = document.DocDate = billCalcParams.ServerDate;
        }

        /// <summary>
        /// Cancels the SAP order first, then marks the local row canceled and updates it. If the
        /// cancel throws, the local row stays unchanged.
        /// </summary>
        public void CancelMeasurementOrder(CondominiumMeasurementOrder msrOrder)
        {
            CancelDocument(msrOrder.DocEntry);
            msrOrder.SetCanceled();
            msrOrder.SetModifyState();
            msrOrder.Update();
        }

        private void CancelDocument(int purchaseOrderId)
        {
            // Passes the DocEntry together with the order object types for both the DI API and the
            // document XML type.
            _cancelDocSboService.CancelOrder(BoObjectTypes.oOrders, eDocumentObjectType.oOrders, purchaseOrderId);
        }

        /// <summary>
        /// Create a Document-XML file.
        /// </summary>
        public string CreateDocumentXmlFile(CondominiumDistributionDocSbo docSbo, CondominiumDistributionDocToAllow docToAllow, BillingCalcParams billCalcParams)
        {
            Contract contract = docToAllow.Contract;
            Measurement measurement = docToAllow.Measurement;

            // This is the same comment text built by CreateDocument.
            string comments = $"Baseado na Medição [{measurement.SequenceNumber}] do Contrato [{measurement.ContractId}]. {measurement.Comments}";

            StringBuilder s = new StringBuilder();
            // The string carries a UTF-16 declaration and is returned as-is to the caller.
            s.Append("<?xml version='1.0' encoding='UTF-16'?>");
            // AdmInfo holds the numeric value of the oOrders enum and version 2. Only one header
            // row follows.
            s.AppendFormat("<BOM><BO><AdmInfo><Object>{0}</Object><Version>2</Version></AdmInfo>", BoObjectTypes.oOrders.To<int>());
            s.Append("<Documents>");
            s.Append("<row>");
            SetDocDateAndTaxDate(s, billCalcParams);
			// String values are escaped with EncodeXml. Numbers, and the costing codes further
			// down, are appended without it.
			s.AppendFormat("<{0}>{1}</{0}>", "CardCode", docSbo.CardCode.EncodeXml());
			s.AppendFormat("<{0}>{1}</{0}>", "CardName", docSbo.CardName.EncodeXml());
			// Dates use the compact yyyyMMdd form, with no separators.
			s.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "DocDueDate", measurement.DueDate);
			s.AppendFormat("<{0}>{1}</{0}>", "Comments", comments.EncodeXml());
            s.AppendFormat("<{0}>{1}</{0}>", "Confirmed", "Y");
            s.AppendFormat("<{0}>{1}</{0}>", "Pick", "Y");

            // Unlike the Documents pipeline, this pipeline omits empty header, footer, project,
            // payment method and ship-to values, and a zero sales person.
            if (!string.IsNullOrEmpty(contract.Header))
                s.AppendFormat("<{0}>{1}</{0}>", "OpeningRemarks", contract.Header.EncodeXml());

            if (!string.IsNullOrEmpty(contract.Footer))
                s.AppendFormat("<{0}>{1}</{0}>", "ClosingRemarks", contract.Footer.EncodeXml());

            if (contract.SlpCode != 0)
                s.AppendFormat("<{0}>{1}</{0}>", "SalesPersonCode", contract.SlpCode);

            if (!"##".Equals(measurement.Currency))
                s.AppendFormat("<{0}>{1}</{0}>", "DocCurrency", measurement.Currency.EncodeXml());

            if (!string.IsNullOrEmpty(contract.ProjectId))
                s.AppendFormat("<{0}>{1}</{0}>", "Project", contract.ProjectId.EncodeXml());

            if (!string.IsNullOrEmpty(contract.PaymentMethod))
                s.AppendFormat("<{0}>{1}</{0}>", "PaymentMethod", contract.PaymentMethod.EncodeXml());

            if (contract.GroupNum != 0)
                s.AppendFormat("<{0}>{1}</{0}>", "PaymentGroupCode", contract.GroupNum);

            if (!string.IsNullOrEmpty(contract.ShipToCode))
                s.AppendFormat("<{0}>{1}</{0}>", "ShipToCode", contract.ShipToCode.EncodeXml());

            // The branch is written only when UseTaxLogon is off and BplId is non-zero.
            if (!docToAllow.Setting.UseTaxLogon && docToAllow.BplId != 0)
                s.AppendFormat("<{0}>{1}</{0}>", "BPL_IDAssignedToInvoice", docToAllow.BplId);

            // User field names are built here as "U_" plus the name, not through
            // Prefix.UserFieldName.
            s.AppendFormat("<{0}>{1}</{0}>", "U_" + UserFieldsName.MeasureId, measurement.Id);
            s.AppendFormat("<{0}>{1}</{0}>", "U_" + UserFieldsName.ContractId, measurement.ContractId);

            s.Append("</row>");
            s.Append("</Documents>");

            // The lines element follows </Documents> as a sibling element inside the same BO.
            if (docToAllow.CondominiumMeasurement.IsClassificationProvisionTypeCentralized())
                CreateLinesByCondMsrLine(s, docSbo.Owners, measurement, docToAllow.Setting);
            else
                CreateLines(s, docSbo.Owners, measurement, docToAllow.Setting);

            s.AppendFormat($@"</BO></BOM>");

            string xml = s.ToString();
            return xml;
        }

        /// <summary>
        /// Each owner becomes its own row, priced at that owner's DocTotal, mirroring the Documents
        /// version.
        /// </summary>
        private void CreateLines(StringBuilder stringBuilder, List<CondominiumMeasurementOwner> owners, Measurement measurement, Setting setting)
        {
            stringBuilder.Append("<Document_Lines>");
            foreach (CondominiumMeasurementOwner owner in owners)
            {
                stringBuilder.AppendFormat($@"<row>");

                CondominiumMeasurementLine condMsrLine = owner.CondominiumMeasurementLine;
                decimal price = owner.DocTotal;

                if (condMsrLine.IsSourceExtraCost())
                    FillLineByMsrExtraCost(stringBuilder, price, condMsrLine, measurement, setting);
                else
                    FillLineByMsrLine(stringBuilder, price, condMsrLine, measurement, setting);

                stringBuilder.AppendFormat($@"</row>");
            }
            stringBuilder.Append("</Document_Lines>");
        }

        private void CreateLinesByCondMsrLine(StringBuilder stringBuilder, List<CondominiumMeasurementOwner> owners, Measurement measurement, Setting setting)
        {
            stringBuilder.Append("<Document_Lines>");
            // Uses the same grouping as the Documents version. Each distinct line is emitted once,
            // priced at its MeasurementValue.
            var groups = owners.GroupBy(x => x.CondominiumMeasurementLine);

            foreach (IGrouping<CondominiumMeasurementLine, CondominiumMeasurementOwner> group in groups)            
            {
                stringBuilder.AppendFormat($@"<row>");

                CondominiumMeasurementLine condMsrLine = group.Key;
                decimal price = condMsrLine.MeasurementValue;

                if (condMsrLine.IsSourceExtraCost())
                    FillLineByMsrExtraCost(stringBuilder, price, condMsrLine, measurement, setting);
                else
                    FillLineByMsrLine(stringBuilder, price, condMsrLine, measurement, setting);

                stringBuilder.AppendFormat($@"</row>");
            }
            stringBuilder.Append("</Document_Lines>");
        }

        private void FillLineByMsrLine(
            StringBuilder stringBuilder
            , decimal price
            , CondominiumMeasurementLine condMsrLine
            , Measurement measurement
            , Setting setting)
        {
            // The same lookup as the Documents pipeline; a matching measurement line is expected.
            MeasurementLine msrLine = measurement.Lines.FirstOrDefault(c => c.Id == condMsrLine.MeasurementDocLineId);
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ItemCode", condMsrLine.ItemCode.EncodeXml());
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ItemDescription", condMsrLine.ItemName.EncodeXml());
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Quantity", decimal.One.ConvertToDecimalXml());
            // Rounds the decimal directly, not a double, still midpoint-to-even: 1.00005 becomes
            // 1.0000.
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "UnitPrice", Math.Round(price, 4).ConvertToDecimalXml());
            
			if (!string.IsNullOrEmpty(msrLine.PrjCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ProjectCode", msrLine.PrjCode.EncodeXml());

            if (setting.UseUnitContratSale)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "MeasureUnit", msrLine.UnitMeasureId.EncodeXml());

            if (msrLine.UsageId != 0)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Usage", msrLine.UsageId.ToString(CultureInfo.InvariantCulture).EncodeXml());

			// The warehouse is written only when present, while the Documents pipeline assigns it
			// unconditionally.
			if (!string.IsNullOrEmpty(msrLine.WhsCode))
				stringBuilder.AppendFormat("<{0}>{1}</{0}>", "WarehouseCode", msrLine.WhsCode.EncodeXml());

			if (!string.IsNullOrWhiteSpace(msrLine.OcrCode))
				stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode", msrLine.OcrCode);

			if (!string.IsNullOrWhiteSpace(msrLine.OcrCode2))
				stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode2", msrLine.OcrCode2);

			if (!string.IsNullOrWhiteSpace(msrLine.OcrCode3))
				stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode3", msrLine.OcrCode3);

			if (!string.IsNullOrWhiteSpace(msrLine.OcrCode4))
				stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode4", msrLine.OcrCode4);

			if (!string.IsNullOrWhiteSpace(msrLine.OcrCode5))
				stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode5", msrLine.OcrCode5);

			// Contract line and measurement line ids are always written. The item description
			// field is written only when it is non-empty.
			stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + UserFieldsName.ContractLineId, msrLine.ContractLineId);
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + UserFieldsName.MeasurementLineId, msrLine.Id);

			if (!string.IsNullOrEmpty(msrLine.ContractLineItemDesc))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "U_" + UserFieldsName.LineItemDesc, msrLine.ContractLineItemDesc.EncodeXml());
        }

        private void FillLineByMsrExtraCost(
            StringBuilder stringBuilder
            , decimal price
            , CondominiumMeasurementLine condMsrLine
            , Measurement measurement
            , Setting setting)
        {
            // Throws under the same condition as the Documents pipeline when the extra cost is
            // missing.
            var extraCost = measurement.ExtraCosts.FirstOrDefault(c => c.Id == condMsrLine.MeasurementDocLineId);
            if (extraCost == null)
                throw new Exception($"Cobrança extra da medição Nº [{condMsrLine.MeasurementDocLineId}] não encontrada.");

            bool isDiscount = extraCost.IsTypeDiscount();

            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ItemCode", condMsrLine.ItemCode.EncodeXml());
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ItemDescription", condMsrLine.ItemName.EncodeXml());
            // The quantity is -1 for discounts and 1 otherwise, computed as a double before
            // formatting.
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Quantity", (isDiscount ? decimal.One.To<double>() * -1 : decimal.One.To<double>()).ConvertToDecimalXml());
            // The same sign rule as the Documents pipeline applies: discount lines always end with
            // a negative total.
            stringBuilder.AppendFormat("<{0}>{1}</{0}>", "UnitPrice", ((isDiscount && price < 0) ? Math.Round(price.To<double>(), 4) * -1 : Math.Round(price.To<double>(), 4)).ConvertToDecimalXml());

			if (!string.IsNullOrEmpty(extraCost.PrjCode))
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "ProjectCode", extraCost.PrjCode.EncodeXml());

            if (setting.UseUnitContratSale)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "MeasureUnit", extraCost.MeasureUnitId.EncodeXml());

            if (extraCost.UsageId != 0)
                stringBuilder.AppendFormat("<{0}>{1}</{0}>", "Usage", extraCost.UsageId.ToString(CultureInfo.InvariantCulture).EncodeXml());

            // This pipeline writes the extra cost's warehouse when present; the Documents pipeline
            // does not.
            if (!string.IsNullOrEmpty(extraCost.WhsCode))
    		    stringBuilder.AppendFormat("<{0}>{1}</{0}>", "WarehouseCode", extraCost.WhsCode.EncodeXml());

   			if (!string.IsNullOrWhiteSpace(extraCost.OcrCode))
   				stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode", extraCost.OcrCode);

			if (!string.IsNullOrWhiteSpace(extraCost.OcrCode2))
				stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode2", extraCost.OcrCode2);

			if (!string.IsNullOrWhiteSpace(extraCost.OcrCode3))
				stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode3", extraCost.OcrCode3);

			if (!string.IsNullOrWhiteSpace(extraCost.OcrCode4))
				stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode4", extraCost.OcrCode4);

			if (!string.IsNullOrWhiteSpace(extraCost.OcrCode5))
				stringBuilder.AppendFormat("<{0}>{1}</{0}>", "CostingCode5", extraCost.OcrCode5);
		}

        /// <summary>
        /// Writes the same date choice as the Documents overload, as yyyyMMdd elements inside the
        /// header row.
        /// </summary>
        private void SetDocDateAndTaxDate(StringBuilder stringBuilder, BillingCalcParams billCalcParams)
        {
            if (billCalcParams.UseDatesFromBillCalc)
            {
                stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "DocDate", billCalcParams.CalculationDocDate);
                stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "TaxDate", billCalcParams.CalculationTaxDate);
            }
            else
            {
                stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "DocDate", billCalcParams.ServerDate);
                stringBuilder.AppendFormat("<{0}>{1:yyyyMMdd}</{0}>", "TaxDate", billCalcParams.ServerDate);
            }
        }
    }
}
