/*
 * A persistable record holding a named SQL query and its expected return type. Four
 * TableAdapterFields back the Id, ReturnType, Description and Query properties. Validate runs from
 * the before-add and before-update events, so every insert or update goes through it. ReturnType
 * is stored as an int and read back as a DbType; only String and Int32 are accepted.
 */
using System;
using System.Data;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;

namespace ContractOne.DI.UserFieldsDoc;

public class UserFieldQuery : TableAdapter
{
    #region [ DEFINITIONS ]
    public struct Definition
    {
        /// <summary>
        /// The physical table name comes from Prefix.DefaultTableName, not from the literal alone.
        /// </summary>
        public static readonly string TableName = Prefix.DefaultTableName("UserFieldQuery");
    }

    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string ReturnType = "ReturnType";
        public static readonly string Description = "Description";
        public static readonly string Query = "Query";
    }

    public struct FieldsDescription
    {
        public static readonly string Id = "Código".i18n();
        public static readonly string ReturnType = "Tipo de Retorno".i18n();
        public static readonly string Description = "Nome".i18n();
        public static readonly string Query = "Consulta".i18n();
    }

    private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
    private readonly TableAdapterField m_ReturnType = new TableAdapterField(FieldsName.ReturnType, FieldsDescription.ReturnType, DbType.Int32);
    /// <summary>
    /// The 60 here is the Size that Validate checks Description against.
    /// </summary>
    private readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 60);
    /// <summary>
    /// The 4000 here is the limit that Validate enforces on Query.
    /// </summary>
    private readonly TableAdapterField m_Query = new TableAdapterField(FieldsName.Query, FieldsDescription.Query, 4000);
    #endregion

    #region [ CONSTRUCTOR ]
    public UserFieldQuery() : base(Definition.TableName, false)
    {
        // Hooking Validate to both events means records are validated again at persistence time,
        // even after the service has run TestQuery.
        OnBeforeAdd += UserFieldQuery_OnBeforeAdd;
        OnBeforeUpdate += UserFieldQuery_OnBeforeUpdate;
    }

    /// <summary>
    /// Copies another record's values into a new instance that already has the validation handlers
    /// attached.
    /// </summary>
    public UserFieldQuery(UserFieldQuery userFieldQuery) : this()
    {
        CopyBy<UserFieldQuery>(userFieldQuery);
    }

    private void UserFieldQuery_OnBeforeAdd(object sender, TableAdapterEventArgs e)
    {
        Validate();
    }

    private void UserFieldQuery_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
    {
        Validate();
    }
    #endregion

    public int Id
    {
        get => m_Id.GetInt32();
        set => m_Id.Value = value;
    }

    public int ReturnType
    {
        get => m_ReturnType.GetInt32();
        set => m_ReturnType.Value = value;
    }

    public DbType ReturnTypeEnum
    {
        // The stored int is cast straight to DbType; for example, 16 reads as DbType.String and 11
        // as DbType.Int32.
        get => (DbType) ReturnType;
        set => ReturnType = (int) value;
    }

    public string Description
    {
        get => m_Description.GetString();
        set => m_Description.Value = value;
    }

    public string Query
    {
        get => m_Query.GetString();
        set => m_Query.Value = value;
    }

    /// <summary>
    /// Checks run in this order and stop at the first failure. For example, a 61-character
    /// Description throws with limit 60 and current size 61 before Query is checked.
    /// </summary>
    public void Validate()
    {
        if (!IsReturnTypeText() && !IsReturnTypeNumber()) throw new Exception("Tipo de retorno inválido para a consulta.".i18n());
        if (string.IsNullOrEmpty(Description)) throw new Exception("Nome da consulta não informado".i18n());
        if (Description.Length > m_Description.Size) throw new Exception("Nome da consulta ultrapassa {0} caracteres. Tamanho atual: {1}.".i18n(m_Description.Size,Description.Length));
        if (string.IsNullOrEmpty(Query)) throw new Exception("Consulta não informada".i18n());
        if (Query.Length > m_Query.Size) throw new Exception("Tamanho da consulta ultrapassa {0} caracteres. Tamanho atual: {1}.".i18n(m_Query.Size, Query.Length));
    }

    /// <summary>
    /// Text and number are the only two return types that pass Validate.
    /// </summary>
    public bool IsReturnTypeText() => DbType.String.Equals(ReturnTypeEnum);
    public bool IsReturnTypeNumber() => DbType.Int32.Equals(ReturnTypeEnum);
}
