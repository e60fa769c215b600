/*
 * Maps one installment history row onto a table-adapter record. The constructor binds the adapter
 * to the table name held in Definition. Each TableAdapterField ties a column name from FieldsName
 * to a label from FieldsDescription and a type, and each typed property reads and writes one of
 * those field objects. InstallmentId holds the installment's key, CreatedAt a timestamp, and Hist
 * free text of up to 4000 characters.
 */
using Obberel.DI;
using ContractOne.Common;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts.Billings.Domain
{
    public class InstallmentHist : TableAdapter
    {
        /// <summary>
        /// Passes the shared table name and isSaveKeys: false to TableAdapter; what that flag
        /// changes is decided by TableAdapter itself.
        /// </summary>
        public InstallmentHist() : base(Definition.TableName, isSaveKeys: false)
        {

        }

        public struct Definition
        {
            /// <summary>
            /// Static readonly, so it is computed once when the type is first used and every
            /// instance shares the same table name.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("InstallmentHist");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string InstallmentId = "InstallmentId";
            public static readonly string CreatedAt = "CreatedAt";
            public static readonly string Hist = "Hist";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Only this label skips i18n(), so the same literal text is passed whatever the
            /// language.
            /// </summary>
            public static readonly string Id = "Nº";
            public static readonly string InstallmentId = "Cód. Parcela".i18n();
            public static readonly string CreatedAt = "Data de Adição".i18n();
            public static readonly string Hist = "Histórico".i18n();
        }

        #region TableAdapterFields

        /// <summary>
        /// Id is the only field here given a size and the two extra flags; the other columns use
        /// shorter constructors.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id,
     System.Data.DbType.Int32, 11, 0, true, true);

        private readonly TableAdapterField m_InstallmentId = new TableAdapterField(FieldsName.InstallmentId, FieldsDescription.InstallmentId,
    System.Data.DbType.Int32);

        private readonly TableAdapterField m_CreatedAt = new TableAdapterField(FieldsName.CreatedAt, FieldsDescription.CreatedAt,
    System.Data.DbType.DateTime);

        /// <summary>
        /// The overload taking only a length is used for text here, as the getter reads it with
        /// GetString.
        /// </summary>
        private readonly TableAdapterField m_Hist = new TableAdapterField(FieldsName.Hist, FieldsDescription.Hist, 4000);

        #endregion

        #region Field Properties

        public int Id
        {
            get
            {
                return m_Id.GetInt32();
            }
            set
            {
                m_Id.Value = value;
            }
        }

        public int InstallmentId
        {
            get
            {
                return m_InstallmentId.GetInt32();
            }
            set
            {
                m_InstallmentId.Value = value;
            }
        }

        public System.DateTime CreatedAt
        {
            get
            {
                return m_CreatedAt.GetDateTime();
            }
            set
            {
                m_CreatedAt.Value = value;
            }
        }

        public string Hist
        {
            get
            {
                return m_Hist.GetString();
            }

            set
            {
                m_Hist.Value = value;
            }
        }

        #endregion
    }
}
