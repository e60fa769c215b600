/*
 * Helpers for readjustment tests build an unsaved contract with an installment line, a recurrence
 * line and a measurement line. They also build an IGPM financial index with quotations dated
 * relative to a given day. Cria_Contrato saves an automatic approval pattern and the contract,
 * then reloads and activates it. The query helpers ask ReadjustmentService for the lines due in
 * the next twelve months, split them by billing kind and pass each subset through SetFields. Other
 * members find a contract's amendment with its lines and build diff parameters.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.UnitMeasures;
using ContractOneTesteNUnit.ModelosDeAprovacoes;

namespace ContractOneTesteNUnit.ContratosTestes.ReadjustmentContractTests
{
    public class ReadjustmentTestHelper : ContractTestBase
    {
        /// <summary>
        /// Created once in the constructor and shared by all the query helpers of this instance.
        /// </summary>
        internal readonly IReadjustmentService _readjustmentService;

        public ReadjustmentTestHelper()
        {
            this._readjustmentService = new ReadjustmentService();
        }

        /// <summary>
        /// Returns the contract unsaved. Receita gets classification 2 and any other type gets 1.
        /// The dates are relative to now: start tomorrow, conclusion in 10 months and end in 20
        /// months.
        /// </summary>
        internal Contract CreateContract(ContractTypeEnum contractType)
        {
            var now = DateTime.Now;

            var contract = DBContractOne.CreateObject<Contract>();
            contract.CardCode = "C00001";
            contract.CardName = "CLIENTE EXEMPLO DE TESTE S/A";
            contract.ContractTypeEnum = contractType;
            contract.ClassificationId = contractType == ContractTypeEnum.Receita ? 2 : 1;
            contract.AlternateNumber = "0001";
            contract.Comments = "Teste de Contrato";
            contract.DateStart = now.AddDays(1);
            contract.DateEnd = now.AddMonths(20);
            contract.DateConclusion = now.AddMonths(10);
            contract.PurposeContract = "Este contrato tem como objetivo testar meus testes";
            contract.EngineerId = 1;
            contract.GroupNum = 1;
            contract.ProjectId = "00001";
            contract.CompanyId = 4;

            contract.Lines.Add(SetContractLineInstallment());
            contract.Lines.Add(SetContractLineRecurrent());
            contract.Lines.Add(SetContractLineMeasurement());

            return contract;
        }

        /// <summary>
        /// Common base for the three line builders: quantity 4 at unit price 100, billed by value,
        /// on index 1's usage. Units.First() throws if the base class has no units.
        /// </summary>
        private ContractLine GetConctractLine()
        {
            var contractLine = new ContractLine();
            contractLine.ItemCode = "1";
            contractLine.ItemName = "Qualquer Item";
            contractLine.LineNum = 0;
            contractLine.Quantity = 4m;
            contractLine.PriceUnit = 100.0m;
            contractLine.MeasureUnitId = this.Units.First().Symbol;
            contractLine.Notes = "Teste de Obs";
            contractLine.MeasurementByEnum = MeasurementByEnum.ByValue;
            contractLine.OcrCode = "11";
            contractLine.OcrCode2 = "11";
            contractLine.OcrCode3 = "11";
            contractLine.OcrCode4 = "11";
            contractLine.OcrCode5 = "11";
            contractLine.UsageId = 1;

            return contractLine;
        }

        /// <summary>
        /// Four monthly installments, the first due in one month, with the birthday one day before
        /// the three-month mark.
        /// </summary>
        internal ContractLine SetContractLineInstallment()
        {
            var now = DateTime.Now;
            var contractLine = GetConctractLine();

            contractLine.BillingTypeEnum = BillingTypeEnum.Installment;
            contractLine.RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly;
            contractLine.DueDateBase = now.AddMonths(1);
            contractLine.InstallmentsTotal = 4;
            contractLine.BirthdayDate = now.AddMonths(3).AddDays(-1);
            contractLine.FinancialIndexId = 1;

            return contractLine;
        }

        /// <summary>
        /// A monthly recurrence with one installment and the birthday four months ahead.
        /// </summary>
        internal ContractLine SetContractLineRecurrent()
        {
            var now = DateTime.Now;
            var contractLine = GetConctractLine();

            contractLine.BillingTypeEnum = BillingTypeEnum.Recurrence;
            contractLine.RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly;
            contractLine.DueDateBase = now.AddMonths(1);
            contractLine.InstallmentsTotal = 1;
            contractLine.BirthdayDate = now.AddMonths(4);
            contractLine.FinancialIndexId = 1;

            return contractLine;
        }

        /// <summary>
        /// A measurement line with no recurrence; InstallmentsTotal is left unset and the birthday
        /// is three months ahead.
        /// </summary>
        internal ContractLine SetContractLineMeasurement()
        {
            var now = DateTime.Now;
            var contractLine = GetConctractLine();

            contractLine.BillingTypeEnum = BillingTypeEnum.Measurement;
            contractLine.RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence;
            contractLine.DueDateBase = now.AddMonths(1);
            contractLine.BirthdayDate = now.AddMonths(3);
            contractLine.FinancialIndexId = 1;

            return contractLine;
        }

        /// <summary>
        /// The quotations are added in the order given; with no arguments the index has none.
        /// </summary>
        internal FinancialIndex Cria_Indice_Financeiro(params FinancialIndexQuotation[] financialIndexQuotation)
        {
            var financialIndex = DBContractOne.CreateObject<FinancialIndex>();
            financialIndex.Symbol = "IGPM";
            financialIndex.IndexCategory = eIndexCategory.eMarket;
            financialIndex.Name = "Índice Geral de Preço de Mercado";
            financialIndex.CorrectionType = eCorrectionType.Monthly;
            financialIndex.CorrectionMode = eCorrectionMode.eBefore;
            financialIndex.DecimalPlacesIndex = 2;
            financialIndex.DaysUseful = false;
            financialIndex.SourceIndex = eSourceIndex.Federal;
            financialIndex.SourceState = "GO";
            financialIndex.SourceCounty = "1";
            financialIndex.SourceCodeCounty = 975;
            financialIndex.Date = DateTime.Now;
            foreach (var cota in financialIndexQuotation)
                financialIndex.FinancialIndexCollectionQotation.Add(cota);

            return financialIndex;
        }

        /// <summary>
        /// Quotations default to amount 10, are of the real type and use two decimal places.
        /// </summary>
        internal FinancialIndexQuotation Cria_Cotacao(DateTime dateQuotation, decimal amountIndex = 10)
        {
            var quotation = DBContractOne.CreateObject<FinancialIndexQuotation>();
            quotation.DateQotation = dateQuotation;
            quotation.AmountIndex = amountIndex;
            quotation.QuotationTypeEnum = eFinancialIndexQuotationType.eReal;
            quotation.DecimalPlacesIndex = 2;
            return quotation;
        }

        internal Contract Cria_Contrato()
        {
            // Adds a new automatic contract approval pattern on every call, without checking for
            // an existing one.
            var model = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
            model.Add();

            var contrato = this.CreateContract(ContractTypeEnum.Receita);
            contrato.Add();
            contrato.GetByKey();
            contrato.Active();
            return contrato;
        }

        internal List<ReadjustmentContractLine> Pega_Linhas_Para_Reajuste()
        {
            var setting = new Setting();
            // Takes every readjustment line with an index date from now through twelve months
            // ahead, with no partner, classification or contract filter.
            var readjustmentsFilters = new ReadjustmentQueryFilters(companyId: 0,
                cardCode: "",
                contractId: 0,
                representative: "",
                startDate: DateTime.Now,
                endDate: DateTime.Now.AddMonths(12),
                classificationId: 0);
            // A new Setting supplies the calculated-quantity flag used when the lines are read.
            return this._readjustmentService.GetReadjustments(readjustmentsFilters, setting.ConsiderCalculatedQuantityWhenReleasing);
        }

        internal List<ReadjustmentContractLine> Pega_Linhas_Parceladas()
        {
            // Each of these helpers queries again, keeps the lines of one billing kind and passes
            // only those to SetFields.
            return this._readjustmentService.SetFields(Pega_Linhas_Para_Reajuste().Where(c => c.IsBillingByContract()).ToList());
        }

        internal List<ReadjustmentContractLine> Pega_Linhas_Recorrentes()
        {
            return this._readjustmentService.SetFields(Pega_Linhas_Para_Reajuste().Where(c => c.IsBillingByLineValue()).ToList());
        }

        internal List<ReadjustmentContractLine> Pega_Linhas_Medicao()
        {
            return this._readjustmentService.SetFields(Pega_Linhas_Para_Reajuste().Where(c => c.IsBillingByMeasuement()).ToList());
        }

        /// <summary>
        /// Quotations count from the birthday: three months and one day gives 5, three months and
        /// two days gives 4, and four months and two days gives 3.
        /// </summary>
        internal FinancialIndex Cria_Indice_Financeiro_Com_Cotacoes_Para_Linha_Parcelada(DateTime dataAniversario)
        {
            var quotations = Cria_Cotacao(dataAniversario.AddMonths(3).AddDays(1), 5);
            var quotations2 = Cria_Cotacao(dataAniversario.AddMonths(3).AddDays(2), 4);
            var quotations3 = Cria_Cotacao(dataAniversario.AddMonths(4).AddDays(2), 3);
            var financialIndex = Cria_Indice_Financeiro(quotations, quotations2, quotations3);
            return financialIndex;
        }

        /// <summary>
        /// Quotations one, two and three days after the due date carry 5, 4 and 3.
        /// </summary>
        internal FinancialIndex Cria_Indice_Financeiro_Com_Cotacoes(DateTime dataVencimento)
        {
            var quotations = Cria_Cotacao(dataVencimento.AddDays(1), 5);
            var quotations2 = Cria_Cotacao(dataVencimento.AddDays(2), 4);
            var quotations3 = Cria_Cotacao(dataVencimento.AddDays(3), 3);
            var financialIndex = Cria_Indice_Financeiro(quotations, quotations2, quotations3);
            return financialIndex;
        }

        internal ContractAdditive Pega_Aditivo_Pelo_Codigo_do_Contrato(int contratoId)
        {
            // Loads all amendments and takes the first for the contract; with none, aditivo is
            // null and the next line throws NullReferenceException.
            var aditivo = DBContractOne.GetAll<ContractAdditive>().FirstOrDefault(c => c.ContractId == contratoId);
            // Replaces Lines with the lines read for this amendment's Id.
            aditivo.Lines = new ContractAdditiveQuerys().GetAdditiveLinesByAdditiveId(aditivo.Id);
            return aditivo;
        }

        internal IReadjustmentDiffParam GetDiffParams()
        {
            // The customer side takes its business partner from the contract; both sides use item
            // I0001 in unit UN.
            return new ReadjustmentDiffParam().SetCustomerParams(default, "I0001", "Item de Teste", "UN", 14, ReajustmentDiffBusinessPartnerSource.ContractBusinessPartner)
                                      .SetProviderParams(default, "I0001", "Item de Teste", "UN", 7);
        }
    }
}
