/*
 * Holds the Code and Name column names of an SBO user table together with their display labels.
 */
using ContractOne.Common.Localizations;
using Obberel.DI;

namespace ContractOne.DI.UserFieldsDoc
{
    public class UserTableSbo
    {
        public struct FieldsName
        {
            public static readonly string Code = "Code";
            public static readonly string Name = "Name";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Unlike the labels in UserFieldQuery, these labels are not passed through i18n.
            /// </summary>
            public static readonly string Code = "Código";
            public static readonly string Name = "Descrição";
        }
    }
}
