/*
 * Defines the domain table for SignProviderEnviromentEnum. Whenever its values are about to load,
 * it supplies three initial rows, None, Developer and Production, each with a Portuguese
 * description. SignProvider stores one of these enum values as an int.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Settings.SignProviders
{
    public class SignProviderEnviroment : TableAdapterDomain<SignProviderEnviromentEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("SignProviderEnviroment");
        }

        public SignProviderEnviroment() : base(Definition.TableName)
            => OnBeforeLoadValues += SignProviderStatus_OnBeforeLoadValues;

        /// <summary>
        /// A new list is built each time the event is raised, so InicialValues always holds exactly
        /// these three rows.
        /// </summary>
        private void SignProviderStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>
            {
               new SignProviderEnviroment{ID = SignProviderEnviromentEnum.None, Description = "Não Definido"},
               new SignProviderEnviroment{ID = SignProviderEnviromentEnum.Developer, Description = "Desenvolvimento"},
               new SignProviderEnviroment{ID = SignProviderEnviromentEnum.Production, Description = "Produção"}
            };
        }
    }
}
