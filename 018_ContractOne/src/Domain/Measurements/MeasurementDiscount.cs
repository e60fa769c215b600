/*
 * Describes one discount applied to a measurement and computes its amount. GetDiscValue reads
 * TypeEnum, a view over TypeId, to choose between a percentage of DocTotal and a fixed amount,
 * stores the result in DiscTotal and returns it. Validate checks the required fields from first to
 * last and throws on the first failure.
 */
using ContractOne.Domain.Enums;
using System.Text.Json.Serialization;

namespace ContractOne.Domain.Measurements;

public class MeasurementDiscount
{
    public int Id { get; set; }
    public int MeasurementId { get; set; }
    public int ContractDiscountId { get; set; }
    public int DiscountGroupId { get; set; }
    public string? Description { get; set; }
    public int TypeId { get; set; }
    public int InstallmentId { get; set; }
    public DateTime? DueDate { get; set; }
    public decimal DiscValue { get; set; }
    public decimal DocTotal { get; set; }
    public decimal DiscTotal { get; set; }
    public int NotDeduce { get; set; }
    public decimal DiscBalance { get; set; }
    public int Manual { get; set; }
    public string? TypeDescription { get; set; }
    public string? DiscountGroupDescription{get;set;}

    /// <summary>
    /// The cast to and from TypeId has no range check, so any integer round-trips, and the JSON
    /// output carries this property beside TypeId.
    /// </summary>
    [JsonPropertyName("TypeEnum")]
    public TypeValueEnum TypeEnum
    {
        get => (TypeValueEnum)TypeId;
        set => TypeId = (int)value;
    }

    /// <summary>
    /// Only zero is rejected for MeasurementId and TypeId, while DiscValue and DiscountGroupId must
    /// be above zero.
    /// </summary>
    public void Validate()
    {
        if (MeasurementId == 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.invalidMeasurementIdToDesc));
        }

        if (TypeId == 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.InvalidTypeIdToDesc));
        }

        if (string.IsNullOrEmpty(Description))
        {
            throw new Exception(MessageService.Message(MessageSystem.invalidDescriptionToDesc));
        }

        if (DiscValue <= 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.invalidDiscValue));
        }

        if (DiscountGroupId <= 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.InvalidDiscountGroup));
        }
    }

    public decimal GetDiscValue()
    {
        switch (TypeEnum)
        {
            case TypeValueEnum.Percentage:
                // Example: DocTotal 2000 and DiscValue 5 give 2000 * 5 / 100 = 100.
                DiscTotal = DocTotal * DiscValue / 100;
                break;
            case TypeValueEnum.Value:
                DiscTotal = DiscValue;
                break;
        }

        // For any other type, DiscTotal keeps its previous value and is returned unchanged.
        return DiscTotal;
    }

    /// <summary>
    /// Any positive NotDeduce counts as set; zero or a negative value returns false.
    /// </summary>
    public bool IsNotDeduce()
    {
        return NotDeduce > 0;
    }
}
