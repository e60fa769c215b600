/*
 * Holds the contract table's name, its column-name constants and their localized captions,
 * together with validation rules and installment upkeep for the contract's lines. Each Valid
 * method checks one business rule against Lines, Undertakings, the record state or
 * ProductSaleReportTypeEnum. When the rule fails it throws an Exception with a localized
 * Portuguese message; otherwise it returns without changing anything. RefreshInstallmentsByDateEnd
 * regenerates the installments of billed-by-contract lines when the end date lies after a line's
 * base due date. It uses InstallmentProratedService to prorate the final installment against that
 * date. The remaining members are small setters and predicates over the contract's own fields.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Contracts.ContractProducts;
using ContractOne.DI.Extentions;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using SAPbobsCOM;
using System;
using System.Linq;

namespace ContractOne.DI.Contracts
{
    public partial class Contract : TableAdapter
    {
        /// <summary>
        /// The table name is built once, when the static field is first initialized, by passing
        /// "Contract" to Prefix.DefaultTableName.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("Contract");
        }

        /// <summary>
        /// Column names used to read and write the contract table. State1 reuses the business
        /// partner's column name, so the two tables share that string.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string AlternateNumber = "AlternateNumber";
            public static readonly string ContractStatusId = "ContractStatusId";
            public static readonly string ClassificationId = "ClassificationId";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string CardFName = "CardFName";
            public static readonly string GroupNum = "GroupNum";
            public static readonly string ContractTypeId = "ContractTypeId";
            public static readonly string DateStart = "DateStart";
            public static readonly string DateEnd = "DateEnd";
            public static readonly string DateConclusion = "DateConclusion";
            public static readonly string Balance = "Balance";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string CurrentValue = "CurrentValue";
            public static readonly string TaxTotal = "TaxTotal";
            public static readonly string MeasurementTotal = "MeasurementTotal";
            public static readonly string AdditiveTotal = "AdditiveTotal";
            public static readonly string PurposeContract = "PurposeContract";
            public static readonly string Comments = "Comments";
            public static readonly string EngineerId = "EngineerId";
            public static readonly string SlpCode = "SlpCode";
            public static readonly string Guarantee = "Guarantee";
            public static readonly string AllowChangePartner = "AllowChangePartner";
            public static readonly string OcrCode = "OcrCode";
            public static readonly string OcrCode2 = "OcrCode2";
            public static readonly string OcrCode3 = "OcrCode3";
            public static readonly string OcrCode4 = "OcrCode4";
            public static readonly string OcrCode5 = "OcrCode5";
            public static readonly string OcrCodeName = "OcrCodeName";
            public static readonly string OcrCode2Name = "OcrCode2Name";
            public static readonly string OcrCode3Name = "OcrCode3Name";
            public static readonly string OcrCode4Name = "OcrCode4Name";
            public static readonly string OcrCode5Name = "OcrCode5Name";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string QuotationId = "QuotationId";
            public static readonly string ProjectId = "ProjectId";
            public static readonly string ProBonoRelationShip = "ProBonoRelationShip";
            public static readonly string ExpensesRefund = "ExpensesRefund";
            public static readonly string ObjectOfTheContract = "ObjectOfTheContract";
            public static readonly string Fine = "Fine";
            public static readonly string AllowAdvance = "AllowAdvance";
            public static readonly string Royalties = "Royalties";
            public static readonly string RoyaltiesDesc = "RoyaltiesDesc";
            public static readonly string OrderId = "OrderId";
            public static readonly string Header = "Header";
            public static readonly string Footer = "Footer";
            public static readonly string Currency = "Currency";
            public static readonly string CloseWhenBalanceIsZero = "CloseWhenBalanceIsZero";
            public static readonly string PaymentMethod = "PaymentMethod";
            public static readonly string TypeDocumentId = "TypeDocumentId";
            public static readonly string BlockingReason = "BlockingReason";
            public static readonly string ObjTypeSbo = "ObjTypeSbo";
            public static readonly string DocEntrySbo = "DocEntrySbo";
            public static readonly string State1 = BusinessPartner.FieldsName.State1;
            public static readonly string FinancialOpen = "FinancialOpen";
            public static readonly string FinancialPaid = "FinancialPaid";
            public static readonly string TermInMonths = "TermInMonths";
            public static readonly string RmvCalculationTypeId = "RmvCalculationTypeId";
            public static readonly string StoreId = "StoreId";
            public static readonly string ShipToCode = "ShipToCode";
            public static readonly string ProductOwnerCode = "ProductOwnerCode";
            public static readonly string ProductOwnerName = "ProductOwnerName";
            public static readonly string PayToCode = "PayToCode";
            public static readonly string AvailableProduct = "AvailableProduct";
            public static readonly string MeldeVelInterest = "MeldeVelInterest";
            public static readonly string MeldeVelFine = "MeldeVelFine";
            public static readonly string ProductSaleReportType = "ProductSaleReportType";
            public static readonly string CreatedBy = "CreatedBy";
            public static readonly string ApprovalBy = "ApprovalBy";
            public static readonly string ContractGroupingParameter = "ContractGroupingParameter";
            public static readonly string AccountsForParticipation = "AccountsForParticipation";
            public static readonly string BillinginSystemCurrency = "BillinginSystemCurrency";
            public static readonly string UserName = "UserName";
        }

        /// <summary>
        /// Captions for the columns in FieldsName, each run through i18n once, when the struct's
        /// static fields are initialized. A later change of language is therefore not reflected in
        /// these values.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº do Contrato".i18n();
            public static readonly string AlternateNumber = "Nº Alternativo".i18n();
            public static readonly string CompanyId = "Empresa".i18n();
            public static readonly string ContractStatusId = "Status".i18n();
            public static readonly string ClassificationId = "Classificação".i18n();
            public static readonly string CardCode = "Parceiro".i18n();
            public static readonly string CardName = "Nome do Parceiro".i18n();
            public static readonly string CardFName = "Nome Fantasia".i18n();
            public static readonly string GroupNum = "Cond. Pagamento".i18n();
            public static readonly string ContractTypeId = "Tipo de Contrato".i18n();
            public static readonly string DateStart = "Data de Início".i18n();
            public static readonly string DateEnd = "Data de Final".i18n();
            public static readonly string DateConclusion = "Data de Conclusão".i18n();
            public static readonly string Balance = "Saldo".i18n();
            public static readonly string MeasurementTotal = "Total Medido".i18n();
            public static readonly string AdditiveTotal = "Total Adicionado".i18n();
            public static readonly string DocTotal = "Valor do Contrato".i18n();
            public static readonly string CurrentValue = "Valor atual".i18n();
            public static readonly string TaxTotal = "Imposto".i18n();
            public static readonly string PurposeContract = "Finalidade do Contrato".i18n();
            public static readonly string Comments = "Observações do Contrato".i18n();
            public static readonly string EngineerId = "Colaborador".i18n();
            public static readonly string SlpCode = "Vendedor".i18n();
            public static readonly string Guarantee = "Caução".i18n();
            public static readonly string OcrCode = "Centro de Lucro 1".i18n();
            public static readonly string OcrCode2 = "Centro de Lucro 2".i18n();
            public static readonly string OcrCode3 = "Centro de Lucro 3".i18n();
            public static readonly string OcrCode4 = "Centro de Lucro 4".i18n();
            public static readonly string OcrCode5 = "Centro de Lucro 5".i18n();
            public static readonly string AllowChangePartner = "Permitir Alterar Parceiro".i18n();
            public static readonly string DateAdd = "Data de Adição".i18n();
            public static readonly string QuotationId = "Cotação".i18n();
            public static readonly string ProjectId = "Projeto".i18n();
            public static readonly string ProBonoRelationShip = "Relação Pro Bono".i18n();
            public static readonly string ExpensesRefund = "Permitir Reembolso de Despesas".i18n();
            public static readonly string ObjectOfTheContract = "Objeto do contrato".i18n();
            public static readonly string Fine = "Multa".i18n();
            public static readonly string AllowAdvance = "Permitir Adiantamento".i18n();
            public static readonly string Royalties = "Royalties".i18n();
            public static readonly string RoyaltiesDesc = "Royalties Descrição".i18n();
            public static readonly string OrderId = "Pedido".i18n();
            public static readonly string Header = "Observações Iniciais".i18n();
            public static readonly string Footer = "Observações Finais".i18n();
            public static readonly string Currency = "Moeda".i18n();
            public static readonly string CloseWhenBalanceIsZero = "Encerrar quando zerar saldo".i18n();
            public static readonly string PaymentMethod = "Forma de Pagamento".i18n();
            public static readonly string TypeDocumentId = "Tipo de Documento".i18n();
            public static readonly string BlockingReason = "Motivo do Bloqueio".i18n();
            public static readonly string ObjTypeSbo = "Tipo de Documento".i18n();
            public static readonly string DocEntrySbo = "Documento de Origem".i18n();
            public static readonly string State1 = "Estado".i18n();
            public static readonly string FinancialOpen = "Financeiro Aberto".i18n();
            public static readonly string FinancialPaid = "Financeiro Pago".i18n();
            /// <summary>
            /// nameof yields the literal "TermInMonths", and this caption is not passed through
            /// i18n.
            /// </summary>
            public static readonly string TermInMonths = nameof(TermInMonths);
            public static readonly string RmvCalculationTypeId = "Tipo de Cálculo RMV".i18n();
            public static readonly string StoreId = "Cód. Loja".i18n();
            public static readonly string ShipToCode = "Endereço de Entrega".i18n();
            public static readonly string ProductOwnerCode = "Cód. Proprietário".i18n();
            public static readonly string ProductOwnerName = "Nome Proprietário".i18n();
            public static readonly string PayToCode = "Pagar a".i18n();
            public static readonly string AvailableProduct = "Produtos Disponíveis".i18n();
            public static readonly string MeldeVelInterest = "Juros (Int. Bancária)".i18n();
            public static readonly string MeldeVelFine = "Multa (Int. Bancária)".i18n();
            public static readonly string ProductSaleReportType = "Informativo de Venda Padrão".i18n();
            public static readonly string CreatedBy = "Criado por".i18n();
            public static readonly string ApprovalBy = "Aprovação Mediante".i18n();
            /// <summary>
            /// Unlike most captions here, this one is not passed through i18n, so it stays in
            /// Portuguese.
            /// </summary>
            public static readonly string ContractGroupingParameter = "Agrupamento do Contrato";
            public static readonly string AccountsForParticipation = "Contabiliza Desconto de Participação".i18n();
            public static readonly string BillinginSystemCurrency = "Faturar na moeda do sistema".i18n();
            public static readonly string UserName = "Usuário".i18n();
        }

        /// <summary>
        /// Runs only when availableProduct is true, and throws on the first failed rule. The rules
        /// are: at most one non-deleted undertaking, no contract products on any undertaking, every
        /// line calculated by expression, and every line with a product price source.
        /// </summary>
        public void ValidAvailableProduct(bool availableProduct)
        {
            if (!availableProduct)
                return;

            // Deleted undertakings and lines are filtered out first. For example, two undertakings
            // with one deleted count as one and pass the first check.
            var undertakings = Undertakings.NotDeleteds().ToList();
            var lines = Lines.ToList().NotDeleteds().ToList();

            if (undertakings.Count() > 1)
                throw new Exception("Processo de produtos disponíveis deve ter apenas um empreendimento vinculado.".i18n());

            // This looks at the ContractProducts of the already-filtered undertakings. There is at
            // most one at this point, because the previous check would otherwise have thrown.
            if (undertakings.Any(u => u.ContractProducts.Any()))
                throw new Exception("Processo de produtos disponíveis não pode ter produtos vinculados.".i18n());

            // A line fails if either test is false, so it must be both billed by calculation and
            // of the expression calculation type.
            if (lines.Any(c => !c.IsBillingByCalculation() || !c.IsCalculationTypeExpression()))
                throw new Exception(("Processo de produtos disponíveis permitido apenas " +
                    "para faturamento calculado e tipo de cálculo expressão.").i18n());

            if (lines.Any(c => c.IsProductPriceSourceNone()))
                throw new Exception("Necessário informar origem do preço do produto em processo de produtos disponíveis".i18n());
        }

        /// <summary>
        /// Enforces the rules for the minimum-value calculation type. The checks run in order, and
        /// the first one that fails throws.
        /// </summary>
        public void ValidCalculationTypeMinimumValue()
        {
            // In the Executed state, every line of the minimum-value type counts, whether or not
            // it has open installments. Two such lines are enough to throw.
            if (Verify.IsEqualStateRecord(this, eState.Executed)
                 && Lines.Where(c => c.IsCalculationTypeMinimumValue()).Count() > 1)
                throw new Exception("É possível ter apenas um item com tipo de cálculo valor mínimo e parcelas em aberto no contrato.".i18n());


            // In the Revision state, only minimum-value lines that still have an open installment
            // count. For example, two such lines where one has all installments closed give a
            // count of 1 and pass.
            if (Verify.IsEqualStateRecord(this, eState.Revision)
                 && GetQtdFromCalculationTypeMinimumValue() > 1)
                throw new Exception("É possível ter apenas um item com tipo de cálculo valor mínimo e parcelas em aberto no contrato.".i18n());

            // Minimum-value lines are allowed only on consumer contracts, and this is enforced
            // only while the contract is Executed or in Revision.
            if (!IsConstumerContract() && Lines.Any(c => c.IsCalculationTypeMinimumValue()
                                                        && (Verify.IsEqualStateRecord(this, eState.Executed)
                                                            || Verify.IsEqualStateRecord(this, eState.Revision))))
                throw new Exception("Tipo de cálculo valor mínimo disponível apenas para contratos de cliente.".i18n());

            // This check applies in every state. A line marked guaranteed minimum (minimum value)
            // requires at least one line whose calculation type is minimum value.
            if (Lines.Any(c => c.IsGuaranteedMinimumTypeMinimumValue())
                && !Lines.Any(c => c.IsCalculationTypeMinimumValue()))
                throw new Exception(("Deve existir ao menos um item parcelado com tipo de cálculo" +
                                                                    " \"Valor Mínimo\" quando há item configurado" +
                                                                    " como \"Garantido Mínimo (Valor Mínimo)\" " +
                                                                    "no contrato.").i18n());
        }

        /// <summary>
        /// Takes the calculation type and report type as arguments rather than reading them from
        /// the contract, so a pair of values can be checked before it is assigned. Only the
        /// combination Report with None fails.
        /// </summary>
        public void ValidCalculationTypeBy(CalculationTypeEnum calculationType,
                                            ProductSaleReportTypeEnum saleReportType)
        {
            var isCalculationTypeReport = CalculationTypeEnum.Report.Equals(calculationType);
            var isProductSaleReportTypeByNone = ProductSaleReportTypeEnum.None.Equals(saleReportType);

            if (isCalculationTypeReport && isProductSaleReportTypeByNone)
                throw new Exception("É necessário selecionar o \"Informativo de Venda Padrão\"".i18n());
        }

        /// <summary>
        /// Contract-level counterpart of ValidCalculationTypeBy, applied only to Executed
        /// contracts. It fails when any line uses the report calculation type while the contract's
        /// report type is None.
        /// </summary>
        public void ValidWhenHasCalculationTypeReport()
        {
            if (!Verify.IsEqualStateRecord(this, eState.Executed))
                return;

            var hasCalculationTypeReport = Lines.Any(c => c.IsCalculationTypeReport());

            if (IsSaleReportTypeByNone() && hasCalculationTypeReport)
                throw new Exception("É necessário selecionar o \"Informativo de Venda Padrão\" quando há item com tipo de cálculo \"Informativo de Venda\"".i18n());
        }

        /// <summary>
        /// When the report type is by item, no line may be Guaranteed or of the guaranteed-minimum
        /// type. The check is skipped for every other report type.
        /// </summary>
        public void ValidSaleReportTypeByItem()
        {
            if (!IsSaleReportTypeByItem())
                return;

            if (Lines.Any(c => c.Guaranteed || c.IsGuaranteedMinimumTypeMinimumValue()))
                throw new Exception("Contrato com informativo de venda padrão (por contrato/item) não pode ter linha com garantido/garantido mínimo".i18n());
        }

        /// <summary>
        /// Skipped when the report type is by item. Otherwise each non-deleted report line is
        /// checked against all report lines for duplicate reference dates, duplicate birthday dates
        /// and overlapping reference dates.
        /// </summary>
        public void ValidReferenceDateFromLines()
        {
            if (IsSaleReportTypeByItem())
                return;

            // This is a deferred LINQ query. Each enumeration, including each one inside the three
            // checks, runs the filter again over the list built by ToList.
            var linesCalculation = Lines.ToList().NotDeleteds().Where(c => c.IsCalculationTypeReport());
            // Every line receives the same full set of report lines, so every pair of lines is
            // examined from both sides.
            foreach (var line in linesCalculation)
            {
                line.CheckIfExistDuplicateReferenceDate(linesCalculation);
                line.CheckIfExistDuplicateBirthdayDate(linesCalculation);
                line.CheckIfExistOverlappedReferenceDate(linesCalculation);
            }
        }

        /// <summary>
        /// Counts the lines of the minimum-value type that have at least one open installment.
        /// GetInstallments is called for each such line while counting.
        /// </summary>
        public int GetQtdFromCalculationTypeMinimumValue()
        {
            return Lines.Where(c => c.IsCalculationTypeMinimumValue()
                                && c.GetInstallments().Where(inst => inst.IsOpen).Any()).Count();
        }

        /// <summary>
        /// Applies the new end date to each line billed by contract. The bool result of the
        /// per-line overload is ignored here.
        /// </summary>
        public void RefreshInstallmentsByDateEnd(DateTime dateEnd)
        {
            var lines = Lines.Where(c => c.IsBillingByContract());
            foreach (var line in lines)
                RefreshInstallmentsByDateEnd(dateEnd, line);
        }

        /// <summary>
        /// Returns false without changes when the contract is not editable, when the line is not
        /// billed by contract, or when dateEnd falls on or before the line's DueDateBase. Only the
        /// date parts are compared. Returns true once the installments have been regenerated and
        /// prorated.
        /// </summary>
        public bool RefreshInstallmentsByDateEnd(DateTime dateEnd, ContractLine line)
        {
            if (!IsEditbale()
                || !line.IsBillingByContract()
                || line.DueDateBase.Date.Equals(dateEnd.Date)
                || line.DueDateBase.Date > dateEnd.Date)
                return false;

            var instProratedService = new InstallmentProratedService();
            // If dateEnd falls on the same day of the month as DueDateBase, no extra period is
            // added. For example, base 10 Jan with end 10 Mar gives 0, while end 15 Mar takes the
            // month count the service returns for the line's recurrence type.
            var monthOfRecurrence = dateEnd.Day.Equals(line.DueDateBase.Day) ? 0 : instProratedService.GetMonthsQtdByRecurrence(line.RecurrenceTypeEnum);

            // The time part is dropped before it is used for regeneration and for prorating the
            // last installment.
            dateEnd = dateEnd.Date;
            // If regeneration reports failure, the method stops here. Quantity, Prorated and the
            // installment list are then left as RefreshInstallmentsBy left them.
            if (!line.RefreshInstallmentsBy(dateEnd.AddMonths(monthOfRecurrence)))
                return false;
            // After regeneration, the line's quantity is aligned with its new installment count,
            // and the line is flagged as prorated.
            line.Quantity = line.InstallmentsTotal;
            line.Prorated = true;

            // The base value for prorating comes from the line, with decimal.Zero passed as the
            // argument.
            var prorratedBaseValue = line.GetProratedBaseValue(decimal.Zero);
            // Each current installment is wrapped for the prorating service. The last wrapper's
            // DocTotal is then set from the base value, dateEnd and the same month count used for
            // regeneration.
            var instProrateds = instProratedService.CreateInstProrateds(line.GetInstallments());
            instProratedService.SetLastProratedDocTotalFromDateEnd(instProrateds, prorratedBaseValue, dateEnd, monthOfRecurrence);

            // The installments are collected from the wrappers before SetInstFromProrated and
            // CleanProratedValuesFromInstallments run. This list is then totalled and installed
            // back on the line.
            var instProratedsLast = instProrateds.Select(c => c.Installment).ToList();

            line.SetInstFromProrated(instProrateds, prorratedBaseValue, this);
            line.CleanProratedValuesFromInstallments(this);
            // The sum of DocTotal over the collected installments is passed to
            // VerifyTotalInstallments for the line to check against.
            line.VerifyTotalInstallments(instProratedsLast?.Sum(c => c.DocTotal) ?? decimal.Zero);

            line.SetInstallments(instProratedsLast);

            // An existing true value is kept; otherwise the flag takes the current result of
            // IsEditbale.
            if (!line.QuantityOfInstallmentsHasChanged)
                line.QuantityOfInstallmentsHasChanged = IsEditbale();

            return true;
        }

        /// <summary>
        /// Stores the guarantee on the contract and copies it to every entry in Lines. Each line is
        /// marked modified through SetModifyState.
        /// </summary>
        public void SetGuarantee(decimal guarantee)
        {
            this.Guarantee = guarantee;
            foreach (var line in this.Lines)
            {
                line.Guarantee = guarantee;
                line.SetModifyState();
            }
        }

        /// <summary>
        /// The three predicates compare the contract's ProductSaleReportTypeEnum with one enum
        /// member each. The validations above use them to choose which rules apply.
        /// </summary>
        public bool IsSaleReportTypeByNone() => ProductSaleReportTypeEnum.None.Equals(this.ProductSaleReportTypeEnum);

        public bool IsSaleReportTypeByContract() => ProductSaleReportTypeEnum.Contract.Equals(this.ProductSaleReportTypeEnum);

        public bool IsSaleReportTypeByItem() => ProductSaleReportTypeEnum.Item.Equals(this.ProductSaleReportTypeEnum);

        /// <summary>
        /// Records ContractPlus as the source application that created the contract.
        /// </summary>
        public void SetCreateByContractPlus()
        {
            this.CreatedByEnum = SourceApplicationEnum.ContractPlus;
        }

        /// <summary>
        /// Records ContractPlus as the source application through which approval is given.
        /// </summary>
        public void SetApprovalByContractPlus()
        {
            this.ApprovalByEnum = SourceApplicationEnum.ContractPlus;
        }

        /// <summary>
        /// These two setters switch the DisableCollectionChanged flag on and off.
        /// </summary>
        public void SetDisableCollectionChangedEnable() => DisableCollectionChanged = true;
        public void SetDisableCollectionChangedNotEnable() => DisableCollectionChanged = false;

        /// <summary>
        /// Only for provider contracts, DocEntrySbo is set to 0. For any other contract type it is
        /// left unchanged.
        /// </summary>
        private void UnlinkPurchaseOrder()
        {
            if (ContractTypeId == (int)ContractTypeEnum.Provider)
                DocEntrySbo = 0;
        }
    }
}
