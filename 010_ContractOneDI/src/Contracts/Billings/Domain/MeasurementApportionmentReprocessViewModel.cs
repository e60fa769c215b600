/*
 * Extends MeasurementApportionment with extra columns read alongside each apportionment for
 * reprocessing: a ReleaseInstallment user field, the representative's code and name, and contract
 * data. The contract data is ProjectId, GroupNum, PaymentMethod, ContractGroupingParameter and
 * AlternateNumber. Most of these fields reuse name and description strings from Contract or
 * QueryUserService, so their column names follow those classes. Each property converts to or from
 * its field's Value, like the base class. Create is overridden with an empty body, so calling it
 * on this type performs no create step.
 */
using ContractOne.DI.Sbo;
using Obberel.DI;
using System;
using System.Data;
using System.Text;

namespace ContractOne.DI.Contracts.Billings.Domain
{
    public class MeasurementApportionmentReprocessViewModel : MeasurementApportionment
    {

        #region Fields UID
        /// <summary>
        /// Only the representative fields take their names from this struct. The other fields use
        /// Contract or QueryUserService strings.
        /// </summary>
        public struct ModelFieldsName
        {
            public static readonly string RepresentativeCardCode = "RepresentativeCardCode";
            public static readonly string RepresentativeCardName = "RepresentativeCardName";
            public static readonly string ProjectId = "ProjectId";
            public static readonly string GroupNum = "GroupNum";
            public static readonly string ContractGroupingParameter = "ContractGroupingParameter";
            public static readonly string U_ReleaseInstallment = "U_ReleaseInstallment";
        }
        #endregion

        #region Fields Description
        public struct ModelFieldsDescription
        {
            public static readonly string RepresentativeCardCode =
                "Representante";
            public static readonly string RepresentativeCardName =
                "Nome Representante";
            public static readonly string ProjectId =
                "ProjectId";
            public static readonly string GroupNum =
                "GroupNum";
            public static readonly string ContractGroupingParameter =
                "ContractGroupingParameter";
            public static readonly string U_ReleaseInstallment =
                "U_ReleaseInstallment";
        }
        #endregion

        #region Fields
        /// <summary>
        /// The column name is "U_" followed by the QueryUserService user field name.
        /// GetU_ReleaseInstallmentFieldName builds the same string, so both must change together.
        /// </summary>
        private readonly TableAdapterField m_ReleaseInstallment =
            new TableAdapterField(
                $"U_{QueryUserService.UserFieldsName.ReleaseInstallment}",
                QueryUserService.UserFieldsDescription.ReleaseInstallment,
                DbType.Int32);
        private readonly TableAdapterField m_RepresentativeCardCode =
            new TableAdapterField(
                ModelFieldsName.RepresentativeCardCode,
                ModelFieldsDescription.RepresentativeCardCode,
                qtdCaracteres: 15);
        private readonly TableAdapterField m_RepresentativeCardName =
            new TableAdapterField(ModelFieldsName.RepresentativeCardName, ModelFieldsDescription.RepresentativeCardName, qtdCaracteres: 200);
        private readonly TableAdapterField m_ProjectId =
            new TableAdapterField(Contract.FieldsName.ProjectId, Contract.FieldsDescription.ProjectId, qtdCaracteres: 20);
        private readonly TableAdapterField m_GroupNum =
            new TableAdapterField(Contract.FieldsName.GroupNum, Contract.FieldsDescription.GroupNum, DbType.Int32);
        private readonly TableAdapterField m_PaymentMethod =
            new TableAdapterField(Contract.FieldsName.PaymentMethod, Contract.FieldsDescription.PaymentMethod, qtdCaracteres: 15);
        private readonly TableAdapterField m_ContractGroupingParameter =
            new TableAdapterField(Contract.FieldsName.ContractGroupingParameter, Contract.FieldsDescription.ContractGroupingParameter, DbType.Boolean);
        private readonly TableAdapterField m_AlternateNumber =
            new TableAdapterField(Contract.FieldsName.AlternateNumber, Contract.FieldsDescription.AlternateNumber, qtdCaracteres: 100);


        #endregion

        #region Constructor
        /// <summary>
        /// Has no base arguments, so MeasurementApportionment's parameterless constructor runs
        /// first.
        /// </summary>
        public MeasurementApportionmentReprocessViewModel()
        {

        }
        #endregion

        /// <summary>
        /// The body is empty and does not call the base Create, so nothing is created through this
        /// type.
        /// </summary>
        public override void Create()
        {
        }

        public int U_ReleaseInstallment
        {
            get => m_ReleaseInstallment.GetInt32();
            set => m_ReleaseInstallment.Value = value;
        }

        /// <summary>
        /// Unchecked cast over U_ReleaseInstallment: an integer with no matching member is returned
        /// as that raw value.
        /// </summary>
        public ReleaseInstallmentTypeEnum ReleaseInstallmentEnum
        {
            get => (ReleaseInstallmentTypeEnum)U_ReleaseInstallment;
            set => U_ReleaseInstallment = (int)value;
        }

        public string ProjectId
        {
            get => m_ProjectId.GetString();
            set => m_ProjectId.Value = value;
        }

        public int GroupNum
        {
            get => m_GroupNum.GetInt16();
            set => m_GroupNum.Value = value;
        }

        public string PaymentMethod
        {
            get => m_PaymentMethod.GetString();
            set => m_PaymentMethod.Value = value;
        }

        public bool ContractGroupingParameter
        {
            get => m_ContractGroupingParameter.GetBoolean();
            set => m_ContractGroupingParameter.Value = value;
        }

        /// <summary>
        /// Lets callers get the user field's column name without an instance field. The string must
        /// match the one used for m_ReleaseInstallment.
        /// </summary>
        public string GetU_ReleaseInstallmentFieldName() =>
            $"U_{QueryUserService.UserFieldsName.ReleaseInstallment}";

        public string RepresentativeCardCode
        {
            get => m_RepresentativeCardCode.GetString();
            set => m_RepresentativeCardCode.Value = value;
        }

        public string RepresentativeCardName
        {
            get => m_RepresentativeCardName.GetString();
            set => m_RepresentativeCardName.Value = value;
        }

        /// <summary>
        /// Backed by a 100-character string field whose name and label come from Contract.
        /// </summary>
        public string AlternateNumber
        {
            get => m_AlternateNumber.GetString();
            set => m_AlternateNumber.Value = value;
        }
    }
}
