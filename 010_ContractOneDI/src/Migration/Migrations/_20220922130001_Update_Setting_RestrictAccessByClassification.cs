/*
 * Sets the access and approval classification restrictions on the settings record when the
 * contract classification restriction is already on. Up stops without changes if any of these is
 * missing: the settings table, any of the three flag columns, a settings row, or a company. Down
 * does nothing.
 */
using ContractOne.DI.Migration.SBO;
using FluentMigrator;
using ContractOne.DI.Settings;
using System.Linq;
using ContractOne.DI.Factory;
using Obberel.DI;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(version: 20220922130001, TransactionBehavior.None)]
    public class _20220922130001_Update_Setting_RestrictAccessByClassification : MigrationSbo
    {
        #region Private Fields

        private string TABLE_NAME = Setting.Definition.TableName;

        #endregion

        #region Constructors

        #endregion

        #region Override Methods

        public override void Down()
        {
        }

        public override void Up()
        {
            if (!Schema.Table(TABLE_NAME).Exists()) return;
            if (!Schema.Table(TABLE_NAME).Column(Setting.FieldsName.RestrictContractByClassification).Exists()) return;
            if (!Schema.Table(TABLE_NAME).Column(Setting.FieldsName.RestrictAccessByClassification).Exists()) return;
            if (!Schema.Table(TABLE_NAME).Column(Setting.FieldsName.RestrictApprovalByClassification).Exists()) return;

            // Reads the raw rows first, so an empty settings table ends the migration before
            // Setting.GetSetting is called.
            var model = DBContractOne.GetAll<Setting>().FirstOrDefault();
            if (model == null) return;

            Setting settingModel = Setting.GetSetting();
            if (!settingModel.Companies.Any()) return;

            // With the contract flag off nothing is written, so both other flags keep their
            // current values.
            if (settingModel.RestrictContractByClassification)
            {
                settingModel.RestrictAccessByClassification = true;
                settingModel.RestrictApprovalByClassification = true;
                settingModel.SetModifyState();
                settingModel.Update();
            }
        }
        #endregion
    }
}
