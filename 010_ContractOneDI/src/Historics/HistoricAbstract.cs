/*
 * The base for every history table. It supplies the shared columns: id, line, text, date, user,
 * machine and source. On each insert it stamps the date, user and machine itself, so callers only
 * provide the text, line and source. Each subclass passes its table name to the constructor, adds
 * its own key field, and subscribes its own OnBeforeAdd check. That check is registered after this
 * class's handler, because the base constructor runs first. Inserts from subclasses therefore go
 * through the audit stamping and the source check here before their own validation.
 */
using ContractOne.Common.Localizations;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Data;

namespace ContractOne.DI.Historics
{
    public abstract class HistoricAbstract : TableAdapter
    {
        #region TableAdpaterField
        /// <summary>
        /// The extra constructor arguments mark this field differently from the plain Int32 fields
        /// below, in line with its role as the table's key.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_LineId = new TableAdapterField(FieldsName.LineId, FieldsDescription.LineId, DbType.Int32);
        private TableAdapterField m_Hist = new TableAdapterField(FieldsName.Hist, FieldsDescription.Hist, 4000);
        private TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        private TableAdapterField m_MachineName = new TableAdapterField(FieldsName.MachineName, FieldsDescription.MachineName, 200);
        private TableAdapterField m_SourceId = new TableAdapterField(FieldsName.SourceId, FieldsDescription.SourceId, System.Data.DbType.Int32);
        #endregion

        #region Methods
        /// <summary>
        /// Passes false to the TableAdapter base constructor, as WarehouseHelper also does for its
        /// TableQuery.
        /// </summary>
        public HistoricAbstract(string tablaName) : base(tablaName, false)
        {
            OnBeforeAdd += new TableAdapterEventHandler(HistoricAbstract_OnBeforeAdd);
        }

        /// <summary>
        /// This handler runs on insert only, so DateAdd, UserName and MachineName keep their
        /// original values through later updates.
        /// </summary>
        void HistoricAbstract_OnBeforeAdd(object Sender, TableAdapterEventArgs e)
        {
            // Any DateAdd, UserName or MachineName set by the caller is overwritten here. The date
            // comes from DataBaseAdapter.GetServerDate, not from the local clock.
            DateAdd = Obberel.DI.DataBaseAdapter.GetServerDate();
            UserName = Obberel.DI.Connection.Instance.ConnectionParameter.UserName;
            MachineName = Environment.MachineName;
            // The stamping happens before this check, so a record rejected for having no source
            // still has its audit fields filled in memory.
            if (SourceEnum == HistSourceEnum.None) throw new Exception("Todo histórico precisa ter uma origem".i18n());
        }
        #endregion

        #region Properties

        /// <summary>
        /// PK da Tabela de histórico
        /// </summary>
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

        /// <summary>
        /// Id da Linha que teve o histórico adicionado
        /// </summary>
        public int LineId
        {
            get
            {
                return m_LineId.GetInt32();
            }
            set
            {
                m_LineId.Value = value;
            }
        }
        /// <summary>
        /// Descrição do Histórico
        /// </summary>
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
        /// <summary>
        /// Data da adição do Histórico
        /// </summary>
        public DateTime DateAdd
        {
            get
            {
                return m_DateAdd.GetDateTime();
            }
            set
            {
                m_DateAdd.Value = value;
            }
        }
        /// <summary>
        /// Nome do usuário que criou o Histórico
        /// </summary>
        public string UserName
        {
            get
            {
                return m_UserName.GetString();
            }
            set
            {
                m_UserName.Value = value;
            }
        }
        /// <summary>
        /// Nome da máquina que foi feita a criação do Histórico
        /// </summary>
        public string MachineName
        {
            get
            {
                return m_MachineName.GetString();
            }
            set
            {
                m_MachineName.Value = value;
            }
        }
        /// <summary>
        ///  Id da origem do histórico
        /// </summary>
        public int SourceId
        {
            get
            {
                return m_SourceId.GetInt32();
            }
            set
            {
                m_SourceId.Value = value;
            }
        }
        /// <summary>
        /// Enum da Origem do Histórico
        /// </summary>
        public HistSourceEnum SourceEnum
        {
            // A plain cast, so a stored number that matches no HistSourceEnum member is still
            // returned, carrying that number.
            get
            {
                return (HistSourceEnum)this.SourceId;
            }
            set
            {
                this.SourceId = value.To<Int32>();
            }
        }
        #endregion

        #region FieldsName
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string LineId = "LineId";
            public static readonly string Hist = "Hist";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string UserName = "UserName";
            public static readonly string MachineName = "MachineName";
            public static readonly string SourceId = "SourceId";
        }
        #endregion

        #region FieldsDescription
        public struct FieldsDescription
        {
            /// <summary>
            /// Id's description is the only one not passed through i18n; the others are translated
            /// once, when the struct is first used.
            /// </summary>
            public static readonly string Id = "Nº";
            public static readonly string LineId = LanguageExtension.i18n("Id da Linha");
            public static readonly string Hist = LanguageExtension.i18n("Histórico");
            public static readonly string DateAdd = LanguageExtension.i18n("Data de Adição");
            public static readonly string UserName = LanguageExtension.i18n("Usuário");
            public static readonly string MachineName = LanguageExtension.i18n("Computador");
            public static readonly string SourceId = LanguageExtension.i18n("Origem");
        }
        #endregion
    }
}
