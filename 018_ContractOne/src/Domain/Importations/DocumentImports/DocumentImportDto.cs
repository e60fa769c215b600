namespace ContractOne.Domain.Importations.DocumentImports;

/// <summary>
/// Listing shape of an import, trimmed to identifiers, status and the failure reasons.
/// </summary>
public class DocumentImportDto
{
    public DocumentImportDto()
    {
        // Reasons starts empty, so an import with no failures serialises an empty list rather than
        // null.
        Reasons = new List<DocumentImportReasonDto>();
    }

    /// <summary>
    ///     referente ao id da importacao
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    ///     id originado dos documentos de origem (Final)
    /// </summary>
    public int DestDocId { get; set; }

    /// <summary>
    ///     Id empresa do layout de importação do documento de destino
    /// </summary>
    public int CompanyId { get; set; }

    /// <summary>
    ///     Id da entidade comercial do layout de importação do documento de destino
    /// </summary>
    public string CardCode { get; set; }

    /// <summary>
    ///     Nome da entidade comercial do layout de importação do documento de destino
    /// </summary>
    public string CardName { get; set; }

    /// <summary>
    ///     numero alternativo do documento de destino
    /// </summary>
    public string AlternateNumber { get; set; }

    /// <summary>
    ///     Tipo de importação do registro SqlServer.
    /// </summary>
    public IntegrationSourceEnum IntegrationSource { get; set; }

    /// <summary>
    ///     status da importação do registro no Served
    /// </summary>
    public ImportStatusEnum StatusImport { get; set; }

    /// <summary>
    /// Unlike the entity, the DTO holds enums directly, so mapping must convert the int columns.
    /// </summary>
    public DocRefTypeEnum DocRefType { get; set; }

    public List<DocumentImportReasonDto> Reasons { get; set; }
}
