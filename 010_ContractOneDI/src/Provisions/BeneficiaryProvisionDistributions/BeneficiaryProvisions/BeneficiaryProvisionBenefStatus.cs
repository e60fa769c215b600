/*
 * Supplies the fixed values of a domain table keyed by BeneficiaryProvisionBenefStatusEnum, the
 * enum that BeneficiaryProvisionBenefHist.StatusEnum casts to. The constructor subscribes to
 * OnBeforeLoadValues. When that event fires, the handler fills InicialValues with the four
 * statuses and their Portuguese descriptions.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions
{
    public class BeneficiaryProvisionBenefStatus : TableAdapterDomain<BeneficiaryProvisionBenefStatusEnum>
    {
        public BeneficiaryProvisionBenefStatus()
            : base(Definition.TableName)
        {
            OnBeforeLoadValues += BenefProvMeasurementBeneficiaryStatus_OnBeforeLoadValues;
        }

        private void BenefProvMeasurementBeneficiaryStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Each entry is a new instance whose constructor only subscribes the handler without
            // running it, so building the list does not recurse. The list is rebuilt each time the
            // event fires.
            InicialValues = new List<TableAdapter>
            {
                new BeneficiaryProvisionBenefStatus
                {
                    // The ID of each entry comes from the enum member, not from its position in
                    // the list.
                    ID = BeneficiaryProvisionBenefStatusEnum.None,
                    Description = "Não Definido"
                },
                new BeneficiaryProvisionBenefStatus
                {
                    ID = BeneficiaryProvisionBenefStatusEnum.Allowed,
                    Description = "Liberado"
                },
                new BeneficiaryProvisionBenefStatus
                {
                    ID = BeneficiaryProvisionBenefStatusEnum.Provisioned,
                    Description = "Provisionado"
                },
                new BeneficiaryProvisionBenefStatus
                {
                    ID = BeneficiaryProvisionBenefStatusEnum.Canceled,
                    Description = "Cancelado"
                }
            };
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(BeneficiaryProvisionBenefStatus));
        }
    }
}
