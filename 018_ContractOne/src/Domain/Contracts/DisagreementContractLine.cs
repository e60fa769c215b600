using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Contracts
{
    /// <summary>
    /// Dispute line. It mirrors the contract line fields and adds balances for the dispute. It can
    /// hold child lines of the same type and its own instalments.
    /// </summary>
    public class DisagreementContractLine
    {

        /// <summary>
        ///  Constructor
        /// </summary>		
        public DisagreementContractLine()
        {
            // Child lines and instalments start empty so callers never meet a null collection.
            Lines = new List<DisagreementContractLine>();
            Installments = new List<DisagreementContractLineInstallment>();
        }


        /// <summary>
        /// Id
        /// </summary>		
        public int Id { get; set; }

        /// <summary>
        /// Código do Contrato
        /// </summary>		
        public int ContractId { get; set; }

        /// <summary>
        /// Código da origem da linha
        /// </summary>		
        public int SourceId { get; set; }

        /// <summary>
        /// Id do contrato aditivo
        /// </summary>		
        public int ContractAdditiveId { get; set; }

        /// <summary>
        /// Número da linha
        /// </summary>		
        public int LineNum { get; set; }

        /// <summary>
        /// Código do item
        /// </summary>		
        public string ItemCode { get; set; }

        /// <summary>
        /// Descrição do item
        /// </summary>		
        public string ItemName { get; set; }

        /// <summary>
        /// Id da unidade de medida
        /// </summary>		
        public string MeasureUnitId { get; set; }

        /// <summary>
        /// Medido por
        /// </summary>		
        public int MeasurementById { get; set; }

        /// <summary>
        /// Quantidade
        /// </summary>		
        public decimal Quantity { get; set; }

        /// <summary>
        /// Preço unitário
        /// </summary>		
        public decimal PriceUnit { get; set; }

        /// <summary>
        /// Valor da linha
        /// </summary>		
        public decimal LineTotal { get; set; }

        /// <summary>
        /// Saldo inicial de quantidade
        /// </summary>		
        public decimal InicialBalanceQuantity { get; set; }

        /// <summary>
        /// Saldo valor inicial
        /// </summary>		
        public decimal InicialBalance { get; set; }

        /// <summary>
        /// Saldo atual de quantidade
        /// </summary>		
        public decimal QuantityBalance { get; set; }

        /// <summary>
        /// Saldo atual do valor
        /// </summary>		
        public decimal LineTotalBalance { get; set; }

        /// <summary>
        /// Deposito
        /// </summary>		
        public decimal Guarantee { get; set; }

        /// <summary>
        /// Id da utilização
        /// </summary>		
        public int UsageId { get; set; }

        /// <summary>
        /// Tipo de Vinculo
        /// </summary>		
        public int BillingType { get; set; }

        /// <summary>
        /// Apropriação efetiva
        /// </summary>		
        public string ApportionmentEffectiveId { get; set; }

        /// <summary>
        /// Id do vendedor ou comprador
        /// </summary>		
        public int SlpCode { get; set; }

        /// <summary>
        /// Número de parcelas total
        /// </summary>		
        public int InstallmentsTotal { get; set; }

        /// <summary>
        /// Tipo de recorrencia
        /// </summary>		
        public int RecurrenceType { get; set; }

        /// <summary>
        /// Última data de vencimento
        /// </summary>		
        public DateTime DueDateBase { get; set; }

        /// <summary>
        /// Último aniversario
        /// </summary>		
        public DateTime BirthdayDate { get; set; }

        /// <summary>
        /// Id da liberação
        /// </summary>		
        public int Liberated { get; set; }

        /// <summary>
        /// Descrição
        /// </summary>		
        public string Notes { get; set; }

        /// <summary>
        /// Taxa percentual de imposto
        /// </summary>		
        public decimal TaxRate { get; set; }

        /// <summary>
        /// Base de cálculo
        /// </summary>		
        public decimal TaxBase { get; set; }

        /// <summary>
        /// Montante de imposto
        /// </summary>		
        public decimal TaxCalcBase { get; set; }

        /// <summary>
        /// Quantidade contratada
        /// </summary>		
        public decimal QuantityHired { get; set; }

        /// <summary>
        /// Cód.Centro de custo
        /// </summary>		
        public string OcrCode { get; set; }

        /// <summary>
        /// Cód. Centro Corrente 2
        /// </summary>		
        public string OcrCode2 { get; set; }

        /// <summary>
        /// Cód. Centro Corrente 3
        /// </summary>		
        public string OcrCode3 { get; set; }

        /// <summary>
        /// Cód. Centro Corrente 4
        /// </summary>		
        public string OcrCode4 { get; set; }

        /// <summary>
        /// Cód. Centro Corrente 5
        /// </summary>		
        public string OcrCode5 { get; set; }

        /// <summary>
        /// Tipo de árvore
        /// </summary>		
        public int TreeType { get; set; }

        /// <summary>
        /// Número da linha da cotação
        /// </summary>		
        public int QuotationLineNum { get; set; }

        /// <summary>
        /// Número do grupo de cotação
        /// </summary>		
        public int GroupNum { get; set; }

        /// <summary>
        /// Código do depósito
        /// </summary>		
        public string WhsCode { get; set; }

        /// <summary>
        /// Entregue
        /// </summary>		
        public int Delivered { get; set; }

        /// <summary>
        /// Cod. Projeto
        /// </summary>		
        public string PrjCode { get; set; }

        /// <summary>
        /// Indexador financeiro
        /// </summary>		
        public int FinancialIndexId { get; set; }

        /// <summary>
        /// Reajustado
        /// </summary>		
        public int Readjusted { get; set; }

        /// <summary>
        /// Segmento
        /// </summary>		
        public string Segment { get; set; }

        /// <summary>
        /// Percentual de participação
        /// </summary>		
        public decimal ParticipationPercent { get; set; }

        /// <summary>
        /// Por participação
        /// </summary>		
        public int ByParticipation { get; set; }

        /// <summary>
        /// Número da linha do contrato de referência
        /// </summary>		
        public int ContractLineRefId { get; set; }

        /// <summary>
        /// Número da linha da Medição/Exclusão
        /// </summary>		
        public int DocumentLineSheetId { get; set; }

        /// <summary>
        /// Data base para geração da medição
        /// </summary>		
        public DateTime DateBillingBase { get; set; }

        /// <summary>
        /// Divergência
        /// </summary>		
        public int DisagreedStatusId { get; set; }

        /// <summary>
        /// Tipo de processamento da linha
        /// </summary>		
        public int LineProcessType { get; set; }

        /// <summary>
        /// Tipo do Valor de Reajuste
        /// </summary>		
        public int ReadjustmentValueType { get; set; }

        /// <summary>
        /// Usa Lista de Itens
        /// </summary>		
        public int UseListItems { get; set; }

        /// <summary>
        /// Dia da data de vencimento base
        /// </summary>		
        public int DueDateBaseDay { get; set; }

        /// <summary>
        /// Dia da data base da medição
        /// </summary>		
        public int DateBillingBaseDay { get; set; }

        /// <summary>
        /// Id do tipo de cálculo do contrato
        /// </summary>		
        public int CalculationTypeId { get; set; }

        /// <summary>
        /// Data de referência
        /// </summary>		
        public DateTime ReferenceDate { get; set; }

        /// <summary>
        /// Saldo Garantido
        /// </summary>		
        public int Guaranteed { get; set; }

        /// <summary>
        /// Sequencial do saldo garantido
        /// </summary>		
        public int GuaranteedSeq { get; set; }

        /// <summary>
        /// Cobra valor negativo de garantia
        /// </summary>		
        public int ChargeNegativeBalance { get; set; }

        /// <summary>
        /// Pró-rata
        /// </summary>		
        public int Prorated { get; set; }

        /// <summary>
        /// Base do valor pró-rata
        /// </summary>		
        public decimal ProratedBaseValue { get; set; }

        /// <summary>
        /// Tipo de Faixa
        /// </summary>		
        public int SaleRepRangeType { get; set; }

        /// <summary>
        /// Valor Base de auferição
        /// </summary>		
        public int SaleReportValueSource { get; set; }

        /// <summary>
        /// Valor Base
        /// </summary>		
        public decimal SaleReportValueBase { get; set; }

        /// <summary>
        /// Número de parcelas
        /// </summary>		
        public int NInstallments { get; set; }

        /// <summary>
        /// Id divergencia do contrato
        /// </summary>		
        public int DisagreementContractId { get; set; }

        /// <summary>
        /// Saldo bruto da divergência
        /// </summary>		
        public decimal BalanceDisCont { get; set; }

        /// <summary>
        /// Saldo de divergência de quantidade
        /// </summary>		
        public decimal BalanceDisContQuantity { get; set; }

        /// <summary>
        /// Saldo de divergencia total
        /// </summary>		
        public decimal BalanceDisContTotal { get; set; }

        /// <summary>
        /// Divergencia em
        /// </summary>		
        public int DisagreementById { get; set; }

        /// <summary>
        /// Id do Status
        /// </summary>		
        public int StatusId { get; set; }

        /// <summary>
        /// Id da linha do contrato
        /// </summary>		
        public int ContractLineId { get; set; }

        /// <summary>
        /// Valor antes da Correção
        /// </summary>		
        public decimal ValueBeforeCorrection { get; set; }

        /// <summary>
        /// Quantidade antes da Correção
        /// </summary>		
        public decimal QtdBeforeCorrection { get; set; }

        /// <summary>
        /// Corrigido
        /// </summary>		
        public int Corrected { get; set; }

        /// <summary>
        /// Origem do Preço do Produto
        /// </summary>		
        public int ProductPriceSource { get; set; }

        /// <summary>
        /// Tipo de Salto Minimo Garantido
        /// </summary>		
        public int GuaranteedMinimumType { get; set; }

        /// <summary>
        /// Typed view of CalculationTypeId. The cast does not check the range.
        /// </summary>
        public CalculationTypeEnum CalculationTypeEnum
        {
            get => (CalculationTypeEnum)CalculationTypeId;
            set => CalculationTypeId = (int) value;
        }

        /// <summary>
        /// The line holds a single BillingType int, unlike the list used on the contract view
        /// model.
        /// </summary>
        public BillingTypeEnum BillingTypeEnum
        {
            get => (BillingTypeEnum)BillingType;
            set => BillingType = (int)value;
        }

        /// <summary>
        /// Nested lines of the same type, so the structure can be walked as a tree.
        /// </summary>
        public List<DisagreementContractLine> Lines { get; set; }

        /// <summary>
        /// Instalments of this line, each holding its original value and its cancelled value.
        /// </summary>
        public List<DisagreementContractLineInstallment> Installments { get; set; }
    }
}
