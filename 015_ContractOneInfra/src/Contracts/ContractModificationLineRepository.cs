/*
 * Reads and writes contract modification lines. Single-line lookups build a TableQuery on a fresh
 * entity and return the first match or null. The list reads return either entities through GetAll
 * or view models filled from the same table. Add, Update and Remove call the entity's own methods
 * and, unlike the document repository, leave StateRecord untouched.
 */
using ContractOne.DI.Contracts.ContractModifications;
using ContractOne.DI.Contracts.ContractModifications.ViewModels;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Factory;
using Obberel.DI;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Contracts
{
    public class ContractModificationLineRepository : IContractModificationLineRepository
    {
        public ContractModificationLine GetById(int id)
        {
            var contractModificationLine = DBContractOne.CreateObject<ContractModificationLine>();

            var tableQuery = new TableQuery(contractModificationLine, false);
            tableQuery.Where.Add(new QueryParam(contractModificationLine.Collumns[ContractModificationLine.FieldsName.Id], id));

            return contractModificationLine.FillCollection<ContractModificationLine>(tableQuery).FirstOrDefault();
        }

        /// <summary>
        /// Both conditions go into Where, so a row must match both the document id and the place.
        /// The enum is cast to int because PlaceId is compared against its numeric value. If
        /// several rows match, only the first is returned.
        /// </summary>
        public ContractModificationLine GetByDocIdAndPlace(int docId, EContractModificationPlace modificationPlace)
        {
            var contractModificationLine = DBContractOne.CreateObject<ContractModificationLine>();

            var tableQuery = new TableQuery(contractModificationLine, false);
            tableQuery.Where.Add(new QueryParam(contractModificationLine.Collumns[ContractModificationLine.FieldsName.DocId], docId));
            tableQuery.Where.Add(new QueryParam(contractModificationLine.Collumns[ContractModificationLine.FieldsName.PlaceId], (int)modificationPlace));

            return contractModificationLine.FillCollection<ContractModificationLine>(tableQuery).FirstOrDefault();
        }

        public List<ContractModificationLine> GetByModificationId(int contractModificationId)
        {
            return DBContractOne.GetAll<ContractModificationLine>(new KeyValuePair<string, object>(ContractModificationLine.FieldsName.ContractModificationId, contractModificationId));
        }

        /// <summary>
        /// Uses the same filter as GetByModificationId, but FillCollection maps the rows into
        /// ContractModificationLineViewModel instead of the entity. No fields are listed explicitly
        /// on the query.
        /// </summary>
        public List<ContractModificationLineViewModel> GetModificationLineViewModelsByModificationId(int contractModificationId)
        {
            var contractModificationLine = DBContractOne.CreateObject<ContractModificationLine>();

            var tableQuery = new TableQuery(contractModificationLine, false);
            tableQuery.Where.Add(new QueryParam(contractModificationLine.Collumns[ContractModificationLine.FieldsName.ContractModificationId], contractModificationId));

            return contractModificationLine.FillCollection<ContractModificationLineViewModel>(tableQuery);
        }

        public void Add(ContractModificationLine contractModificationLine)
        {
            contractModificationLine.Add();
        }

        public void Update(ContractModificationLine contractModificationLine)
        {
            contractModificationLine.Update();
        }

        public void Remove(ContractModificationLine contractModificationLine)
        {
            contractModificationLine.Remove();
        }
    }
}
