/*
 * Maps a contract discount row and holds its validation and amount rules. TypeValueId, read
 * through TypeValueEnum, makes the discount either a percentage of DocTotal or a fixed value, and
 * only fixed-value discounts may be tied to an installment. GetDiscTotal and RefreshDiscBalance
 * recompute and store their fields, so callers must run them again after DiscValue, DocTotal, the
 * type or InstallmentId changes.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using LinqToDB.Mapping;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Contracts.ContractDiscounts;

[Table(Name = "IV_C1_ContractDiscount")]
public class ContractDiscount
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [Column]
    public int ContractId { get; set; }
    [Column]
    public int DiscountGroupId { get; set; }
    [Column]
    public string Description { get; set; }
    [Column]
    public int TypeValueId { get; set; }
    [Column]
    public decimal DiscValue { get; set; }
    [Column]
    public decimal DiscTotal { get; set; }
    [Column]
    public bool NotDeduce { get; set; }
    [Column]
    public decimal DocTotal { get; set; }
    [Column]
    public decimal DiscBalance { get; set; }
    [Column]
    public int InstallmentId { get; set; }
    [Column]
    public DateTime? DueDate { get; set; }
    [Column]
    public bool Manual { get; set; }
    
    [NotColumn]
    public TypeValueEnum TypeValueEnum
    {
        get => (TypeValueEnum)TypeValueId;
        set => TypeValueId = value.To<int>();
    }


    /// <summary>
    /// Throws on the first rule broken, in this order: ContractId is 0, the description is empty,
    /// the type is None, an installment has no due date, an installment is set on a non-value type,
    /// then the value checks. Some rules throw ArgumentException and others a plain Exception.
    /// </summary>
    public void Validate()
    {
        if (ContractId == 0) throw new ArgumentException(i18n("Não definido id do contrato."));
        if (string.IsNullOrEmpty(Description)) throw new ArgumentException(i18n("Não definido descrição do desconto."));
        if (IsTypeNone()) throw new ArgumentException(i18n("Não definido tipo do valor do desconto."));
        // Only discounts tied to an installment need a due date; a null DueDate or
        // DateTime.MinValue fails this check.
        if ((DueDate == null || DueDate == DateTime.MinValue) && InstallmentId != 0) throw new Exception(i18n("Data de vencimento é obrigatório por se tratar de uma parcela de desconto."));
        if (!IsTypeValue() && InstallmentId != 0) throw new Exception(i18n("Este tipo de desconto não permite informar parcelas."));
        CheckDiscValue();
    }

    public void CheckDiscValue()
    {
        DiscValue.ThowExceptionIfLessOrEqualZero("Valor menor ou igual a zero não permitido.");
        
        if (IsTypePercentage()) DiscValue.ThowExceptionIfNotPercentValue("O valor não é um parcentual válido.");
        // A fixed discount larger than the document total is refused; a percentage is checked
        // instead by the line above.
        if (IsTypeValue() && DiscValue > DocTotal) throw new Exception(i18n("Total do desconto não pode ser maior que o total do contrato"));
    }

    public void CheckIfDiscountGroupIsEmpty()
    {
        if (!(DiscountGroupId > 0)) throw new ArgumentException(i18n("O grupo do desconto é obrigatório"));
    }
    
    public decimal GetDiscTotal()
    {
        switch(TypeValueEnum)
        {
            case TypeValueEnum.Percentage:
                // Example: DocTotal 2000 and DiscValue 15 give 300. Type None matches no case, so
                // the stored DiscTotal is returned unchanged.
                DiscTotal = (DocTotal * DiscValue) / 100;
                break;
            case TypeValueEnum.Value:
                DiscTotal = DiscValue;
                break;
        }
        return DiscTotal;
    }

    public void RefreshDiscBalance()
    {
        // InstallmentId acts as a multiplier, with 0 treated as 1: DiscValue 50 with InstallmentId
        // 3 gives 150, and with 0 gives 50.
        DiscBalance = DiscValue * (InstallmentId == 0 ? 1 : InstallmentId);
    }

    public bool HasDiscountBalance() => DiscBalance > 0;
    public bool IsTypeNone() => TypeValueEnum == TypeValueEnum.None;
    public bool IsTypePercentage() => TypeValueEnum == TypeValueEnum.Percentage;
    public bool IsTypeValue() => TypeValueEnum == TypeValueEnum.Value;
}
