/*
 * Holds one row that combines a business partner's name fields, fiscal IDs, currency, address
 * parts, and county name and state. Twelve private TableAdapterFields back twelve string
 * properties, which read through GetString and write to Value. Two computed flags classify the
 * partner by which tax ID columns contain text. No constructor here passes a table name, and
 * Create is empty.
 */
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Counties;
using System.Data;

namespace ContractOne.DI.Sbo.BusinessPartners
{
    /// <summary>
    /// A read model that joins partner master fields with fiscal ID and county columns. The field
    /// names and descriptions are taken from the Obberel B1 definitions, so the columns follow
    /// those tables.
    /// </summary>
    public class BusenessPartner : TableAdapter
    {
        /// <summary>
        /// These names are copied from the BusinessPartner, BusinessPartnerFiscalID and County
        /// definitions when the type initializes, so a change in those definitions flows through to
        /// here. Name and State come from County, not from the partner table.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string CardCode = BusinessPartner.FieldsName.CardCode;
            public static readonly string CardName = BusinessPartner.FieldsName.CardName;
            public static readonly string CardFName = BusinessPartner.FieldsName.CardFName;
            public static readonly string TaxId0 = BusinessPartnerFiscalID.FieldsName.TaxId0;
            public static readonly string TaxId4 = BusinessPartnerFiscalID.FieldsName.TaxId4;  
            public static readonly string TaxId5 = BusinessPartnerFiscalID.FieldsName.TaxId5;
            public static readonly string Currency = BusinessPartner.FieldsName.Currency;
            public static readonly string City = BusinessPartner.FieldsName.City;
            public static readonly string Block = BusinessPartner.FieldsName.Block;
            public static readonly string Address = BusinessPartner.FieldsName.Address;
            public static readonly string Name = County.FieldsName.Name;
            public static readonly string State = County.FieldsName.State;
        }

        /// <summary>
        /// Labels come from the Description members of the same three sources, which keeps each one
        /// aligned with its column name above.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string CardCode = BusinessPartner.Description.CardCode;
            public static readonly string CardName = BusinessPartner.Description.CardName;
            public static readonly string CardFName = BusinessPartner.Description.CardFName;
            public static readonly string TaxId0 = BusinessPartnerFiscalID.Description.TaxId0;
            public static readonly string TaxId4 = BusinessPartnerFiscalID.Description.TaxId4;  
            public static readonly string TaxId5 = BusinessPartnerFiscalID.Description.TaxId5;
            public static readonly string Currency = BusinessPartner.Description.Currency;
            public static readonly string City = BusinessPartner.Description.City;
            public static readonly string Block = BusinessPartner.Description.Block;
            public static readonly string Address = BusinessPartner.Description.Address;
            public static readonly string Name = County.Description.Name;
            public static readonly string State = County.Description.State;
        }

        private readonly TableAdapterField m_CardCode = new(FieldsName.CardCode, FieldsDescription.CardCode, 15);
        private readonly TableAdapterField m_CardName = new(FieldsName.CardName, FieldsDescription.CardName, 100);
        private readonly TableAdapterField m_CardFName = new(FieldsName.CardFName, FieldsDescription.CardFName, 100);        
        /// <summary>
        /// The tax ID fields share the third argument 100 with most other fields. Only Currency
        /// (10) and State (3) use different values.
        /// </summary>
        private readonly TableAdapterField m_TaxId0 = new(FieldsName.TaxId0, FieldsDescription.TaxId0, 100);
        private readonly TableAdapterField m_TaxId4 = new(FieldsName.TaxId4, FieldsDescription.TaxId4, 100);
        private readonly TableAdapterField m_TaxId5 = new(FieldsName.TaxId5, FieldsDescription.TaxId5, 100);        
        private readonly TableAdapterField m_Currency = new(FieldsName.Currency, FieldsDescription.Currency, 10);
        private readonly TableAdapterField m_City = new(FieldsName.City, FieldsDescription.City, 100);
        private readonly TableAdapterField m_Block = new(FieldsName.Block, FieldsDescription.Block, 100);
        private readonly TableAdapterField m_Address = new(FieldsName.Address, FieldsDescription.Address, 100);
        private readonly TableAdapterField m_Name = new(FieldsName.Name, FieldsDescription.Name, 100);
        private readonly TableAdapterField m_State = new(FieldsName.State, FieldsDescription.State, 3);

        public override void Create()
        { }

        public string CardCode
        {
            get => m_CardCode.GetString();
            set => m_CardCode.Value = value;
        }

        public string CardName
        {
            get => m_CardName.GetString();
            set => m_CardName.Value = value;
        }

        public string CardFName
        {
            get => m_CardFName.GetString();
            set => m_CardFName.Value = value;
        }        
        /// <summary>
        /// TaxId0 has no derived flag. Only TaxId4 and TaxId5 feed the checks at the end of the
        /// class.
        /// </summary>
        public string TaxId0
        {
            get => m_TaxId0.GetString();
            set => m_TaxId0.Value = value;
        }        
        public string TaxId4
        {
            get => m_TaxId4.GetString();
            set => m_TaxId4.Value = value;
        }        
        public string TaxId5
        {
            get => m_TaxId5.GetString();
            set => m_TaxId5.Value = value;
        }

        public string Currency
        {
            get => m_Currency.GetString();
            set => m_Currency.Value = value;
        }

        public string City
        {
            get => m_City.GetString();
            set => m_City.Value = value;
        }

        public string Block
        {
            get => m_Block.GetString();
            set => m_Block.Value = value;
        }

        public string Address
        {
            get => m_Address.GetString();
            set => m_Address.Value = value;
        }

        /// <summary>
        /// Name holds the county name, not the partner's name, which is in CardName.
        /// </summary>
        public string Name
        {
            get => m_Name.GetString();
            set => m_Name.Value = value;
        }

        public string State
        {
            get => m_State.GetString();
            set => m_State.Value = value;
        }

        /// <summary>
        /// True when TaxId4 contains any non-whitespace text. A null anywhere in the
        /// null-conditional chain gives false. "   " trims to an empty string and also gives false,
        /// while "123" gives true.
        /// </summary>
        public bool IsPhysicalPerson
        {
            get => !string.IsNullOrEmpty(m_TaxId4?.GetString()?.Trim());
        }

        /// <summary>
        /// Applies the same test to TaxId5. Nothing ties the two flags together, so a row with both
        /// TaxId4 and TaxId5 filled reports true for both.
        /// </summary>
        public bool IsInternationalPerson
        {
            get => !string.IsNullOrEmpty(m_TaxId5?.GetString()?.Trim());
        }
    }
}
