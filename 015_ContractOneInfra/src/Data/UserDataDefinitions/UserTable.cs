/*
 * Holds a user table's name, description and type, and rejects names longer than 19 characters: a
 * 20-character name throws and keeps the previous name.
 */
using System;
using SAPbobsCOM;

namespace ContractOne.Infra.Data.UserDataDefinitions
{

    public class UserTable
    {
        private string _tableName;

        public string TableName
        {
            get => _tableName;
            set
            {
                if (value.Length > 19)
                {
                    throw new Exception("Nome de tabela não pode ser superior a 19 caracteres");  
                }

                _tableName = value;
            }
        }

        public string TableDescription { get; set; }

        public BoUTBTableType TableType { get; set; }
    }
}
