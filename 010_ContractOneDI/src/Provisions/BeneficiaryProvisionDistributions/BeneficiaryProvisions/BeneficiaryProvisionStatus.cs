/*
 * Defines the domain table of beneficiary provision statuses, one row per
 * BeneficiaryProvisionStatusEnum value, each with a Portuguese label. Just before the base class
 * loads its values, the handler fills InicialValues with five rows, one for each listed status
 * from None to Canceled.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions
{
    public class BeneficiaryProvisionStatus : TableAdapterDomain<BeneficiaryProvisionStatusEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("BeneficiaryProvisionStatus");
        }

        public BeneficiaryProvisionStatus() : base(Definition.TableName)
        {
            // The list is built in this handler rather than in the constructor, so it is created
            // only when values are about to load.
            OnBeforeLoadValues += BenefProvMeasurementStatus_OnBeforeLoadValues;
        }

        void BenefProvMeasurementStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Each entry pairs an enum value as ID with its display label. An enum member not
            // listed here gets no entry in this list.
            InicialValues = new List<TableAdapter>()
            {
                new BeneficiaryProvisionStatus { ID = BeneficiaryProvisionStatusEnum.None, Description = "Não Definido" },
                new BeneficiaryProvisionStatus { ID = BeneficiaryProvisionStatusEnum.PartialAllowedProvisioned, Description = "Parcialmente Lib./Prov." },
                new BeneficiaryProvisionStatus { ID = BeneficiaryProvisionStatusEnum.Allowed, Description = "Liberado" },
                new BeneficiaryProvisionStatus { ID = BeneficiaryProvisionStatusEnum.Provisioned, Description = "Provisionado" },
                new BeneficiaryProvisionStatus { ID = BeneficiaryProvisionStatusEnum.Canceled, Description = "Cancelado" },
            };
        }
    }
}
