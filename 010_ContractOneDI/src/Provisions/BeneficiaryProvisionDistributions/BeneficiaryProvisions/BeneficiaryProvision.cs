/*
 * Maps one beneficiary provision header row onto its table through TableAdapterField members, and
 * carries the in-memory Lines that are saved with it. The constructor subscribes to four save
 * events on the base adapter. Before an add, the user name is stamped, the header is validated and
 * the line values must sum to DocTotal. Before an update, only the header is validated. After
 * either save, lines get this header's Id, go to SaveLines and are then marked eState.View, so the
 * header must be saved before its lines are stored.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions
{
    public class BeneficiaryProvision : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("BeneficiaryProvision");
        }

        public struct FieldsName
        {
            public static readonly string Id = nameof(BeneficiaryProvision.Id);
            public static readonly string ContractId = nameof(BeneficiaryProvision.ContractId);
            public static readonly string ClassificationProvisionType = nameof(BeneficiaryProvision.ClassificationProvisionType);
            public static readonly string MeasurementId = nameof(BeneficiaryProvision.MeasurementId);
            public static readonly string DateAdd = nameof(BeneficiaryProvision.DateAdd);
            public static readonly string UserCode = nameof(BeneficiaryProvision.UserCode);
            public static readonly string CompanyId = nameof(BeneficiaryProvision.CompanyId);
            public static readonly string BusinessPlaceId = nameof(BeneficiaryProvision.BusinessPlaceId);
            public static readonly string BusinessPlaceName = nameof(BeneficiaryProvision.BusinessPlaceName);
            public static readonly string ReferenceDateInitial = nameof(BeneficiaryProvision.ReferenceDateInitial);
            public static readonly string ReferenceDateFinal = nameof(BeneficiaryProvision.ReferenceDateFinal);
            public static readonly string DueDate = nameof(BeneficiaryProvision.DueDate);
            public static readonly string DocTotal = nameof(BeneficiaryProvision.DocTotal);
            public static readonly string Status = nameof(BeneficiaryProvision.Status);
        }

        public struct FieldsDescription
        {
            public static readonly string Id = nameof(BeneficiaryProvision.Id);
            public static readonly string ContractId = "Contrato";
            public static readonly string ClassificationProvisionType = "Tipo de prov. (Dist.)";
            public static readonly string MeasurementId = "Medição";
            public static readonly string DateAdd = "Data de Cadastro";
            public static readonly string UserCode = "Cód. Usuário";
            public static readonly string CompanyId = "Empresa";
            public static readonly string BusinessPlaceId = "Código da Filial";
            public static readonly string BusinessPlaceName = "Nome da Filial";
            public static readonly string ReferenceDateInitial = "Referência Inicial";
            public static readonly string ReferenceDateFinal = "Referência Final";
            public static readonly string DueDate = "Vencimento";
            public static readonly string DocTotal = "Total";
            public static readonly string Status = "Status";
        }
        #region Fileds

        /// <summary>
        /// The only field built with the extra 11, 0, true, true arguments. Its value is read back
        /// in the after-save hooks to link each line to this header.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_ClassificationProvisionType = new TableAdapterField(FieldsName.ClassificationProvisionType, FieldsDescription.ClassificationProvisionType, DbType.Int32);
        private readonly TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private readonly TableAdapterField m_UserCode = new TableAdapterField(FieldsName.UserCode, FieldsDescription.UserCode, 200);
        private readonly TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        private readonly TableAdapterField m_BusinessPlaceId = new TableAdapterField(FieldsName.BusinessPlaceId, FieldsDescription.BusinessPlaceId, DbType.Int32);
        private readonly TableAdapterField m_BusinessPlaceName = new TableAdapterField(FieldsName.BusinessPlaceName, FieldsDescription.BusinessPlaceName, 200);
        private readonly TableAdapterField m_ReferenceDateInitial = new TableAdapterField(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, DbType.DateTime);
        private readonly TableAdapterField m_ReferenceDateFinal = new TableAdapterField(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, DbType.DateTime);
        private readonly TableAdapterField m_DueDate = new TableAdapterField(FieldsName.DueDate, FieldsDescription.DueDate, DbType.Date);
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);

        #endregion

        #region Constructors

        /// <summary>
        /// Registers the save hooks and creates both lists empty. Without these lists, Lines.Sum
        /// and Lines.ForEach in the hooks would fail on null for a header that never had lines
        /// assigned.
        /// </summary>
        public BeneficiaryProvision() : base(Definition.TableName, false)
        {
            OnBeforeAdd += BeneficiaryProvision_OnBeforeAdd;
            OnBeforeUpdate += BeneficiaryProvision_OnBeforeUpdate;
            OnAfterAdd += BeneficiaryProvision_OnAfterAdd;
            OnAfterUpdate += BeneficiaryProvision_OnAfterUpdate;

            BneficiariesTemp = new List<BeneficiaryProvisionBenef>();
            Lines = new List<BeneficiaryProvisionLine>();
        }

        /// <summary>
        /// Builds a fresh adapter with its own hooks and empty lists, then fills it through CopyBy
        /// from the given instance.
        /// </summary>
        public BeneficiaryProvision(BeneficiaryProvision benefProvMeasurement) : this()
        {
            CopyBy(benefProvMeasurement);
        }

        /// <summary>
        /// Runs before insert. UserCode is overwritten from the current connection's user name, so
        /// any value set by the caller is lost. Validate runs before the line-sum check, so an
        /// unset DocTotal is reported as "not informed" and not as a sum mismatch.
        /// </summary>
        private void BeneficiaryProvision_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            this.UserCode = Obberel.DI.Connection.Instance.ConnectionParameter.UserName;

            Validate();
            ValidDistributionValueFromLines();
        }
        /// <summary>
        /// An update checks only the header fields. The sum of line values against DocTotal is not
        /// re-checked here, so lines or totals changed after the first add can disagree without an
        /// error.
        /// </summary>
        private void BeneficiaryProvision_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }
        /// <summary>
        /// Every line gets the header Id, whatever its state, because all lines are new on a first
        /// add. After SaveLines they are set to eState.View, which keeps the update hook's
        /// eState.Create filter from re-stamping them later.
        /// </summary>
        private void BeneficiaryProvision_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            Lines.ForEach(c => c.BeneficiaryProvisionId = Id);

            SaveLines(Lines);

            Lines.ForEach(c => c.StateRecord = eState.View);
        }
        /// <summary>
        /// Only lines still in eState.Create get the header Id. Lines loaded or already saved keep
        /// their existing BeneficiaryProvisionId. All lines are then set to View, so a second
        /// update treats none of them as new.
        /// </summary>
        private void BeneficiaryProvision_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            Lines.Where(c => eState.Create.Equals(c.StateRecord)).ToList().ForEach(c => c.BeneficiaryProvisionId = Id);

            SaveLines(Lines);

            Lines.ForEach(c => c.StateRecord = eState.View);
        }
        #endregion

        #region Lines
        /// <summary>
        /// The detail rows saved by the after-add and after-update hooks. The add hook sums their
        /// MeasurementValue to check it against DocTotal.
        /// </summary>
        public List<BeneficiaryProvisionLine> Lines { get; set; }
        #endregion

        #region Temp

        /// <summary>
        /// Created empty in the constructor. None of this class's save hooks read or store it.
        /// </summary>
        public List<BeneficiaryProvisionBenef> BneficiariesTemp { get; set; }
        #endregion

        #region Public Properties

        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }
        public int ContractId { get { return m_ContractId.GetInt32(); } set { m_ContractId.Value = value; } }
        /// <summary>
        /// The setter is private, so callers change the classification only through
        /// ClassificationProvisionTypeEnum, which casts the enum to int.
        /// </summary>
        public int ClassificationProvisionType { get { return m_ClassificationProvisionType.GetInt32(); } private set { m_ClassificationProvisionType.Value = value; } }
        public ClassificationProvisionTypeEnum ClassificationProvisionTypeEnum { get => (ClassificationProvisionTypeEnum)ClassificationProvisionType; set => ClassificationProvisionType = (int)value; }

        public int MeasurementId { get { return m_MeasurementId.GetInt32(); } set { m_MeasurementId.Value = value; } }
        public DateTime DateAdd { get { return m_DateAdd.GetDateTime(); } set { m_DateAdd.Value = value; } }
        public string UserCode { get { return m_UserCode.GetString(); } set { m_UserCode.Value = value; } }
        public int CompanyId { get { return m_CompanyId.GetInt32(); } set { m_CompanyId.Value = value; } }
        public int BusinessPlaceId { get { return m_BusinessPlaceId.GetInt32(); } set { m_BusinessPlaceId.Value = value; } }
        public string BusinessPlaceName { get { return m_BusinessPlaceName.GetString(); } set { m_BusinessPlaceName.Value = value; } }
        public DateTime ReferenceDateInitial { get { return m_ReferenceDateInitial.GetDateTime(); } set { m_ReferenceDateInitial.Value = value; } }
        public DateTime ReferenceDateFinal { get { return m_ReferenceDateFinal.GetDateTime(); } set { m_ReferenceDateFinal.Value = value; } }
        public DateTime DueDate { get { return m_DueDate.GetDateTime(); } set { m_DueDate.Value = value; } }
        public decimal DocTotal { get { return m_DocTotal.GetDecimal(); } set { m_DocTotal.Value = value; } }
        /// <summary>
        /// The setter is private. Status moves only through SetAllowed,
        /// SetPartialAllowedProvisioned, SetProvisioned and SetCanceled. No method here sets it
        /// back to None.
        /// </summary>
        public int Status { get { return m_Status.GetInt32(); } private set { m_Status.Value = value; } }
        public BeneficiaryProvisionStatusEnum StatusEnum { get => (BeneficiaryProvisionStatusEnum)Status; private set => Status = (int)value; }


        #endregion

        #region Public Methods

        /// <summary>
        /// Throws on the first failed check, in this order: contract, measurement, two reference
        /// dates, total, status. A zero DocTotal is rejected, but a negative one passes. Because a
        /// None status is rejected, a new header needs one of the Set methods called before it is
        /// added.
        /// </summary>
        public void Validate()
        {
            if (ContractId == 0)
                throw new Exception(LanguageExtension.i18n("Contrato não informado."));
            
            if (MeasurementId == 0)
                throw new Exception(LanguageExtension.i18n("Medição não informada."));

            if (!Verify.IsValidDate(ReferenceDateInitial))
                throw new Exception(LanguageExtension.i18n("Referência inicial inválida."));

            if (!Verify.IsValidDate(ReferenceDateFinal))
                throw new Exception("Referência final inválida.");

            if (DocTotal == 0)
                throw new Exception(LanguageExtension.i18n("Total do documento não informado."));

            if (IsStatusNone())
                throw new Exception(LanguageExtension.i18n("Status não informado."));
        }

        /// <summary>
        /// The match must be exact in decimal. For example, DocTotal 1000 with lines of 600 and
        /// 400.00 passes, because decimal equality ignores scale. With lines of 600 and 399.99 the
        /// sum is 999.99, so this throws. An empty Lines list sums to 0 and always throws once
        /// Validate has ruled out a zero total.
        /// </summary>
        public void ValidDistributionValueFromLines()
        {

            decimal docTotalSum = Lines.Sum(u => u.MeasurementValue);
            if (this.DocTotal != docTotalSum)
                throw new Exception(LanguageExtension.i18n("Somatório dos valores para provisão é diferente do total do documento. Contrato [{0}].", this.ContractId));
        }

        /// <summary>
        /// Each check casts the stored int to the enum and compares it with one member. An int
        /// outside the enum still casts, and it simply matches none of these checks.
        /// </summary>
        public bool IsStatusNone() => BeneficiaryProvisionStatusEnum.None.Equals(this.StatusEnum);
        public bool IsStatusPartialAllowedProvisioned() => BeneficiaryProvisionStatusEnum.PartialAllowedProvisioned.Equals(this.StatusEnum);
        public bool IsStatusAllowed() => BeneficiaryProvisionStatusEnum.Allowed.Equals(this.StatusEnum);
        public bool IsStatusProvisioned() => BeneficiaryProvisionStatusEnum.Provisioned.Equals(this.StatusEnum);
        public bool IsStatusCanceled() => BeneficiaryProvisionStatusEnum.Canceled.Equals(this.StatusEnum);


        public void SetAllowed() => this.StatusEnum = BeneficiaryProvisionStatusEnum.Allowed;
        public void SetPartialAllowedProvisioned() => this.StatusEnum = BeneficiaryProvisionStatusEnum.PartialAllowedProvisioned;
        public void SetProvisioned() => this.StatusEnum = BeneficiaryProvisionStatusEnum.Provisioned;
        public void SetCanceled() => this.StatusEnum = BeneficiaryProvisionStatusEnum.Canceled;
        /// <summary>
        /// These compare the stored classification int, cast to ClassificationProvisionTypeEnum,
        /// with one member each.
        /// </summary>
        public bool IsClassificationProvisionTypeNone() => ClassificationProvisionTypeEnum.None.Equals(this.ClassificationProvisionTypeEnum);
        public bool IsClassificationProvisionTypeCentralized() => ClassificationProvisionTypeEnum.Centralized.Equals(this.ClassificationProvisionTypeEnum);
        public bool IsClassificationProvisionTypeSprayed() => ClassificationProvisionTypeEnum.Sprayed.Equals(this.ClassificationProvisionTypeEnum);

        #endregion
    }
}
