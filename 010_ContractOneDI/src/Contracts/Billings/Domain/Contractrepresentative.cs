/*
 * Maps one representative row of a contract onto a table adapter: a prefixed table name, column
 * names, localized labels and typed fields. Through the adapter's add and remove events, each
 * insert and delete also writes a history entry. The entry is tagged with HistSourceEnum, which
 * the constructor sets to Contract.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Historics;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Contracts.Billings.Domain
{
    public class ContractRepresentative : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// Prefix.DefaultTableName builds the physical table name from the logical name
            /// "ContractRepresentative".
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("ContractRepresentative");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string Main = "Main";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// These labels pass through i18n() once, when the static fields are initialized.
            /// </summary>
            public static readonly string Id = "Nº".i18n();
            public static readonly string ContractId = "Nº do Contrato".i18n();
            public static readonly string CardCode = "Parceiro".i18n();
            public static readonly string CardName = "Nome do Parceiro".i18n();
            public static readonly string Main = "Principal".i18n();
        }

        /// <summary>
        /// The Id field takes extra constructor arguments that the other fields do not use.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(
            FieldsName.Id,
            FieldsDescription.Id,
            DbType.Int32,
            11,
            0,
            true,
            true
        );

        private TableAdapterField m_ContractId = new TableAdapterField(
            FieldsName.ContractId,
            FieldsDescription.ContractId,
            DbType.Int32
        );

        private TableAdapterField m_CardCode = new TableAdapterField(
            FieldsName.CardCode,
            FieldsDescription.CardCode,
            15
        );

        private TableAdapterField m_CardName = new TableAdapterField(
            FieldsName.CardName,
            FieldsDescription.CardName,
            200
        );

        private TableAdapterField m_Main = new TableAdapterField(
            FieldsName.Main,
            FieldsDescription.Main,
            DbType.Boolean
        );

        /// <summary>
        /// The events are subscribed in this constructor, so every instance, including copies made
        /// through the copy constructor, records history on add and remove.
        /// </summary>
        public ContractRepresentative() : base(Definition.TableName, true)
        {
            this.OnAfterAdd += ContractRepresentative_OnAfterAdd;
            this.OnAfterRemove += ContractRepresentative_OnAfterRemove;
            // HistSourceEnum is an ordinary property, not a TableAdapterField, so a caller can
            // change the history source after construction and before the row is added or removed.
            HistSourceEnum = HistSourceEnum.Contract;
        }

        private void ContractRepresentative_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            // This passes the whole entity, so the history entry is written from the field values
            // the instance holds at the moment the add finishes.
            ContractRepresentativeHist.Add(this.HistSourceEnum, "Criação de representante".i18n(), this);
        }

        private void ContractRepresentative_OnAfterRemove(object sender, TableAdapterEventArgs e)
        {
            ContractRepresentativeHist.Add(this.HistSourceEnum, "Exclusão de representante".i18n(), this);
        }

        /// <summary>
        /// This chains to this() before CopyBy runs, so the copy already has its event handlers and
        /// the default HistSourceEnum when the values are copied from the source.
        /// </summary>
        public ContractRepresentative(ContractRepresentative pContractRepresentative) : this()
        {
            this.CopyBy(pContractRepresentative);
        }
        public HistSourceEnum HistSourceEnum { get; set; }

        /// <summary>
        /// Every data property reads and writes its TableAdapterField, so the field objects, not
        /// the properties, hold the row's values.
        /// </summary>
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        public string CardCode
        {
            get { return m_CardCode.GetString(); }
            set { m_CardCode.Value = value; }
        }

        public string CardName
        {
            get { return m_CardName.GetString(); }
            set { m_CardName.Value = value; }
        }

        public bool Main
        {
            get { return m_Main.GetBool(); }
            set { m_Main.Value = value; }
        }
    }
}
