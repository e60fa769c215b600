namespace Obberel.DI.B1.BusinessPartners
{
    /// <summary>
    /// The kind of a business partner, stored as C (customer), S (supplier) or L (lead). Callers
    /// name the kinds in several ways; the synonyms share the value of the kind they name.
    /// </summary>
    public enum eCardType
    {
        Customer = 0,
        Supplier = 1,
        Lid = 2,
        All = 3,
        Account = All,
        C = Customer,
        C_Customer = Customer,
        Client = Customer,
        Cliente = Customer,
        Partners = All,
        Vendor = Supplier,
        cAll = All,
        cBusinessPartner = All,
        cCustomer = Customer,
        cCustomerAndSupplier = All,
        cLid = Lid,
        cSales = Customer,
        cSupplier = Supplier,
        ct_Customer = Customer,
    }

    public static class CardTypeClass
    {
        /// <summary>
        /// The stored letter of the kind; empty for all kinds.
        /// </summary>
        public static string ToStringEnum(this eCardType cardType)
        {
            switch (cardType)
            {
                case eCardType.Customer: return "C";
                case eCardType.Supplier: return "S";
                case eCardType.Lid: return "L";
                default: return string.Empty;
            }
        }
    }

    /// <summary>
    /// The kind of a business partner address, stored as B (bill to) or S (ship to).
    /// </summary>
    public enum eAdresType
    {
        BillTo = 0,
        ShipTo = 1,
        All = 2,
        AddressBillTo = BillTo,
    }

    public static class AdresTypeClass
    {
        public static string ToString(eAdresType adresType)
        {
            switch (adresType)
            {
                case eAdresType.BillTo: return "B";
                case eAdresType.ShipTo: return "S";
                default: return string.Empty;
            }
        }
    }
}
