/*
 * Turns imported documents into ContractOne contracts, contract lines and contract additives, from
 * either SAP Business One sale or purchase documents (DocumentImport) or spreadsheet documents
 * (DocumentSheet). Callers fill the header first and the lines second, because the line methods
 * read the contract type (customer or provider) that the header methods set, and the header
 * methods attach documents based on the ClassificationId they have just copied. Each line loop
 * copies fields, decides the measurement kind, refreshes installments, validates the unit of
 * measure, and attaches apportionments, sale-report ranges and user fields. It then derives
 * DocTotal/Balance and fills installments from the payment term. Bad input is rejected by throwing
 * Exception with a Portuguese message. The unit lookup and the unit validation share the per-line
 * ManualGroup flag, so the lookup must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.Framework;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.PaymentTerms;
using Obberel.DI.B1.Projects;
using Obberel.DI.B1.SalesPersons;
using Obberel.DI.B1.Warehouses;
using ContractOne.Common.Verifications;
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.ClassificationsTypeDocuments;
using ContractOne.DI.Sbo;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.UnitMeasures;
using ContractOne.DI.Contracts.ContractLineSaleRepRanges;
using ContractOne.DI.Factory;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI.B1.Usages;
using SAPbobsCOM;
using ContractOne.DI.Importations;
using ContractOne.DI.Importations.ImportatinSheet;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.DI.Contracts.ContractProducts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Additivies.AdditiveLineSaleRepRanges;

namespace ContractOne.DI.Contracts
{
    /// <summary>
    /// Stateless apart from the injected services and the user-field helper, so a single instance
    /// can be reused across imports. The public Fill* methods only populate in-memory
    /// Contract/ContractAdditive objects; persisting them is left to the caller.
    /// </summary>
    public class ContractDocumentImportService : Services.IContractDocumentImportService
    {
        /// <summary>
        /// Copies user-defined fields from a source document or line into a target's
        /// UserFields/UserFieldItems; it is used by both the header and line paths.
        /// </summary>
        private UserFieldHelper _fieldHelper = new UserFieldHelper();
        /// <summary>
        /// StoreId on imported contracts is set to this constant.
        /// </summary>
        private const int ZERO = 0;
        /// <summary>
        /// Checks, for spreadsheet imports, that each undertaking product can be linked to a
        /// contract before it is added.
        /// </summary>
        private IUndertakingProductService _undertakingProductService;
        /// <summary>
        /// Receives the sale-report ranges built for a contract line so they are stored on that
        /// line.
        /// </summary>
        private IContractLineSaleRepRangeService _contractLineSaleRepRangeService;
        /// <summary>
        /// Same role as the contract-line range service, but for additive lines.
        /// </summary>
        private IAdditiveLineSaleRepRangeService _additiveLineSaleRepRangeService;
        public int LineWithError { get; set; }

        /// <summary>
        /// All three collaborators are supplied by the caller, and none are created here.
        /// </summary>
        public ContractDocumentImportService(IUndertakingProductService undertakingProductService, IContractLineSaleRepRangeService contractLineSaleRepRangeService, IAdditiveLineSaleRepRangeService additiveLineSaleRepRangeService)
        {
            _undertakingProductService = undertakingProductService;
            _contractLineSaleRepRangeService = contractLineSaleRepRangeService;
            _additiveLineSaleRepRangeService = additiveLineSaleRepRangeService;
        }
        /// <summary>
        /// Fills the header of a customer contract from a sale document. Lines are handled
        /// separately by FillContractLineByDocImportOfSale, which should run afterwards because it
        /// reads the contract type set here.
        /// </summary>
        public void FillContractByDocImportOfSale(Contract contract, DocumentImport documentImport)
        {
            // Currency conversion of user fields is requested for any sale or purchase document;
            // this flag is passed to the user-field helper at the end.
            var isNeedConvCurrency = documentImport.IsDocumentSale() || documentImport.IsDocumentPurchase();

            // CardName is captured before GetByKey reloads the document, so the incoming name wins
            // over whatever the reload holds.
            var cardName = documentImport.CardName;
            var currService = new CurrenciesService();

            // Reloads the document from the database; every field read after this point comes from
            // the stored record, except cardName.
            documentImport.GetByKey();

            // Imported contracts carry no store.
            contract.StoreId = ZERO;
            contract.CompanyId = documentImport.CompanyID;
            contract.CardCode = documentImport.CardCode;
            contract.CardName = cardName;
            // Both the conclusion date and the end date take the document due date, while the
            // start date takes the document date.
            contract.DateConclusion = contract.DateEnd = documentImport.DocDueDate;
            contract.DateStart = documentImport.DocDate;
            contract.ProjectId = documentImport.Project;
            contract.EngineerId = documentImport.SlpCode; //Precisa alterar para o contract a partir do da tela de documentos
            contract.SlpCode = documentImport.SlpCode;
            contract.GroupNum = documentImport.GroupNum;
            contract.ClassificationId = documentImport.Classification;
            // A sale import is always a Customer contract; the purchase path uses Provider
            // instead.
            contract.ContractTypeId = (int)ContractTypeEnum.Customer;
            contract.AlternateNumber = documentImport.ContractOriginId;
            contract.PaymentMethod = documentImport.PayMethod;
            contract.Comments = documentImport.Comments;

            //Header and footer
            contract.Header = documentImport.Header;
            contract.Footer = documentImport.Footer;

            // The currency is resolved by CurrenciesService from the document currency and the
            // partner code.
            contract.Currency = currService.GetCurrencyFromPartnerIfNecessary(documentImport.DocCur, documentImport.CardCode);
            contract.AlternateNumber = documentImport.ContractOriginId;
            // The document holds these flags in a raw form; ReturnBoolean converts each to a bool
            // on the contract.
            contract.ProBonoRelationShip = contract.ReturnBoolean(documentImport.ProBonoRelationShip);
            contract.ExpensesRefund = contract.ReturnBoolean(documentImport.ExpensesRefund);
            contract.ObjectOfTheContract = documentImport.ObjectOfTheContract;
            contract.Fine = documentImport.Fine;

            contract.AllowAdvance = contract.ReturnBoolean(documentImport.AllowAdvance);
            contract.Royalties = contract.ReturnBoolean(documentImport.Royalties);
            contract.RoyaltiesDesc = documentImport.RoyaltiesDesc;
            contract.ProductSaleReportTypeEnum = documentImport.ProductSaleReportTypeEnum;
            //Importacao por documentos é feita por linha as undertakings
            contract.DocEntrySbo = documentImport.DocRef;
            // Together with DocEntrySbo, this records which SBO object the contract came from.
            contract.ObjTypeSboEnum = (BoObjectTypes)documentImport.ObjType;
            // Must run after ClassificationId is assigned above, because the attached documents
            // are chosen by that classification.
            CreateContractDocumentsByContract(contract);
            // User fields are filled last, so that the reloaded document is the source. The
            // webhook flag tells the helper where the document came from.
            _fieldHelper.FillUserFieldsByDocument(documentImport, contract.UserFields, contract.UserFieldItems, isNeedConvCurrency, documentImport.IsSourceWebHook());
        }
        /// <summary>
        /// Builds contract lines from a sale document. Normal items and TREE parent items each
        /// become a line; lines of any other tree type (such as TREE children) are skipped. Totals,
        /// payment-term installments and billing dates are recomputed after each processed line, so
        /// after the last one they reflect the whole contract.
        /// </summary>
        public void FillContractLineByDocImportOfSale(Contract contract, DocumentImport documentImport)
        {
            var isNeedConvCurrency = documentImport.IsDocumentSale() || documentImport.IsDocumentPurchase();
            // The company database name from the shared connection is used for the administration
            // settings and the payment-term lookups.
            var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            // Its TreePricOn setting decides whether TREE parents keep the document price or get a
            // price calculated by the contract.
            var administration = new Obberel.DI.B1.Administrations.Administration(companyDb);
            // Running line counter; SetLineNum takes it by ref, so each new line gets the next
            // number.
            var lineNum = 0;
            foreach (var documentImportLine in documentImport.Lines)
            {
                // Description is read before GetByKey, so the line keeps the incoming description
                // even if the reload returns a different one.
                var itemName = documentImportLine.Description;

                // Reloads the import line from the database before its fields are copied.
                documentImportLine.GetByKey();

                if (documentImportLine.TreeType == ItemTreeType.Normal) //Item normal. Não é filho de item TREE
                {
                    // Throws "Quantidade não informada" when the quantity is null or zero. TREE
                    // parents do not pass through this check.
                    ValidFields(documentImportLine.Quantity, documentImportLine.PriceUnit, documentImportLine.BillingTypeEnum);

                    var contractLine = DBContractOne.CreateObject<ContractLine>();
                    // SetLineNum numbers the line and advances the shared counter.
                    contractLine.SetLineNum(ref lineNum);
                    contractLine.TreeType = documentImportLine.TreeType;
                    contractLine.ItemCode = documentImportLine.ItemCode;
                    contractLine.ItemName = itemName;
                    contractLine.Quantity = documentImportLine.Quantity;
                    contractLine.QuantityHired = documentImportLine.QtdHired;
                    contractLine.PriceUnit = documentImportLine.PriceUnit;
                    contractLine.BillingType = documentImportLine.BillingType;
                    contractLine.RecurrenceType = documentImportLine.RecurrenceType;
                    contractLine.CalculationTypeEnum = documentImportLine.CalculationTypeEnum;
                    // DateTime.MinValue stands for "not set", so ReferenceDate is copied only when
                    // the source actually has a date.
                    if (documentImportLine.ReferenceDate > DateTime.MinValue) contractLine.ReferenceDate = documentImportLine.ReferenceDate;
                    // The installment count is taken from the document only for by-contract
                    // billing; line-value billing overrides it just below.
                    if (contractLine.IsBillingByContract()) contractLine.InstallmentsTotal = documentImportLine.InstallmentsTotal;
                    contractLine.DueDateBase = documentImportLine.DueDateBase;
                    if (contractLine.IsBillingByLineValue())
                    {
                        //Para tipo de cobrança por valor de linha, a quantidade de recorrencias/parcelas sempre é uma
                        contractLine.InstallmentsTotal = 1;
                        // BirthdayDate is copied here unconditionally for line-value billing, and
                        // then again below only when it is a valid date.
                        contractLine.BirthdayDate = documentImportLine.BirthdayDate;
                    }
                    // For other billing types, BirthdayDate is set only when the source date
                    // passes Verify.IsValidDate.
                    if (Verify.IsValidDate(documentImportLine.BirthdayDate)) contractLine.BirthdayDate = documentImportLine.BirthdayDate;
                    // The initial balance is kept only when it is positive and the line bills by
                    // contract or by measurement. For example, a balance of 500 on a
                    // calculation-billed line is dropped.
                    if (Verify.IsGreaterThanZero(documentImportLine.InicialBalance) && (contractLine.IsBillingByContract() || contractLine.IsBillingByMeasurement())) contractLine.InicialBalance = documentImportLine.InicialBalance;
                    contractLine.UsageId = documentImportLine.Usage;
                    // Sets docLine.ManualGroup as a side effect, and ValidUnitMeasurement below
                    // reads that flag; this call must stay ahead of the validation.
                    contractLine.MeasureUnitId = GetUnitFromDocImportLine(documentImportLine, contract);
                    contractLine.OcrCode = documentImportLine.OcrCode;
                    contractLine.OcrCode2 = documentImportLine.OcrCode2;
                    contractLine.OcrCode3 = documentImportLine.OcrCode3;
                    contractLine.OcrCode4 = documentImportLine.OcrCode4;
                    contractLine.OcrCode5 = documentImportLine.OcrCode5;
                    contractLine.WhsCode = documentImportLine.WhsCode;
                    contractLine.QuotationLineNum = documentImportLine.LineNum;
                    contractLine.SourceEnum = LineSourceNum.Contract;
                    contractLine.Segment = documentImportLine.Segment;
                    contractLine.PrjCode = documentImportLine.ProjectCode;
                    contractLine.SlpCode = documentImportLine.SlpCode;
                    contractLine.FinancialIndexId = documentImportLine.FinancialIndexId;
                    contractLine.ReadjustmentValueTypeEnum = documentImportLine.ReadjustmentValueTypeEnum;
                    contractLine.BillingMonth = documentImportLine.BillingMonthEnum;
                    contractLine.BillingDay = documentImportLine.BillingDay;
                    // The billing base date is copied only when it is set, using the same MinValue
                    // rule as ReferenceDate.
                    if (documentImportLine.DateBillingBase > DateTime.MinValue) contractLine.DateBillingBase = documentImportLine.DateBillingBase;
                    // For installment or line-value billing with no measurement given (zero), the
                    // line is measured ByValue. Otherwise the document's MeasurementById is kept,
                    // whether zero or not.
                    contractLine.MeasurementById = IsBillingInstallmentOrRecurrent(contractLine) && (Decimal.Zero.Equals(documentImportLine.MeasurementById)) ? (int)MeasurementByEnum.ByValue : documentImportLine.MeasurementById;
                    // Derives the measurement-related fields from BillingType/MeasurementById, so
                    // it must follow their assignment.
                    contractLine.SetFieldsBillingMeasurement();
                    // Rebuilds the installment schedule from the billing fields set above.
                    // Apportionments and validations later depend on the balances it produces.
                    contractLine.RefreshInstallments();

                    // Uses the ManualGroup flag set during the unit lookup to pick either the
                    // ContractOne unit table or the SBO unit check.
                    ValidUnitMeasurement(documentImport, documentImportLine, contract);
                    SetFieldsForCalculationTypeReport(contractLine, documentImportLine, contract);
                    // Apportionment values are computed from the line's LineTotalBalance and
                    // QuantityBalance, so this comes after RefreshInstallments.
                    FillApportionments(contractLine, documentImportLine, contract);
                    // Only Normal lines receive user fields from the document line; the TREE
                    // branch does not call the helper.
                    _fieldHelper.FillUserFieldsByDocument(documentImportLine, contractLine.UserFields, contractLine.UserFieldItems, isNeedConvCurrency, documentImport.IsSourceWebHook());

                    // The line joins the contract only after every validation above has passed, so
                    // a throw leaves earlier lines in place and drops this one.
                    contract.Lines.Add(contractLine);
                    
                }
                else if (documentImportLine.TreeType == ItemTreeType.Tree) //Item TREE
                {
                    // TREE parent branch. It mirrors the Normal branch but skips ValidFields, user
                    // fields, PrjCode and DateBillingBase, and it keeps the initial balance for
                    // any billing type.
                    var contractLine = DBContractOne.CreateObject<ContractLine>();
                    contractLine.SetLineNum(ref lineNum);
                    contractLine.TreeType = documentImportLine.TreeType;
                    contractLine.ItemCode = documentImportLine.ItemCode;
                    contractLine.ItemName = documentImportLine.Description;
                    contractLine.Quantity = documentImportLine.Quantity;
                    contractLine.QuantityHired = documentImportLine.QtdHired;
                    // The document price is taken only when tree pricing is on; otherwise the
                    // price stays unset here and is calculated further down.
                    if (administration.TreePricOn == eYesNo.Yes) contractLine.PriceUnit = documentImportLine.PriceUnit;
                    contractLine.BillingType = documentImportLine.BillingType;
                    contractLine.RecurrenceType = documentImportLine.RecurrenceType;
                    contractLine.CalculationTypeEnum = documentImportLine.CalculationTypeEnum;
                    if (documentImportLine.ReferenceDate > DateTime.MinValue) contractLine.ReferenceDate = documentImportLine.ReferenceDate;
                    if (contractLine.IsBillingByContract()) contractLine.InstallmentsTotal = documentImportLine.InstallmentsTotal;
                    contractLine.DueDateBase = documentImportLine.DueDateBase;
                    if (contractLine.IsBillingByLineValue())
                    {
                        //Para tipo de cobrança por valor de linha, a quantidade de recorrencias/parcelas sempre é uma
                        contractLine.InstallmentsTotal = 1;
                        contractLine.BirthdayDate = documentImportLine.BirthdayDate;
                    }
                    if (Verify.IsValidDate(documentImportLine.BirthdayDate)) contractLine.BirthdayDate = documentImportLine.BirthdayDate;
                    // Unlike the Normal branch, a positive initial balance is kept regardless of
                    // billing type.
                    if (Verify.IsGreaterThanZero(documentImportLine.InicialBalance)) contractLine.InicialBalance = documentImportLine.InicialBalance;
                    contractLine.UsageId = documentImportLine.Usage;
                    contractLine.MeasureUnitId = GetUnitFromDocImportLine(documentImportLine, contract);
                    contractLine.OcrCode = documentImportLine.OcrCode;
                    contractLine.OcrCode2 = documentImportLine.OcrCode2;
                    contractLine.OcrCode3 = documentImportLine.OcrCode3;
                    contractLine.OcrCode4 = documentImportLine.OcrCode4;
                    contractLine.OcrCode5 = documentImportLine.OcrCode5;
                    contractLine.WhsCode = documentImportLine.WhsCode;
                    contractLine.QuotationLineNum = documentImportLine.LineNum;
                    contractLine.SourceEnum = LineSourceNum.Contract;
                    contractLine.SlpCode = documentImportLine.SlpCode;
                    contractLine.FinancialIndexId = documentImportLine.FinancialIndexId;
                    contractLine.ReadjustmentValueTypeEnum = documentImportLine.ReadjustmentValueTypeEnum;
                    contractLine.Segment = documentImportLine.Segment;
                    contractLine.BillingMonth = documentImportLine.BillingMonthEnum;
                    contractLine.BillingDay = documentImportLine.BillingDay;
                    // Same ByValue default as in the Normal branch: installment or line-value
                    // billing with zero measurement becomes ByValue.
                    contractLine.MeasurementById = IsBillingInstallmentOrRecurrent(contractLine) && (Decimal.Zero.Equals(documentImportLine.MeasurementById)) ? (int)MeasurementByEnum.ByValue : documentImportLine.MeasurementById;
                    contractLine.SetFieldsBillingMeasurement();
                    contractLine.RefreshInstallments();

                    ValidUnitMeasurement(documentImport, documentImportLine, contract);
                    SetFieldsForCalculationTypeReport(contractLine, documentImportLine, contract);
                    // Runs only for consumer contracts that carry apportionments on the import
                    // line.
                    FillApportionments(contractLine, documentImportLine, contract);

                    contract.Lines.Add(contractLine);
                }
                
                // DocTotal and Balance both equal the sum of the lines' LineTotalBalance. For
                // example, lines of 300 and 700 give 1000 for each.
                contract.DocTotal = contract.Balance = contract.Lines.Sum(x => x.LineTotalBalance);
                // Fills installments only on lines that still have zero installments. Lines
                // handled on an earlier iteration already have a count and are skipped on later
                // ones.
                SetPaymentGroup(contract, companyDb, documentImport.GroupNum);
                // Re-derives each line's billing dates from its installments, using the line's
                // billing month and day.
                contract.Lines.ToList().ForEach(c => c.SetDateBillingFromInstallments(c.BillingMonth, c.BillingDay));

                //Método responsável por verificar se existe itens do tipo TREE e preencher o preço para esses itens TREE conforme o parâmetro de preço de itens TREE
                if (administration.TreePricOn == eYesNo.No)
                {
                    // With tree pricing off, the contract computes the TREE parents' unit prices
                    // from the import document, and the totals are then summed again because line
                    // values changed.
                    contract.CalcPriceUnitForTreeProductLineOfDocumentImport(documentImport);
                    contract.DocTotal = contract.Balance = contract.Lines.Sum(x => x.LineTotalBalance);
                }
            }
        }

        /// <summary>
        /// Sets the sale-report fields on a contract line only when the line is both of calculation
        /// type Report and billed by calculation. Ranges are built only when the value source calls
        /// for a range type.
        /// </summary>
        public void SetFieldsForCalculationTypeReport(ContractLine contractLine, DocumentImportLine documentImportLine, Contract contract)
        {
            // Lines that are not Report/Calculation keep their default sale-report fields.
            if (contractLine.IsCalculationTypeReport() && contractLine.IsBillingByCalculation())
            {
                contractLine.SaleReportValueSourceEnum = documentImportLine.SaleReportValueSourceEnum;

                // The base value is copied only when the line accepts a base for this value
                // source.
                if (contractLine.UseSaleReportValueBase(documentImportLine.SaleReportValueSourceEnum)) contractLine.SaleReportValueBase = documentImportLine.SaleReportValueBase;
                // When the value source uses range types, the range type is set first and then the
                // ranges are built and saved through FillSaleReports.
                if (contractLine.UseSaleRepRangeType(documentImportLine.SaleReportValueSourceEnum))
                {
                    contractLine.SaleRepRangeTypeEnum = documentImportLine.SaleRepRangeTypeEnum;
                    FillSaleReports(contractLine, documentImportLine, contract);
                }
            }
        }

        /// <summary>
        /// The additive-line counterpart of the method above. It follows the same conditions and
        /// order, and builds additive ranges.
        /// </summary>
        public void SetFieldsForCalculationTypeReport(ContractAdditiveLine additiveLine, DocumentImportLine documentImportLine, ContractAdditive additive)
        {
            if (additiveLine.IsCalculationTypeReport() && additiveLine.IsBillingByCalculation())
            {
                additiveLine.SaleReportValueSourceEnum = documentImportLine.SaleReportValueSourceEnum;

                if (additiveLine.UseSaleReportValueBase(documentImportLine.SaleReportValueSourceEnum)) additiveLine.SaleReportValueBase = documentImportLine.SaleReportValueBase;
                if (additiveLine.UseSaleRepRangeType(documentImportLine.SaleReportValueSourceEnum))
                {
                    additiveLine.SaleRepRangeTypeEnum = documentImportLine.SaleRepRangeTypeEnum;
                    FillSaleReports(additiveLine, documentImportLine, additive);
                }
            }
        }
        /// <summary>
        /// Adds one ContractRepresentative per representative on the import, linked by contract.Id.
        /// That id must already be assigned, or the link uses whatever value Id currently holds.
        /// </summary>
        public void FillContractRepresentative(Contract contract, DocumentImport documentImport)
        {
            foreach (var documentImportRepresentative in documentImport.Representatives)
            {
                var contractRepresentative = DBContractOne.CreateObject<ContractRepresentative>();
                // Links the representative to the contract by its current Id.
                contractRepresentative.ContractId = contract.Id;
                contractRepresentative.CardCode = documentImportRepresentative.CardCode;
                contractRepresentative.CardName = documentImportRepresentative.CardName;
                contractRepresentative.Main = documentImportRepresentative.Main;
                contract.Representatives.Add(contractRepresentative);
            }
        }
        /// <summary>
        /// Builds the apportionments of a contract line from the import line. It does nothing for
        /// non-consumer contracts or when the import line has no apportionments.
        /// </summary>
        public void FillApportionments(ContractLine contractLine, DocumentImportLine documentImportLine, Contract contract)
        {
            // Both conditions must hold before any apportionment is built. Otherwise the line
            // keeps no apportionments and ValidApportionments is not run.
            if (!contract.IsConstumerContract() || !(documentImportLine.Apportionments.Any())) return;

            foreach (var docApportionment in documentImportLine.Apportionments)
            {
                var apportionment = DBContractOne.CreateObject<Apportionment>();
                apportionment.EffectiveDate = documentImportLine.EffectiveDate;
                apportionment.ItemCode = docApportionment.ItemCode;
                apportionment.ItemName = docApportionment.ItemName;
                apportionment.CardCode = docApportionment.CardCode;
                apportionment.CardName = docApportionment.CardName;
                apportionment.Percentage = docApportionment.Percentage;
                apportionment.CompanyId = docApportionment.CompanyId;
                apportionment.Usages = docApportionment.Usage;
                apportionment.WhsCode = docApportionment.WhsCode;
                apportionment.AlternativeItemName = docApportionment.AlternativeItemName;
                // Value and quantity are derived from the line's current balances, so the line
                // must be fully built and refreshed before this call.
                apportionment.CalcValue(contractLine.LineTotalBalance);
                apportionment.CalcQuantity(contractLine.QuantityBalance);
                contractLine.Apportionments.Add(apportionment);
            }
            // Validates the full set of apportionments after all of them have been added, rather
            // than one at a time.
            contractLine.ValidApportionments();
        }
        /// <summary>
        /// The additive-line counterpart of the method above. Unlike the contract version, an empty
        /// import list does not end the method early: it falls back to a default apportionment for
        /// the additive's partner and company.
        /// </summary>
        public void FillApportionments(ContractAdditiveLine additiveLine, DocumentImportLine documentImportLine, ContractAdditive additive, DocumentImport documentImport)
        {
            // Only consumer contracts are apportioned.
            if (!additive.IsConstumerContract()) return;
                
            foreach (var docApportionment in documentImportLine.Apportionments)
            {
                var apportionment = DBContractOne.CreateObject<ContractAdditiveApportionment>();
                apportionment.ItemCode = docApportionment.ItemCode;
                apportionment.ItemName = docApportionment.ItemName;
                apportionment.CardCode = docApportionment.CardCode;
                apportionment.CardName = docApportionment.CardName;
                apportionment.Percentage = docApportionment.Percentage;
                apportionment.CompanyId = docApportionment.CompanyId;
                apportionment.Usages = docApportionment.Usage;
                apportionment.WhsCode = docApportionment.WhsCode;
                apportionment.AlternativeItemName = docApportionment.AlternativeItemName;
                apportionment.CalcValue(additiveLine.LineTotalBalance);
                apportionment.CalcQuantity(additiveLine.QuantityBalance);
                additiveLine.Apportionments.Add(apportionment);
            }
            
            // With no imported apportionments, the line is marked as default and
            // RefreshDefaultApportionment builds the default from the additive CardCode and the
            // import CompanyID.
            if (!(documentImportLine.Apportionments.Any()))
            {
                // Marks the line as default before RefreshDefaultApportionment builds the default
                // apportionment from the additive's partner and the import company.
                additiveLine.IsDefaultApportionment = true;
                additiveLine.RefreshDefaultApportionment(additive.CardCode, documentImport.CompanyID);
            }
            additiveLine.ValidApportionments();
        }
        /// <summary>
        /// Builds sale-report ranges for a consumer contract line billed by calculation with
        /// calculation type Report, and hands them to the range service. Any other line returns
        /// without calling the service.
        /// </summary>
        public void FillSaleReports(ContractLine contractLine, DocumentImportLine documentImportLine, Contract contract)
        {
            // Returns unless the contract is a consumer contract, the line is billed by
            // calculation, and the line's calculation type is Report.
            if (!(contract.IsConstumerContract() && contractLine.IsBillingByCalculation()) || !contractLine.IsCalculationTypeReport()) return;

            List<ContractLineSaleRepRange> saleReports = new List<ContractLineSaleRepRange>();
            foreach (var docSaleRepRange in documentImportLine.SaleRepRanges)
            {
                ContractLineSaleRepRange saleReport = DBContractOne.CreateObject<ContractLineSaleRepRange>();
                saleReport.InitialValue = docSaleRepRange.InitialValue;
                saleReport.EndValue = docSaleRepRange.EndValue;
                saleReport.Percent = docSaleRepRange.Percent;
                saleReport.RevenueTypeId = docSaleRepRange.RevenueTypeId;
                saleReport.EffectiveDateInitial = docSaleRepRange.EffectiveDateInitial;
                saleReport.EffectiveDateFinal = docSaleRepRange.EffectiveDateFinal;

                saleReports.Add(saleReport);
            }
            // The service receives the complete list at once. An import line with no ranges
            // results in an empty list being passed.
            _contractLineSaleRepRangeService.SaveInContractLine(contractLine, saleReports);
        }

        /// <summary>
        /// Additive version of FillSaleReports. It uses the same guard and passes the ranges to the
        /// additive-line range service.
        /// </summary>
        public void FillSaleReports(ContractAdditiveLine additiveLine, DocumentImportLine documentImportLine, ContractAdditive additive)
        {
            if (!(additive.IsConstumerContract() && additiveLine.IsBillingByCalculation()) || !additiveLine.IsCalculationTypeReport()) return;

            List<AdditiveLineSaleRepRange> saleReports = new List<AdditiveLineSaleRepRange>();
            foreach (var docSaleRepRange in documentImportLine.SaleRepRanges)
            {
                AdditiveLineSaleRepRange saleReport = DBContractOne.CreateObject<AdditiveLineSaleRepRange>();
                saleReport.InitialValue = docSaleRepRange.InitialValue;
                saleReport.EndValue = docSaleRepRange.EndValue;
                saleReport.Percent = docSaleRepRange.Percent;
                saleReport.RevenueTypeId = docSaleRepRange.RevenueTypeId;
                saleReport.EffectiveDateInitial = docSaleRepRange.EffectiveDateInitial;
                saleReport.EffectiveDateFinal = docSaleRepRange.EffectiveDateFinal;

                saleReports.Add(saleReport);
            }
            // Passes the full list of additive ranges, possibly empty, to the service in one call.
            _additiveLineSaleRepRangeService.SaveInAdditiveLine(additiveLine, saleReports);
        }
        /// <summary>
        /// Attaches one ContractDocument per ClassificationTypeDocument configured for the
        /// contract's ClassificationId, copying its type, name and attachment requirements.
        /// </summary>
        private void CreateContractDocumentsByContract(Contract contract)
        {
            var classificationDocument = DBContractOne.CreateObject<ClassificationTypeDocument>();
            // The query is built over the classification-document table with alias "CLT", filtered
            // below by classification id.
            var tableQuery = new TableQuery(classificationDocument, true, "CLT");
            tableQuery.Where.Add(new QueryParam(classificationDocument.Collumns[ClassificationTypeDocument.FieldsName.ClassificationId], eCondition.Equal, contract.ClassificationId));
            // Runs the query and loads matching rows as ClassificationTypeDocument objects; a
            // classification with no configured documents yields none.
            var result = classificationDocument.FillCollection<ClassificationTypeDocument>(tableQuery);

            // With no matching configuration, the contract gets no documents from here.
            if (result.Any())
            {
                // The attachment requirements, including the one for the last measurement, are
                // carried over from the configuration for each document.
                result.ForEach(t =>
                {
                    var contractDocument = DBContractOne.CreateObject<ContractDocument>();
                    contractDocument.TypeDocumentId = t.TypeDocumentId;
                    contractDocument.Description = t.TypeDocumentName;
                    contractDocument.NeedAttach = t.NeedAttach;
                    contractDocument.NeedAttachInTheLastMeasurement = t.NeedAttachInTheLastMeasurement;
                    contract.Documents.Add(contractDocument);
                });                
            }
        }
        /// <summary>
        /// Gives default installments to lines that are billed by contract, are not in the Excluded
        /// state, and have an installment count of zero. The count comes from the payment term
        /// identified by groupNum.
        /// </summary>
        private void SetPaymentGroup(Contract contract, string company, short groupNum)
        {
            // Lines marked as excluded and lines with other billing types are left untouched.
            foreach (var contractLine in contract.Lines.Where(c => !Verify.IsEqualStateRecord(c, eState.Excluted) && c.IsBillingByContract()))
            {
                // A line that already has installments, whether from the document or from an
                // earlier call, keeps them.
                if (contractLine.InstallmentsTotal != 0) continue;

                // A new PaymentTerm is loaded for each qualifying line, using the same groupNum
                // every time.
                PaymentTerm paymentTerm = new PaymentTerm(company);
                paymentTerm.GetByKey((int) groupNum);

                //BillingType and RecurrenceType is needed for RefreshInstallments
                contractLine.BillingTypeEnum = BillingTypeEnum.Installment;
                contractLine.RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly;
                // Uses the term's installment count, falling back to 1 when it is zero. For
                // example, a term with 3 installments gives 3 monthly installments, and a term
                // with 0 gives a single one.
                contractLine.InstallmentsTotal = !Decimal.Zero.Equals(paymentTerm.InstNum) ? paymentTerm.InstNum : 1;
                // Rebuilds the schedule with the new billing type, recurrence and count.
                contractLine.RefreshInstallments();
            }
        }

        /// <summary>
        /// Additive counterpart of SetPaymentGroup. It takes the payment-group code as an int and
        /// walks the additive's lines.
        /// </summary>
        private void SetPaymentGroupByAdditive(ContractAdditive additive, string companyDb, int paymentGroupCode)
        {
            foreach (var contractLine in additive.Lines.Where(c => !Verify.IsEqualStateRecord(c, eState.Excluted) && c.IsBillingByContract()))
            {
                if (contractLine.InstallmentsTotal != 0) continue;

                PaymentTerm paymentTerm = new PaymentTerm(companyDb);
                paymentTerm.GetByKey(paymentGroupCode);

                //BillingType and RecurrenceType is needed for RefreshInstallments
                contractLine.BillingTypeEnum = BillingTypeEnum.Installment;
                contractLine.RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly;
                contractLine.InstallmentsTotal = !Decimal.Zero.Equals(paymentTerm.InstNum) ? paymentTerm.InstNum : 1;
                contractLine.RefreshInstallments();
            }
        }

        /// <summary>
        /// True for by-contract (installment) or line-value (recurrent) billing. This decides the
        /// ByValue measurement default.
        /// </summary>
        private bool IsBillingInstallmentOrRecurrent(ContractLine contractLine)
        {
            return contractLine.IsBillingByContract() || contractLine.IsBillingByLineValue();
        }

        private bool IsBillingInstallmentOrRecurrent(ContractAdditiveLine additiveLine)
        {
            return additiveLine.IsBillingByContract() || additiveLine.IsBillingByLineValue();
        }

        /// <summary>
        /// Purchase-document counterpart of FillContractByDocImportOfSale. The contract type is
        /// Provider and ProductSaleReportTypeEnum is not copied; otherwise the header mapping is
        /// the same.
        /// </summary>
        public void FillContractByDocImportOfPurchase(Contract contract, DocumentImport documentImport)
        {

            var isNeedConvCurrency = documentImport.IsDocumentSale() || documentImport.IsDocumentPurchase();
            var cardName = documentImport.CardName;
            var currService = new CurrenciesService();

            // Reloads the document; cardName was captured beforehand so the incoming name is kept.
            documentImport.GetByKey();

            contract.StoreId = ZERO;
            contract.CompanyId = documentImport.CompanyID;
            contract.CardCode = documentImport.CardCode;
            contract.CardName = cardName;
            contract.DateConclusion = contract.DateEnd = documentImport.DocDueDate;
            contract.DateStart = documentImport.DocDate;
            contract.ProjectId = documentImport.Project;
            contract.EngineerId = documentImport.SlpCode; //Precisa alterar para o contract a partir do da tela de documentos
            contract.SlpCode = documentImport.SlpCode;
            contract.GroupNum = documentImport.GroupNum;
            contract.ClassificationId = documentImport.Classification;
            // A purchase import produces a Provider contract, which later makes unit lookups read
            // UnitMsr instead of MeasureUnit.
            contract.ContractTypeId = (int)ContractTypeEnum.Provider;
            contract.PaymentMethod = documentImport.PayMethod;
            contract.Comments = documentImport.Comments;

            //Header and footer
            contract.Header = documentImport.Header;
            contract.Footer = documentImport.Footer;

            contract.Currency = currService.GetCurrencyFromPartnerIfNecessary(documentImport.DocCur, documentImport.CardCode);
            contract.AlternateNumber = documentImport.ContractOriginId;
            contract.ProBonoRelationShip = contract.ReturnBoolean(documentImport.ProBonoRelationShip);
            contract.ExpensesRefund = contract.ReturnBoolean(documentImport.ExpensesRefund);
            contract.ObjectOfTheContract = documentImport.ObjectOfTheContract;
            contract.Fine = documentImport.Fine;

            contract.AllowAdvance = contract.ReturnBoolean(documentImport.AllowAdvance);
            contract.Royalties = contract.ReturnBoolean(documentImport.Royalties);
            contract.RoyaltiesDesc = documentImport.RoyaltiesDesc;
            //Importacao por documentos é feita por linha as undertakings
            contract.DocEntrySbo = documentImport.DocRef;
            contract.ObjTypeSboEnum = (BoObjectTypes)documentImport.ObjType;

            CreateContractDocumentsByContract(contract);
            _fieldHelper.FillUserFieldsByDocument(documentImport, contract.UserFields, contract.UserFieldItems, isNeedConvCurrency, documentImport.IsSourceWebHook());
        }

        /// <summary>
        /// Builds contract lines from a purchase document. Every import line becomes a contract
        /// line, with no tree handling. Totals, payment-group installments and billing dates are
        /// computed once after the loop.
        /// </summary>
        public void FillContractLineByDocImportOfPurchase(Contract contract, DocumentImport documentImport)
        {
            var isNeedConvCurrency = documentImport.IsDocumentSale() || documentImport.IsDocumentPurchase();
            var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            var lineNum = 0;

            // Each import line is reloaded, checked for quantity and mapped to a new contract line
            // before it is added.
            foreach (var documentImportLine in documentImport.Lines)
            {
                var itemName = documentImportLine.Description;

                // Reloads the import line; its Description was captured just before so it keeps
                // the incoming value.
                documentImportLine.GetByKey();

                // Rejects a null or zero quantity before anything is built for the line.
                ValidFields(documentImportLine.Quantity, documentImportLine.PriceUnit, documentImportLine.BillingTypeEnum);
                var contractLine = DBContractOne.CreateObject<ContractLine>();
                contractLine.SetLineNum(ref lineNum);
                contractLine.ItemCode = documentImportLine.ItemCode;
                contractLine.ItemName = itemName;
                contractLine.Quantity = documentImportLine.Quantity;
                contractLine.PriceUnit = documentImportLine.PriceUnit;
                contractLine.BillingType = documentImportLine.BillingType;
                // The initial balance is kept only if positive and the line bills by contract or
                // measurement; BillingType is assigned just above, so this check sees it.
                if (Verify.IsGreaterThanZero(documentImportLine.InicialBalance) && (contractLine.IsBillingByContract() || contractLine.IsBillingByMeasurement())) contractLine.InicialBalance = documentImportLine.InicialBalance;
                contractLine.RecurrenceType = documentImportLine.RecurrenceType;
                // The document's installment count is copied for every billing type, and
                // line-value billing then overrides it to 1.
                contractLine.InstallmentsTotal = documentImportLine.InstallmentsTotal;
                contractLine.DueDateBase = documentImportLine.DueDateBase;
                if (contractLine.IsBillingByLineValue())
                {
                    //Para tipo de cobrança por valor de linha, a quantidade de recorrencias/parcelas sempre é uma
                    contractLine.InstallmentsTotal = 1;
                    contractLine.BirthdayDate = documentImportLine.BirthdayDate;
                }
                if (Verify.IsValidDate(documentImportLine.BirthdayDate)) contractLine.BirthdayDate = documentImportLine.BirthdayDate;
                contractLine.UsageId = documentImportLine.Usage;
                contractLine.PrjCode = documentImportLine.ProjectCode;
                contractLine.SlpCode = documentImportLine.SlpCode;
                contractLine.WhsCode = documentImportLine.WhsCode;
                contractLine.QuotationLineNum = documentImportLine.LineNum;
                contractLine.MeasureUnitId = GetUnitFromDocImportLine(documentImportLine, contract);
                contractLine.OcrCode = documentImportLine.OcrCode;
                contractLine.OcrCode2 = documentImportLine.OcrCode2;
                contractLine.OcrCode3 = documentImportLine.OcrCode3;
                contractLine.OcrCode4 = documentImportLine.OcrCode4;
                contractLine.OcrCode5 = documentImportLine.OcrCode5;
                contractLine.FinancialIndexId = documentImportLine.FinancialIndexId;
                contractLine.ReadjustmentValueTypeEnum = documentImportLine.ReadjustmentValueTypeEnum;
                contractLine.BillingMonth = documentImportLine.BillingMonthEnum;
                contractLine.BillingDay = documentImportLine.BillingDay;
                if (documentImportLine.DateBillingBase > DateTime.MinValue) contractLine.DateBillingBase = documentImportLine.DateBillingBase;
                // Purchase lines with installment or line-value billing are always measured
                // ByValue, with no zero check, unlike the sale path.
                contractLine.MeasurementById = IsBillingInstallmentOrRecurrent(contractLine) ? (int)MeasurementByEnum.ByValue : documentImportLine.MeasurementById;
                contractLine.SourceEnum = LineSourceNum.Contract;
                contractLine.SetFieldsBillingMeasurement();
                // Refreshes installments before the validations below, which inspect the generated
                // installments.
                contractLine.RefreshInstallments();
                _fieldHelper.FillUserFieldsByDocument(documentImportLine, contractLine.UserFields, contractLine.UserFieldItems, isNeedConvCurrency, documentImport.IsSourceWebHook());
                // Runs after the unit lookup has set docLine.ManualGroup.
                ValidUnitMeasurement(documentImport, documentImportLine, contract);
                // Throws when a line-value line has produced no installments, which happens when
                // the base date range and birthday yield an empty schedule.
                ValidInstallmentsQtd(contractLine);
                contract.Lines.Add(contractLine);
            }
            // Same total rule as the sale path: each of Balance and DocTotal is the sum of
            // LineTotalBalance.
            contract.Balance = contract.DocTotal = contract.Lines.Sum(x => x.LineTotalBalance);
            // Applies payment-term installments to by-contract lines left with zero installments.
            SetPaymentGroup(contract, companyDb, documentImport.GroupNum);
            contract.Lines.ToList().ForEach(c => c.SetDateBillingFromInstallments(c.BillingMonth, c.BillingDay));
        }

        /// <summary>
        /// Creates an additive for an existing contract from an import document, with one additive
        /// line per import line. When isCreatingAdditives is set, the import lines are used as they
        /// are instead of being reloaded, and an inactive contract is accepted. isFromSpreadsheet
        /// switches the user-field source to the spreadsheet line.
        /// </summary>
        public ContractAdditive CreateAdditiveFromDocImport(DocumentImport documentImport, int contractId, bool isCreatingAdditives = false, bool isFromSpreadsheet = false)
        {
            // The additive starts as a new object; its header is then copied from the contract,
            // and its lines come only from the import.
            var additive = DBContractOne.CreateObject<ContractAdditive>();
            var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;            
            // Loads the target contract by id; its status, type and unit rules drive the rest of
            // the method.
            var contract = new Queries.ContractQuery().GetContractById(contractId);

            // Without isCreatingAdditives, only active contracts or contracts in Disagreement
            // accept a new additive; anything else throws. With the flag set, any status passes.
            if (!contract.IsActived() && contract.ContractStatusEnum != ContractStatusEnum.Disagreement && !isCreatingAdditives) throw new Exception($"Não foi possível criar aditivo para o Contrato [{contract.Id}]. O contrato não está ativo");

            // The non-short-circuit & still gives a plain AND. Reactivation is chosen only for a
            // Disagreement contract when isCreatingAdditives is set, and every other case is
            // Service.
            if (contract.ContractStatusEnum == ContractStatusEnum.Disagreement & isCreatingAdditives) additive.TypeId = (int)ContractAdditiveTypeEnum.ReactivationAdditive;
            else additive.TypeId = (int)ContractAdditiveTypeEnum.Service;

            // Copies the contract's data, including its lines, into the additive.
            additive.FillByContract(contract);
            // The lines copied from the contract are discarded, so the additive holds only the
            // imported lines.
            additive.Lines.Clear();

            foreach (var documentImportLine in documentImport.Lines)
            {
                // Skipping the reload keeps values of an import built in memory that is not yet
                // stored.
                if(!isCreatingAdditives) documentImportLine.GetByKey(); //Se for para criar a partir de um DocImport que acabou de ser montado, não busca do banco

                // Quantity must be non-zero on every additive line.
                ValidFields(documentImportLine.Quantity, documentImportLine.PriceUnit, documentImportLine.BillingTypeEnum);
                var additiveLine = DBContractOne.CreateObject<ContractAdditiveLine>();
                // Each line is typed as a Service additive line, even when the additive itself is
                // a ReactivationAdditive.
                additiveLine.TypeEnum = ContractAdditiveTypeEnum.Service;
                additiveLine.ItemCode = documentImportLine.ItemCode;
                additiveLine.ItemName = documentImportLine.Description;
                additiveLine.Quantity = documentImportLine.Quantity;
                additiveLine.PriceUnit = documentImportLine.PriceUnit;
                additiveLine.DueDate = documentImportLine.DueDateBase;
                additiveLine.DueDateBaseDay = documentImportLine.DueDateBaseDay; 
                additiveLine.DateBillingBaseDay = documentImportLine.DateBillingBaseDay; 
                additiveLine.BillingType = documentImportLine.BillingType;
                additiveLine.RecurrenceType = documentImportLine.RecurrenceType;
                additiveLine.CalculationTypeEnum = documentImportLine.CalculationTypeEnum;
                if (documentImportLine.ReferenceDate > DateTime.MinValue) additiveLine.ReferenceDate = documentImportLine.ReferenceDate;
                if (additiveLine.IsBillingByContract()) additiveLine.InstallmentsTotal = documentImportLine.InstallmentsTotal;
                if (additiveLine.IsBillingByLineValue())
                {
                    //Para tipo de cobrança por valor de linha, a quantidade de recorrencias/parcelas sempre é uma
                    additiveLine.InstallmentsTotal = 1;
                    additiveLine.BirthdayDate = documentImportLine.BirthdayDate;
                }
                if (Verify.IsValidDate(documentImportLine.BirthdayDate)) additiveLine.BirthdayDate = documentImportLine.BirthdayDate;
                // The tax rate is fixed at 100 for every imported additive line.
                additiveLine.TaxRate = 100;
                additiveLine.UsageId = documentImportLine.Usage;
                additiveLine.PrjCode = documentImportLine.ProjectCode;
                additiveLine.SlpCode = documentImportLine.SlpCode;
                additiveLine.WhsCode = documentImportLine.WhsCode;
                additiveLine.QuotationLineNum = documentImportLine.LineNum;
                // Passing true forces the manual-group branch, so the unit comes from UnitMsr or
                // MeasureUnit depending on contract type, and validation later uses the
                // ContractOne unit table.
                additiveLine.MeasureUnitId = GetUnitFromDocImportLine(documentImportLine, contract, true);
                additiveLine.OcrCode = documentImportLine.OcrCode;
                additiveLine.OcrCode2 = documentImportLine.OcrCode2;
                additiveLine.OcrCode3 = documentImportLine.OcrCode3;
                additiveLine.OcrCode4 = documentImportLine.OcrCode4;
                additiveLine.OcrCode5 = documentImportLine.OcrCode5;
                // Decides MeasurementById before SetFieldsBillingMeasurement uses it; the rule
                // depends on whether the additive is a consumer contract.
                SetMeasurementBy(additive, additiveLine, documentImportLine);
                additiveLine.FinancialIndexId = documentImportLine.FinancialIndexId;
                additiveLine.ReadjustmentValueTypeEnum = documentImportLine.ReadjustmentValueTypeEnum;
                additiveLine.BillingMonth = documentImportLine.BillingMonthEnum;
                additiveLine.BillingDay = documentImportLine.BillingDay;
                // Derives the measurement fields from the billing type and MeasurementById set
                // above.
                additiveLine.SetFieldsBillingMeasurement();
                additiveLine.SourceEnum = LineSourceNum.Additive;
                if (documentImportLine.DateBillingBase > DateTime.MinValue) additiveLine.DateBillingBase = documentImportLine.DateBillingBase; 
                // Rebuilds installments after DateBillingBase is set, so the schedule uses the
                // imported base date when one is present.
                additiveLine.RefreshInstallments();
                ValidUnitMeasurement(documentImport, documentImportLine, contract);
                SetFieldsForCalculationTypeReport(additiveLine, documentImportLine, additive);
                // Webhook imports carry their own apportionments; other imports into consumer
                // contracts get the default apportionment for the additive partner and company.
                if (documentImport.IsSourceWebHook()) FillApportionments(additiveLine, documentImportLine, additive, documentImport);
                else if(contract.IsConstumerContract())
                {
                    // Non-webhook lines on consumer contracts are marked as default so
                    // RefreshDefaultApportionment builds their split.
                    additiveLine.IsDefaultApportionment = true;
                    additiveLine.RefreshDefaultApportionment(additive.CardCode, documentImport.CompanyID);
                }
                // Spreadsheet imports take user fields from the attached sheet line, and lines
                // without one get no user fields. Other imports read the document line with
                // currency conversion on and the webhook flag off.
                if(isFromSpreadsheet)
                {
                    if(documentImportLine.LineSheet != null) _fieldHelper.FillUserFieldsByDocument(documentImportLine.LineSheet, additiveLine.UserFields, additiveLine.UserFieldItems);
                }
                else _fieldHelper.FillUserFieldsByDocument(documentImportLine, additiveLine.UserFields, additiveLine.UserFieldItems, true, false);
                additive.Lines.Add(additiveLine);
            }
            // DocTotal is the sum of the additive lines' LineTotalBalance; no Balance is set here.
            additive.DocTotal = additive.Lines.Sum(c => c.LineTotalBalance);
            // Payment-term installments are filled only on consumer contracts, using the import's
            // GroupNum.
            if (contract.IsConstumerContract()) SetPaymentGroupByAdditive(additive, companyDb, documentImport.GroupNum);
            // Billing dates are derived from installments after any payment-term installments were
            // added.
            additive.Lines.ToList().ForEach(c => c.SetDateBillingFromInstallments(c.BillingMonth, c.BillingDay));
            additive.Comments = documentImport.Comments;
            //Importacao por documentos é feita por linha as undertakings
            additive.DocEntrySbo = documentImport.DocRef;
            additive.ObjTypeSboEnum = (BoObjectTypes)documentImport.ObjType;
            return additive;
        }

        /// <summary>
        /// Chooses MeasurementById for an additive line. Consumer additives default to ByValue only
        /// when the line's own MeasurementById is zero, while other additives always use ByValue
        /// for installment or line-value billing. In every remaining case the import line's value
        /// is used.
        /// </summary>
        private void SetMeasurementBy(ContractAdditive additive, ContractAdditiveLine additiveLine, DocumentImportLine documentImportLine)
        {
            // The consumer check reads the additive line's current MeasurementById, not the import
            // line's.
            if (additive.IsConstumerContract())
            {
                additiveLine.MeasurementById = IsBillingInstallmentOrRecurrent(additiveLine) && (Decimal.Zero.Equals(additiveLine.MeasurementById)) ? (int)MeasurementByEnum.ByValue : documentImportLine.MeasurementById;
                return;
            }

            // Non-consumer additives: installment or line-value billing always gets ByValue.
            additiveLine.MeasurementById = IsBillingInstallmentOrRecurrent(additiveLine) ? (int)MeasurementByEnum.ByValue : documentImportLine.MeasurementById;
        }

        /// <summary>
        /// Sheet-line version of SetMeasurementBy for contract lines, with the same rules as the
        /// additive version above.
        /// </summary>
        private void SetMeasurementBy(Contract contract, ContractLine contractLine, DocumentLineSheet documentLineSheet)
        {
            if (contract.IsConstumerContract())
            {
                contractLine.MeasurementById = IsBillingInstallmentOrRecurrent(contractLine) && (Decimal.Zero.Equals(contractLine.MeasurementById)) ? (int)MeasurementByEnum.ByValue : documentLineSheet.MeasurementById;
                return;
            }

            contractLine.MeasurementById = IsBillingInstallmentOrRecurrent(contractLine) ? (int)MeasurementByEnum.ByValue : documentLineSheet.MeasurementById;
        }

        /// <summary>
        /// Selects the unit check for a document line. A manual unit group is checked against the
        /// ContractOne unit table, and any other group only requires a non-empty SBO unit.
        /// </summary>
        private void ValidUnitMeasurement(DocumentImport doc, DocumentImportLine docLine, Contract contract)
        {
            // ManualGroup is set by GetUnitFromDocImportLine, so the lookup must have run on this
            // line first.
            if (docLine.ManualGroup) ValidMeasurementUnit(docLine, contract);
            else ValidMeasurementUnitSbo(doc, docLine);
        }

        /// <summary>
        /// Throws when the unit is missing, or when the ContractOne unit table has no UnitMeasure
        /// whose Symbol matches it exactly.
        /// </summary>
        private void ValidMeasurementUnit(DocumentImportLine docLine, Contract contract)
        {
            // Provider contracts read UnitMsr and customer contracts read MeasureUnit, matching
            // the choice made in GetUnitFromDocImportLine.
            var unit = contract.IsProviderContract() ? docLine.UnitMsr : docLine.MeasureUnit;

            if (String.IsNullOrEmpty(unit)) throw new Exception("Unidade de medida não informada".i18n());
            // Looks the unit up by key; the returned Symbol is then compared with the requested
            // unit.
            var uom = DBContractOne.GetByKey<UnitMeasure>(unit);
            // An empty Symbol or a Symbol that differs from the requested code means the unit is
            // not registered. The message arguments are the unit, the item code, the description
            // and a line break.
            if (String.IsNullOrEmpty(uom.Symbol) || uom.Symbol != unit) throw new Exception(("Unidade de medida [{0}] não cadastrada para o item [{1}] - [{2}]. " +
                                                                                          "{3}" +
                                                                                          "Cadastre em Configurações => Unidades de Medida.").i18n(unit, docLine.ItemCode, docLine.Description, Environment.NewLine));
        }

        /// <summary>
        /// For non-manual unit groups, the only requirement is a non-empty UnitMsr on the line.
        /// </summary>
        private void ValidMeasurementUnitSbo(DocumentImport doc, DocumentImportLine docLine)
        {
            // The error message calls the unit a sale unit ("venda") for documents from a sales
            // quotation, and a purchase unit ("compra") otherwise.
            var salesOrPurchase = doc.IsSourceSalesQuotation() ? "venda" : "compra";//Quando vier ordens de venda de uma Proposta, coloca "venda". Senão, "compra"

            // Throws with the item code and description when UnitMsr is null or empty.
            if (Verify.IsNullOrEmpty(docLine.UnitMsr)) throw new Exception($"Unidade de medida de {salesOrPurchase} do item [{docLine.ItemCode}] - [{docLine.Description}] está em branco.");
        }

        /// <summary>
        /// Throws when the quantity is null or zero; the other two parameters are not read.
        /// </summary>
        private void ValidFields(decimal quantity, decimal priceUnit, BillingTypeEnum billingTypeEnum)
        {
            // For example, a quantity of 0 throws "Quantidade não informada", while 0.5 passes.
            if (Verify.IsNullOrZero(quantity)) throw new Exception("Quantidade não informada");
        }

        /// <summary>
        /// Returns the unit code for a contract or additive line and records on the line whether
        /// its item uses a manual unit group. Manual groups, or any call with isNotMarketinDocument
        /// set, return UnitMsr or MeasureUnit by contract type; other items return the SBO UomCode.
        /// </summary>
        private string GetUnitFromDocImportLine(DocumentImportLine docLine, Contract contract, bool isNotMarketinDocument = false)
        {
            var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            var service = new UnitMeasurementService();

            // The UnitMeasurementService reports whether the item belongs to a manual unit group
            // in the current company database; the flag forces that branch regardless.
            if (service.ManualGroup(docLine.ItemCode, companyDb) || isNotMarketinDocument)
            {
                // Sets the flag that ValidUnitMeasurement later reads to pick the unit table
                // check.
                docLine.ManualGroup = true;
                return contract.IsProviderContract() ? docLine.UnitMsr : docLine.MeasureUnit;
            }
            else
            {
                docLine.ManualGroup = false;
                // Non-manual items use the SBO unit code, and validation then only checks UnitMsr.
                return docLine.UomCode;
            }
        }
        /// <summary>
        /// Spreadsheet version. It returns MeasureUnit in both branches, and the only difference
        /// between them is the ManualGroup flag it records for later validation.
        /// </summary>
        private string GetUnitFromDocImportLine(DocumentLineSheet docLine)
        {
            var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            var service = new UnitMeasurementService();

            // The result of this check decides only which unit validation applies to the sheet
            // line.
            if (service.ManualGroup(docLine.ItemCode, companyDb))
            {
                docLine.ManualGroup = true;
                return docLine.MeasureUnit;
            }
            else
            {
                docLine.ManualGroup = false;
                return docLine.MeasureUnit;
            }
        }

        /// <summary>
        /// Fills the contract header from a spreadsheet document, validates that the referenced
        /// records exist, marks the contract as sheet-sourced, and adds the undertakings with their
        /// products. Returns the same contract instance it was given.
        /// </summary>
        public Contract FillContractByDocImportSheet(Contract contract, DocumentSheet documentImport)
        {
            var currService = new CurrenciesService();

            // Unlike the SBO paths, no GetByKey reload happens here; the values come straight from
            // the sheet document.
            contract.CompanyId = documentImport.CompanyID;
            contract.CardCode = documentImport.CardCode;
            contract.CardName = documentImport.CardName;
            contract.DateConclusion = contract.DateEnd = documentImport.DocDueDate;
            contract.DateStart = documentImport.DocDate;
            contract.ProjectId = documentImport.Project;
            contract.EngineerId = documentImport.SlpCode; //Precisa alterar para o contract a partir do da tela de documentos
            contract.SlpCode = documentImport.SlpCode;
            contract.GroupNum = documentImport.GroupNum;
            contract.ClassificationId = documentImport.Classification;
            contract.ContractTypeId = documentImport.ContractType;
            contract.AlternateNumber = documentImport.ContractOriginId;
            contract.PaymentMethod = documentImport.PayMethod;
            contract.ObjectOfTheContract = documentImport.ObjectOfTheContract;
            contract.Comments = documentImport.Comments;
            contract.AllowChangePartner = documentImport.AllowChangePartner;
            contract.ProductSaleReportTypeEnum = documentImport.ProductSaleReportTypeEnum;
            // Uses the sheet's Currency field rather than DocCur, with the same partner-based
            // resolution as the other paths.
            contract.Currency = currService.GetCurrencyFromPartnerIfNecessary(documentImport.Currency, documentImport.CardCode);
            // Adds the classification's configured documents using the ClassificationId set above.
            CreateContractDocumentsByContract(contract);
            // Throws on the first missing company, partner, salesperson, payment term or project,
            // or on a payment method not linked to the partner.
            ValidHeaderOfContract(contract);
            // Marks the contract as coming from a spreadsheet; sheet lines carry the same mark.
            contract.SourceDocumentSheet = true;
            // Undertakings are added only after the header has passed validation.
            FillEnterprisesByContract(contract, documentImport);

            return contract;
        }

        /// <summary>
        /// Adds one ContractUndertaking per sheet enterprise, carrying its id, code and
        /// distribution percentage together with its products.
        /// </summary>
        private void FillEnterprisesByContract(Contract contract, DocumentSheet documentImport)
        {
            foreach (var enterpriseDoc in documentImport.Enterprises)
            {
                var cntUndertaking = DBContractOne.CreateObject<ContractUndertaking>();
                cntUndertaking.UndertakingId = enterpriseDoc.EnterpriseId;
                cntUndertaking.UndertakingCode = enterpriseDoc.EnterpriseCode;
                // Copies the enterprise's distribution percentage onto the undertaking unchanged.
                cntUndertaking.DistributionPrct = enterpriseDoc.DistributionPercentage;
                // Products are attached before the undertaking is added to the contract.
                FillContractProductBySheet(cntUndertaking, enterpriseDoc);

                contract.Undertakings.Add(cntUndertaking);
            }
        }

        /// <summary>
        /// Adds each sheet product to the undertaking after the undertaking-product service has
        /// checked it by id and code.
        /// </summary>
        private void FillContractProductBySheet(ContractUndertaking cntUndertaking, DocumentLineSheetEnterprise enterprise)
        {
            foreach (var sheetProduct in enterprise.Products)
            {
                // Each product is checked by the undertaking-product service by id and code before
                // a ContractProduct is created for it.
                _undertakingProductService.ValidIfLinkedAtContract(sheetProduct.ProductId, sheetProduct.ProductCode);
                var cntUndertakingProduct = DBContractOne.CreateObject<ContractProduct>();
                cntUndertakingProduct.ProductUnitId = sheetProduct.ProductId;
                cntUndertakingProduct.ProductUnitCode = sheetProduct.ProductCode;

                cntUndertaking.ContractProducts.Add(cntUndertakingProduct);
            }
        }

        /// <summary>
        /// Builds contract lines from spreadsheet lines. Each line is checked, mapped, validated
        /// against the company database, given user fields from its matching DataRow, and given
        /// sale-report ranges from the sheet's sales information. Totals and payment-term
        /// installments are computed after the loop; billing dates are not re-derived here.
        /// </summary>
        public void FillContractLineByDocImportSheet(Contract contract, DocumentSheet documentImport, EnumerableRowCollection<DataRow> sheetLines)
        {
            // Company database used for the lookups in ValidContractLine and SetPaymentGroup.
            var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            int lineNum = 0;
            foreach (var documentImportLine in documentImport.Lines)
            {
                // Rejects sheet lines with null or zero quantity.
                ValidFields(documentImportLine.Quantity, documentImportLine.PriceUnit, documentImportLine.BillingTypeEnum);
                var contractLine = DBContractOne.CreateObject<ContractLine>();
                contractLine.SetLineNum(ref lineNum);
                contractLine.ItemCode = documentImportLine.ItemCode;
                contractLine.ItemName = documentImportLine.Description;
                contractLine.Quantity = documentImportLine.Quantity;
                contractLine.QuantityHired = documentImportLine.QtdHired;
                contractLine.PriceUnit = documentImportLine.PriceUnit;
                contractLine.BillingType = documentImportLine.BillingType;
                contractLine.RecurrenceType = documentImportLine.RecurrenceType;
                // The sheet's installment count is copied for every billing type; line-value
                // billing then forces it to 1.
                contractLine.InstallmentsTotal = documentImportLine.InstallmentsTotal;
                contractLine.DateBillingBase = documentImportLine.DateBillingBase;
                contractLine.DueDateBase = documentImportLine.DueDateBase;
                if (documentImportLine.ReferenceDate > DateTime.MinValue) contractLine.ReferenceDate = documentImportLine.ReferenceDate;
                if (contractLine.IsBillingByLineValue())
                {
                    //Para tipo de cobrança por valor de linha, a quantidade de recorrencias/parcelas sempre é uma
                    contractLine.InstallmentsTotal = 1;
                    contractLine.BirthdayDate = documentImportLine.BirthdayDate;
                }
                if (Verify.IsValidDate(documentImportLine.BirthdayDate)) contractLine.BirthdayDate = documentImportLine.BirthdayDate;
                // A positive initial balance is kept for any billing type.
                if (Verify.IsGreaterThanZero(documentImportLine.InicialBalance)) contractLine.InicialBalance = documentImportLine.InicialBalance;
                contractLine.UsageId = documentImportLine.Usage;
                // Sets ManualGroup on the sheet line, which ValidUnitMeasurement reads a few steps
                // later.
                contractLine.MeasureUnitId = GetUnitFromDocImportLine(documentImportLine);
                contractLine.OcrCode = documentImportLine.OcrCode;
                contractLine.OcrCode2 = documentImportLine.OcrCode2;
                contractLine.OcrCode3 = documentImportLine.OcrCode3;
                contractLine.OcrCode4 = documentImportLine.OcrCode4;
                contractLine.OcrCode5 = documentImportLine.OcrCode5;
                contractLine.WhsCode = documentImportLine.WhsCode;
                contractLine.QuotationLineNum = documentImportLine.LineNum;
                contractLine.SourceEnum = LineSourceNum.Contract;
                contractLine.Segment = documentImportLine.Segment;
                contractLine.PrjCode = documentImportLine.ProjectCode;
                contractLine.SlpCode = documentImportLine.SlpCode;
                contractLine.FinancialIndexId = documentImportLine.FinancialIndexId;
                contractLine.ReadjustmentValueTypeEnum = documentImportLine.ReadjustmentValueTypeEnum;
                contractLine.DueDateBaseDay = documentImportLine.DueDateBaseDay;
                contractLine.DateBillingBaseDay = documentImportLine.DateBillingBaseDay;
                SetMeasurementBy(contract, contractLine, documentImportLine);
                contractLine.MeasurementById = documentImportLine.MeasurementById;
                contractLine.SetFieldsBillingMeasurement();
                contractLine.RefreshInstallments();
                // Sheet version: a manual group requires the unit in the ContractOne table, and
                // any other group just requires a non-empty MeasureUnit.
                ValidUnitMeasurement(documentImport, documentImportLine);
                // Keeps the link back to the sheet line this contract line came from.
                contractLine.DocumentLineSheetId = documentImportLine.Id;
                contractLine.SourceDocumentSheet = true;
                // Checks dates, installments and every referenced code against the company
                // database, and throws on the first problem.
                ValidContractLine(companyDb, contractLine);

                // The calculation type is assigned after validation, so the Report check below
                // sees the sheet's value.
                contractLine.CalculationTypeId = documentImportLine.TypeCalculation;

                // The DataRow is matched by comparing its Id column, converted to int, with the
                // sheet line's AlternativeId; the first match is used.
                var dataRowLine = sheetLines.FirstOrDefault(c => c[DocumentLineSheet.FieldsName.Id].To<int>() == documentImportLine.AlternativeId);
                // User fields for the line are read from the matched DataRow.
                contractLine.FillUserFieldsByDocument(dataRowLine); //Coloca Campos de usuários na linha

                // Sale-report fields apply only to lines of calculation type Report that are
                // billed by calculation, the same rule as in SetFieldsForCalculationTypeReport.
                if (contractLine.IsCalculationTypeReport() && contractLine.IsBillingByCalculation())
                {
                    contractLine.SaleReportValueSourceEnum = documentImportLine.SaleReportValueSourceEnum;

                    if (contractLine.UseSaleReportValueBase(documentImportLine.SaleReportValueSourceEnum)) contractLine.SaleReportValueBase = documentImportLine.SaleReportValueBase;
                    if (contractLine.UseSaleRepRangeType(documentImportLine.SaleReportValueSourceEnum))
                    {
                        contractLine.SaleRepRangeTypeEnum = documentImportLine.SaleRepRangeTypeEnum;
                        // Ranges come from the sheet's sales information rows whose LineId equals
                        // this line's AlternativeId.
                        FillLineBySalesInfomation(contractLine, documentImport.SalesInfomation.Where(c => c.LineId == documentImportLine.AlternativeId));
                    }
                }

                // UseListItems is compared with the integer value of eYesNo.Yes; any other value
                // leaves the line's list-item setting as it was.
                if(documentImportLine.UseListItems == (int)eYesNo.Yes) contractLine.SetYesUseListItem();
                contract.Lines.Add(contractLine);
            }

            // Both totals are the sum of LineTotalBalance over all sheet lines.
            contract.Balance = contract.DocTotal = contract.Lines.Sum(x => x.LineTotalBalance);
            // Lines billed by contract that still have zero installments take them from the
            // sheet's payment group.
            SetPaymentGroup(contract, companyDb, documentImport.GroupNum);
        }

        /// <summary>
        /// Adds one ContractLineSaleRepRange per sales-information row directly to the line's
        /// SaleRepRanges, without going through the range service used in the SBO paths.
        /// </summary>
        private void FillLineBySalesInfomation(ContractLine contractLine, IEnumerable<DocumentLineSheetSalesInfomation> documentLineSheetSalesInfomations)
        {
            foreach (var documentLineSheetSalesInfomation in documentLineSheetSalesInfomations)
            {
                var contractLineSaleRepRange = DBContractOne.CreateObject<ContractLineSaleRepRange>();
                // The sheet's effective dates are read through .Value and mapped to the range's
                // final and initial dates.
                contractLineSaleRepRange.EffectiveDateFinal = documentLineSheetSalesInfomation.EffectiveDataFinal.Value;
                contractLineSaleRepRange.EffectiveDateInitial = documentLineSheetSalesInfomation.EffectiveDataInicial.Value;
                contractLineSaleRepRange.InitialValue = documentLineSheetSalesInfomation.InitialValue;
                contractLineSaleRepRange.EndValue = documentLineSheetSalesInfomation.EndValue;
                contractLineSaleRepRange.RevenueTypeId = documentLineSheetSalesInfomation.RevenueTypeId;
                contractLineSaleRepRange.Percent = documentLineSheetSalesInfomation.Percent;
                contractLine.SaleRepRanges.Add(contractLineSaleRepRange);
            }
        }

        /// <summary>
        /// Sheet-line unit validation; the choice follows the ManualGroup flag set by
        /// GetUnitFromDocImportLine(DocumentLineSheet).
        /// </summary>
        private void ValidUnitMeasurement(DocumentSheet doc, DocumentLineSheet docLine)
        {
            if (docLine.ManualGroup) ValidMeasurementUnit(docLine);
            else ValidMeasurementUnitSbo(doc, docLine);
        }

        /// <summary>
        /// Throws when MeasureUnit is empty, or when no UnitMeasure with an exactly matching Symbol
        /// is registered.
        /// </summary>
        private void ValidMeasurementUnit(DocumentLineSheet docLine)
        {
            if (Verify.IsNullOrEmpty(docLine.MeasureUnit)) throw new Exception("Unidade de medida não informada");
            var unitMeasure = DBContractOne.GetByKey<UnitMeasure>(docLine.MeasureUnit);

            // The comparison with Equals is case-sensitive, so "un" does not match a registered
            // "UN".
            if (Verify.IsNullOrEmpty(unitMeasure.Symbol) || !unitMeasure.Symbol.Equals(docLine.MeasureUnit))
            {
                throw new Exception($"Unidade de medida [{docLine.MeasureUnit}] não cadastrada para o item [{docLine.ItemCode}] - [{docLine.Description}]. " +
                    $"Cadastre em Configurações => Unidades de Medida.");
            }
        }

        /// <summary>
        /// For non-manual groups on sheets, only a non-empty MeasureUnit is required; the message
        /// wording depends on whether the source is a sales quotation.
        /// </summary>
        private void ValidMeasurementUnitSbo(DocumentSheet doc, DocumentLineSheet docLine)
        {
            var salesOrPurchase = doc.IsSourceSalesQuotation() ? "venda" : "compra";//Quando vier ordens de venda de uma Proposta, coloca "venda". Senão, "compra"

            if (Verify.IsNullOrEmpty(docLine.MeasureUnit)) throw new Exception($"Unidade de medida de {salesOrPurchase} do item [{docLine.ItemCode}] - [{docLine.Description}] está em branco.");
        }

        /// <summary>
        /// Validates one contract line against ContractOne and company-database records. Zero or
        /// empty references are skipped, and the SBO lookups throw with the field description and
        /// value when a record is not found.
        /// </summary>
        public void ValidContractLine(string companyDb, ContractLine contractLine)
        {
            // Date and installment checks run before any record lookups.
            ValidQtdInstallments(contractLine);

            // The MeasurementBy, BillingType and RecurrenceType codes are looked up by key in
            // ContractOne, passing the field description; these three checks throw nothing
            // themselves.
            if (!Verify.IsNullOrZero(contractLine.MeasurementById))
            {
                DBContractOne.GetByKey<MeasurementBy>(contractLine.MeasurementById, ContractLineAbstract.FieldsDescription.MeasurementById);
            }

            if (!Verify.IsNullOrZero(contractLine.BillingType))
            {
                DBContractOne.GetByKey<BillingType>(contractLine.BillingType, ContractLineAbstract.FieldsDescription.BillingType);
            }

            if (!Verify.IsNullOrZero(contractLine.RecurrenceType))
            {
                DBContractOne.GetByKey<RecurrenceType>(contractLine.RecurrenceType, ContractLineAbstract.FieldsDescription.RecurrenceType);
            }

            // The usage, warehouse, project, payment term and salesperson checks each call
            // GetByKey in the company database and throw when it returns false.
            if (!Verify.IsNullOrZero(contractLine.UsageId) && !(new Usage(companyDb).GetByKey(contractLine.UsageId)))
            {
                throw new Exception($"{ContractLineAbstract.FieldsDescription.UsageId} [{contractLine.UsageId}] não encontrada");
            }

            // The warehouse is checked only when WhsCode is neither the null-string marker nor
            // empty.
            if (!Verify.IsStringNull(contractLine.WhsCode) && !Verify.IsNullOrEmpty(contractLine.WhsCode) && !(new Warehouse(companyDb).GetByKey(contractLine.WhsCode)))
            {
                throw new Exception(ContractLineAbstract.FieldsDescription.WhsCode + " [" + contractLine.WhsCode + "] não encontrada");
            }

            if (!Verify.IsStringNull(contractLine.PrjCode) && !Verify.IsNullOrEmpty(contractLine.PrjCode) && !(new ProjectCode(companyDb).GetByKey(contractLine.PrjCode)))
            {
                throw new Exception(ContractLineAbstract.FieldsDescription.PrjCode + " [" + contractLine.PrjCode + "] não encontrada");
            }

            // GroupNum is the line's own payment group; zero skips the check.
            if (!Verify.IsNullOrZero(contractLine.GroupNum) && !(new PaymentTerm(companyDb).GetByKey(contractLine.GroupNum)))
            {
                throw new Exception($"{ContractLineAbstract.FieldsDescription.GroupNum} [{contractLine.GroupNum}] não encontrada");
            }

            if (!Verify.IsNullOrZero(contractLine.SlpCode) && !(new SalesPerson(companyDb).GetByKey(contractLine.SlpCode)))
            {
                throw new Exception($"{ContractLineAbstract.FieldsDescription.SlpCode} [{contractLine.SlpCode}] não encontrado");
            }
        }

        /// <summary>
        /// Runs the date check first, then the installment check.
        /// </summary>
        private void ValidQtdInstallments(ContractLine contractLine)
        {
            ValidContractLineDates(contractLine);
            ValidInstallmentsQtd(contractLine);
        }

        /// <summary>
        /// Throws when both the line's due base date and its birthday are set (neither null nor
        /// DateTime.MinValue) and the due base date comes after the birthday.
        /// </summary>
        private void ValidContractLineDates(ContractLine contractLine)
        {
            // Both dates pass through FirstHour() before the comparison. For example, a due base
            // of 10 March against a birthday of 5 March throws, while equal dates pass.
            if (!Verify.IsNull(contractLine.BirthdayDate) && !Verify.IsNull(contractLine.DueDateBase) &&
                !DateTime.MinValue.Equals(contractLine.DueDateBase) && !DateTime.MinValue.Equals(contractLine.BirthdayDate) &&
                contractLine.DueDateBase.FirstHour() > contractLine.BirthdayDate?.FirstHour())
            {
                // The message names the item so the offending sheet line can be found.
                throw new Exception("Vencimento base não pode ser superior ao aniversário da linha " +
                                    $"para o item [{contractLine.ItemCode}] - [{contractLine.ItemName}]");
            }
        }

        /// <summary>
        /// Line-value billing needs at least one installment. An empty schedule means the base date
        /// and birthday range produced none, and it throws.
        /// </summary>
        private void ValidInstallmentsQtd(ContractLine contractLine)
        {
            // Other billing types are not checked here.
            if (contractLine.IsBillingByLineValue() && contractLine.GetInstallments().IsEmpty())
            {
                throw new Exception($"Quantidade de parcelas inválida para o item [{contractLine.ItemCode}] - [{contractLine.ItemName}].\n" +
                                    "Verifique o intervalo da data base e a data de aniversário.");
            }
        }

        /// <summary>
        /// Validates the header references of a spreadsheet contract. Zero or empty values are
        /// skipped; a reference that is set but not found throws, except where the ContractOne
        /// lookup handles it itself.
        /// </summary>
        private void ValidHeaderOfContract(Contract contract)
        {
            var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;

            // CompanyId is checked against CompanySource through the ContractOne key lookup.
            if (!Verify.IsNullOrZero(contract.CompanyId))
            {
                DBContractOne.GetByKey<CompanySource>(contract.CompanyId, Contract.FieldsDescription.CompanyId);
            }

            if (!Verify.IsNullOrZero(contract.Classification))
            {
                DBContractOne.GetByKey<Classification>(contract.ClassificationId, Contract.FieldsDescription.ClassificationId);
            }

            // The partner must exist in the company database when CardCode is given.
            if (!Verify.IsNullOrEmpty(contract.CardCode) && !(new BusinessPartner(companyDb).GetByKey(contract.CardCode)))
            {
                throw new Exception("Parceiro de negócio com código [" + contract.CardCode + "] não encontrado");
            }

            if (!Verify.IsNullOrZero(contract.SlpCode) && !(new SalesPerson(companyDb).GetByKey(contract.SlpCode)))
            {
                throw new Exception($"Responsável(Vendedor) com código [{contract.SlpCode}] não encontrado");
            }

            // GroupNum is cast to int for the PaymentTerm lookup.
            if (!Verify.IsNullOrZero(contract.GroupNum) && !(new PaymentTerm(companyDb).GetByKey((int)contract.GroupNum)))
            {
                throw new Exception($"Condição de pagamento [{contract.GroupNum}] não encontrada");
            }

            if (!Verify.IsStringNull(contract.ProjectId) && !Verify.IsNullOrEmpty(contract.ProjectId) & !(new ProjectCode(companyDb).GetByKey(contract.ProjectId)))
            {
                throw new Exception("Projeto [" + contract.ProjectId + "] não encontrado");
            }

            // The payment method check runs last, so the partner has already been confirmed to
            // exist.
            ValidPaymentMethod(contract, companyDb);
        }

        /// <summary>
        /// Accepts an empty payment method. Otherwise the method must be one of the partner's
        /// linked payment methods, matched by PymCode.
        /// </summary>
        private void ValidPaymentMethod(Contract contract, string companyDb)
        {
            // No payment method means nothing to check.
            if (Verify.IsStringNull(contract.PaymentMethod) || Verify.IsNullOrEmpty(contract.PaymentMethod)) return;

            // Loads every payment method linked to the contract's partner.
            var paymentMethods = new BussinessPartnerPaymentMethod(companyDb).GetByCardCode(contract.CardCode);
            // All() is true for an empty list, so a partner with no linked payment methods makes
            // any given method throw.
            if (paymentMethods.All(c => c.PymCode != contract.PaymentMethod))
            {
                throw new Exception("Forma de pagamento [{0}] não vinculada ao parceiro com código [{1}].".i18n(contract.PaymentMethod, contract.CardCode));
            }
        }
    }
}
