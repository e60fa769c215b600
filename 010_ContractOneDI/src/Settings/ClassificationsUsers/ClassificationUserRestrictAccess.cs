/*
 * Describes a settings record of nine yes/no switches, each saying whether one area of the
 * contract workflow is restricted by classification. Each switch has a column name, a display
 * text, a Boolean TableAdapterField and a bool property that reads and writes that field. No
 * constructor is declared, so no table name is passed to the base class here, and Create is
 * replaced with an empty body.
 */
using System.Data;
using Obberel.DI;

namespace ContractOne.DI.Settings.ClassificationsUsers
{
    public class ClassificationUserRestrictAccess : TableAdapter
    {
        /// <summary>
        /// Overriding Create with an empty body means a call to Create on this adapter performs
        /// none of the base class's Create work.
        /// </summary>
        public override void Create()
        {}

        /// <summary>
        /// Column names for the nine switches. Each name matches its property name one to one, so a
        /// column and its property can be found by the same text.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string RestrictAccessByClassification = "RestrictAccessByClassification";
            public static readonly string RestrictApprovalByClassification = "RestrictApprovalByClassification";
            public static readonly string RestrictContractByClassification = "RestrictContractByClassification";
            public static readonly string RestrictAdditiveByClassification = "RestrictAdditiveByClassification";
            public static readonly string RestrictDownPaymentByClassification = "RestrictDownPaymentByClassification";
            public static readonly string RestrictMeasurementByClassification = "RestrictMeasurementByClassification";
            public static readonly string RestrictDisagreementByClassification = "RestrictDisagreementByClassification";
            public static readonly string RestrictGuaranteeByClassification = "RestrictGuaranteeByClassification";
            public static readonly string RestrictCntModificationByClassification = "RestrictCntModificationByClassification";
        }

        /// <summary>
        /// Display texts in Portuguese, one per switch. Unlike the other adapters' descriptions,
        /// these are not passed through i18n(), so they stay exactly as written here.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string RestrictAccessByClassification = "Restringir acesso por classificação";
            /// <summary>
            /// This text also names the approvals area of contract administration as the place the
            /// restriction applies.
            /// </summary>
            public static readonly string RestrictApprovalByClassification = "Restringir acesso na aprovação (Aprovações - Adm de Contratos)";
            public static readonly string RestrictContractByClassification = "Restringir contrato por classificação";
            public static readonly string RestrictAdditiveByClassification = "Restringir aditivo por classificação";
            public static readonly string RestrictDownPaymentByClassification = "Restringir adiantamento por classificação";
            public static readonly string RestrictMeasurementByClassification = "Restringir medição por classificação";
            public static readonly string RestrictDisagreementByClassification = "Restringir distrato por classificação";
            /// <summary>
            /// The display text for the Guarantee switch speaks of retention. The column and
            /// property keep the Guarantee name.
            /// </summary>
            public static readonly string RestrictGuaranteeByClassification = "Restringir retenção por classificação";
            public static readonly string RestrictCntModificationByClassification = "Restringir alteração contratual por classificação";
        }

        /// <summary>
        /// Each field is built with DbType.Boolean and no size, so the properties below read it
        /// with GetBoolean.
        /// </summary>
        readonly TableAdapterField m_RestrictAccessByClassification             = new TableAdapterField(FieldsName.RestrictAccessByClassification, FieldsDescription.RestrictAccessByClassification, DbType.Boolean);
        readonly TableAdapterField m_RestrictApprovalByClassification           = new TableAdapterField(FieldsName.RestrictApprovalByClassification, FieldsDescription.RestrictApprovalByClassification, DbType.Boolean);
        readonly TableAdapterField m_RestrictContractByClassification           = new TableAdapterField(FieldsName.RestrictContractByClassification, FieldsDescription.RestrictContractByClassification, DbType.Boolean);
        readonly TableAdapterField m_RestrictAdditiveByClassification           = new TableAdapterField(FieldsName.RestrictAdditiveByClassification, FieldsDescription.RestrictAdditiveByClassification, DbType.Boolean);
        readonly TableAdapterField m_RestrictDownPaymentByClassification        = new TableAdapterField(FieldsName.RestrictDownPaymentByClassification, FieldsDescription.RestrictDownPaymentByClassification, DbType.Boolean);
        readonly TableAdapterField m_RestrictMeasurementByClassification        = new TableAdapterField(FieldsName.RestrictMeasurementByClassification, FieldsDescription.RestrictMeasurementByClassification, DbType.Boolean);
        readonly TableAdapterField m_RestrictDisagreementByClassification       = new TableAdapterField(FieldsName.RestrictDisagreementByClassification, FieldsDescription.RestrictDisagreementByClassification, DbType.Boolean);
        readonly TableAdapterField m_RestrictGuaranteeByClassification          = new TableAdapterField(FieldsName.RestrictGuaranteeByClassification, FieldsDescription.RestrictGuaranteeByClassification, DbType.Boolean);
        readonly TableAdapterField m_RestrictCntModificationByClassification    = new TableAdapterField(FieldsName.RestrictCntModificationByClassification, FieldsDescription.RestrictCntModificationByClassification, DbType.Boolean);

        /// <summary>
        /// Main switch for restricting general access by classification.
        /// </summary>
        public bool RestrictAccessByClassification
        {
            get { return m_RestrictAccessByClassification.GetBoolean(); }
            set { m_RestrictAccessByClassification.Value = value; }
        }

        /// <summary>
        /// Restricts access in the approvals screen.
        /// </summary>
        public bool RestrictApprovalByClassification
        {
            get { return m_RestrictApprovalByClassification.GetBoolean(); }
            set { m_RestrictApprovalByClassification.Value = value; }
        }

        /// <summary>
        /// Restricts contracts by classification.
        /// </summary>
        public bool RestrictContractByClassification
        {
            get { return m_RestrictContractByClassification.GetBoolean(); }
            set { m_RestrictContractByClassification.Value = value; }
        }

        /// <summary>
        /// Restricts additives by classification.
        /// </summary>
        public bool RestrictAdditiveByClassification
        {
            get { return m_RestrictAdditiveByClassification.GetBoolean(); }
            set { m_RestrictAdditiveByClassification.Value = value; }
        }

        /// <summary>
        /// Restricts down payments by classification.
        /// </summary>
        public bool RestrictDownPaymentByClassification
        {
            get { return m_RestrictDownPaymentByClassification.GetBoolean(); }
            set { m_RestrictDownPaymentByClassification.Value = value; }
        }

        /// <summary>
        /// Restricts measurements by classification.
        /// </summary>
        public bool RestrictMeasurementByClassification
        {
            get { return m_RestrictMeasurementByClassification.GetBoolean(); }
            set { m_RestrictMeasurementByClassification.Value = value; }
        }

        /// <summary>
        /// Restricts disagreements by classification.
        /// </summary>
        public bool RestrictDisagreementByClassification
        {
            get { return m_RestrictDisagreementByClassification.GetBoolean(); }
            set { m_RestrictDisagreementByClassification.Value = value; }
        }

        /// <summary>
        /// Restricts guarantees by classification. Its description speaks of retention.
        /// </summary>
        public bool RestrictGuaranteeByClassification
        {
            get { return m_RestrictGuaranteeByClassification.GetBoolean(); }
            set { m_RestrictGuaranteeByClassification.Value = value; }
        }

        /// <summary>
        /// Restricts contract modifications by classification.
        /// </summary>
        public bool RestrictCntModificationByClassification
        {
            get { return m_RestrictCntModificationByClassification.GetBoolean(); }
            set { m_RestrictCntModificationByClassification.Value = value; }
        }
    }
}
