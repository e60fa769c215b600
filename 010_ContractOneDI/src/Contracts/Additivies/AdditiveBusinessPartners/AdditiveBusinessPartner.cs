/*
 * Maps one row of the additive partner-change table. Each private TableAdapterField pairs a column
 * name from FieldsName with its caption from FieldsDescription, and each public property reads or
 * writes its value through that field. The constructor hands the base TableAdapter the table name
 * from Definition, so every instance is bound to the same table. ContractAdditiveId is the only
 * link to the additive; the record itself holds no reference to the contract.
 */
using ContractOne.Common.Localizations;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Additivies.AdditiveBusinessPartners
{
    /// <summary>
    /// Partner change of an additive: the contract's partner before and after, and whether the
    /// installments and apportionments move to the new partner too.
    /// </summary>
    public class AdditiveBusinessPartner : TableAdapter
    {
        /// <summary>
        /// Id is Int32 of size 11 with a default of 0 and both trailing flags set, while
        /// ContractAdditiveId has a null default and both flags cleared; the base class gives those
        /// flags their meaning.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ContractAdditiveId = new TableAdapterField(FieldsName.ContractAdditiveId, FieldsDescription.ContractAdditiveId, System.Data.DbType.Int32, 11, null, false, false);
        /// <summary>
        /// These field constructors take no DbType. Card codes are sized 15 and card names 200, and
        /// the properties read them back with GetString.
        /// </summary>
        private readonly TableAdapterField m_OldCardCode = new TableAdapterField(FieldsName.OldCardCode, FieldsDescription.OldCardCode, 15);
        private readonly TableAdapterField m_OldCardName = new TableAdapterField(FieldsName.OldCardName, FieldsDescription.OldCardName, 200);
        private readonly TableAdapterField m_NewCardCode = new TableAdapterField(FieldsName.NewCardCode, FieldsDescription.NewCardCode, 15);
        private readonly TableAdapterField m_NewCardName = new TableAdapterField(FieldsName.NewCardName, FieldsDescription.NewCardName, 200);
        /// <summary>
        /// The Boolean field is read back through GetBoolean in the ChangeApportionment property.
        /// </summary>
        private readonly TableAdapterField m_ChangeApportionment = new TableAdapterField(FieldsName.ChangeApportionment, FieldsDescription.ChangeApportionment, System.Data.DbType.Boolean);

        public AdditiveBusinessPartner() : base(Definition.TableName)
        {
        }

        public struct Definition
        {
            /// <summary>
            /// The name comes from Prefix.DefaultTableName when the type is first used. It is then
            /// reused by every instance through the constructor.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("AdditiveBusinessPartner");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractAdditiveId = "ContractAdditiveId";
            public static readonly string OldCardCode = "OldCardCode";
            public static readonly string OldCardName = "OldCardName";
            public static readonly string NewCardCode = "NewCardCode";
            public static readonly string NewCardName = "NewCardName";
            public static readonly string ChangeApportionment = "ChangeApportionment";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Id");
            /// <summary>
            /// This caption is the bare column name and is not passed through
            /// LanguageExtension.i18n, so it stays untranslated while the others are translated.
            /// </summary>
            public static readonly string ContractAdditiveId = "ContractAdditiveId";
            public static readonly string OldCardCode = LanguageExtension.i18n("PN atual");
            public static readonly string OldCardName = LanguageExtension.i18n("Nome PN atual");
            public static readonly string NewCardCode = LanguageExtension.i18n("Novo PN");
            public static readonly string NewCardName = LanguageExtension.i18n("Nome novo PN");
            public static readonly string ChangeApportionment = LanguageExtension.i18n("Alterar rateio");
        }

        /// <summary>
        /// Each getter converts the stored field value with the typed Get method. Each setter
        /// assigns the raw value to the field's Value.
        /// </summary>
        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }
        public int ContractAdditiveId { get { return m_ContractAdditiveId.GetInt32(); } set { m_ContractAdditiveId.Value = value; } }
        public string OldCardCode { get { return m_OldCardCode.GetString(); } set { m_OldCardCode.Value = value; } }
        public string OldCardName { get { return m_OldCardName.GetString(); } set { m_OldCardName.Value = value; } }
        public string NewCardCode { get { return m_NewCardCode.GetString(); } set { m_NewCardCode.Value = value; } }
        public string NewCardName { get { return m_NewCardName.GetString(); } set { m_NewCardName.Value = value; } }
        public bool ChangeApportionment { get { return m_ChangeApportionment.GetBoolean(); } set { m_ChangeApportionment.Value = value; } }
    }
}
