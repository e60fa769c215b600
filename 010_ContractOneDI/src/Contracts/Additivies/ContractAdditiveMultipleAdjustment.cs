/*
 * Table-backed record of a multiple-adjustment request on an additive. Each Chk flag selects one
 * change (company, payment terms, pay method, warehouse, participation discount, partner), with
 * the current and new values stored beside it. Properties read and write TableAdapterField values,
 * whose column names, labels and table name come from the nested Definition, FieldsName and
 * FieldsDescription structs. Validate checks the flag and value combinations first, then the
 * contract's state through query services, and throws on the first failing rule.
 */
using ContractOne.Common;
using Obberel.DI;
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts.Additivies;

public class ContractAdditiveMultipleAdjustment : TableAdapter, IContractAdditiveLine
{
    /// <summary>
    /// Only this field passes the extra constructor arguments; every other Int32 field uses the
    /// three-argument form.
    /// </summary>
    private readonly TableAdapterField m_Id =
        new(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, null, true, true);

    /// <summary>
    /// Links the request to its additive via the ContractAdditiveId column.
    /// </summary>
    private readonly TableAdapterField m_ContractAdditiveId =
        new(FieldsName.ContractAdditiveId, FieldsDescription.ContractAdditiveId,
            System.Data.DbType.Int32);

    private readonly TableAdapterField m_ChkCompanyId =
        new(FieldsName.ChkCompanyId, FieldsDescription.ChkCompanyId, System.Data.DbType.Boolean);

    private readonly TableAdapterField m_OldCompanyId =
        new(FieldsName.OldCompanyId, FieldsDescription.OldCompanyId, System.Data.DbType.Int32);

    private readonly TableAdapterField m_NewCompanyId =
        new(FieldsName.NewCompanyId, FieldsDescription.NewCompanyId, System.Data.DbType.Int32);

    private readonly TableAdapterField m_ChkPaymentTerms = new(FieldsName.ChkPaymentTerms,
        FieldsDescription.ChkPaymentTerms, System.Data.DbType.Boolean);

    /// <summary>
    /// Declared Int32, but the OldPaymentTerms property reads it back through GetString.
    /// </summary>
    private readonly TableAdapterField m_OldPaymentTerms = new(FieldsName.OldPaymentTerms,
        FieldsDescription.OldPaymentTerms, System.Data.DbType.Int32);

    private readonly TableAdapterField m_NewPaymentTerms = new(FieldsName.NewPaymentTerms,
        FieldsDescription.NewPaymentTerms, System.Data.DbType.Int32);

    private readonly TableAdapterField m_ChkPayMethod =
        new(FieldsName.ChkPayMethod, FieldsDescription.ChkPayMethod, System.Data.DbType.Boolean);

    /// <summary>
    /// Built with an int in place of a DbType, like NewPayMethod below; both are read back through
    /// GetString.
    /// </summary>
    private readonly TableAdapterField m_OldPayMethod = new(FieldsName.OldPayMethod,
        FieldsDescription.OldPayMethod, 15);

    private readonly TableAdapterField m_NewPayMethod = new(FieldsName.NewPayMethod,
        FieldsDescription.NewPayMethod, 15);

    private readonly TableAdapterField m_ChkWhsCode =
        new(FieldsName.ChkWhsCode, FieldsDescription.ChkWhsCode, System.Data.DbType.Boolean);

    /// <summary>
    /// Same int-instead-of-DbType form; Validate checks this value for empty and looks it up as a
    /// deposit.
    /// </summary>
    private readonly TableAdapterField m_NewWhsCode = new(FieldsName.NewWhsCode,
        FieldsDescription.NewWhsCode, 20);

    private readonly TableAdapterField m_ChkAsForParticipation = new(FieldsName.ChkAsForParticipation,
        FieldsDescription.ChkAsForParticipation, System.Data.DbType.Boolean);

    private readonly TableAdapterField m_ChkAccountsForParticipation =
        new(FieldsName.ChkAccountsForParticipation, FieldsDescription.ChkAccountsForParticipation,
            System.Data.DbType.Boolean);

    private readonly TableAdapterField m_ChkChangePartner =
        new(FieldsName.ChkChangePartner, FieldsDescription.ChkChangePartner, System.Data.DbType.Boolean);

    private readonly TableAdapterField m_ChkAllowChangePartner =
        new(FieldsName.ChkAllowChangePartner, FieldsDescription.ChkAllowChangePartner, System.Data.DbType.Boolean);

    /// <summary>
    /// Binds the record to the table named by Definition.TableName.
    /// </summary>
    public ContractAdditiveMultipleAdjustment()
        : base(Definition.TableName, false)
    {
    }

    /// <summary>
    /// Runs the parameterless constructor first so the fields and table binding exist, then fills
    /// values from the given instance through CopyBy.
    /// </summary>
    public ContractAdditiveMultipleAdjustment(ContractAdditiveMultipleAdjustment pContractAdditiveLine)
        : this()
    {
        CopyBy(pContractAdditiveLine);
    }

    public int ContractAdditiveId
    {
        get => m_ContractAdditiveId.GetInt32();
        set => m_ContractAdditiveId.Value = value;
    }

    public int Id
    {
        get => m_Id.GetInt32();
        set => m_Id.Value = value;
    }

    public bool ChkCompanyId
    {
        get => m_ChkCompanyId.GetBool();
        set => m_ChkCompanyId.Value = value;
    }

    public int OldCompanyId
    {
        get => m_OldCompanyId.GetInt32();
        set => m_OldCompanyId.Value = value;
    }

    public int NewCompanyId
    {
        get => m_NewCompanyId.GetInt32();
        set => m_NewCompanyId.Value = value;
    }

    public bool ChkPaymentTerms
    {
        get => m_ChkPaymentTerms.GetBool();
        set => m_ChkPaymentTerms.Value = value;
    }

    public string OldPaymentTerms
    {
        get => m_OldPaymentTerms.GetString();
        set => m_OldPaymentTerms.Value = value;
    }

    /// <summary>
    /// Read through GetInt16, so the value is a short even though the column is declared Int32.
    /// </summary>
    public short NewPaymentTerms
    {
        get => m_NewPaymentTerms.GetInt16();
        set => m_NewPaymentTerms.Value = value;
    }

    public bool ChkPayMethod
    {
        get => m_ChkPayMethod.GetBool();
        set => m_ChkPayMethod.Value = value;
    }

    public string OldPayMethod
    {
        get => m_OldPayMethod.GetString();
        set => m_OldPayMethod.Value = value;
    }

    public string NewPayMethod
    {
        get => m_NewPayMethod.GetString();
        set => m_NewPayMethod.Value = value;
    }

    public bool ChkWhsCode
    {
        get => m_ChkWhsCode.GetBoolean();
        set => m_ChkWhsCode.Value = value;
    }

    public string NewWhsCode
    {
        get => m_NewWhsCode.GetString();
        set => m_NewWhsCode.Value = value;
    }

    public bool ChkAsForParticipation
    {
        get => m_ChkAsForParticipation.GetBool();
        set => m_ChkAsForParticipation.Value = value;
    }

    public bool ChkAccountsForParticipation
    {
        get => m_ChkAccountsForParticipation.GetBool();
        set => m_ChkAccountsForParticipation.Value = value;
    }

    public bool ChkChangePartner
    {
        get => m_ChkChangePartner.GetBool();
        set => m_ChkChangePartner.Value = value;
    }

    public bool ChkAllowChangePartner
    {
        get => m_ChkAllowChangePartner.GetBool();
        set => m_ChkAllowChangePartner.Value = value;
    }

    public void UpdateContract(int contractId)
    {
    }

    public void Validate(int contractId)
    {
        // At least one of these six flags must be set; ChkAccountsForParticipation and
        // ChkAllowChangePartner are not counted, so setting only those two still throws here.
        if (!ChkCompanyId && !ChkPaymentTerms && !ChkPayMethod &&
            !ChkWhsCode && !ChkAsForParticipation && !ChkChangePartner)
            throw new Exception("Selecione uma opção para inserir.".i18n());

        // This runs before the checks below it, so with Old and New both 0 the "different company"
        // message is the one thrown.
        if (ChkCompanyId && NewCompanyId == OldCompanyId)
            throw new Exception("Selecione uma Filial diferente.".i18n());

        if (ChkCompanyId && decimal.Zero.Equals(NewCompanyId))
            throw new Exception("Selecione uma Filial.".i18n());

        if (ChkPaymentTerms && decimal.Zero.Equals(NewPaymentTerms))
            throw new Exception("Selecione uma Condição de Pagamento.".i18n());

        if (ChkPayMethod && string.IsNullOrEmpty(NewPayMethod))
            throw new Exception("Selecione uma Forma de Pagamento.".i18n());

        // A company change also needs ChkWhsCode and a non-empty NewWhsCode; ChkCompanyId alone
        // fails here even when every earlier check passed.
        if (ChkCompanyId && (!ChkWhsCode || string.IsNullOrEmpty(NewWhsCode)))
            throw new Exception("Ao alterar a empresa é necessário informar um novo depósito.".i18n());

        // Covers a warehouse change made without a company change, which the previous rule does
        // not reach.
        if (ChkWhsCode && string.IsNullOrEmpty(NewWhsCode))
            throw new Exception("Selecione um Depósito".i18n());

        //Valida Adiantamento
        var contractDownPaymentQueryService = new ContractDownPaymentQueryService();

        // From here on, each check queries stored data for the contract; a pending or approved
        // down payment blocks the request.
        if (contractDownPaymentQueryService.ExistAnyPendingOrApproved(contractId))
            throw new Exception("Não pode existir adiantamento com status: Pendente de Aprovação e Aprovada.".i18n());

        //Valida Medição
        var measurementQuery = new Measurements.MeasurementQuerys();

        // Throws the domain exception carrying the contract id rather than a plain Exception, so
        // callers can tell this case apart.
        if (measurementQuery.CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(contractId))
            throw new ContractOne.Domain.Measurements.Exceptions.ContractInBillingOrProvisioningProcessException(contractId);

        // A measurement released for billing also blocks the request.
        if (measurementQuery.HasMsrBillingAllowedWithAllowBillingByC1(contractId))
            throw new Exception("Não pode existir medição com status: Liberada para Faturamento.".i18n());

        //Valida Distrato
        if (DisagreementQueryService.ExistDisagreementPendingOfAprovation(contractId))
            throw new Exception("Não pode existir distrato com status: Pendente de aprovação.".i18n());

        // The deposit lookup runs last, after all contract-state checks, and only matters when
        // ChkWhsCode is set.
        var cpatrimonyQuery = new Patrimony.PatrimonyQueryService();

        // NewWhsCode must exist as a deposit according to ExistAnyDeposit.
        if (ChkWhsCode && !cpatrimonyQuery.ExistAnyDeposit(NewWhsCode))
            throw new Exception("Não foi encontrado depósito nos parâmetros do Contract Plus.".i18n());
    }

    #region Definition
    /// <summary>
    /// The table name is Prefix.DefaultTableName applied to the class name, so renaming the class
    /// changes the table it maps to.
    /// </summary>
    public struct Definition
    {
        public static readonly string TableName =
            Prefix.DefaultTableName(nameof(ContractAdditiveMultipleAdjustment));
    }

    /// <summary>
    /// Column names come from nameof on these members, so renaming a member renames the column that
    /// its field initializer maps to.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string Id = nameof(Id);
        public static readonly string ContractAdditiveId = nameof(ContractAdditiveId);

        public static readonly string ChkCompanyId = nameof(ChkCompanyId);
        public static readonly string OldCompanyId = nameof(OldCompanyId);
        public static readonly string NewCompanyId = nameof(NewCompanyId);

        public static readonly string ChkPaymentTerms = nameof(ChkPaymentTerms);
        public static readonly string OldPaymentTerms = nameof(OldPaymentTerms);
        public static readonly string NewPaymentTerms = nameof(NewPaymentTerms);

        public static readonly string ChkPayMethod = nameof(ChkPayMethod);
        public static readonly string OldPayMethod = nameof(OldPayMethod);
        public static readonly string NewPayMethod = nameof(NewPayMethod);

        public static readonly string ChkWhsCode = nameof(ChkWhsCode);
        public static readonly string NewWhsCode = nameof(NewWhsCode);

        public static readonly string ChkAsForParticipation = nameof(ChkAsForParticipation);
        public static readonly string ChkAccountsForParticipation = nameof(ChkAccountsForParticipation);

        public static readonly string ChkChangePartner = nameof(ChkChangePartner);
        public static readonly string ChkAllowChangePartner = nameof(ChkAllowChangePartner);
    }

    /// <summary>
    /// User-facing labels passed to each field; most go through i18n.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string Id = "Id".i18n();
        public static readonly string ContractAdditiveId = "Id do Aditivo".i18n();

        public static readonly string ChkCompanyId = "Atualizar Empresa".i18n();
        public static readonly string OldCompanyId = "Empresa atual".i18n();
        public static readonly string NewCompanyId = "Nova Empresa".i18n();

        public static readonly string ChkPaymentTerms = "Atualizar Condição de pagamento".i18n();
        public static readonly string OldPaymentTerms = "Condição de pagamento Atual".i18n();
        public static readonly string NewPaymentTerms = "Nova Condição de pagamento".i18n();

        public static readonly string ChkPayMethod = "Atualizar Forma de Pagamento".i18n();
        public static readonly string OldPayMethod = "Forma de Pagamento Atual".i18n();
        public static readonly string NewPayMethod = "Nova Forma de Pagamento".i18n();

        public static readonly string ChkWhsCode = "Atualizar depósito".i18n();
        public static readonly string NewWhsCode = "Novo Depósito".i18n();
        /// <summary>
        /// These two labels are plain strings that are not passed through i18n.
        /// </summary>
        public static readonly string ChkAsForParticipation = $"Desconto de Participação";
        public static readonly string ChkAccountsForParticipation = $"Contabilizar Desconto de Participação (Medição Contratual)";

        public static readonly string ChkChangePartner = "Permitir alterar na medição".i18n();
        public static readonly string ChkAllowChangePartner = "Permitir alterar na medição?".i18n();
    }
    #endregion
}
