/*
 * Maps one row of the price replacement history table: each private TableAdapterField carries a
 * column's name, localized label and type, and the public properties read and write values through
 * those fields. FieldsName and FieldsDescription supply the column names and i18n() labels,
 * including five names for contract and item details that are held in plain auto-properties rather
 * than fields. The parameterless constructor binds the adapter to Definition.TableName and hooks
 * OnBeforeAdd, so every Add on an instance stamps the creation date, user and machine just before
 * insertion. The copy constructor chains to it, so copies get the same hook.
 */
using System;
using System.Data;
using ContractOne.Common.Localizations;
using Obberel.DI;

namespace ContractOne.DI.Contracts.PriceReplaments;

public class PriceReplacementHist : TableAdapter
{
    /// <summary>
    /// Id is the only field built with the extra numeric and boolean arguments; the others pass
    /// just name, label and either a DbType or a single number.
    /// </summary>
    private readonly TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
    private readonly TableAdapterField m_ContractId = new(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
    private readonly TableAdapterField m_ContractLineId = new(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
    private readonly TableAdapterField m_CreateDate = new(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
    private readonly TableAdapterField m_UserName = new(FieldsName.UserName, FieldsDescription.UserName, 50);
    private readonly TableAdapterField m_MachineName = new(FieldsName.MachineName, FieldsDescription.MachineName, 200);
    private readonly TableAdapterField m_Quantity = new(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);
    private readonly TableAdapterField m_PriceUnit = new(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal);
    private readonly TableAdapterField m_LineTotal = new(FieldsName.LineTotal, FieldsDescription.LineTotal, DbType.Decimal);
    private readonly TableAdapterField m_NewPriceUnit = new(FieldsName.NewPriceUnit, FieldsDescription.NewPriceUnit, DbType.Decimal);
    private readonly TableAdapterField m_NewLineTotal = new(FieldsName.NewLineTotal, FieldsDescription.NewLineTotal, DbType.Decimal);

    public struct Definition
    {
        public static readonly string TableName = ContractOne.Domain.Prefix.DefaultTableName("PriceReplacementHist");
    }

    /// <summary>
    /// Column names are used both as TableAdapterField names and as keys into Collumns, as in the
    /// service queries that filter on ContractId and ContractLineId; the last five entries have no
    /// matching field in this class.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string ContractId = "ContractId";
        public static readonly string ContractLineId = "ContractLineId";
        public static readonly string CreateDate = "CreateDate";
        public static readonly string UserName = "UserName";
        public static readonly string MachineName = "MachineName";
        public static readonly string Quantity = "Quantity";
        public static readonly string PriceUnit = "PriceUnit";
        public static readonly string LineTotal = "LineTotal";
        public static readonly string NewPriceUnit = "NewPriceUnit";
        public static readonly string NewLineTotal = "NewLineTotal";
        public static readonly string AlternateNumber = "AlternateNumber";
        public static readonly string CardCode = "CardCode";
        public static readonly string CardName = "CardName";
        public static readonly string ItemCode = "ItemCode";
        public static readonly string ItemName = "ItemName";
    }

    /// <summary>
    /// Each label is computed once, when the type's static fields are initialized, and the
    /// resulting string is stored in a static readonly field.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string Id = "Código".i18n();
        public static readonly string ContractId = "Nº contrato".i18n();
        public static readonly string ContractLineId = "Nº Linha".i18n();
        public static readonly string CreateDate = "Data de Cadastro".i18n();
        public static readonly string UserName = "Usuário".i18n();
        public static readonly string MachineName = "Máquina".i18n();
        public static readonly string Quantity = "Quantidade".i18n();
        public static readonly string PriceUnit = "Preço Unitário".i18n();
        public static readonly string LineTotal = "Total da Linha".i18n();
        public static readonly string NewPriceUnit = "Novo Preço Unitário".i18n();
        public static readonly string NewLineTotal = "Novo Total da Linha".i18n();
        public static readonly string AlternateNumber = "Nº Alternativo".i18n();
        public static readonly string CardCode = "Parceiro".i18n();
        public static readonly string CardName = "Nome do Parceiro".i18n();
        public static readonly string ItemCode = "Nº do Item".i18n();
        public static readonly string ItemName = "Descrição".i18n();
    }

    /// <summary>
    /// Every instance, including copies, gets the stamping handler here, so callers never need to
    /// set CreateDate, UserName or MachineName themselves.
    /// </summary>
    public PriceReplacementHist()
        : base(Definition.TableName, false)
    {
        base.OnBeforeAdd += PriceReplacementHist_OnBeforeAdd;
    }


    /// <summary>
    /// Chains to the parameterless constructor first, so the handler is already registered before
    /// CopyBy fills in the values from the source instance.
    /// </summary>
    public PriceReplacementHist(PriceReplacementHist contractLineUpdateHist) : this()
    {
        base.CopyBy(contractLineUpdateHist);
    }

    /// <summary>
    /// Runs before each insert and overwrites any audit values a caller set: CreateDate comes from
    /// the database server's clock rather than the local one, UserName from the current connection
    /// parameters, and MachineName from the process environment.
    /// </summary>
    private void PriceReplacementHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
    {
        CreateDate = DataBaseAdapter.GetServerDate();
        UserName = Connection.Instance.ConnectionParameter.UserName;
        MachineName = Environment.MachineName;
    }

    /// <summary>
    /// Unlike the properties below, these five are not backed by a TableAdapterField; they hold the
    /// contract and item details that a caller copies in alongside the mapped columns.
    /// </summary>
    public string AlternateNumber { get; set; }

    public string CardCode { get; set; }

    public string CardName { get; set; }

    public string ItemCode { get; set; }

    public string ItemName { get; set; }

    /// <summary>
    /// Each remaining property reads through its field's typed getter (GetInt32, GetDateTime,
    /// GetString or GetDecimal) and stores the raw value on set.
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

    public int ContractId
    {
        get
        {
            return m_ContractId.GetInt32();
        }
        set
        {
            m_ContractId.Value = value;
        }
    }

    public int ContractLineId
    {
        get
        {
            return m_ContractLineId.GetInt32();
        }
        set
        {
            m_ContractLineId.Value = value;
        }
    }

    /// <summary>
    /// Assigned by the OnBeforeAdd handler on insert, so a value set before Add does not survive.
    /// </summary>
    public DateTime CreateDate
    {
        get
        {
            return m_CreateDate.GetDateTime();
        }
        set
        {
            m_CreateDate.Value = value;
        }
    }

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

    public decimal Quantity
    {
        get
        {
            return m_Quantity.GetDecimal();
        }
        set
        {
            m_Quantity.Value = value;
        }
    }

    public decimal PriceUnit
    {
        get
        {
            return m_PriceUnit.GetDecimal();
        }
        set
        {
            m_PriceUnit.Value = value;
        }
    }

    public decimal LineTotal
    {
        get
        {
            return m_LineTotal.GetDecimal();
        }
        set
        {
            m_LineTotal.Value = value;
        }
    }

    public decimal NewPriceUnit
    {
        get
        {
            return m_NewPriceUnit.GetDecimal();
        }
        set
        {
            m_NewPriceUnit.Value = value;
        }
    }

    /// <summary>
    /// The service fills this with Quantity times NewPriceUnit rounded to six decimals; the class
    /// itself never recomputes it from the other fields.
    /// </summary>
    public decimal NewLineTotal
    {
        get
        {
            return m_NewLineTotal.GetDecimal();
        }
        set
        {
            m_NewLineTotal.Value = value;
        }
    }


}
