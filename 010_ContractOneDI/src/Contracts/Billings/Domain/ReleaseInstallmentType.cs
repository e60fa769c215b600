/*
 * Defines the lookup table of release-installment types. Its three rows, None, Simple and Grouped,
 * are set as InicialValues when OnBeforeLoadValues fires, with descriptions passed through i18n.
 */
namespace ContractOne.DI.Contracts.Billings.Domain
{
    using System.Collections.Generic;
    using Obberel.DI;

    using ContractOne.Common.Localizations;
    using static ContractOne.Domain.Prefix;

    public class ReleaseInstallmentType : TableAdapterDomain<ReleaseInstallmentTypeEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ReleaseInstallmentType");
        }

        public ReleaseInstallmentType() : base(Definition.TableName) => OnBeforeLoadValues += ReleaseInstallmentType_OnBeforeLoadValues;

        /// <summary>
        /// These IDs are the ReleaseInstallmentTypeEnum members that
        /// MeasurementApportionmentToBillViewModel's ReleaseInstallmentEnum casts its stored int
        /// to.
        /// </summary>
        private void ReleaseInstallmentType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e) => InicialValues = new List<TableAdapter>
        {
            new ReleaseInstallmentType() { ID = ReleaseInstallmentTypeEnum.None, Description = "Não Definido".i18n() },
            new ReleaseInstallmentType() { ID = ReleaseInstallmentTypeEnum.Simple, Description = "Simples".i18n() },
            new ReleaseInstallmentType() { ID = ReleaseInstallmentTypeEnum.Grouped, Description = "Agrupado".i18n() }
        };
    }
}
