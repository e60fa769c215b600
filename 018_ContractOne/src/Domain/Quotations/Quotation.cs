/*
 * Holds a quotation's header, lines and suppliers. Status reads and writes the stored StatusId as
 * a QuotationStatusEnum, so the two views of the status always agree.
 */
namespace ContractOne.Domain.Quotations;

using System;
using System.Collections.Generic;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Users;

public class Quotation
{
    public int Id { get; set; }

    public int StatusId { get; set; }

    /// <summary>
    /// Lines and Suppliers are public fields with no initializer, so they stay null until a caller
    /// assigns a list.
    /// </summary>
    public List<QuotationLine> Lines;

    public List<QuotationSupplier> Suppliers;


    public DateTime DateCreate { get; set; }

    public string UserName { get; set; }

    public DateTime DateLimit { get; set; }

    public string Comments { get; set; }

    public int TypeDocumentId { get; set; }

    public QuotationStatusEnum Status
    {
        get
        {
            return (QuotationStatusEnum)StatusId;
        }
        set
        {
            StatusId = (int)value;
        }
    }

    public void Validate()
    {
    }
}
