/*
 * Table-backed record of one contract's error from a multiple adjustment, holding the contract id,
 * the error message and the date the row was included. Each property reads or writes a
 * TableAdapterField, whose column names, labels and table name come from the nested structs.
 */
using ContractOne.Common;
using Obberel.DI;
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts.Additivies;

public class ContractAdditiveMultipleAdjustmentHistoric : TableAdapter
{
    #region Fields
    /// <summary>
    /// Only field built with the extra constructor arguments, matching the Id field in the
    /// multiple-adjustment record.
    /// </summary>
    private readonly TableAdapterField m_Id = new(FieldsName.Id,
                                                  FieldsDescription.Id,
                                                  System.Data.DbType.Int32,
                                                  11,
                                                  null,
                                                  true,
                                                  true);

    private readonly TableAdapterField m_ContractId = new(FieldsName.ContractId,
                                                  FieldsDescription.ContractId,
                                                  System.Data.DbType.Int32);


    /// <summary>
    /// Built with an int in place of a DbType and read back through GetString.
    /// </summary>
    private readonly TableAdapterField m_ErrorMessage = new(FieldsName.ErrorMessage,
                                                    FieldsDescription.ErrorMessage, 1000);
    /// <summary>
    /// Declared as DbType.Date but exposed as DateTime through GetDateTime.
    /// </summary>
    private readonly TableAdapterField m_DateInclusao = new(FieldsName.DateInclusao,
                                                     FieldsDescription.DateInclusao, System.Data.DbType.Date);
    #endregion

    /// <summary>
    /// Binds the record to the table named by Definition.TableName.
    /// </summary>
    public ContractAdditiveMultipleAdjustmentHistoric()
        : base(ContractAdditiveMultipleAdjustmentHistoric.Definition.TableName, false)
    {
    }

    #region Properties

    public int Id
    {
        get { return m_Id.GetInt32(); }
        set { m_Id.Value = value; }
    }

    public int ContractId
    {
        get { return m_ContractId.GetInt32(); }
        set { m_ContractId.Value = value; }
    }

    public string ErrorMessage
    {
        get { return m_ErrorMessage.GetString(); }
        set { m_ErrorMessage.Value = value; }
    }

    public DateTime DateInclusao
    {
        get { return m_DateInclusao.GetDateTime(); }
        set { m_DateInclusao.Value = value; }
    }
    #endregion

    #region Definition
    public struct Definition
    {
        /// <summary>
        /// Uses the fully qualified Prefix, applied to the class name.
        /// </summary>
        public static readonly string TableName = ContractOne.Domain.Prefix.DefaultTableName(nameof(ContractAdditiveMultipleAdjustmentHistoric));
    }

    public struct FieldsName
    {
        /// <summary>
        /// Literal strings here, unlike the nameof values in the multiple-adjustment record; they
        /// must match the names the field initializers above pass as column names.
        /// </summary>
        public static readonly string Id = "Id";
        public static readonly string ContractId = "ContractId";
        public static readonly string ErrorMessage = "ErrorMessage";
        public static readonly string DateInclusao = "DateInclusao";
    }

    public struct FieldsDescription
    {
        /// <summary>
        /// Labels shown to users, passed through i18n.
        /// </summary>
        public static readonly string Id = "Codigo".i18n();
        public static readonly string ContractId = "Id do Contrato".i18n();
        public static readonly string ErrorMessage = "Mensagem de Erro".i18n();
        public static readonly string DateInclusao = "Data de Inclusão".i18n();
    }
    #endregion
}
