namespace ContractOne.Integration.Sbo.Documents;

/// <summary>
/// The actions the Service Layer runs on a document, named in the path as {entity}({docEntry})/{action}.
/// </summary>
public enum ServiceLayerActionsEnum
{
    Close,
    Cancel
}
