/*
 * Domain table of installment statuses keyed by InstallmentStatusEnum. Each instance subscribes in
 * its constructor to the base class's before-load event, and the handler supplies the four fixed
 * rows.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings
{
    public class InstallmentStatus : TableAdapterDomain<InstallmentStatusEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("InstallmentStatus");
        }

        public InstallmentStatus() : base(Definition.TableName)
        {
            OnBeforeLoadValues += new TableAdapterEventHandler(InstallmentStatus_OnBeforeLoadValues);
        }

        /// <summary>
        /// Replaces InicialValues with the None, Open, Closed and Canceled entries each time the
        /// event is raised. The descriptions here are literal strings and are not passed through
        /// i18n.
        /// </summary>
        private void InstallmentStatus_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>()
            {
                new InstallmentStatus() { ID = InstallmentStatusEnum.None, Description = "Não Definido"},
                new InstallmentStatus() { ID = InstallmentStatusEnum.Open, Description = "Aberta"},
                new InstallmentStatus() { ID = InstallmentStatusEnum.Closed, Description = "Fechada"},
                new InstallmentStatus() { ID = InstallmentStatusEnum.Canceled, Description = "Cancelada"}
            };
        }
    }
}
