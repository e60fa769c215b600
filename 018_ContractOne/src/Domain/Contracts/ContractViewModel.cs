using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Contracts;

/// <summary>
/// Classe publica
/// </summary>
public class ContractViewModel
{
    /// <summary>
    /// Id
    /// </summary>

    public int Id { get; set; }

    /// <summary>
    /// Razão social
    /// </summary>
    public string CardName { get; set; }

    /// <summary>
    /// Data de Emissão
    /// </summary>
    public DateTime? DateAdd { get; set; }

    /// <summary>
    /// Código do projeto
    /// </summary>
    public string ProjectId { get; set; }

    /// <summary>
    /// Aprovação de
    /// </summary>
    public int ApprovalBy { get; set; }

    ///<summary>
    ///Status
    ///</summary>
    public int ContractStatusId { get; set; }

    /// <summary>
    /// Classific.
    /// </summary>
    public int ClassificationId { get; set; }

    /// <summary>
    /// Classificação
    /// </summary>
    public string ClassificationName { get; set; }

    /// <summary>
    /// Data de inicio
    /// </summary>
    public DateTime? DateStart { get; set; }

    /// <summary>
    /// Data de termino
    /// </summary>
    public DateTime? DateEnd { get; set; }

    /// <summary>
    /// Valor Total
    /// </summary>
    public decimal? DocTotal { get; set; }

    /// <summary>
    /// Tipo de vínculo
    /// </summary>
    public List<int> BillingType { get; set; }

    ///<summary>
    ///Tipo
    ///</summary>
    public int CompanyId { get; set; }

    /// <summary>
    /// Moeda
    /// </summary>
    public string Currency { get; set; }

    /// <summary>
    /// Tipo de aditivo de serviços
    /// </summary>
    public int ContractTypeId { get; set; }

    /// <summary>
    /// Número alternativo
    /// </summary>
    public string AlternateNumber { get; set; }


    /// <summary>
    /// Nome no idioma do país
    /// </summary>
    public string CardFName { get; set; }

    /// <summary>
    /// Data de conclusão
    /// </summary>
    public DateTime? DateConclusion { get; set; }

    /// <summary>
    /// Total de medições
    /// </summary>
    public decimal? MeasurementTotal { get; set; }

    /// <summary>
    /// Saldo
    /// </summary>
    public decimal? Balance { get; set; }

    /// <summary>
    /// Total de Aditivos
    /// </summary>
    public decimal? AdditiveTotal { get; set; }


    /// <summary>
    /// Total de Impostos
    /// </summary>
    public decimal? TaxTotal { get; set; }


    /// <summary>
    /// Observações
    /// </summary>
    public string Comments { get; set; }


    /// <summary>
    /// Engenheiro responsável
    /// </summary>
    public int EngineerId { get; set; }

    /// <summary>
    /// Valor corrigido
    /// </summary>
    public decimal? CurrentValue { get; set; }


    /// <summary>
    /// Cód. Centro Corrente 1dc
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
    /// Stored as the raw ContractStatusId; the cast does not check the value, so an id with no
    /// matching member still reads back as that number.
    /// </summary>
    public ContractStatusEnum ContractStatusEnum
    {
        get { return (ContractStatusEnum) ContractStatusId; }
        set { this.ContractStatusId = (int) value; }
    }

    /// <summary>
    /// Maps ContractTypeId to the enum in both directions, with no range check on the stored id.
    /// </summary>
    public ContractTypeEnum ContractTypeEnum
    {
        get { return (ContractTypeEnum) ContractTypeId; }
        set { this.ContractTypeId = (int) value; }
    }

    /// <summary>
    /// Reading with BillingType null gives an empty list, not null. Each read builds a new list, so
    /// adding to the returned list does not change BillingType. Setting null stores null.
    /// </summary>
    public List<BillingTypeEnum> BillingTypeEnum
    {
        // The ?? fallback lets callers enumerate without a null check even when BillingType was
        // never set.
        get { return BillingType?.Select(x => (BillingTypeEnum) x).ToList() ?? new List<Contracts.ContractLines.BillingTypeEnum>(); }
        // Assigning a list copies it into new int values, so later edits to the assigned list are
        // not seen here.
        set { BillingType = value?.Select(x => (int) x).ToList(); }
    }
}
