/*
 * Extends the Installment record with extra columns: salesperson, payment method, competence and
 * period dates, state, the contract's alternate number and classification, and the
 * classification's NotCreateSalesOrder flag. It also adds a representative's code and name and the
 * ReleaseInstallment user field. Each extra column is a TableAdapterField paired with a typed
 * property, in the same pattern as the base record, so one object carries the installment and
 * these values together. ReleaseInstallmentEnum gives an enum view over the stored integer, and
 * GetU_ReleaseInstallmentFieldName returns the same column name the field uses.
 */
using Obberel.DI;
using ContractOne.Common;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using SAPbobsCOM;
using ContractOne.Common.Localizations;
using static ContractOne.DI.Sbo.QueryUserService;

namespace ContractOne.DI.Contracts.Billings.Domain
{
    public class InstallmentToAllowViewModel : Installment
    {
        /// <summary>
        /// Empty override: the inherited Create logic does not run for this type.
        /// </summary>
        public override void Create()
        {

        }

        /// <summary>
        /// Column names that exist only in this type; the other extra fields take their names from
        /// FieldsName, Contract and Classification.
        /// </summary>
        public struct ModelFieldsName
        {
            public static readonly string RepresentativeCardCode = "RepresentativeCardCode";
            public static readonly string RepresentativeCardName = "RepresentativeCardName";
            public static readonly string U_ReleaseInstallment = "U_ReleaseInstallment";
        }

        public struct ModelFieldsDescription
        {
            /// <summary>
            /// The representative labels are plain strings without i18n(), unlike the localized
            /// labels in InstallmentHist.
            /// </summary>
            public static readonly string RepresentativeCardCode = "Representante";
            public static readonly string RepresentativeCardName = "Nome Representante";
            public static readonly string U_ReleaseInstallment = "U_ReleaseInstallment";
        }

        #region TableAdapterFields

        /// <summary>
        /// SlpCode is stored as text of length 10 and read with GetString, not as a number.
        /// </summary>
        private readonly TableAdapterField m_SlpCode = new TableAdapterField(FieldsName.SlpCode, FieldsDescription.SlpCode, 10);

        private readonly TableAdapterField m_SlpName = new TableAdapterField(FieldsName.SlpName, FieldsDescription.SlpName, 200);

        private readonly TableAdapterField m_PaymentMethod = new TableAdapterField(FieldsName.PaymentMethod, FieldsDescription.PaymentMethod, 100);

        /// <summary>
        /// DateCompetence, DateStart and DateEnd use DbType.Date, not DateTime.
        /// </summary>
        private readonly TableAdapterField m_DateCompetence = new TableAdapterField(FieldsName.DateCompetence, FieldsDescription.DateCompetence,
         System.Data.DbType.Date);

        private readonly TableAdapterField m_State1 = new TableAdapterField(FieldsName.State1, FieldsDescription.State1, 50);

        private readonly TableAdapterField m_DateStart = new TableAdapterField(FieldsName.DateStart, FieldsDescription.DateStart, System.Data.DbType.Date);

        private readonly TableAdapterField m_DateEnd = new TableAdapterField(FieldsName.DateEnd, FieldsDescription.DateEnd, System.Data.DbType.Date);

        /// <summary>
        /// The column name and label come from Contract, so renaming them there renames this column
        /// too.
        /// </summary>
        private readonly TableAdapterField m_AlternateNumber = new TableAdapterField(Contract.FieldsName.AlternateNumber,
            Contract.FieldsDescription.AlternateNumber, 100);

        private readonly TableAdapterField m_ClassificationId = new TableAdapterField(Contract.FieldsName.ClassificationId,
            Contract.FieldsDescription.ClassificationId, System.Data.DbType.Int32);

        /// <summary>
        /// The name and label come from Classification, and the value is read through GetBoolean.
        /// </summary>
        private readonly TableAdapterField m_NotCreateSalesOrder = new TableAdapterField(Classification.FieldsName.NotCreateSalesOrder,
            Classification.FieldsDescription.NotCreateSalesOrder, System.Data.DbType.Boolean);

        /// <summary>
        /// The representative code is limited to 15 characters, against 200 for the name.
        /// </summary>
        private readonly TableAdapterField m_RepresentativeCardCode = new TableAdapterField(ModelFieldsName.RepresentativeCardCode,
            ModelFieldsDescription.RepresentativeCardCode, 15);

        private readonly TableAdapterField m_RepresentativeCardName = new TableAdapterField(ModelFieldsName.RepresentativeCardName,
           ModelFieldsDescription.RepresentativeCardName, 200);

        /// <summary>
        /// The column name is built as U_ plus UserFieldsName.ReleaseInstallment.
        /// GetU_ReleaseInstallmentFieldName repeats the same expression, so the two must change
        /// together.
        /// </summary>
        private readonly TableAdapterField m_ReleaseInstallment = new TableAdapterField($"U_{UserFieldsName.ReleaseInstallment}",
                UserFieldsDescription.ReleaseInstallment, System.Data.DbType.Int32);
        #endregion


        #region Properties

        public string SlpCode
        {
            get
            {
                return m_SlpCode.GetString();
            }
            set
            {
                m_SlpCode.Value = value;
            }
        }

        public string SlpName
        {
            get
            {
                return m_SlpName.GetString();
            }
            set
            {
                m_SlpName.Value = value;
            }
        }

        public string PaymentMethod
        {
            get
            {
                return m_PaymentMethod.GetString();
            }
            set
            {
                m_PaymentMethod.Value = value;
            }
        }

        public System.DateTime DateCompetence
        {
            get
            {
                return m_DateCompetence.GetDateTime();
            }
            set
            {
                m_DateCompetence.Value = value;
            }
        }

        public string State1
        {
            get
            {
                return m_State1.GetString();
            }
            set
            {
                m_State1.Value = value;
            }
        }

        public System.DateTime DateStart
        {
            get
            {
                return m_DateStart.GetDateTime();
            }
            set
            {
                m_DateStart.Value = value;
            }
        }

        public System.DateTime DateEnd
        {
            get
            {
                return m_DateEnd.GetDateTime();
            }
            set
            {
                m_DateEnd.Value = value;
            }
        }

        public string AlternateNumber
        {
            get
            {
                return m_AlternateNumber.GetString();
            }
            set
            {
                m_AlternateNumber.Value = value;
            }
        }

        public int ClassificationId
        {
            get
            {
                return m_ClassificationId.GetInt32();
            }
            set
            {
                m_ClassificationId.Value = value;
            }
        }

        public bool NotCreateSalesOrder
        {
            get { return m_NotCreateSalesOrder.GetBoolean(); }
            set { m_NotCreateSalesOrder.Value = value; }
        }

        public string RepresentativeCardCode
        {
            get
            {
                return m_RepresentativeCardCode.GetString();
            }
            set
            {
                m_RepresentativeCardCode.Value = value;
            }
        }

        public string RepresentativeCardName
        {
            get
            {
                return m_RepresentativeCardName.GetString();
            }
            set
            {
                m_RepresentativeCardName.Value = value;
            }
        }

        /// <summary>
        /// The property name keeps the U_ prefix, as the column does, while the backing field drops
        /// it.
        /// </summary>
        public int U_ReleaseInstallment
        {
            get
            {
                return m_ReleaseInstallment.GetInt32();
            }
            set
            {
                m_ReleaseInstallment.Value = value;
            }
        }

        public ReleaseInstallmentTypeEnum ReleaseInstallmentEnum
        {
            get
            {
                // A plain cast with no check: any stored integer becomes an enum value, including
                // numbers with no named member.
                return (ReleaseInstallmentTypeEnum)U_ReleaseInstallment;
            }
            set
            {
                // Setting the enum writes its integer through U_ReleaseInstallment, so both
                // properties read the same field.
                U_ReleaseInstallment = (int)value;
            }
        }

        /// <summary>
        /// Returns the same string used as the column name of m_ReleaseInstallment.
        /// </summary>
        public string GetU_ReleaseInstallmentFieldName()
            => $"U_{UserFieldsName.ReleaseInstallment}";
        #endregion

    }
}
