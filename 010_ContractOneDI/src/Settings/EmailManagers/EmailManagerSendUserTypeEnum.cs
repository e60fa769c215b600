namespace ContractOne.DI.Settings.EmailManagers
{
    /// <summary>
    /// Kind of recipient an alert goes to.
    /// </summary>
    public enum EmailManagerSendUserTypeEnum
    {
        None = 0,
        User = 1,
        BusinessPartner = 2,
        BusinessPartnerContact = 3,
        // An ERP user who signs a document as its approver (sign providers).
        Approver = 4
    }
}
