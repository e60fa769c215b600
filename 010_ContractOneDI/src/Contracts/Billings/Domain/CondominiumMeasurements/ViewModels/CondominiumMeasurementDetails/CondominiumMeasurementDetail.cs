/*
 * Holds one condominium measurement record as typed properties over a set of TableAdapterField
 * objects, each built from a column name, a display label and a DbType or an integer. Each
 * property getter reads its field through the matching typed getter (GetInt32, GetDateTime,
 * GetDecimal, GetString), and each setter assigns the raw value to the field's Value. The names
 * come from the nested FieldsName struct and the labels from FieldsDescription, so those two
 * structs and the field initializers must stay in step. Two enum properties add typed views over
 * integer fields and store nothing of their own.
 */
using ContractOne.Common.Localizations;
using System;
using System.Data;
using TableAdapter = Obberel.DI.TableAdapter;
using TableAdapterField = Obberel.DI.TableAdapterField;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels.CondominiumMeasurementDetails
{
    /// <summary>
    /// Subclass of TableAdapter whose state lives only in the private TableAdapterField instances
    /// below, not in backing fields of the properties.
    /// </summary>
    public class CondominiumMeasurementDetail : TableAdapter
    {
        /// <summary>
        /// The Create override has an empty body, so this class adds no work of its own when Create
        /// is called.
        /// </summary>
        public override void Create()
        {

        }

        /// <summary>
        /// Each field is built by an instance initializer that reads the static FieldsName and
        /// FieldsDescription strings, so the same name and label pairing must be repeated when a
        /// new column is added; the property under each field is its only public access path.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementId = new TableAdapterField(FieldsName.CondominiumMeasurementId, FieldsDescription.CondominiumMeasurementId, DbType.Int32);
        public int CondominiumMeasurementId
        {
            // Getters convert through the field rather than caching, so a value assigned to Value
            // by any path is what the next read returns.
            get { return m_CondominiumMeasurementId.GetInt32(); }
            set { m_CondominiumMeasurementId.Value = value; }
        }

        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        private readonly TableAdapterField m_ClassificationProvisionType = new TableAdapterField(FieldsName.ClassificationProvisionType, FieldsDescription.ClassificationProvisionType, DbType.Int32);
        public int ClassificationProvisionType
        {
            get { return m_ClassificationProvisionType.GetInt32(); }
            set { m_ClassificationProvisionType.Value = value; }
        }

        /// <summary>
        /// Typed view over ClassificationProvisionType: reading casts the stored int, writing casts
        /// back, so both properties always agree; any stored integer casts through, even one that
        /// matches no named enum member.
        /// </summary>
        public ClassificationProvisionTypeEnum ClassificationProvisionTypeEnum
        {
            get { return (ClassificationProvisionTypeEnum)ClassificationProvisionType; }
            set { ClassificationProvisionType = (int)value; }
        }

        private readonly TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
        public int MeasurementId
        {
            get { return m_MeasurementId.GetInt32(); }
            set { m_MeasurementId.Value = value; }
        }

        /// <summary>
        /// DateAdd, ReferenceDateInitial and ReferenceDateFinal are declared as DbType.DateTime,
        /// while the due date below uses DbType.Date.
        /// </summary>
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        public DateTime DateAdd
        {
            get { return m_DateAdd.GetDateTime(); }
            set { m_DateAdd.Value = value; }
        }

        private readonly TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        public int CompanyId
        {
            get { return m_CompanyId.GetInt32(); }
            set { m_CompanyId.Value = value; }
        }

        private readonly TableAdapterField m_ReferenceDateInitial = new TableAdapterField(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, DbType.DateTime);
        public DateTime ReferenceDateInitial
        {
            get { return m_ReferenceDateInitial.GetDateTime(); }
            set { m_ReferenceDateInitial.Value = value; }
        }

        private readonly TableAdapterField m_ReferenceDateFinal = new TableAdapterField(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, DbType.DateTime);
        public DateTime ReferenceDateFinal
        {
            get { return m_ReferenceDateFinal.GetDateTime(); }
            set { m_ReferenceDateFinal.Value = value; }
        }

        /// <summary>
        /// Declared with DbType.Date, yet the property still exposes a full DateTime through
        /// GetDateTime, so callers see a DateTime value here too.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementDueDate = new TableAdapterField(FieldsName.CondominiumMeasurementDueDate, FieldsDescription.CondominiumMeasurementDueDate, DbType.Date);
        public DateTime CondominiumMeasurementDueDate
        {
            get { return m_CondominiumMeasurementDueDate.GetDateTime(); }
            set { m_CondominiumMeasurementDueDate.Value = value; }
        }

        /// <summary>
        /// Built with only DbType.Decimal, unlike the line-detail price fields, which pass two
        /// extra numbers (18, 6) after the DbType.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementDocTotal = new TableAdapterField(FieldsName.CondominiumMeasurementDocTotal, FieldsDescription.CondominiumMeasurementDocTotal, DbType.Decimal);
        public decimal CondominiumMeasurementDocTotal
        {
            get { return m_CondominiumMeasurementDocTotal.GetDecimal(); }
            set { m_CondominiumMeasurementDocTotal.Value = value; }
        }

        private readonly TableAdapterField m_CondominiumMeasurementStatus = new TableAdapterField(FieldsName.CondominiumMeasurementStatus, FieldsDescription.CondominiumMeasurementStatus, DbType.Int32);
        public int CondominiumMeasurementStatus
        {
            get { return m_CondominiumMeasurementStatus.GetInt32(); }
            set { m_CondominiumMeasurementStatus.Value = value; }
        }

        /// <summary>
        /// Same pattern as ClassificationProvisionTypeEnum: setting Approved-style enum values
        /// writes the int into CondominiumMeasurementStatus, so code may use either property
        /// interchangeably.
        /// </summary>
        public CondominiumMeasurementStatusEnum CondominiumMeasurementStatusEnum
        {
            get
            {
                return (CondominiumMeasurementStatusEnum)CondominiumMeasurementStatus;
            }
            set
            {
                CondominiumMeasurementStatus = (int)value;
            }
        }

        private readonly TableAdapterField m_BusinessPlaceId = new TableAdapterField(FieldsName.BusinessPlaceId, FieldsDescription.BusinessPlaceId, DbType.Int32);
        public int BusinessPlaceId
        {
            get { return m_BusinessPlaceId.GetInt32(); }
            set { m_BusinessPlaceId.Value = value; }
        }

        /// <summary>
        /// Uses the constructor overload taking an integer (200) where the numeric fields take a
        /// DbType, paired with a string property read through GetString; ContractAlternateNumber
        /// uses the same overload with 100.
        /// </summary>
        private readonly TableAdapterField m_BusinessPlaceName = new TableAdapterField(FieldsName.BusinessPlaceName, FieldsDescription.BusinessPlaceName, 200);
        public string BusinessPlaceName
        {
            get { return m_BusinessPlaceName.GetString(); }
            set { m_BusinessPlaceName.Value = value; }
        }

        private readonly TableAdapterField m_ContractAlternateNumber = new TableAdapterField(FieldsName.ContractAlternateNumber, FieldsDescription.ContractAlternateNumber, 100);
        public string ContractAlternateNumber
        {
            get { return m_ContractAlternateNumber.GetString(); }
            set { m_ContractAlternateNumber.Value = value; }
        }

        private readonly TableAdapterField m_ContractClassificationId = new TableAdapterField(FieldsName.ContractClassificationId, FieldsDescription.ContractClassificationId, 100);
        public int ContractClassificationId
        {
            get { return m_ContractClassificationId.GetInt32(); }
            set { m_ContractClassificationId.Value = value; }
        }

        /// <summary>
        /// Each literal equals its property name; renaming a property does not change these
        /// strings, so they have to be edited by hand to keep the pairing.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string CondominiumMeasurementId = "CondominiumMeasurementId";
            public static readonly string ContractId = "ContractId";
            public static readonly string ClassificationProvisionType = "ClassificationProvisionType";
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
            public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
            public static readonly string CondominiumMeasurementDueDate = "CondominiumMeasurementDueDate";
            public static readonly string CondominiumMeasurementDocTotal = "CondominiumMeasurementDocTotal";
            public static readonly string CondominiumMeasurementStatus = "CondominiumMeasurementStatus";
            public static readonly string BusinessPlaceId = "BusinessPlaceId";
            public static readonly string BusinessPlaceName = "BusinessPlaceName";
            public static readonly string ContractAlternateNumber = "ContractAlternateNumber";
            public static readonly string ContractClassificationId = "ContractClassificationId";
        }

        /// <summary>
        /// Labels are built by calling i18n on each literal when these static readonly fields are
        /// initialised, so each label is computed once per process and shared by every instance
        /// rather than recomputed per object.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string CondominiumMeasurementId = "Med. de Cond.".i18n();
            public static readonly string ContractId = "Contrato".i18n();
            public static readonly string ClassificationProvisionType = "Tipo de fat. (Dist.)".i18n();
            public static readonly string MeasurementId = "Medição".i18n();
            public static readonly string DateAdd = "Data de Cadastro".i18n();
            public static readonly string CompanyId = "Empresa".i18n();
            public static readonly string ReferenceDateInitial = "Referência Inicial".i18n();
            public static readonly string ReferenceDateFinal = "Referência Final".i18n();
            public static readonly string CondominiumMeasurementDueDate = "Vencimento".i18n();
            public static readonly string CondominiumMeasurementDocTotal = "Total Dist. de Medição".i18n();
            public static readonly string CondominiumMeasurementStatus = "Status Dist. de Medição".i18n();
            public static readonly string BusinessPlaceId = "Código da Filial".i18n();
            public static readonly string BusinessPlaceName = "Nome da Filial".i18n();
            public static readonly string ContractAlternateNumber = "Nº Alternativo".i18n();
            public static readonly string ContractClassificationId = "Classificação".i18n();
        }
    }
}
