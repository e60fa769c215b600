/*
 * Reads and updates installments through DBContractOne. Get loads a full row by Id, IsStatusEqual
 * reads only the status column to compare it with an enum value, and Update writes the entity back
 * through its own Update method.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts.Billings;
using Obberel.DI;
using System.Collections.Generic;
using System.Linq;
using System;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.Common.Localizations;
using ContractOne.DI.Helpers.AdapterHelper;

namespace ContractOne.Infra.Billings
{
    public class InstallmentRepository : IInstallmentRepository
    {
        public Installment Get(int installmentId)
        {
            return DBContractOne
                .GetAll<Installment>(new KeyValuePair<string, object>(Installment.FieldsName.Id, installmentId))
                .FirstOrDefault();
        }

        /// <summary>
        /// Selects only InstallmentStatusId and aliases it as TableAdapterInt's IntColumn, so the
        /// single value fills a TableAdapterInt. An unknown id throws instead of returning false.
        /// </summary>
        public bool IsStatusEqual(int id, InstallmentStatusEnum status)
        {
            var tableAdapter = DBContractOne.CreateObject<Installment>();
            var query = new TableQuery(tableAdapter, false, "T0");

            query.Fields.Add(tableAdapter.Collumns[Installment.FieldsName.InstallmentStatusId]);
            query.Where.Add(new QueryParam(tableAdapter.Collumns[Installment.FieldsName.Id], id));
            // The alias is set on this call's freshly created adapter column, so it does not carry
            // over to other calls.
            tableAdapter.Collumns[Installment.FieldsName.InstallmentStatusId].Alias = TableAdapterInt.FieldsName.IntColumn;
            var installmentStatus = tableAdapter.FillCollection<TableAdapterInt>(query).FirstOrDefault();

            if (installmentStatus is null)
                throw new Exception($@"Parcela Nº [{id}] não encontrada.");

            // Compares the stored integer with the enum's numeric value. A stored 2 matches only
            // the member whose value is 2.
            var result = installmentStatus.IntColumn == (int)status;

            return result;
        }

        public void Update(Installment installment)
            => installment.Update();
    }
}
