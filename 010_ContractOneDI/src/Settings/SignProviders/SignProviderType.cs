/*
 * Defines the sign provider type domain table, named through Prefix.DefaultTableName, whose rows
 * pair SignProviderTypeEnum values with descriptions.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Settings.SignProviders
{
    public class SignProviderType : TableAdapterDomain<SignProviderTypeEnum>
    {
        public SignProviderType() : base(Definition.TableName)
        {
            // The handler fills InicialValues before values are loaded. This seeds three rows:
            // None, DocuSign and InventSign.
            OnBeforeLoadValues += SignProviderType_OnBeforeLoadValues;
        }

        private void SignProviderType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>()
            {
                new SignProviderType(){ ID = SignProviderTypeEnum.None , Description = "Não Definido" },
                new SignProviderType(){ ID= SignProviderTypeEnum.DocuSign , Description = "DocuSign" },
                new SignProviderType(){ ID= SignProviderTypeEnum.InventSign , Description = "InventSign" },
            };
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("SignProviderType");
        }
    }
}
