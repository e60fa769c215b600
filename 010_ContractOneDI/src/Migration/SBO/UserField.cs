/*
 * Describes one user field: its target table, name, description, type, size, and optional valid
 * values, link and default. The FieldName and FieldDescription setters allow at most 18 and 30
 * characters and throw with the offending value. Because the constructor assigns through these
 * setters, an overlong value already fails when the object is built. GetTableName chooses the
 * table the field belongs to.
 */
using System;
using System.Collections.Generic;

using Obberel.Framework;

using SAPbobsCOM;

namespace ContractOne.DI.Migration.SBO
{
    public class UserField
    {
        public string SboTableName { get; set; }
        public string UserTableName { get; set; }

        private string _fieldName;
        private string _fieldDescription;

        public UserField() { }

        public UserField(string sboTableName, string fieldName, string fieldDescription, BoYesNoEnum mandatory,
            BoFieldTypes type, int editSize)
        {
            SboTableName = sboTableName;
            FieldName = fieldName;
            FieldDescription = fieldDescription;
            Mandatory = mandatory;
            Type = type;
            EditSize = editSize;
        }

        public string FieldName
        {
            get { return _fieldName;}
            set
            {
                // A name of 18 characters is accepted and one of 19 throws. UdoRepository later
                // prefixes the stored name with "U_" to form column aliases.
                int tamanhoMaximo = 18;
                if (value.Length > tamanhoMaximo) 
                    throw new Exception("Nome {0} para campo de usuário inválido. Informe valor com máximo de 18 caracteres".Fmt(value));

                _fieldName = value;
            }
        }

        public string FieldDescription
        {
            get { return _fieldDescription; }
            set
            {
                // Descriptions longer than 30 characters throw. The stored text becomes the column
                // description in the find and form columns.
                int tamanhoMaximo = 30;
                if (value.Length > tamanhoMaximo)
                    throw new Exception("Nome {0} para campo de usuário inválido. Informe valor com máximo de 30 caracteres".Fmt(value));

                _fieldDescription = value;
            }
        }

        public BoFieldTypes Type { get; set; }
        public BoFldSubTypes SubType { get; set; }
        public int EditSize { get; set; }
        public Dictionary<string, string> ValidValues { get; set; }

        public string LinkedTo { get; set; }
        public string LinkedToUdo { get; set; }
        public string DefaultValue { get; set; }

        public BoYesNoEnum Mandatory { get; set; }
        public int UserFieldDId { get; set; }


        public string GetTableName()
        {
            // Only a null SboTableName falls back to the user table. For example, a null
            // SboTableName with UserTableName "ABC" gives "@ABC".
            return SboTableName ?? "@{0}".Fmt(UserTableName);
        }
    }
}
