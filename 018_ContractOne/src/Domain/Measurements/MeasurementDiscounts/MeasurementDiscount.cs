/*
 * Maps one discount line of a measurement to IV_C1_MeasurementDiscount, with TypeId exposed as
 * TypeValueEnum through an unmapped wrapper. Validate runs fixed checks in order and throws on the
 * first failure. GetDiscValue and GetDiscTotal compute DiscTotal from DocTotal and DiscValue,
 * store it on the object and return it. RefreshTotal uses GetDiscTotal to update DiscTotal in
 * place.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.Domain.Contracts;
using System.ComponentModel;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Measurements.MeasurementDiscounts;

[Table(Name = "IV_C1_MeasurementDiscount")]
public class MeasurementDiscount
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [Column] public int MeasurementId { get; set; }
    [Column] public int ContractDiscountId { get; set; }
    [Column] public int DiscountGroupId { get; set; }
    [Column] public string Description { get; set; }
    [Column] public int TypeId { get; set; }

    [NotColumn]
    public TypeValueEnum TypeEnum
    {
        get => (TypeValueEnum)TypeId;
        set => TypeId = (int)value;
    }

    [Column] public int InstallmentId { get; set; }
    [Column] public DateTime? DueDate { get; set; }
    [Column] public bool Manual { get; set; }
    [Column] public decimal DiscValue { get; set; }
    [Column] public decimal DocTotal { get; set; }
    [Column] public decimal DiscTotal { get; set; }
    [Column] public bool NotDeduce { get; set; }
    [Column] public decimal DiscBalance { get; set; }

    public void Validate() {
        if (MeasurementId == 0) throw new Exception("O desconto da medição deve conter o código da medição.".i18n());
        if (IsTypeNone()) throw new Exception("O desconto da medição deve ter um tipo de medição.".i18n());
        if (Verify.IsNullOrEmpty(Description)) throw new Exception("Não definido descrição do desconto.".i18n());
        if (Verify.IsNullOrZero(DiscValue)) throw new Exception("O valor do desconto não pode ser Zero.".i18n());
        CheckIfDiscountGroupIsEmpty();
        CheckDiscountType(TypeEnum);
        CheckIfDiscValueLessThanMeasurementValue(DiscValue);
    }

    public void CheckIfDiscountGroupIsEmpty() {
        if (DiscountGroupId <= 0) throw new ArgumentException("O grupo do desconto é obrigatório".i18n());
    }
    /// <summary>
    /// The second test throws for every type other than Value, so after both tests only Value
    /// passes. The first test only decides which message is thrown when ContractDiscountId is 0.
    /// </summary>
    public void CheckDiscountType(TypeValueEnum type) {
        if (ContractDiscountId == 0 && type != TypeValueEnum.Value)
            throw new Exception("Desconto desvinculado ao contrato só pode ser do tipo Valor.".i18n());
        if(type != TypeValueEnum.Value)
            throw new ArgumentException("Este tipo de desconto não permite informar o valor.".i18n());
    }

    /// <summary>
    /// An equal amount passes: with DocTotal 100, a DiscValue of 100 is accepted and 100.01 throws.
    /// DiscValue is compared directly whatever the discount type is.
    /// </summary>
    public void CheckIfDiscValueLessThanMeasurementValue(decimal discValue) {
        if (discValue > DocTotal) throw new Exception("O valor dos descontos é maior que o saldo da medição".i18n());
    }

    /// <summary>
    /// Worked example for Percentage: DocTotal 250 and DiscValue 10 give 250 * 10 / 100 = 25. Any
    /// other type, including None, leaves DiscTotal as it was and returns it.
    /// </summary>
    public decimal GetDiscValue() {
        switch (TypeEnum)
        {
            case TypeValueEnum.Percentage:
                DiscTotal = DocTotal * DiscValue / 100;
                break;          
            case TypeValueEnum.Value:
                DiscTotal = DiscValue;
                break;
        }
        return DiscTotal;
    }

    /// <summary>
    /// Gives the same result and side effect as GetDiscValue.
    /// </summary>
    public decimal GetDiscTotal(decimal value) {
        switch (TypeEnum)
        {
            case TypeValueEnum.Percentage:
                DiscTotal = DocTotal * DiscValue / 100;
                break;          
            case TypeValueEnum.Value:
                DiscTotal = DiscValue;
                break;
        }
        return DiscTotal;
    }

    public void RefreshTotal() {
        // The assignment repeats the value GetDiscTotal has already stored, so for types other
        // than Percentage and Value, DiscTotal keeps its earlier value.
        DiscTotal = GetDiscTotal(DiscTotal);
    }
    public bool IsTypeNone() => TypeEnum == TypeValueEnum.None;
}
