/*
 * Contract line item data plus a validation that reports problems as a collected list instead of
 * throwing. Validate merges the results of the unit-of-measure check and the price check, so the
 * caller sees every failure at once.
 */
using ContractOne.Domain;
using ContractOne.Domain.Exeptions;
using System;

namespace ContractOne.Domain.Services.Measurements;
using Exceptions = ContractOne.Domain.Exeptions.Exceptions;

public class ContractLineItem
{
    public int Id { get; set; }

    public int ContractLineId { get; set; }

    public int Sequence { get; set; }

    public string Description { get; set; }

    public string MeasureUnitId { get; set; }

    public decimal PriceUnit { get; set; }

    public int DaysForDelivery { get; set; }

    public string ItemCode { get; set; }

    public string ItemName { get; set; }

    public decimal Quantity { get; set; }

    public decimal Total { get; set; }

    public int UseInMeasurement { get; set; }

    public string PrjCode { get; set; }

    public string OcrCode { get; set; }

    public string OcrCodeName { get; set; }
    
    public string OcrCode2 { get; set; }
    
    public string OcrCode3 { get; set; }
    
    public string OcrCode4 { get; set; }
    
    public string OcrCode5 { get; set; }

    public Exceptions Validate()
    {
        Exceptions exceptions = new Exceptions();
        // An item with an empty unit and a price of -5 yields two entries, while an item passing
        // both checks adds nothing.
        exceptions.JoinExceptions(ValidateMeasureUnit());
        exceptions.JoinExceptions(ValidPriceUnit());

        return exceptions;
    }

    private Exceptions ValidateMeasureUnit()
    {
        Exceptions exceptions = new Exceptions();

        // Null and empty unit ids both fail.
        if (string.IsNullOrEmpty(MeasureUnitId))
        {
            exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.ItemListMeasureUnitNotFound)));
        }

        return exceptions;
    }

    private Exceptions ValidPriceUnit()
    {
        Exceptions exceptions = new Exceptions();
        decimal zero = decimal.Zero;

        // Zero counts as a missing price, while a negative price is reported as invalid, so a
        // price can trigger at most one of the two messages.
        if (zero.Equals(PriceUnit))
        {
            exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.ItemListPriceUnitNotFound)));
        }

        if (PriceUnit < decimal.Zero)
        {
            exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.ItemListPriceUnitInvalid)));
        }

        return exceptions;
    }
}
