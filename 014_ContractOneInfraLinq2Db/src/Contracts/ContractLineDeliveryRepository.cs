/*
 * Reads and writes contract line deliveries in the logged company's database, and answers two
 * yes/no questions about the sales documents those deliveries point to. Each public method passes
 * _loggedCompany.CompanyDb to a base repository helper, so the company is taken at call time
 * rather than fixed when the repository is built. Both checks first map a shared document type
 * (Line or Document) to a specific object type inside the same Execute callback, then query
 * through that mapping, so the mapping call has to come before GetTable.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.ContractLineDeliveries;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common;
using ContractOne.Domain;
using ContractOne.Common.Sbo.Documents;

namespace ContractOne.Infra.Linq2Db.Contracts
{
    public class ContractLineDeliveryRepository : BaseRepository<ContractLineDelivery>, IContractLineDeliveryRepository
    {
        /// <summary>
        /// Source of the company database name used by every call.
        /// </summary>
        private readonly ILoggedCompany _loggedCompany;

        public ContractLineDeliveryRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
            : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        public ContractLineDelivery Get(int id)
        {
            return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id
            );
        }

        public List<ContractLineDelivery> GetByContractId(int contractId)
        {
            return GetBy(_loggedCompany.CompanyDb, x => x.ContractId == contractId
            );
        }

        public void Add(ContractLineDelivery contractLineDelivery)
        {
            Add(_loggedCompany.CompanyDb, contractLineDelivery
            );
        }

        public void Update(ContractLineDelivery contractLineDelivery)
        {
            Update(_loggedCompany.CompanyDb, contractLineDelivery
            );
        }
        /// <summary>
        /// True when any delivery-note line whose BaseEntry is salesOrderId still has OpenQty above
        /// zero and an open line status; a line with OpenQty 0 or a closed status does not count.
        /// </summary>
        public bool GetSboDeliveryLines(int salesOrderId)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                // The mapping is built for this connection and must be defined before GetTable
                // below, since the query is built against it.
                Line.DefineMappingScheme(CreateMappingFromFluentMappingBuilder(_loggedCompany.CompanyDb, db), eDocObjectType.oDeliveryNotes);

                return db.GetTable<Line>().Where(c => c.BaseEntry == salesOrderId && c.OpenQty > 0
                    && c.LineStatus == DocStatus.ToDocStatusString(eDocStatus.Open)).Any();
            });
        }
        /// <summary>
        /// Inner-joins the contract's deliveries to orders on SalesOrderId = DocEntry, so a
        /// delivery whose order row is not found drops out; the result is true as soon as one
        /// joined order has open status.
        /// </summary>
        public bool GetDeliveriesWithOpenOrders(int contractId)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                Document.DefineMappingScheme(CreateMappingFromFluentMappingBuilder(_loggedCompany.CompanyDb, db), eDocObjectType.oOrders);

                var deliverys = db.GetTable<ContractLineDelivery>();
                var orders = db.GetTable<Document>();

                return deliverys
                    .Join(orders, delivery => delivery.SalesOrderId, order => order.DocEntry, (delivery, order) => new { delivery, order })
                    .Where(x => x.delivery.ContractId == contractId
                                && x.order.DocStatus == DocStatus.ToDocStatusString(eDocStatus.Open))
                    .Select(x => x.delivery)
                    .Any();
            });
        }
        /// <summary>
        /// Id is the identity primary key, so the database assigns it on insert; DocStatus is
        /// ignored, so it is neither read from nor written to the table.
        /// </summary>
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
            var tableName = Prefix.DefaultTableName("ContractLineDelivery");

            fluentMappingBuilder.Entity<ContractLineDelivery>()
                .HasTableName(tableName)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id)
                .Ignore(c => c.DocStatus);
        }
    }
}
