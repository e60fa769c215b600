/*
 * Reads account definition items and guards their removal. GetAccDefItemById and GetAccDefItemBy
 * build a TableQuery on the item table (alias T0), the second joined to its parent definition, and
 * return the first filled row or null. ValidIfRemove throws when ExistWeightDefLinked finds a
 * contract line weight definition that points at the item and meets the contract line and contract
 * status conditions. AccountDefinitionService calls it before updating or removing definitions.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractLineWeightDefs;
using ContractOne.DI.Factory;
using Obberel.DI;

namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions.Services;

public class AccountDefinitionItemService : IAccountDefinitionItemService
{
    public AccountDefinitionItem GetAccDefItemById(int id)
    {
        AccountDefinitionItem itemAccDef = DBContractOne.CreateObject<AccountDefinitionItem>();

        TableQuery query = new(itemAccDef, true, "T0")
        {
            Where = { new QueryParam(itemAccDef.Collumns[AccountDefinitionItem.FieldsName.Id], id)}
        };

        // FirstOrDefault returns null when no item has this id, so callers must check for null.
        return itemAccDef.FillCollection<AccountDefinitionItem>(query).FirstOrDefault();
    }

    /// <summary>
    /// Joins the item (T0) to its parent definition (T1) on AccountDefinitionId = Id. It then
    /// requires the parent's company and item code to equal the apportionment's, and the item's own
    /// code to equal the apportionment item's code, returning the first match or null.
    /// </summary>
    public AccountDefinitionItem GetAccDefItemBy(ExpenseApportionment expApp, ExpenseApportionmentItem appItem)
    {
        AccountDefinitionItem itemAccDef = DBContractOne.CreateObject<AccountDefinitionItem>();
        AccountDefinition itemAccDefItem = DBContractOne.CreateObject<AccountDefinition>();

        TableQuery query = new(itemAccDef, true, "T0")
        {
            Joins = 
            {
                new Join(new TableQuery(itemAccDefItem, false, "T1") , new(){
                    new QueryParam(itemAccDef.Collumns[AccountDefinitionItem.FieldsName.AccountDefinitionId]){ Value1Column =
                    new QueryParam(itemAccDefItem.Collumns[AccountDefinition.FieldsName.Id]) }
                })
            },
            Where = {
                new QueryParam(itemAccDefItem.Collumns[AccountDefinition.FieldsName.CompanyId], expApp.CompanyId),
                new QueryParam(itemAccDefItem.Collumns[AccountDefinition.FieldsName.ItemCode], expApp.ItemCode),
                new QueryParam(itemAccDef.Collumns[AccountDefinitionItem.FieldsName.ItemCode], appItem.ItemCode),
            }
        };

        return itemAccDef.FillCollection<AccountDefinitionItem>(query).FirstOrDefault();
    }

    public void ValidIfRemove(AccountDefinitionItem defItem)
    {
        // The {0} and {1} in the message receive the item's code and name.
        if(ExistWeightDefLinked(defItem))
            throw new Exception("Não é possível remover registro. Há contratos com definição de peso para o item [{0}]-[{1}].".i18n(defItem.ItemCode, defItem.ItemName));
    }

    /// <summary>
    /// Looks for weight definitions tied to this item's Id and keeps only rows that meet two
    /// condition groups. The first group is on the contract line's DisagreedStatusId: IsNotNull,
    /// with Relationship Not against None and Parcial. The second is on the contract's
    /// ContractStatusId: PendingApproval, with Relationship Not against Approved, Active, Blocked
    /// and PendingCorrection.
    /// </summary>
    private bool ExistWeightDefLinked(AccountDefinitionItem defItem)
    {
        ContractLineWeightDef weightDef = DBContractOne.CreateObject<ContractLineWeightDef>();
        ContractLine contractLine = DBContractOne.CreateObject<ContractLine>();
        Contract contract = DBContractOne.CreateObject<Contract>();

        // Chains weight definition (T0) to contract line (T1) to contract (T2); the selected
        // contract Id, CardCode and CardName are never read, because only the row count is used.
        TableQuery query = new(weightDef, false, "T0")
        {
            Fields = { contract.Collumns[Contract.FieldsName.Id], contract.Collumns[Contract.FieldsName.CardCode], contract.Collumns[Contract.FieldsName.CardName] },
            Joins = {
                new Join(new TableQuery(contractLine, false, "T1"), new(){
                    new QueryParam(weightDef.Collumns[ContractLineWeightDef.FieldsName.ContractLineId]){ Value1Column =
                    new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.Id]) }
                }),
                new Join(new TableQuery(contract, false, "T2"), new(){
                    new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.ContractId]){ Value1Column =
                    new QueryParam(contract.Collumns[Contract.FieldsName.Id]) }
                })
            },
            Where =
            {
                new QueryParam(weightDef.Collumns[ContractLineWeightDef.FieldsName.AccountDefinitionItemId], defItem.Id)
            },
            Wheres =
            {
                new() { new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.DisagreedStatusId], eCondition.IsNotNull), new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.DisagreedStatusId], DisagreementContractTypeEnum.None) { Relationship = eRelationship.Not }, new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.DisagreedStatusId], DisagreementContractTypeEnum.Parcial) { Relationship = eRelationship.Not } },
                new() { new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.PendingApproval), new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Approved) { Relationship = eRelationship.Not },
                        new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active) { Relationship = eRelationship.Not }, new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Blocked) { Relationship = eRelationship.Not },
                        new QueryParam(contract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.PendingCorrection) { Relationship = eRelationship.Not }
                }}
        };

        // A single matching row is enough to make ValidIfRemove throw.
        return weightDef.GetData(query).Rows.Count > 0;
    }
}
