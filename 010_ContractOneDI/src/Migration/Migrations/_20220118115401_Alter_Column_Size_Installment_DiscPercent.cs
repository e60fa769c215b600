/*
 * Changes the discount percent column to nullable decimal(18, 6) on the installment table, the
 * contract additive installment table and the Log companion of each. Up calls the two helpers in
 * turn, and each helper alters at most two tables, skipping any table or column that does not
 * exist. Because the migration runs with TransactionBehavior.None, a failure in the second helper
 * leaves the first helper's changes in place.
 */
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
	[Migration(20220118115401, TransactionBehavior.None)]
	public class _20220118115401_Alter_Column_Size_Installment_DiscPercent : MigrationSbo
	{
		public override void Down()
		{
		}

		public override void Up()
		{
			AlterDisPercentInInstallment();
			AlterDisPercentOnInstallmentContractAdditive();
		}

		private void AlterDisPercentInInstallment()
		{
			if (Schema.Table(Installment.Definition.TableName).Exists()
				&& Schema.Table(Installment.Definition.TableName).Column(Installment.FieldsName.DiscPercent).Exists())
			{
				// With scale 6, a value such as 12.345678 keeps every one of its decimal places.
				Alter.Column(Installment.FieldsName.DiscPercent).OnTable(Installment.Definition.TableName).AsDecimal(18, 6).Nullable();
			}

			// The Log table is checked on its own, so it is altered even when the main table is
			// absent.
			if (Schema.Table(Installment.Definition.TableName + "Log").Exists()
				&& Schema.Table(Installment.Definition.TableName + "Log").Column(Installment.FieldsName.DiscPercent).Exists())
			{
				Alter.Column(Installment.FieldsName.DiscPercent).OnTable(Installment.Definition.TableName + "Log").AsDecimal(18, 6).Nullable();
			}
		}

		private void AlterDisPercentOnInstallmentContractAdditive()
		{
			if (Schema.Table(InstallmentContractAdditive.Definition.TableName).Exists()
				&& Schema.Table(InstallmentContractAdditive.Definition.TableName).Column(InstallmentContractAdditive.FieldsName.DiscPercent).Exists())
			{
				Alter.Column(InstallmentContractAdditive.FieldsName.DiscPercent).OnTable(InstallmentContractAdditive.Definition.TableName).AsDecimal(18, 6).Nullable();
			}

			if (Schema.Table(InstallmentContractAdditive.Definition.TableName + "Log").Exists()
				&& Schema.Table(InstallmentContractAdditive.Definition.TableName + "Log").Column(InstallmentContractAdditive.FieldsName.DiscPercent).Exists())
			{
				Alter.Column(InstallmentContractAdditive.FieldsName.DiscPercent).OnTable(InstallmentContractAdditive.Definition.TableName + "Log").AsDecimal(18, 6).Nullable();
			}
		}
	}
}
