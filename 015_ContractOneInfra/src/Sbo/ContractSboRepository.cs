/*
 * Reads contract delivery data through the connection supplied by BaseRepository, with each query
 * running inside Get, which hands it the database context. One query lists the still-open lines of
 * one base document. The other returns a contract's delivery rows joined to their purchase orders.
 * No fluent mapping is added here.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLineDeliverys;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Sbo;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using SAPbobsCOM;

namespace ContractOne.Infra.Sbo
{
    public class ContractSboRepository : BaseRepository<object>, IContractSboRepository
    {
        public ContractSboRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public List<DocumentPurchaseLine> GetSboDeliveryLines(int salesOrderId)
        {
            return Get<List<DocumentPurchaseLine>>(db =>
            {
                var table = GetTable<DocumentPurchaseLine>(db);

                // A line qualifies only if its BaseEntry is salesOrderId, its OpenQty is above
                // zero and its LineStatus is OPEN ("O"). A line with OpenQty 0 and status O is
                // left out, and so is a closed line that still has quantity. If nothing matches,
                // the result is an empty list.
                return
                    (from line in table
                     where line.BaseEntry == salesOrderId
                     && line.OpenQty > 0
                     && line.LineStatus == OPEN
                     select line).ToList();
            });
        }

        public List<ContractLineDelivery> GetDeliveriesWithOpenOrders(int contractId)
        {
            // The inner join keeps only deliveries whose SalesOrderId matches a purchase order id.
            // Deliveries with no matching order are dropped from the result.
            var querry = $@"SELECT * FROM IV_C1_ContractLineDelivery as a
                            JOIN IV_C1_PurchaseOrder as b
                            ON a.SalesOrderId = b.id
                            WHERE ContractId = {contractId}";

            return Get((db) =>
            {
                return db.Query<ContractLineDelivery>(querry).ToList();
            });
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
           
        }


        /// <summary>
        /// These are flag values for single-character columns; OPEN is the status compared in
        /// GetSboDeliveryLines.
        /// </summary>
        public const string ITEM_CONTROLA_ESTOQUE = "Y";
        public const string ITEM_NAO_CONTROLA_ESTOQUE = "N";
        public const string ITEM_SERVICE = "1";
        public const string ITEM_MATERIAL = "2";
        public const string QUOTATION_APROVED = "Y";

        public const string OPEN = "O";
    }
}
