/*
 * Maps one row of the grouped measurement provision register table onto a TableAdapter subclass.
 * Each column has a name constant, a translated description and a private TableAdapterField, and a
 * public typed property reads and writes that field's value. Getters convert the stored value with
 * GetInt32 or GetBool, so an unset field yields whatever those conversions return. The constructor
 * gives the base class the table name from Definition. The service in the same namespace passes
 * these objects to a repository to add them, find one by measurement, list them by DocEntry and
 * update them.
 */
using System.Data;
using Obberel.DI;
using ContractOne.Common;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Provisions.ContractProvisions.Services
{
    /// <summary>
    /// Classe que representa a tabela de registro de provisão agrupada de medição.
    /// </summary>
    public class MeasurementProvisionGroupRegister : TableAdapter
    {
        /// <summary>
        /// The base name goes through Prefix.DefaultTableName, so any code that names this table
        /// should read TableName rather than use the literal string.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementProvisionGroupRegister");
        }

        /// <summary>
        /// Each constant is the first argument of its TableAdapterField, so renaming one changes
        /// the name of the column that the matching property writes to.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string PurchaseOrderId = "PurchaseOrderId";
            public static readonly string Cancelled = "Cancelled";
        }

        /// <summary>
        /// Every label goes through i18n when the struct is initialised; Id and ContractId reuse
        /// the column name as their label.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = i18n("Id");
            public static readonly string ContractId = i18n("ContractId");
            public static readonly string MeasurementId = i18n("Medição");
            public static readonly string DocEntry = i18n("Nº da Nota");
            public static readonly string PurchaseOrderId = i18n("Nº Pedido de Compra");
            public static readonly string Cancelled = i18n("Cancelado");
        }

        #region Fields

        /// <summary>
        /// Id is the only field given the two extra boolean arguments. Id, ContractId and
        /// MeasurementId pass 11 and 0, while DocEntry, PurchaseOrderId and Cancelled pass only
        /// name, description and type.
        /// </summary>
        private TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_ContractId = new(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32, 11, 0);
        private TableAdapterField m_MeasurementId = new(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32, 11, 0);
        private TableAdapterField m_DocEntry = new(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        private TableAdapterField m_PurchaseOrderId = new(FieldsName.PurchaseOrderId, FieldsDescription.PurchaseOrderId, DbType.Int32);
        private TableAdapterField m_Cancelled = new(FieldsName.Cancelled, FieldsDescription.Cancelled, DbType.Boolean);

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Every instance binds to the same table name, taken from Definition, and passes false to
        /// the base constructor.
        /// </summary>
        public MeasurementProvisionGroupRegister() : base(Definition.TableName, false)
        {

        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Chave primária da tabela (auto incremento).
        /// </summary>
        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }

        /// <summary>
        /// Chave estrangeira da tabela de contratos.
        /// </summary>
        public int ContractId { get => m_ContractId.GetInt32(); set => m_ContractId.Value = value; }

        /// <summary>
        /// Chave estrangeira da tabela de medições.
        /// </summary>
        public int MeasurementId { get => m_MeasurementId.GetInt32(); set => m_MeasurementId.Value = value; }

        /// <summary>
        /// Número do documento.
        /// </summary>
        public int DocEntry { get => m_DocEntry.GetInt32(); set => m_DocEntry.Value = value; }

        /// <summary>
        /// Número do pedido de compra.
        /// </summary>
        public int PurchaseOrderId { get => m_PurchaseOrderId.GetInt32(); set => m_PurchaseOrderId.Value = value; }

        /// <summary>
        /// Identifica se a provisão foi cancelada.
        /// </summary>
        public bool Cancelled { get => m_Cancelled.GetBool(); set => m_Cancelled.Value = value; }
        #endregion Properties
    }
}
