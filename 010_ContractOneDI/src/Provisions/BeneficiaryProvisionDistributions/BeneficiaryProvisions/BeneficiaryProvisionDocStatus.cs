/*
 * Supplies the fixed values of a domain table keyed by BeneficiaryProvisionDocStatusEnum: None,
 * Open, Canceled and Closed, each with a Portuguese description. The constructor subscribes to
 * OnBeforeLoadValues, and the handler assigns InicialValues when that event fires.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions
{
    public class BeneficiaryProvisionDocStatus : TableAdapterDomain<BeneficiaryProvisionDocStatusEnum>
    {
        public BeneficiaryProvisionDocStatus()
            : base(Definition.TableName) =>
            OnBeforeLoadValues += BenefProvMeasurementDocStatus_OnBeforeLoadValues;

        private void BenefProvMeasurementDocStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // A fresh list is assigned on every load event. Building its entries runs their
            // constructors, which only subscribe this handler, so nothing recurses.
            InicialValues = new List<TableAdapter>
            {
                new BeneficiaryProvisionDocStatus
                {
                    // Keys come from the enum members; the list order only fixes the order of the
                    // entries.
                    ID = BeneficiaryProvisionDocStatusEnum.None,
                    Description = "Não Definido"
                },
                new BeneficiaryProvisionDocStatus
                {
                    ID = BeneficiaryProvisionDocStatusEnum.Open,
                    Description = "Aberto"
                },
                new BeneficiaryProvisionDocStatus
                {
                    ID = BeneficiaryProvisionDocStatusEnum.Canceled,
                    Description = "Cancelado"
                },
                new BeneficiaryProvisionDocStatus
                {
                    ID = BeneficiaryProvisionDocStatusEnum.Closed,
                    Description = "Fechado"
                }
            };
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(BeneficiaryProvisionDocStatus));
        }
    }
}
