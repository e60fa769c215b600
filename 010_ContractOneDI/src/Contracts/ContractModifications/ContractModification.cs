using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.ContractModifications.Exceptions;
using ContractOne.DI.Contracts.Additivies;
using Obberel.DI;
using Obberel.Framework;
using System.Collections.Generic;
using System.Data;
using ContractOne.Common;
using ContractOne.DI.Exceptions;
using System.Linq;
using System;

namespace ContractOne.DI.Contracts.ContractModifications;

/// <summary>
/// Header record of one change to a contract. Its lines are kept in Lines, and their totals feed
/// DocTotal through SetDocTotal.
/// </summary>
public class ContractModification : TableAdapter
{
    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName(nameof(ContractModification));
    }

    public struct FieldsName
    {
        public static readonly string Id = nameof(Id);
        public static readonly string CreateDate = nameof(CreateDate);
        public static readonly string StatusId = nameof(StatusId);
        public static readonly string CompanyId = nameof(CompanyId);
        public static readonly string ContractId = nameof(ContractId);
        public static readonly string ContractTypeId = nameof(ContractTypeId);
        public static readonly string CardCode = nameof(CardCode);
        public static readonly string CardName = nameof(CardName);
        public static readonly string Comments = nameof(Comments);
        public static readonly string CreatedBy = nameof(CreatedBy);
        public static readonly string ApprovalBy = nameof(ApprovalBy);
        public static readonly string DocTotal = nameof(DocTotal);
    }

    public struct FieldsDescription
    {
        public static readonly string Id = "Id".i18n();
        public static readonly string CreateDate = "Data de Cadastro".i18n();
        public static readonly string StatusId = "Status".i18n();
        public static readonly string CompanyId = "Empresa".i18n();
        public static readonly string ContractId = "Contrato".i18n();
        public static readonly string ContractTypeId = "Tipo de Contrato".i18n();
        public static readonly string CardCode = "Código do Parceiro".i18n();
        public static readonly string CardName = "Nome do Parceiro".i18n();
        public static readonly string Comments = "Observações".i18n();
        public static readonly string CreatedBy = "Criado por".i18n();
        public static readonly string ApprovalBy = "Aprovação Mediante".i18n();
        public static readonly string DocTotal = "Saldo Alteração Contratual".i18n();

    }


    private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
    private readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
    private readonly TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, DbType.Int32);
    private readonly TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
    private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
    private readonly TableAdapterField m_ContractTypeId = new TableAdapterField(FieldsName.ContractTypeId, FieldsDescription.ContractTypeId, DbType.Int32);
    private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 15);
    private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
    private readonly TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 300);
    private readonly TableAdapterField m_CreatedBy = new TableAdapterField(FieldsName.CreatedBy, FieldsDescription.CreatedBy, DbType.Int32);
    private readonly TableAdapterField m_ApprovalBy = new TableAdapterField(FieldsName.ApprovalBy, FieldsDescription.ApprovalBy, DbType.Int32);
    private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal, 18, 6);

    /// <summary>
    /// Lines starts as an empty list, so SetDocTotal and ValidateLines work on a new instance
    /// without a null check.
    /// </summary>
    public ContractModification() : base(Definition.TableName, true)
    {
        Lines = new List<ContractModificationLine>();
    }

    
    /// <summary>
    /// Chains to the parameterless constructor first, so the table name and an empty Lines list are
    /// set before CopyBy runs.
    /// </summary>
    public ContractModification(ContractModification contractModification) : this()
    {
        this.CopyBy(contractModification);
    }
    

    /// <summary>
    /// The setter is public, so a caller can replace the list or set it to null. A null list makes
    /// SetDocTotal and ValidateLines throw from the LINQ calls.
    /// </summary>
    public List<ContractModificationLine> Lines { get; set; }



    /// <summary>
    /// Contract Modification Id
    /// </summary>
    public int Id
    {
        get => m_Id.GetInt32();
        set => m_Id.Value = value;
    }

    /// <summary>
    /// Data Create
    /// </summary>
    public DateTime CreateDate
    {
        get => m_CreateDate.GetDateTime();
        set => m_CreateDate.Value = value;
    }

    /// <summary>
    /// Contract Modification Status
    /// </summary>
    public int StatusId
    {
        get => m_StatusId.GetInt32();
        set => m_StatusId.Value = value;
    }


    /// <summary>
    /// Contract Modification Status
    /// </summary>
    public EContractModificationStatus StatusEnum
    {
        get => (EContractModificationStatus)StatusId;
        private set => StatusId = value.To<int>();
    }


    /// <summary>
    /// Company ID
    /// </summary>
    public int CompanyId
    {
        get => m_CompanyId.GetInt32();
        set => m_CompanyId.Value = value;
    }

    /// <summary>
    /// Contract Id
    /// </summary>
    public int ContractId
    {
        get => m_ContractId.GetInt32();
        set => m_ContractId.Value = value;
    }

    /// <summary>
    /// Contract Type Id
    /// </summary>
    public int ContractTypeId
    {
        get => m_ContractTypeId.GetInt32();
        set => m_ContractTypeId.Value = value;
    }

    /// <summary>
    /// Contract Type
    /// </summary>
    public ContractTypeEnum ContractTypeEnum
    {
        get => (ContractTypeEnum)ContractTypeId;
        set => ContractTypeId = value.To<int>();
    }

    /// <summary>
    /// Business Partner Code
    /// </summary>
    public string CardCode
    {
        get => m_CardCode.GetString();
        set => m_CardCode.Value = value;
    }

    /// <summary>
    /// Business Partner Name
    /// </summary>
    public string CardName
    {
        get => m_CardName.GetString();
        set => m_CardName.Value = value;
    }

    /// <summary>
    /// Contract Modification Observation
    /// </summary>
    public string Comments
    {
        get => m_Comments.GetString();
        set => m_Comments.Value = value;
    }

    /// <summary>
    /// Contract Modification Created By
    /// </summary>
    public int CreatedBy
    {
        get => m_CreatedBy.GetInt32();
        set => m_CreatedBy.Value = value;
    }

    /// <summary>
    /// Contract Modification Created By
    /// </summary>
    public SourceApplicationEnum CreatedByEnum
    {
        get => (SourceApplicationEnum)CreatedBy;
        set => CreatedBy = (int)value;
    }

    /// <summary>
    /// Contract Modification Approval By
    /// </summary>
    public int ApprovalBy
    {
        get => m_ApprovalBy.GetInt32();
        set => m_ApprovalBy.Value = value;
    }

    /// <summary>
    /// Contract Modification Approval By
    /// </summary>
    public SourceApplicationEnum ApprovalByEnum
    {
        get => (SourceApplicationEnum)ApprovalBy;
        set => ApprovalBy = (int)value;
    }


    /// <summary>
    /// Saldo da Alteração Contratual (aditivos menos supressões)
    /// </summary>
    public decimal DocTotal
    {
        get => m_DocTotal.GetDecimal();
        private set => m_DocTotal.Value = value;
    }

    /// <summary>
    /// Valida as informações
    /// </summary>
    public void Validate()
    {
        if (CreateDate == DateTime.MinValue)
            throw new ContractModificationCreateDateNotProvidedException();

        if (CompanyId==0)
            throw new ContractModificationCompanyIdNotProvidedException();

        if (ContractId == 0)
            throw new ContractModificationContractNotProvidedException();

        if (string.IsNullOrEmpty(CardCode))
            throw new BusinessPartnerNotProvidedException();

        if (IsStatusNone())
            throw new ContractModificationStatusNorDefinedException();

        if (IsContractTypeNone())
            throw new ContractModificationContractTypeIdNotProvidedException();

        // The limit comes from the field definition's Size (300 here), so changing the column size
        // moves this check with it.
        if (Comments.Length > m_Comments.Size)
            throw new CommentsExcededException(m_Comments.Size, Comments.Length);

    }

    /// <summary>
    /// Valida as linhas do aditivo
    /// </summary>
    public void ValidateLines()
    {
        if (!Lines.Any())
            throw new Exception("Nenhuma modificação de contrato foi realizada.".i18n());
    }


    /// <summary>
    /// Verifica se o tipo do contrato não foi definido
    /// </summary>
    /// <returns>Retorna true se o tipo contrato não foi definido, caso contrário false</returns>
    public bool IsContractTypeNone() => ContractTypeEnum == ContractTypeEnum.None;

    /// <summary>
    /// Verifica se o tipo do contrato é fornecedor
    /// </summary>
    /// <returns>Retorna true se for um fornecedor, caso contrário false</returns>
    public bool IsContractTypeProvider() => ContractTypeEnum == ContractTypeEnum.Provider;

    /// <summary>
    /// Verifica se o Status ainda não foi definido
    /// </summary>
    /// <returns>Retorna se for None, caso contrário false</returns>
    public bool IsStatusNone() => StatusEnum == EContractModificationStatus.None;

    /// <summary>
    /// Verifica se o Status é Aguardando Aprovação
    /// </summary>
    /// <returns>Retorna se for Aguardando Aprovação, caso contrário false</returns>
    public bool IsStatusPendingApproval() => StatusEnum == EContractModificationStatus.PendingApproval;

    /// <summary>
    /// Verifica se o Status é Aprovado
    /// </summary>
    /// <returns>Retorna se for Aprovado, caso contrário false</returns>
    public bool IsStatusApproved() => StatusEnum == EContractModificationStatus.Approved;

    /// <summary>
    /// Verifica se o Status é Reprovado
    /// </summary>
    /// <returns>Retorna se for Reprovado, caso contrário false</returns>
    public bool IsStatusDisapproved() => StatusEnum == EContractModificationStatus.Disapproved;

    /// <summary>
    /// Verifica se o Status é Pendente de Correção
    /// </summary>
    /// <returns>Retorna se for Pendente de Correção, caso contrário false</returns>
    public bool IsStatusPendingCorrection() => StatusEnum == EContractModificationStatus.PendingCorrection;


    /// <summary>
    /// Atualiza o Status como Aguardando Aprovação
    /// </summary>
    public void SetStatusPendingApproval()
    {
        StatusEnum = EContractModificationStatus.PendingApproval;
    }

    /// <summary>
    /// Atualiza o Status como Aprovado
    /// </summary>
    public void SetStatusApproved()
    {
        StatusEnum = EContractModificationStatus.Approved;
    }

    /// <summary>
    /// Atualiza o Status como Reprovado
    /// </summary>
    public void SetStatusDisapproved()
    {
        StatusEnum = EContractModificationStatus.Disapproved;
    }

    /// <summary>
    /// Atualiza o Status como Pendente de Correção
    /// </summary>
    public void SetStatusPendingCorrection()
    {
        StatusEnum = EContractModificationStatus.PendingCorrection;
    }


    /// <summary>
    /// Atualiza a Origem como ContractPlus
    /// </summary>
    public void SetCreateByContractPlus()
    {
        CreatedByEnum = SourceApplicationEnum.ContractPlus;
    }

    /// <summary>
    /// Atualiza a Aprovação como ContractPlus
    /// </summary>
    public void SetApprovalByContractPlus()
    {
        ApprovalByEnum = SourceApplicationEnum.ContractPlus;
    }




    /// <summary>
    /// Verifica se o Status permite editar a Aba Principal
    /// </summary>
    public bool IsEditable() => IsStatusPendingCorrection();


    /// <summary>
    /// Preenche as informações de acordo com o contrato
    /// </summary>
    /// <param name="contract">Contrato</param>
    public void FillByContract(Contract contract)
    {
        CompanyId = contract.CompanyId;
        ContractId = contract.Id;
        CardCode = contract.CardCode;
        CardName = contract.CardName;
        ContractTypeEnum = contract.ContractTypeEnum;
    }


    /// <summary>
    /// Preenche campo Saldo de Alteração Contratual
    /// </summary>
    public void SetDocTotal()
    {
        DocTotal =
            Lines
                .Where(c => c.IsPlaceServiceAdditive() || c.IsPlaceReadjustAdditive())
                .Sum(c => c.DocTotal) -
            Lines
                .Where(c => c.IsPlaceDisagreement())
                .Sum(c => c.DocTotal);
    }




}
