namespace ContractOne.Domain.Security.Settings
{
    /// <summary>
    /// The settings record as the approval services hold it (see Setting).
    /// </summary>
    public interface ISetting
    {
    }
}
