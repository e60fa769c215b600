/*
 * Extends MeasurementApportionment with extra fields: a release-installment user field, a
 * representative code and name, and contract values for project, payment group, payment method,
 * grouping flag and alternate number. Each extra value is a TableAdapterField with a typed
 * property over it, following the same pattern as the table classes. Create is overridden with an
 * empty body, so calling it on this type does nothing.
 */
namespace ContractOne.DI.Contracts.Billings.Domain
{
    public class MeasurementApportionmentToBillViewModel : MeasurementApportionment
    {
        public override void Create()
        {
        }

        /// <summary>
        /// The column name is U_ followed by QueryUserService's ReleaseInstallment name.
        /// GetU_ReleaseInstallmentFieldName builds the same string, so the two must be changed
        /// together.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_ReleaseInstallment = new Obberel.DI.TableAdapterField($"U_{ContractOne.DI.Sbo.QueryUserService.UserFieldsName.ReleaseInstallment}", ContractOne.DI.Sbo.QueryUserService.UserFieldsDescription.ReleaseInstallment, System.Data.DbType.Int32);
        public int U_ReleaseInstallment { get => m_ReleaseInstallment.GetInt32() ; set => m_ReleaseInstallment.Value = value ; }
        /// <summary>
        /// Casts the stored int to ReleaseInstallmentTypeEnum without a range check; the members
        /// listed by ReleaseInstallmentType are None, Simple and Grouped.
        /// </summary>
        public ReleaseInstallmentTypeEnum ReleaseInstallmentEnum { get => (ReleaseInstallmentTypeEnum)this.U_ReleaseInstallment; set => this.U_ReleaseInstallment = (int)value; }

        public string GetU_ReleaseInstallmentFieldName() => $"U_{ContractOne.DI.Sbo.QueryUserService.UserFieldsName.ReleaseInstallment}";

        /// <summary>
        /// The representative fields take their names and labels from ModelFieldsName and
        /// ModelFieldsDescription, and the numbers 15 and 200 go to the string overload.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_RepresentativeCardCode = new Obberel.DI.TableAdapterField(ModelFieldsName.RepresentativeCardCode, ModelFieldsDescription.RepresentativeCardCode, 15);
        public string RepresentativeCardCode { get => m_RepresentativeCardCode.GetString(); set => m_RepresentativeCardCode.Value = value; }

        private readonly Obberel.DI.TableAdapterField m_RepresentativeCardName = new Obberel.DI.TableAdapterField(ModelFieldsName.RepresentativeCardName, ModelFieldsDescription.RepresentativeCardName, 200);
        public string RepresentativeCardName { get => m_RepresentativeCardName.GetString(); set => m_RepresentativeCardName.Value = value; }

        /// <summary>
        /// From here on the fields reuse Contract's FieldsName and FieldsDescription, so these
        /// columns carry the same names and labels as Contract's.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_ProjectId = new Obberel.DI.TableAdapterField(Contract.FieldsName.ProjectId, Contract.FieldsDescription.ProjectId, 20);
        public string ProjectId { get => m_ProjectId.GetString(); set => m_ProjectId.Value = value; }

        private readonly Obberel.DI.TableAdapterField m_GroupNum = new Obberel.DI.TableAdapterField(Contract.FieldsName.GroupNum, Contract.FieldsDescription.GroupNum, System.Data.DbType.Int32);
        public int GroupNum { get => m_GroupNum.GetInt16(); set => m_GroupNum.Value = value; }

        private readonly Obberel.DI.TableAdapterField m_PaymentMethod = new Obberel.DI.TableAdapterField(Contract.FieldsName.PaymentMethod, Contract.FieldsDescription.PaymentMethod, 15);
        public string PaymentMethod { get => m_PaymentMethod.GetString(); set => m_PaymentMethod.Value = value; }

        private readonly Obberel.DI.TableAdapterField m_ContractGroupingParameter = new Obberel.DI.TableAdapterField(Contract.FieldsName.ContractGroupingParameter, Contract.FieldsDescription.ContractGroupingParameter, System.Data.DbType.Boolean);
        public bool ContractGroupingParameter { get => m_ContractGroupingParameter.GetBoolean(); set => m_ContractGroupingParameter.Value = value; }

        private readonly Obberel.DI.TableAdapterField m_AlternateNumber = new Obberel.DI.TableAdapterField(Contract.FieldsName.AlternateNumber, Contract.FieldsDescription.AlternateNumber, 100);
        public string AlternateNumber { get => m_AlternateNumber.GetString(); set => m_AlternateNumber.Value = value; }

        /// <summary>
        /// Column names for values this class adds itself; the representative fields above are
        /// built from these.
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

        /// <summary>
        /// Labels paired with ModelFieldsName; most simply repeat the name, while the
        /// representative ones are in Portuguese.
        /// </summary>
        public struct ModelFieldsDescription
        {
            public static readonly string RepresentativeCardCode = "Representante";
            public static readonly string RepresentativeCardName = "Nome Representante";
            public static readonly string ProjectId = "ProjectId";
            public static readonly string GroupNum = "GroupNum";
            public static readonly string ContractGroupingParameter = "ContractGroupingParameter";
            public static readonly string U_ReleaseInstallment = "U_ReleaseInstallment";
        }
    }
}
