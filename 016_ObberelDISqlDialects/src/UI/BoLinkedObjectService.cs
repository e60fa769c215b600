namespace Obberel.DI.Services
{
    /// <summary>
    /// The kind of record a linked label opens in the client (StaticText.LinkType): the value is the
    /// object type code the company database stores for it, as in Obberel.UI.BoLinkedObject.
    /// </summary>
    public enum BoLinkedObject
    {
        lf_BusinessPartner = 2,
    }
}
