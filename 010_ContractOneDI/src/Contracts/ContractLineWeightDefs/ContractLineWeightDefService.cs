/*
 * Reads and assembles the weight rows of a contract line. GetCntLineWeightBy filters the weight
 * table by contract line id and account-definition item id. CreateCntLineWeightDefsByAccDefItem
 * merges the line's existing weights with the account-definition items configured for the company
 * and the line's item code. Items that already have a weight get their code and name refreshed,
 * and the others get a new, unsaved weight row. The service keeps no state; each call creates
 * fresh adapters through DBContractOne.CreateObject.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Contracts.ContractLineWeightDefs
{
    public class ContractLineWeightDefService : IContractLineWeightDefService
    {
        public ContractLineWeightDef GetCntLineWeightBy(int contractLine, int accDefItemId)
        {
            var wd = DBContractOne.CreateObject<ContractLineWeightDef>();

            var q = new TableQuery(wd, false);
            q.Where.Add(new QueryParam(wd.Collumns[ContractLineWeightDef.FieldsName.ContractLineId], contractLine));
            q.Where.Add(new QueryParam(wd.Collumns[ContractLineWeightDef.FieldsName.AccountDefinitionItemId], accDefItemId));

            // Returns null when no row matches; if several match, only the first one returned by
            // the query is used.
            return wd.FillCollection<ContractLineWeightDef>(q).FirstOrDefault();
        }

        private List<AccountDefinitionItem> GetAccountDefinitionItems(int companyId, string itemCode)
        {
            var accDefItem = DBContractOne.CreateObject<AccountDefinitionItem>();
            var accDef = DBContractOne.CreateObject<AccountDefinition>();

            // T0 holds the items and T1 holds the definitions, joined on item AccountDefinitionId
            // equal to definition Id. The filters on T1 keep every item of each definition with
            // this company and item code.
            var q = new TableQuery(accDefItem, true, "T0");
            var tq = new TableQuery(accDef, false, "T1");
            q.Joins.Add(new Join(tq,
                                 new WhereCollection()
                                 {
                                    new QueryParam(accDefItem.Collumns[AccountDefinitionItem.FieldsName.AccountDefinitionId]) 
                                    { 
                                        Value1Column = new QueryParam(accDef.Collumns[AccountDefinition.FieldsName.Id]) 
                                    }
                                 }));
            q.Where.Add(new QueryParam(accDef.Collumns[AccountDefinition.FieldsName.CompanyId], companyId));
            q.Where.Add(new QueryParam(accDef.Collumns[AccountDefinition.FieldsName.ItemCode], itemCode));

            return accDefItem.FillCollection<AccountDefinitionItem>(q);
        }

        public List<ContractLineWeightDef> CreateCntLineWeightDefsByAccDefItem(ContractLine contractLine, int companyId)
        {
            // The saved weights are loaded only when the in-memory list is empty, so weights
            // already on the line are kept as they are and not reloaded.
            if (!contractLine.WeightDefs.Any())
                contractLine.FillWeightDefs();

            var resultados = new List<ContractLineWeightDef>();
            var linesAlreadyCreated = contractLine.WeightDefs;
            var lines = GetAccountDefinitionItems(companyId, contractLine.ItemCode);
            // The list is new, but the weight objects are the ones on the contract line, so
            // refreshing the code and name below changes those same objects.
            resultados.AddRange(linesAlreadyCreated);

            foreach (var accDefItem in lines)
            {
                // Example: the line has weights for items 5 and 7, and the definition has items 5,
                // 7 and 9. Items 5 and 7 are refreshed, 9 gets a new row, and the result holds
                // three weights. Existing weights whose item is not in the definition stay in the
                // result.
                if(!resultados.Any(c=> c.AccountDefinitionItemId.Equals(accDefItem.Id)))
                    resultados.Add(CreateWeightDefByAccDefItem(accDefItem));
                else
                {
                    var weightDef = resultados.FirstOrDefault(c => c.AccountDefinitionItemId.Equals(accDefItem.Id));
                    SetItemCodeByAccDefItem(weightDef, accDefItem);
                }
            }
            return resultados;
        }

        private ContractLineWeightDef CreateWeightDefByAccDefItem(AccountDefinitionItem accDefItem)
        {
            // The new weight gets only the item id, code and name; ContractLineId is not set here.
            var weightDef = DBContractOne.CreateObject<ContractLineWeightDef>();
            weightDef.AccountDefinitionItemId = accDefItem.Id;
            SetItemCodeByAccDefItem(weightDef, accDefItem);
            return weightDef;
        }

        private void SetItemCodeByAccDefItem(ContractLineWeightDef weightDef, AccountDefinitionItem accDefItem)
        {
            if (weightDef != null)
            {
                weightDef.ItemCode = accDefItem.ItemCode;
                weightDef.ItemName = accDefItem.ItemName;
            }
        }
    }
}
