namespace ContractOne.DI.Sbo
{
    /// <summary>
    /// How a business partner's instalments are released to billing: none set (the screen decides),
    /// one document per instalment, or grouped.
    /// </summary>
    public enum eReleaseInstallment
    {
        None = 0,
        Simple = 1,
        Group = 2
    }
}
