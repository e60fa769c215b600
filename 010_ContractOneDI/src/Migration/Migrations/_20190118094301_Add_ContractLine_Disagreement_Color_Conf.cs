/*
 * Seeds three color configurations for contract line disagreement scenarios: conclusion, partial
 * and total. Up builds them in memory first, then saves each one only when no stored ColorConf has
 * the same ScenarioId, so rerunning the migration adds nothing for scenarios already present. All
 * three share the category name Linha Contrato and differ in description and scenario.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using FluentMigrator;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20190118094301L)]
    public class _20190118094301_Add_ContractLine_Disagreement_Color_Conf : SBO.MigrationSbo
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            // Collects unsaved objects; the builders append to this list rather than saving
            // directly, keeping the existence check in one place.
            List<ColorConf> colorConfs = new List<ColorConf>();
            CreateColorConfConclusion(colorConfs);
            CreateColorConfParcial(colorConfs);
            CreateColorConfTotal(colorConfs);

            foreach (ColorConf colorConf in colorConfs)
            {
                SaveColorConf(colorConf);
            }

        }

        private void CreateColorConfConclusion(ICollection<ColorConf> colorConfs)
        {
           ColorConf colorConf = DBContractOne.CreateObject<ColorConf>();
            colorConf.CategName = "Linha Contrato";
            colorConf.Description = "Distrato de Conclusão";
            colorConf.ScenarioEnum = Scenario.ContractLineDisagreementConclusion;
            colorConfs.Add(colorConf);
        }

        private void CreateColorConfParcial(ICollection<ColorConf> colorConfs)
        {
            ColorConf colorConf = DBContractOne.CreateObject<ColorConf>();
            colorConf.CategName = "Linha Contrato";
            colorConf.Description = "Distrato Parcial";
            colorConf.ScenarioEnum = Scenario.ContractLineDisagreementParcial;
            colorConfs.Add(colorConf);
        }

        private void CreateColorConfTotal(ICollection<ColorConf> colorConfs)
        {
            ColorConf colorConf = DBContractOne.CreateObject<ColorConf>();
            colorConf.CategName = "Linha Contrato";
            colorConf.Description = "Distrato Total";
            colorConf.ScenarioEnum = Scenario.ContractLineDisagreementTotal;
            colorConfs.Add(colorConf);
        }

        private void SaveColorConf(ColorConf colorConf)
        {
            // Filters stored rows on the ScenarioId field by this object's ScenarioId; only an
            // empty result leads to an Add.
            List<ColorConf> colorConfs = DBContractOne.GetAll<ColorConf>(new KeyValuePair<string, object>(ColorConf.FieldsName.ScenarioId, colorConf.ScenarioId));
            if (!colorConfs.Any())
                colorConf.Add();
        }
    }
}
