/*
 * Copies each contract's undertaking, read from an UndertakingId column on the contract table,
 * into a new contract undertaking record with a 100 percent distribution. For contracts whose
 * AvailableProduct flag is false, it then points that contract's products for the undertaking at
 * the new record. CreateContractUndertakings drives the loop and relies on three query helpers:
 * one lists contracts with a nonzero undertaking, one loads a contract by id, and one loads
 * products by contract and undertaking. With TransactionBehavior.None, rows written before a
 * failure stay written.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractProducts;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Undertakings;
using FluentMigrator;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Migration.Migrations
{
	[Migration(20220316171001, TransactionBehavior.None)]
	public class _20220316171001_Add_ContractUndertaking_by_ContractProduct : MigrationSbo
	{
		#region :: Members ::
		/// <summary>
		/// Used both in the existence check and as a hand-built query field, so the column is read
		/// by name rather than through Contract's column collection.
		/// </summary>
		private const string UNDERTAKING_ID = "UndertakingId";
		#endregion

		#region :: Down Migration ::
		public override void Down()
		{
		}
		#endregion

		#region :: Up Migration ::
		public override void Up()
		{
			CreateContractUndertakings();
		} 
		#endregion

		#region :: Private Methods ::
		private void CreateContractUndertakings()
		{
			// Without the table or the UndertakingId column there is nothing to copy, so the
			// migration ends here.
			if (!Schema.Table(Contract.Definition.TableName).Exists()
				|| !Schema.Table(Contract.Definition.TableName).Column(UNDERTAKING_ID).Exists())
			{
				return;
			}

			var contracts = GetContractsWithUndertaking();

			foreach (DataRow row in contracts.Rows)
			{
				var undertaking = DBContractOne.CreateObject<Undertaking>();
				undertaking.Id = row.Field<int>(UNDERTAKING_ID);

				if (!undertaking.GetByKey())
				{
					// An unknown undertaking skips only this contract; later contracts are still
					// linked.
					continue;
				}

				var contractId = row.Field<int>(Contract.FieldsName.Id);
				var contract = GetContract(contractId);

				var contractUndertaking = DBContractOne.CreateObject<ContractUndertaking>();
				contractUndertaking.ContractId = contractId;
				contractUndertaking.UndertakingId = undertaking.Id;
				contractUndertaking.UndertakingCode = undertaking.Code;
				// The whole distribution goes to this one undertaking, because each contract row
				// carries a single UndertakingId.
				contractUndertaking.DistributionPrct = 100;
				contractUndertaking.Add();

				if (!contract.AvailableProduct)
				{
					// Products are relinked only when AvailableProduct is false. Otherwise the
					// contract undertaking is created but no product is touched.
					var contractProducts = GetContractProductsBy(contractId, undertaking.Id);

					foreach (var product in contractProducts)
					{
						product.ContractUndertakingId = contractUndertaking.Id;
						product.SetModifyState();
						product.Update();
					}
				}
			}
		}

		private DataTable GetContractsWithUndertaking()
		{
			var contract = DBContractOne.CreateObject<Contract>();
			var query = new TableQuery(contract, false, "T0");
			var undertakingId = new TableAdapterField(UNDERTAKING_ID, null, DbType.Int32);
			query.Fields.Add(contract.Collumns[Contract.FieldsName.Id]);
			query.Fields.Add(undertakingId);
			// Rows whose UndertakingId equals 0 are left out, so contracts with that value get no
			// contract undertaking record.
			query.Where.Add(new QueryParam(undertakingId, eCondition.Different, 0));

			var contracts = contract.GetData(query);
			return contracts;
		}

		private Contract GetContract(int contractId)
		{
			var contract = DBContractOne.CreateObject<Contract>();
			var query = new TableQuery(contract, false);
			query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], contractId));

			return contract.FillCollection<Contract>(query).FirstOrDefault();
		}

		private List<ContractProduct> GetContractProductsBy(int contractId, int undertakingId)
		{
			var contractProduct = DBContractOne.CreateObject<ContractProduct>();
			var query = new TableQuery(contractProduct, false);
			query.Where.Add(new QueryParam(contractProduct.Collumns[ContractProduct.FieldsName.ContractId], contractId));
			query.Where.Add(new QueryParam(contractProduct.Collumns[ContractProduct.FieldsName.UndertakingId], undertakingId));

			return contractProduct.FillCollection<ContractProduct>(query);
		} 
		#endregion
	}
}
