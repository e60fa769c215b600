/*
 * Six business-partner tables, OCRD, OCPR, CRD1, CRD2, CRD7 and CRD8, are mapped onto TableAdapter
 * subclasses that follow one pattern. Each class names its table and columns in nested structs of
 * static readonly strings and creates one TableAdapterField per column. It passes the company
 * database and the table name to the base and exposes typed properties that read through the field
 * getters and write by setting Value. Two classes add lookups on top of the base. The contact
 * adapter queries by partner code through a TableQuery, and the address adapter turns an
 * eAdresType into its stored letter before calling the base key lookup.
 */
using System;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.BusinessPartners
{
    /// <summary>
    /// A business partner of the company (OCRD). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class BusinessPartner : TableAdapter
    {
        /// <summary>
        /// This table name goes to the base constructor. FieldsName lists the column names, and
        /// Description repeats them as the per-column descriptions.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = "OCRD";
        }

        /// <summary>
        /// The fields below are built from these column names. The constants are static readonly
        /// strings rather than const, so they are read at run time, not copied into callers.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string GroupNum = "GroupNum";
            public static readonly string PymCode = "PymCode";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string CardFName = "CardFName";
            public static readonly string CardType = "CardType";
            public static readonly string GroupCode = "GroupCode";
            public static readonly string CmpPrivate = "CmpPrivate";
            public static readonly string Address = "Address";
            public static readonly string BillToDef = "BillToDef";
            public static readonly string ShipToDef = "ShipToDef";
            public static readonly string Block = "Block";
            public static readonly string City = "City";
            public static readonly string CntctPrsn = "CntctPrsn";
            public static readonly string Currency = "Currency";
            public static readonly string E_Mail = "E_Mail";
            public static readonly string ListNum = "ListNum";
            public static readonly string SlpCode = "SlpCode";
            public static readonly string State1 = "State1";
            public static readonly string validFor = "validFor";
            public static readonly string frozenFrom = "frozenFrom";
            public static readonly string frozenTo = "frozenTo";
        }

        public struct Description
        {
            public static readonly string GroupNum = "GroupNum";
            public static readonly string PymCode = "PymCode";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string CardFName = "CardFName";
            public static readonly string CardType = "CardType";
            public static readonly string GroupCode = "GroupCode";
            public static readonly string CmpPrivate = "CmpPrivate";
            public static readonly string Address = "Address";
            public static readonly string BillToDef = "BillToDef";
            public static readonly string ShipToDef = "ShipToDef";
            public static readonly string Block = "Block";
            public static readonly string City = "City";
            public static readonly string CntctPrsn = "CntctPrsn";
            public static readonly string Currency = "Currency";
            public static readonly string E_Mail = "E_Mail";
            public static readonly string ListNum = "ListNum";
            public static readonly string SlpCode = "SlpCode";
            public static readonly string State1 = "State1";
            public static readonly string validFor = "validFor";
            public static readonly string frozenFrom = "frozenFrom";
            public static readonly string frozenTo = "frozenTo";
        }

        /// <summary>
        /// CardCode, up to 15 characters, is the single key of OCRD. Every other partner table in
        /// this file declares its CardCode with the same width.
        /// </summary>
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, Description.CardCode, 15) { IsKey = true };
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, Description.CardName, 100);
        private readonly TableAdapterField m_CardFName = new TableAdapterField(FieldsName.CardFName, Description.CardFName, 100);
        /// <summary>
        /// CardType is kept as a one-character string. eCardType.ToStringEnum gives the letter to
        /// store: C, S or L, or an empty string for All and its synonyms such as Partners or
        /// cBusinessPartner.
        /// </summary>
        private readonly TableAdapterField m_CardType = new TableAdapterField(FieldsName.CardType, Description.CardType, 1);
        /// <summary>
        /// GroupCode, ListNum, SlpCode and GroupNum are Int32 columns read with GetInt32. Text
        /// columns are declared with a width instead of a DbType.
        /// </summary>
        private readonly TableAdapterField m_GroupCode = new TableAdapterField(FieldsName.GroupCode, Description.GroupCode, DbType.Int32);
        /// <summary>
        /// CmpPrivate is a one-character text column exposed as a raw string.
        /// </summary>
        private readonly TableAdapterField m_CmpPrivate = new TableAdapterField(FieldsName.CmpPrivate, Description.CmpPrivate, 1);
        private readonly TableAdapterField m_Address = new TableAdapterField(FieldsName.Address, Description.Address, 100);
        /// <summary>
        /// BillToDef and ShipToDef are 50 wide, the same width as the Address key column of CRD1.
        /// </summary>
        private readonly TableAdapterField m_BillToDef = new TableAdapterField(FieldsName.BillToDef, Description.BillToDef, 50);
        private readonly TableAdapterField m_ShipToDef = new TableAdapterField(FieldsName.ShipToDef, Description.ShipToDef, 50);
        private readonly TableAdapterField m_Block = new TableAdapterField(FieldsName.Block, Description.Block, 100);
        private readonly TableAdapterField m_City = new TableAdapterField(FieldsName.City, Description.City, 100);
        private readonly TableAdapterField m_CntctPrsn = new TableAdapterField(FieldsName.CntctPrsn, Description.CntctPrsn, 90);
        private readonly TableAdapterField m_Currency = new TableAdapterField(FieldsName.Currency, Description.Currency, 3);
        private readonly TableAdapterField m_E_Mail = new TableAdapterField(FieldsName.E_Mail, Description.E_Mail, 100);
        private readonly TableAdapterField m_ListNum = new TableAdapterField(FieldsName.ListNum, Description.ListNum, DbType.Int32);
        private readonly TableAdapterField m_SlpCode = new TableAdapterField(FieldsName.SlpCode, Description.SlpCode, DbType.Int32);
        /// <summary>
        /// State1 is 3 wide, the same as State in CRD1.
        /// </summary>
        private readonly TableAdapterField m_State1 = new TableAdapterField(FieldsName.State1, Description.State1, 3);
        /// <summary>
        /// validFor is a one-character flag held as a raw string. It is not converted to eYesNo the
        /// way the administration's TreePricOn is.
        /// </summary>
        private readonly TableAdapterField m_validFor = new TableAdapterField(FieldsName.validFor, Description.validFor, 1);
        /// <summary>
        /// frozenFrom and frozenTo are DateTime columns read through GetDateTime, so reading the
        /// properties always yields a DateTime value and never null.
        /// </summary>
        private readonly TableAdapterField m_frozenFrom = new TableAdapterField(FieldsName.frozenFrom, Description.frozenFrom, DbType.DateTime);
        private readonly TableAdapterField m_frozenTo = new TableAdapterField(FieldsName.frozenTo, Description.frozenTo, DbType.DateTime);
        /// <summary>
        /// PymCode has the same 15-character width as the PymCode key column in CRD2.
        /// </summary>
        private readonly TableAdapterField m_PymCode = new TableAdapterField(FieldsName.PymCode, Description.PymCode, 15);
        private readonly TableAdapterField m_GroupNum = new TableAdapterField(FieldsName.GroupNum, Description.GroupNum, DbType.Int32);

        /// <summary>
        /// Uses the company database of Connection.Instance at the moment the adapter is
        /// constructed.
        /// </summary>
        public BusinessPartner() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        /// <summary>
        /// Takes the company database as an argument instead of reading it from
        /// Connection.Instance.
        /// </summary>
        public BusinessPartner(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// The body is left empty, so calling Create on a partner adapter has no effect.
        /// </summary>
        public override void Create()
        {
        }

        /// <summary>
        /// Each property reads its field through the getter for the field's type and writes by
        /// assigning Value, with no conversion of its own.
        /// </summary>
        public string CardCode { get { return m_CardCode.GetString(); } set { m_CardCode.Value = value; } }
        public string CardName { get { return m_CardName.GetString(); } set { m_CardName.Value = value; } }
        public string CardFName { get { return m_CardFName.GetString(); } set { m_CardFName.Value = value; } }
        public string CardType { get { return m_CardType.GetString(); } set { m_CardType.Value = value; } }
        public int GroupCode { get { return m_GroupCode.GetInt32(); } set { m_GroupCode.Value = value; } }
        public string CmpPrivate { get { return m_CmpPrivate.GetString(); } set { m_CmpPrivate.Value = value; } }
        public string Address { get { return m_Address.GetString(); } set { m_Address.Value = value; } }
        public string BillToDef { get { return m_BillToDef.GetString(); } set { m_BillToDef.Value = value; } }
        public string ShipToDef { get { return m_ShipToDef.GetString(); } set { m_ShipToDef.Value = value; } }
        public string Block { get { return m_Block.GetString(); } set { m_Block.Value = value; } }
        public string City { get { return m_City.GetString(); } set { m_City.Value = value; } }
        public string CntctPrsn { get { return m_CntctPrsn.GetString(); } set { m_CntctPrsn.Value = value; } }
        public string Currency { get { return m_Currency.GetString(); } set { m_Currency.Value = value; } }
        public string E_Mail { get { return m_E_Mail.GetString(); } set { m_E_Mail.Value = value; } }
        public int ListNum { get { return m_ListNum.GetInt32(); } set { m_ListNum.Value = value; } }
        public int SlpCode { get { return m_SlpCode.GetInt32(); } set { m_SlpCode.Value = value; } }
        public string State1 { get { return m_State1.GetString(); } set { m_State1.Value = value; } }
        public string validFor { get { return m_validFor.GetString(); } set { m_validFor.Value = value; } }
        public DateTime frozenFrom { get { return m_frozenFrom.GetDateTime(); } set { m_frozenFrom.Value = value; } }
        public DateTime frozenTo { get { return m_frozenTo.GetDateTime(); } set { m_frozenTo.Value = value; } }
        public string PymCode { get { return m_PymCode.GetString(); } set { m_PymCode.Value = value; } }
        public int GroupNum { get { return m_GroupNum.GetInt32(); } set { m_GroupNum.Value = value; } }
    }

    /// <summary>
    /// A contact person of a business partner (OCPR). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class BusinessPartnerContact : TableAdapter
    {
        /// <summary>
        /// OCPR is the table name handed to the base. The nested structs follow the same layout as
        /// those of the partner adapter.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = "OCPR";
        }

        public struct FieldsName
        {
            public static readonly string CntctCode = "CntctCode";
            public static readonly string CardCode = "CardCode";
            public static readonly string Name = "Name";
            public static readonly string FirstName = "FirstName";
            public static readonly string LastName = "LastName";
            public static readonly string Title = "Title";
            public static readonly string Address = "Address";
            public static readonly string Tel1 = "Tel1";
            public static readonly string Tel2 = "Tel2";
            public static readonly string Cellolar = "Cellolar";
            public static readonly string E_MailL = "E_MailL";
            public static readonly string Active = "Active";
        }

        public struct Description
        {
            public static readonly string CntctCode = "CntctCode";
            public static readonly string CardCode = "CardCode";
            public static readonly string Name = "Name";
            public static readonly string FirstName = "FirstName";
            public static readonly string LastName = "LastName";
            public static readonly string Title = "Title";
            public static readonly string Address = "Address";
            public static readonly string Tel1 = "Tel1";
            public static readonly string Tel2 = "Tel2";
            public static readonly string Cellolar = "Cellolar";
            public static readonly string E_MailL = "E_MailL";
            public static readonly string Active = "Active";
        }

        /// <summary>
        /// CntctCode is the only key. CardCode here is a plain column that ties the contact to its
        /// partner, and GetByBusinessPartner filters on it.
        /// </summary>
        private readonly TableAdapterField m_CntctCode = new TableAdapterField(FieldsName.CntctCode, Description.CntctCode, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, Description.CardCode, 15);
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, Description.Name, 50);
        private readonly TableAdapterField m_FirstName = new TableAdapterField(FieldsName.FirstName, Description.FirstName, 50);
        private readonly TableAdapterField m_LastName = new TableAdapterField(FieldsName.LastName, Description.LastName, 50);
        private readonly TableAdapterField m_Title = new TableAdapterField(FieldsName.Title, Description.Title, 10);
        private readonly TableAdapterField m_Address = new TableAdapterField(FieldsName.Address, Description.Address, 100);
        private readonly TableAdapterField m_Tel1 = new TableAdapterField(FieldsName.Tel1, Description.Tel1, 20);
        private readonly TableAdapterField m_Tel2 = new TableAdapterField(FieldsName.Tel2, Description.Tel2, 20);
        /// <summary>
        /// Cellolar and E_MailL keep the column spellings as field and property names.
        /// </summary>
        private readonly TableAdapterField m_Cellolar = new TableAdapterField(FieldsName.Cellolar, Description.Cellolar, 50);
        private readonly TableAdapterField m_E_MailL = new TableAdapterField(FieldsName.E_MailL, Description.E_MailL, 100);
        /// <summary>
        /// Active is a one-character flag held as a raw string.
        /// </summary>
        private readonly TableAdapterField m_Active = new TableAdapterField(FieldsName.Active, Description.Active, 1);

        public BusinessPartnerContact() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        /// <summary>
        /// Takes the company database directly; the parameterless form reads it from
        /// Connection.Instance.
        /// </summary>
        public BusinessPartnerContact(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        public override void Create()
        {
        }

        /// <summary>
        /// The properties mirror the fields one to one, read through the typed getter and written
        /// through Value.
        /// </summary>
        public int CntctCode { get { return m_CntctCode.GetInt32(); } set { m_CntctCode.Value = value; } }
        public string CardCode { get { return m_CardCode.GetString(); } set { m_CardCode.Value = value; } }
        public string Name { get { return m_Name.GetString(); } set { m_Name.Value = value; } }
        public string FirstName { get { return m_FirstName.GetString(); } set { m_FirstName.Value = value; } }
        public string LastName { get { return m_LastName.GetString(); } set { m_LastName.Value = value; } }
        public string Title { get { return m_Title.GetString(); } set { m_Title.Value = value; } }
        public string Address { get { return m_Address.GetString(); } set { m_Address.Value = value; } }
        public string Tel1 { get { return m_Tel1.GetString(); } set { m_Tel1.Value = value; } }
        public string Tel2 { get { return m_Tel2.GetString(); } set { m_Tel2.Value = value; } }
        public string Cellolar { get { return m_Cellolar.GetString(); } set { m_Cellolar.Value = value; } }
        public string E_MailL { get { return m_E_MailL.GetString(); } set { m_E_MailL.Value = value; } }
        public string Active { get { return m_Active.GetString(); } set { m_Active.Value = value; } }

        /// <summary>The contact persons of one business partner, in code order.</summary>
        public List<BusinessPartnerContact> GetByBusinessPartner(string cardCode)
        {
            // Builds the query from this adapter itself, so the query is given this class's fields
            // and table.
            var query = new TableQuery(this);
            // The condition pairs the CardCode field with the code passed in, as given.
            query.Where.Add(new QueryParam(m_CardCode, cardCode));
            // The ordering is built from a QueryParam that carries only the CntctCode field and no
            // value.
            query.OrderBy.Add(new OrderBy(new QueryParam(m_CntctCode)));
            // The generic argument tells FillCollection to return BusinessPartnerContact items for
            // the rows the query yields.
            return FillCollection<BusinessPartnerContact>(query);
        }
    }

    /// <summary>
    /// An address of a business partner (CRD1). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class BusinessPartnerAddress : TableAdapter
    {
        /// <summary>
        /// CRD1 is the table name handed to the base. Its three-part key lets one partner have
        /// several addresses.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = "CRD1";
        }

        public struct FieldsName
        {
            public static readonly string CardCode = "CardCode";
            public static readonly string Address = "Address";
            public static readonly string AdresType = "AdresType";
            public static readonly string AddrType = "AddrType";
            public static readonly string Street = "Street";
            public static readonly string StreetNo = "StreetNo";
            public static readonly string Block = "Block";
            public static readonly string Building = "Building";
            public static readonly string City = "City";
            public static readonly string County = "County";
            public static readonly string State = "State";
            public static readonly string Country = "Country";
            public static readonly string ZipCode = "ZipCode";
        }

        public struct Description
        {
            public static readonly string CardCode = "CardCode";
            public static readonly string Address = "Address";
            public static readonly string AdresType = "AdresType";
            public static readonly string AddrType = "AddrType";
            public static readonly string Street = "Street";
            public static readonly string StreetNo = "StreetNo";
            public static readonly string Block = "Block";
            public static readonly string Building = "Building";
            public static readonly string City = "City";
            public static readonly string County = "County";
            public static readonly string State = "State";
            public static readonly string Country = "Country";
            public static readonly string ZipCode = "ZipCode";
        }

        /// <summary>
        /// The key spans CardCode, the address name Address and the one-letter AdresType. One
        /// partner can therefore have a bill-to and a ship-to address under the same name.
        /// </summary>
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, Description.CardCode, 15) { IsKey = true };
        private readonly TableAdapterField m_Address = new TableAdapterField(FieldsName.Address, Description.Address, 50) { IsKey = true };
        private readonly TableAdapterField m_AdresType = new TableAdapterField(FieldsName.AdresType, Description.AdresType, 1) { IsKey = true };
        /// <summary>
        /// AddrType is a separate 100-wide text column, not the one-letter AdresType of the key.
        /// CRD7, by contrast, uses the name AddrType for its one-letter key column.
        /// </summary>
        private readonly TableAdapterField m_AddrType = new TableAdapterField(FieldsName.AddrType, Description.AddrType, 100);
        private readonly TableAdapterField m_Street = new TableAdapterField(FieldsName.Street, Description.Street, 100);
        private readonly TableAdapterField m_StreetNo = new TableAdapterField(FieldsName.StreetNo, Description.StreetNo, 100);
        private readonly TableAdapterField m_Block = new TableAdapterField(FieldsName.Block, Description.Block, 100);
        private readonly TableAdapterField m_Building = new TableAdapterField(FieldsName.Building, Description.Building, 100);
        private readonly TableAdapterField m_City = new TableAdapterField(FieldsName.City, Description.City, 100);
        private readonly TableAdapterField m_County = new TableAdapterField(FieldsName.County, Description.County, 100);
        private readonly TableAdapterField m_State = new TableAdapterField(FieldsName.State, Description.State, 3);
        /// <summary>
        /// Country is 3 characters wide, the same as State above.
        /// </summary>
        private readonly TableAdapterField m_Country = new TableAdapterField(FieldsName.Country, Description.Country, 3);
        private readonly TableAdapterField m_ZipCode = new TableAdapterField(FieldsName.ZipCode, Description.ZipCode, 20);

        /// <summary>
        /// Reads the company database from Connection.Instance when the adapter is built.
        /// </summary>
        public BusinessPartnerAddress() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public BusinessPartnerAddress(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        public override void Create()
        {
        }

        /// <summary>
        /// AdresType is set and read as the stored letter. Only the eAdresType overload of GetByKey
        /// converts it, through AdresTypeClass.ToString: BillTo and AddressBillTo give B, ShipTo
        /// gives S, and All has no letter and is passed on as an empty string. For example, the
        /// arguments "C1", "Main", eAdresType.ShipTo reach the base as "C1", "Main", "S", in the
        /// order the three key fields are declared.
        /// </summary>
        public string CardCode { get { return m_CardCode.GetString(); } set { m_CardCode.Value = value; } }
        public string Address { get { return m_Address.GetString(); } set { m_Address.Value = value; } }
        public string AdresType { get { return m_AdresType.GetString(); } set { m_AdresType.Value = value; } }
        public string AddrType { get { return m_AddrType.GetString(); } set { m_AddrType.Value = value; } }
        public string Street { get { return m_Street.GetString(); } set { m_Street.Value = value; } }
        public string StreetNo { get { return m_StreetNo.GetString(); } set { m_StreetNo.Value = value; } }
        public string Block { get { return m_Block.GetString(); } set { m_Block.Value = value; } }
        public string Building { get { return m_Building.GetString(); } set { m_Building.Value = value; } }
        public string City { get { return m_City.GetString(); } set { m_City.Value = value; } }
        public string County { get { return m_County.GetString(); } set { m_County.Value = value; } }
        public string State { get { return m_State.GetString(); } set { m_State.Value = value; } }
        public string Country { get { return m_Country.GetString(); } set { m_Country.Value = value; } }
        public string ZipCode { get { return m_ZipCode.GetString(); } set { m_ZipCode.Value = value; } }

        /// <summary>Reads the partner's address of the name and kind, the kind as the table keeps it (B or S).</summary>
        public bool GetByKey(string cardCode, string address, eAdresType adresType) => GetByKey(cardCode, address, AdresTypeClass.ToString(adresType));
    }

    /// <summary>
    /// A payment method allowed for a business partner (CRD2). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class BussinessPartnerPaymentMethod : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// CRD2 is the table name handed to the base; the table links partners to the payment
            /// methods allowed for them.
            /// </summary>
            public static readonly string TableName = "CRD2";
        }

        public struct FieldsName
        {
            public static readonly string CardCode = "CardCode";
            public static readonly string PymCode = "PymCode";
        }

        public struct Description
        {
            public static readonly string CardCode = "CardCode";
            public static readonly string PymCode = "PymCode";
        }

        /// <summary>
        /// Both columns are keys, so the table holds one row per pair of partner and payment
        /// method, and a partner with two methods has two rows.
        /// </summary>
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, Description.CardCode, 15) { IsKey = true };
        private readonly TableAdapterField m_PymCode = new TableAdapterField(FieldsName.PymCode, Description.PymCode, 15) { IsKey = true };

        /// <summary>
        /// Chains to the explicit constructor with the company database of Connection.Instance.
        /// </summary>
        public BussinessPartnerPaymentMethod() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public BussinessPartnerPaymentMethod(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        public override void Create()
        {
        }

        public string CardCode { get { return m_CardCode.GetString(); } set { m_CardCode.Value = value; } }
        public string PymCode { get { return m_PymCode.GetString(); } set { m_PymCode.Value = value; } }
    }

    /// <summary>
    /// The tax ids of a business partner address (CRD7). The table is the company's own: it is read and written, never created.
    /// </summary>
    public partial class BusinessPartnerFiscalID : TableAdapter
    {
        /// <summary>
        /// CRD7 is the table name handed to the base; its rows carry the tax ids per partner
        /// address.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = "CRD7";
        }

        public struct FieldsName
        {
            public static readonly string CardCode = "CardCode";
            public static readonly string Address = "Address";
            public static readonly string AddrType = "AddrType";
            public static readonly string TaxId0 = "TaxId0";
            public static readonly string TaxId1 = "TaxId1";
            public static readonly string TaxId4 = "TaxId4";
            public static readonly string TaxId5 = "TaxId5";
        }

        public struct Description
        {
            public static readonly string CardCode = "CardCode";
            public static readonly string Address = "Address";
            public static readonly string AddrType = "AddrType";
            public static readonly string TaxId0 = "TaxId0";
            public static readonly string TaxId1 = "TaxId1";
            public static readonly string TaxId4 = "TaxId4";
            public static readonly string TaxId5 = "TaxId5";
        }

        /// <summary>
        /// The key is CardCode, Address and the one-letter AddrType, matching the three key columns
        /// of CRD1, where the letter column is called AdresType.
        /// </summary>
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, Description.CardCode, 15) { IsKey = true };
        private readonly TableAdapterField m_Address = new TableAdapterField(FieldsName.Address, Description.Address, 50) { IsKey = true };
        private readonly TableAdapterField m_AddrType = new TableAdapterField(FieldsName.AddrType, Description.AddrType, 1) { IsKey = true };
        /// <summary>
        /// Four tax id columns are mapped, TaxId0, TaxId1, TaxId4 and TaxId5, each 32 characters
        /// wide.
        /// </summary>
        private readonly TableAdapterField m_TaxId0 = new TableAdapterField(FieldsName.TaxId0, Description.TaxId0, 32);
        private readonly TableAdapterField m_TaxId1 = new TableAdapterField(FieldsName.TaxId1, Description.TaxId1, 32);
        private readonly TableAdapterField m_TaxId4 = new TableAdapterField(FieldsName.TaxId4, Description.TaxId4, 32);
        private readonly TableAdapterField m_TaxId5 = new TableAdapterField(FieldsName.TaxId5, Description.TaxId5, 32);

        public BusinessPartnerFiscalID() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        /// <summary>
        /// Takes the company database as an argument instead of reading it from
        /// Connection.Instance.
        /// </summary>
        public BusinessPartnerFiscalID(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        public override void Create()
        {
        }

        public string CardCode { get { return m_CardCode.GetString(); } set { m_CardCode.Value = value; } }
        public string Address { get { return m_Address.GetString(); } set { m_Address.Value = value; } }
        /// <summary>
        /// AddrType here is the one-character key column, read and written as a raw string.
        /// </summary>
        public string AddrType { get { return m_AddrType.GetString(); } set { m_AddrType.Value = value; } }
        public string TaxId0 { get { return m_TaxId0.GetString(); } set { m_TaxId0.Value = value; } }
        public string TaxId1 { get { return m_TaxId1.GetString(); } set { m_TaxId1.Value = value; } }
        public string TaxId4 { get { return m_TaxId4.GetString(); } set { m_TaxId4.Value = value; } }
        public string TaxId5 { get { return m_TaxId5.GetString(); } set { m_TaxId5.Value = value; } }
    }

    /// <summary>
    /// A branch a business partner is assigned to (CRD8). The table is the company's own: it is read and
    /// written, never created.
    /// </summary>
    public partial class BusinessPartnerBranchAssignmentItem : TableAdapter
    {
        /// <summary>
        /// CRD8 is the table name handed to the base; each row assigns a partner to one branch.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = "CRD8";
        }

        /// <summary>
        /// This class has no Description struct, so the fields below pass the FieldsName strings as
        /// both name and description.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string CardCode = "CardCode";
            public static readonly string BPLId = "BPLId";
            public static readonly string DisabledBP = "DisabledBP";
        }

        /// <summary>
        /// The key is the pair of CardCode and the Int32 BPLId, giving one row per partner and
        /// branch.
        /// </summary>
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsName.CardCode, 15) { IsKey = true };
        private readonly TableAdapterField m_BPLId = new TableAdapterField(FieldsName.BPLId, FieldsName.BPLId, DbType.Int32, isKey: true);
        /// <summary>
        /// DisabledBP is a one-character flag held as a raw string.
        /// </summary>
        private readonly TableAdapterField m_DisabledBP = new TableAdapterField(FieldsName.DisabledBP, FieldsName.DisabledBP, 1);

        /// <summary>
        /// Chains to the explicit constructor with the company database of Connection.Instance.
        /// </summary>
        public BusinessPartnerBranchAssignmentItem() : this(Connection.Instance.ConnectionParameter.CompanyDb)
        {
        }

        public BusinessPartnerBranchAssignmentItem(string companyDb) : base(companyDb, Definition.TableName)
        {
        }

        /// <summary>
        /// Left empty like the other adapters in this file, so Create has no effect here.
        /// </summary>
        public override void Create()
        {
        }

        public string CardCode { get { return m_CardCode.GetString(); } set { m_CardCode.Value = value; } }
        public int BPLId { get { return m_BPLId.GetInt32(); } set { m_BPLId.Value = value; } }
        public string DisabledBP { get { return m_DisabledBP.GetString(); } set { m_DisabledBP.Value = value; } }
    }
}
