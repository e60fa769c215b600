/*
 * Sets the unit-of-measure column to a 20-character string on each contract, additive,
 * disagreement, measurement, budget, task and importation line table named here, then on six of
 * their Log tables. Each change runs only when its table exists, so databases without some of
 * these tables skip them. The column name differs by table: MeasureUnitId, UnitMeasures,
 * UnitMeasureId or MeasureUnit, each read from that table class's FieldsName.
 */
using ContractOne.DI.Migration.SBO;
using FluentMigrator;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies.ContractAdditiveItems;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.ContractLineItems;
using CGV_Measurements = ContractOne.DI.Contracts.Measurements.MeasurementLineItems;
using ContractOne.DI.Budget;
using Task = ContractOne.DI.Budget.Task;
using ContractOne.DI.Measurements;
using ContractOne.DI.Importations;
using IP_ImportationSheetService = ContractOne.DI.Importations.ImportatinSheet;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20201023103001)]
    public class _20201023103001_Alter_Column_Size_MeasureUnitId : SBO.MigrationSbo
    {
        /// <summary>
        /// Down is empty, so a rollback leaves the widened columns at 20 characters.
        /// </summary>
        public override void Down() { }

        public override void Up()
        {
            // The main tables are altered before their Log copies. The two steps share no state,
            // and each reads the table names afresh.
            ChangeColumnsSize();
            ChangeLogColumnsSize();
        }
        /// <summary>
        /// Covers eleven tables, each with its own Schema check and Alter.Column on the matching
        /// column name.
        /// </summary>
        private void ChangeColumnsSize()
        {
            // Table names are read from each class's Definition, so the migration follows whatever
            // names those classes declare.
            var tableNameContractAdditiveItems = ContractAdditiveLineItem.Definition.TableName;
            var tableNameContractAditive = ContractAdditiveLine.Definition.TableName;
            var tableNameContract = ContractLine.Definition.TableName;
            var tableNameDisagreement = DisagreementContractLine.Definition.TableName;
            var tableNameContarctLineItem = ContractLineItem.Definition.TableName;
            var tableNameContractMeasurement = CGV_Measurements.MeasurementLineItem.Definition.TableName;
            var tableNameBudgetBudget = Budget.Budget.Definition.TableName;
            var tableNameBudgetTask = Task.Definition.TableName;
            var tableNameMeasurement = MeasurementLine.Definition.TableName;
            var tableNameImportationMeasurement = DocumentImportLine.Definition.TableName;
            var tableNameImportationSheet = IP_ImportationSheetService.DocumentLineSheet.Definition.TableName;

            // A missing table is skipped silently, with no error raised for it.
            if (Schema.Table(tableNameContractAdditiveItems).Exists())
                Alter.Column(ContractAdditiveLineItem.FieldsName.MeasureUnitId)
                    .OnTable(tableNameContractAdditiveItems).AsString(20);

            if (Schema.Table(tableNameContractAditive).Exists())
                Alter.Column(ContractAdditiveLine.FieldsName.MeasureUnitId)
                    .OnTable(tableNameContractAditive).AsString(20);

            // ContractLine and DisagreementContractLine both take the column name from
            // ContractLineAbstract.FieldsName, so the same column is widened on both tables.
            if (Schema.Table(tableNameContract).Exists())
                Alter.Column(ContractLineAbstract.FieldsName.MeasureUnitId)
                    .OnTable(tableNameContract).AsString(20);

            if (Schema.Table(tableNameDisagreement).Exists())
                Alter.Column(ContractLineAbstract.FieldsName.MeasureUnitId)
                    .OnTable(tableNameDisagreement).AsString(20);

            if (Schema.Table(tableNameContarctLineItem).Exists())
                Alter.Column(ContractLineItem.FieldsName.MeasureUnitId)
                    .OnTable(tableNameContarctLineItem).AsString(20);

            if (Schema.Table(tableNameContractMeasurement).Exists())
                Alter.Column(CGV_Measurements.MeasurementLineItem.FieldsName.MeasureUnitId)
                    .OnTable(tableNameContractMeasurement).AsString(20);

            // The Budget and Task tables name the column UnitMeasures, and it gets the same width
            // of 20 as elsewhere.
            if (Schema.Table(tableNameBudgetBudget).Exists())
                Alter.Column(Budget.Budget.FieldsName.UnitMeasures)
                    .OnTable(tableNameBudgetBudget).AsString(20);

            if (Schema.Table(tableNameBudgetTask).Exists())
                Alter.Column(Task.FieldsName.UnitMeasures)
                    .OnTable(tableNameBudgetTask).AsString(20);

            // MeasurementLine uses UnitMeasureId, unlike the MeasurementLineItem table above,
            // which uses MeasureUnitId.
            if (Schema.Table(tableNameMeasurement).Exists())
                Alter.Column(MeasurementLine.FieldsName.UnitMeasureId)
                    .OnTable(tableNameMeasurement).AsString(20);

            // Both importation tables use MeasureUnit; the second is reached through the
            // IP_ImportationSheetService alias.
            if (Schema.Table(tableNameImportationMeasurement).Exists())
                Alter.Column(DocumentImportLine.FieldsName.MeasureUnit)
                    .OnTable(tableNameImportationMeasurement).AsString(20);

            if (Schema.Table(tableNameImportationSheet).Exists())
                Alter.Column(IP_ImportationSheetService.DocumentLineSheet.FieldsName.MeasureUnit)
                    .OnTable(tableNameImportationSheet).AsString(20);
        }

        /// <summary>
        /// Log tables are found by appending "Log" to the main table name, so a main table X maps
        /// to XLog. Only six are handled; the item-level and importation tables get no Log step
        /// here.
        /// </summary>
        private void ChangeLogColumnsSize()
        {
            var tableNameContractAditiveHistory = $"{ContractAdditiveLine.Definition.TableName}Log";
            var tableNameContractHistory = $"{ContractLine.Definition.TableName}Log";
            var tableNameDisagreementHistory = $"{DisagreementContractLine.Definition.TableName}Log";
            var tableNameBudgetBudgetHistory = $"{Budget.Budget.Definition.TableName}Log";
            var tableNameTaskHistory = $"{Task.Definition.TableName}Log";
            var tableNameMeasurementHistory = $"{MeasurementLine.Definition.TableName}Log";

            // Each Log alter uses the same column name and width as its main table, so history and
            // live columns stay the same size.
            if (Schema.Table(tableNameContractAditiveHistory).Exists())
                Alter.Column(ContractAdditiveLine.FieldsName.MeasureUnitId)
                    .OnTable(tableNameContractAditiveHistory).AsString(20);

            if (Schema.Table(tableNameContractHistory).Exists())
                Alter.Column(ContractLineAbstract.FieldsName.MeasureUnitId)
                    .OnTable(tableNameContractHistory).AsString(20);

            if (Schema.Table(tableNameDisagreementHistory).Exists())
                Alter.Column(ContractLineAbstract.FieldsName.MeasureUnitId)
                    .OnTable(tableNameDisagreementHistory).AsString(20);

            if (Schema.Table(tableNameBudgetBudgetHistory).Exists())
                Alter.Column(Budget.Budget.FieldsName.UnitMeasures)
                    .OnTable(tableNameBudgetBudgetHistory).AsString(20);

            if (Schema.Table(tableNameTaskHistory).Exists())
                Alter.Column(Task.FieldsName.UnitMeasures)
                    .OnTable(tableNameTaskHistory).AsString(20);

            if (Schema.Table(tableNameMeasurementHistory).Exists())
                Alter.Column(MeasurementLine.FieldsName.UnitMeasureId)
                    .OnTable(tableNameMeasurementHistory).AsString(20);
        }
    }
}
