/*
 * Holds one line item of a contract additive as a plain data object, tied to a contract line and
 * ordered by Sequence. Most text fields are nullable, and the five OcrCode fields each pair a code
 * with its display name.
 */
namespace ContractOne.Domain.Contracts.ContractAdditives;

public class ContractAdditiveLineItem
{
    public ContractAdditiveLineItem()
    {
    }

    public int Id { get; set; }
    public int ContractLineId { get; set; }
    public int Sequence { get; set; }
    public string? Description { get; set; }
    public string? MeasureUnitId { get; set; }
    public decimal PriceUnit { get; set; }
    public int DaysForDelivery { get; set; }
    public string? ItemCode { get; set; }
    public string? ItemName { get; set; }
    public int UseInMeasurement { get; set; }
    public string? PrjCode { get; set; }
    public string? OcrCode { get; set; }
    public string? OcrCodeName { get; set; }
    public string? OcrCode2 { get; set; }
    public string? OcrCode2Name { get; set; }
    public string? OcrCode3 { get; set; }
    public string? OcrCode3Name { get; set; }
    public string? OcrCode4 { get; set; }
    public string? OcrCode4Name { get; set; }
    public string? OcrCode5 { get; set; }
    public string? OcrCode5Name { get; set; }
}
