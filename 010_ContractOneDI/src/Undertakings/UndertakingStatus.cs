/*
 * Defines the undertaking status domain table, whose name is built by Prefix.DefaultTableName, and
 * supplies its four fixed entries: None, Available, Unavailable and Blocked, each with a
 * Portuguese description.
 */
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Undertakings
{
    public class UndertakingStatus : TableAdapterDomain<UndertakingStatusEnum>
    {
        public UndertakingStatus() : base(Definition.TableName)
        {
            OnBeforeLoadValues += UndertakingStatus_OnBeforeLoadValues;
        }

        /// <summary>
        /// Runs on each OnBeforeLoadValues event, assigning a new list of four status rows to
        /// InicialValues.
        /// </summary>
        private void UndertakingStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            InicialValues =
            [
                new UndertakingStatus() { ID = UndertakingStatusEnum.None, Description = "Não Definido"},
                    new UndertakingStatus() { ID = UndertakingStatusEnum.Available, Description = "Disponível"},
                    new UndertakingStatus() { ID = UndertakingStatusEnum.Unavailable, Description = "Indisponível"},
                    new UndertakingStatus() { ID = UndertakingStatusEnum.Blocked, Description = "Bloqueado"}
            ];
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("UndertakingStatus");
        }
    }
}
