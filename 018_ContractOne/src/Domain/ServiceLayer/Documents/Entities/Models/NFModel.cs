/*
 * Maps one fiscal document model read through the Service Layer; unlike Document, its Path
 * defaults to NFModels, so a new instance already names its entity.
 */
using System;
using System.Text.Json.Serialization;
using ContractOne.Domain.ServiceLayer.Paths.Entities;
using ContractOne.Domain.ServiceLayer.Paths.Enums;

namespace ContractOne.Domain.ServiceLayer.Documents.Entities.Models;

/// <summary>
/// A fiscal document model of the ERP (its NFModels entity).
/// </summary>
public class NFModel : MapPath
{
    [JsonIgnore]
    public override ServiceLayerPathEntities Path { get; set; } = ServiceLayerPathEntities.NFModels;

    /// <summary>
    /// AbsEntry is a string here, not an int as the document keys are.
    /// </summary>
    public string AbsEntry { get; set; }
    public string NfmName { get; set; }
    public string NfmDescrip { get; set; }
    public int? UserSign { get; set; }
    public int? UserSign2 { get; set; }
    public DateTime? UpdateDate { get; set; }
    public string NfmCode { get; set; }
    public string NfmTW { get; set; }
}
