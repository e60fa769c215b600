/*
 * Widens two columns to a 100-character string: the supplier id column of the quotation supplier
 * table and the quotation supplier id column of its line table. Each step is guarded by checks
 * that the table and column exist.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Supply.Quotations;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
	[Migration(20220218115001, TransactionBehavior.None)]
	public class _20220218115001_Alter_Column_Size_QuotationSupplier_SupplierId : MigrationSbo
	{
		/// <summary>
		/// Both alterations use this one value, so the two columns end up with the same length.
		/// </summary>
		private readonly int sizeColumn = 100;

		public override void Down()
		{
		}

		public override void Up()
		{
			if (Schema.Table(QuotationSupplier.Definition.TableName).Exists()
				&& Schema.Table(QuotationSupplier.Definition.TableName).Column(QuotationSupplier.FieldsName.SupplierId).Exists())
			{
				Alter.Column(QuotationSupplier.FieldsName.SupplierId).OnTable(QuotationSupplier.Definition.TableName).AsString(sizeColumn);
			}

			if (Schema.Table(QuotationSupplierLine.Definition.TableName).Exists()
				&& Schema.Table(QuotationSupplierLine.Definition.TableName).Column(QuotationSupplierLine.FieldsName.QuotationSupplierId).Exists())
			{
				Alter.Column(QuotationSupplierLine.FieldsName.QuotationSupplierId).OnTable(QuotationSupplierLine.Definition.TableName).AsString(sizeColumn);
			}
		}
	}
}
