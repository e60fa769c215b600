/*
 * Describes a user table to create: its name, description and SAP table type, rejecting names over
 * 19 characters when set.
 */
using SAPbobsCOM;
using System;
namespace ContractOne.DI.Migration.SBO
{
    public class UserTable
    {
        private string _tableName;

    public string TableName
    {
        get { return _tableName; }
        set
        {
            if (value.Length > 19) throw new Exception("Nome de tabela não pode ser superior a 19 caracteres");
            _tableName = value;
        }
    }
    public string TableDescription { get; set; }

    public BoUTBTableType TableType { get; set; }
}
}
