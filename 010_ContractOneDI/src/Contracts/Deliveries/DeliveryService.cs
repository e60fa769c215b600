/*
 * Reads delivery data for a contract. GetDeliveryItens runs a raw SQL query against tables in
 * another company database named by the caller, and returns each serial-numbered item that was
 * delivered against a sales order, together with any matching return. GetDeliveries builds a query
 * with the TableQuery and Join objects. It starts from the contract, joins the contract's delivery
 * lines, and then left-joins the sales order document to show that document's status.
 * GetDeliveriesList runs GetDeliveries and maps each row into a ContractLineDelivery object.
 */
using Obberel.DI.B1.Documents;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ContractOne.DI.Migration.QueriesFormat;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Deliveries
{
    public class DeliveryService
    {
        /// <summary>
        /// Returns one row per delivered serial for the sales order whose entry is salesOderId,
        /// with the return columns left null when no return matches.
        /// </summary>
        public DataTable GetDeliveryItens(string pCompanyDb, int salesOderId)
        {
            StringBuilder query = new StringBuilder();
            // Each closing bracket in the database name is doubled so the name stays inside the
            // [..] identifier quoting used for every table. A null name stays null because of the
            // ?. operator.
            string companyDb = pCompanyDb?.Replace("]", "]]");

            // DLN holds the log rows whose BaseType is '17' and BaseEntry equals salesOderId, with
            // the serial from OSRN and the delivery document from ODLN. RDN holds the rows whose
            // OSRN serial links to a return document in ORDN that is not canceled. The two are
            // matched on type, entry, item and serial number. The CASE gives 'Aberto' when there
            // is no return and the delivery is not canceled, 'Cancelado' when the delivery is
            // canceled, and 'Devolvido' otherwise. DISTINCT collapses the repeated rows that these
            // joins can produce.
            query.AppendFormat(@"Select DISTINCT
								          DLN.[ApplyType],
                                          DLN.[ApplyEntry],
                                          DLN.[ApplyLine],
                                          DLN.[ItemCode],
                                          DLN.[ItemName],
                                          DLN.[DistNumber],
								          DLN.[Serial],
								          (Case 
                                              When ISNULL(RDN.[RdnEntry],0)=0  AND DLN.[CANCELED] = 'N' Then 'Aberto' 
                                              When DLN.[CANCELED] = 'Y' Then 'Cancelado'
                                              ELSE 'Devolvido'  
                                          END) AS [DlnStatus],
								          RDN.[RdnType],
								          RDN.[RdnEntry],
								          RDN.[RdnSerial]
					             FROM
					             (SELECT 
                                          T0.[ApplyType],
                                          T0.[ApplyEntry],
                                          T0.[ApplyLine],
                                          T0.[ItemCode],
                                          T0.[ItemName],
                                          T2.[DistNumber],
						                  T3.[Serial],
                                          T3.[CANCELED]
                                  FROM  [{0}]..[OITL] AS T0
                                  INNER JOIN 
                                   [{0}]..[ITL1] AS T1 ON T0.[LogEntry] = T1.[LogEntry] AND T0.[ItemCode] = T1.[ItemCode]
                                  INNER JOIN
                                   [{0}]..[OSRN] AS T2 ON T2.[ItemCode] = T1.[ItemCode] AND T2.[SysNumber] = T1.[SysNumber]
                                  LEFT JOIN 
						           [{0}]..[ODLN] AS T3 ON T3.[ObjType] = T0.[ApplyType] AND T3.[DocEntry] = T0.[ApplyEntry] AND T3.[DocStatus] <> 'Y'
                                  WHERE T0.[BaseType] = '17'
                                  AND T0.[BaseEntry] = {1}
						          ) AS [DLN]
						          LEFT JOIN
						          (SELECT 
                                           T0.[BaseType],
						           		   T0.[BaseEntry],
						           		   T0.[ApplyType] AS [RdnType],
                                           T0.[ApplyEntry] AS [RdnEntry],
                                           T0.[ApplyLine],
                                           T0.[ItemCode],
                                           T2.[DistNumber],
						           		   T3.[Serial] AS [RdnSerial]
						          FROM [{0}]..[OITL] AS T0
						          INNER JOIN 
						           [{0}]..[ITL1] AS T1 ON T0.[LogEntry] = T1.[LogEntry] AND T0.[ItemCode] = T1.[ItemCode]
						          INNER JOIN
						           [{0}]..[OSRN] AS T2 ON T2.[ItemCode] = T1.[ItemCode] AND T2.[SysNumber] = T1.[SysNumber]
						          INNER JOIN
						           [{0}]..[ORDN] AS T3 ON T3.[ObjType] = T0.[ApplyType] AND T3.[DocEntry] = T0.[ApplyEntry] AND T3.[CANCELED] = 'N'
					              ) AS [RDN] ON RDN.[BaseType] = DLN.[ApplyType] 
                                        AND RDN.[BaseEntry] = DLN.[ApplyEntry] 
                                        AND RDN.[ItemCode] = DLN.[ItemCode] 
                                        AND RDN.[DistNumber] = DLN.[DistNumber]", companyDb, salesOderId);

            // The text goes through FormatQuery and then FunctionFormat with the ISNULL and IFNULL
            // names before SqlServerQuery executes it and returns the result table.
            return Connection.Instance.SqlServerQuery(query.ToString().FormatQuery().FunctionFormat("ISNULL", "IFNULL"));
        }

        /// <summary>
        /// Builds Contract (T0) joined to ContractLineDelivery (T1) on the contract id, then
        /// left-joined to the sales order document (T2) on SalesOrderId = DocEntry. The result is
        /// filtered to contractId.
        /// </summary>
        public DataTable GetDeliveries(string companyDb, int contractId)
        {
            Contract contract = Factory.DBContractOne.CreateObject<Contract>();
            TableQuery contractQuery = new TableQuery(contract, false, "T0");

            ContractLineDelivery contractLineDelivery = Factory.DBContractOne.CreateObject<ContractLineDelivery>(); ;
            TableQuery contractLineDeliveryQuery = new TableQuery(contractLineDelivery, true, "T1");

            // The sales order Document is created against companyDb, so the order lookup reads
            // that company's data while the contract tables come from the factory's database.
            Document document = new Document(companyDb, eDocumentObjectType.SalesOrder);
            TableQuery salesOrderQuery = new TableQuery(document, false, "T2");

            // The selected columns are taken from the delivery-line adapter even though they are
            // added to the contract query's field list. The result therefore carries the
            // delivery-line fields, not the contract's.
            contractQuery.Fields.Add(contractLineDelivery.Collumns[ContractLineDelivery.FieldsName.Id]);
            contractQuery.Fields.Add(contractLineDelivery.Collumns[ContractLineDelivery.FieldsName.ContractId]);
            contractQuery.Fields.Add(contractLineDelivery.Collumns[ContractLineDelivery.FieldsName.Date]);
            contractQuery.Fields.Add(contractLineDelivery.Collumns[ContractLineDelivery.FieldsName.SalesOrderId]);
            // Computed DocStatus column: 'Aberto' for an open, uncanceled order; 'Fechado' for a
            // closed, uncanceled order; 'Cancelado' in every other case. The field holds the CASE
            // text as its Value and is marked as eFieldType.Query.
            contractQuery.Fields.Add(new TableAdapterField("DocStatus", "Status do Pedido", DbType.String)
            {
                FieldType = eFieldType.Query,
                Value = @"Case 
                                WHEN [DocStatus] = 'O' AND [CANCELED] = 'N' THEN 'Aberto' 
                                WHEN [DocStatus] = 'C' AND [CANCELED] = 'N' THEN 'Fechado' 
                                ELSE 'Cancelado' 
                              END".FormatQuery()
            });

            // Join condition: the contract's Id column is compared to the delivery line's
            // ContractId column through Value1Column.
            QueryParam contractId1Param = new QueryParam(contract.Collumns[Contract.FieldsName.Id]);
            contractId1Param.Value1Column = new QueryParam(contractLineDelivery.Collumns[ContractLineDelivery.FieldsName.ContractId]);

            contractQuery.Joins.Add(new Join(contractLineDeliveryQuery, new WhereCollection(contractId1Param)));

            QueryParam salesOrderIdParam = new QueryParam(contractLineDelivery.Collumns[ContractLineDelivery.FieldsName.SalesOrderId]);
            salesOrderIdParam.Value1Column = new QueryParam(document.Collumns[Document.FieldsName.DocEntry]);

            contractQuery.Joins.Add(new Join(salesOrderQuery, new WhereCollection(salesOrderIdParam)));
            // Last() refers to the sales order join added just above. Making it a left join keeps
            // delivery lines whose SalesOrderId matches no document.
            contractQuery.Joins.Last().RelationShip = Obberel.DI.eJoinRelationShip.Left;
            contractQuery.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], contractId));

            return contract.GetData(contractQuery);

        }

        /// <summary>
        /// Maps each row of GetDeliveries into a new ContractLineDelivery object; an empty table
        /// yields an empty list.
        /// </summary>
        public List<ContractLineDelivery> GetDeliveriesList(string companyDb, int contractId)
        {
            DataTable dataTable = GetDeliveries(companyDb, contractId);

            List<ContractLineDelivery> listDeliveries = new List<ContractLineDelivery>();
          
            foreach(DataRow row in dataTable.Rows)
            {
                ContractLineDelivery line = Factory.DBContractOne.CreateObject<ContractLineDelivery>();
                line.Id = row[ContractLineDelivery.FieldsName.Id].To<int>();
                line.ContractId = row[ContractLineDelivery.FieldsName.ContractId].To<int>();
                line.Date = row[ContractLineDelivery.FieldsName.Date].To<DateTime>();
                line.SalesOrderId = row[ContractLineDelivery.FieldsName.SalesOrderId].To<int>();
                // A DBNull DocStatus is turned into an empty string instead of being passed to
                // To<string>.
                line.DocStatus = !DBNull.Value.Equals(row["DocStatus"]) ? row["DocStatus"].To<string>() : "";
                listDeliveries.Add(line);
            }

            return listDeliveries;
        }
    }
}
