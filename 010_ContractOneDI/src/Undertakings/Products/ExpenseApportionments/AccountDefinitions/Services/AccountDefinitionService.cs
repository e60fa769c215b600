/*
 * Manages account definitions, each a header keyed by company and item code with subitems and
 * their account lines. Reads filter headers by company and item code, then load items and lines,
 * using the item line service when balances are wanted. GetAccDefinitionViewModels instead returns
 * one flat joined query. Add and Update first validate the header and every item: a header code
 * may not be a subitem anywhere, a subitem code may not be a header anywhere, and an item may not
 * repeat its header's code. They then save and mark the tree OnDB. Update and Remove also ask the
 * item service to refuse dropping items that weight definitions still use.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Settings;
using Obberel.DI;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions.Services
{
    public class AccountDefinitionService : IAccountDefinitionService
    {
        /// <summary>
        /// The adapter helper serves only the duplicate-definition check, the item service the
        /// removal checks, and the item line service the loading of lines with balances.
        /// </summary>
        private ITableAdapterHelper _adapterHelper;
        private IAccountDefinitionItemService _defItemServ;
        private IAccountDefinitionItemLineService _defItemLineServ;

        public AccountDefinitionService(ITableAdapterHelper adapterHelper, IAccountDefinitionItemService defItemServ, IAccountDefinitionItemLineService defItemLineServ)
        {
            _adapterHelper = adapterHelper;
            _defItemServ = defItemServ;
            _defItemLineServ = defItemLineServ;
        }

        public AccountDefinition GetById(int id)
        {
            return DBContractOne.GetByKey<AccountDefinition>(id, $"definição de conta contábil");
        }

        /// <summary>
        /// Takes the first definition for the company and item code and loads its items and their
        /// lines. With fillAccBalance true, each item's Lines is replaced by the item line
        /// service's result for companyDb. With false, FillLines loads them and companyDb is not
        /// used.
        /// </summary>
        public AccountDefinition GetAccDefinitionAndLines(int companyId, string itemCode, string companyDb, bool fillAccBalance = true)
        {
            var accDef = GetAccDefinitionsBy(companyId, itemCode).FirstOrDefault();

            // With no definition, null is returned before any items are loaded.
            if (accDef == null) return accDef;

            accDef.FillItems();

            if (fillAccBalance)
                accDef.Items.ForEach(c => c.Lines = _defItemLineServ.GetAccDefItemLines(c.Id, companyDb));
            else
                accDef.Items.ForEach(c => c.FillLines());

            return accDef;
        }

        /// <summary>
        /// Both filters are always applied, unlike the optional filters in
        /// GetAccDefinitionsAndLines.
        /// </summary>
        public List<AccountDefinition> GetAccDefinitionsBy(int companyId, string itemCode)
        {
            var accDef = DBContractOne.CreateObject<AccountDefinition>();

            TableQuery query = new(accDef, false)
            {
                Where = {
                    new QueryParam(accDef.Collumns[AccountDefinition.FieldsName.CompanyId], companyId),
                    new QueryParam(accDef.Collumns[AccountDefinition.FieldsName.ItemCode], itemCode)
                }
            };

            return accDef.FillCollection<AccountDefinition>(query);
        }

        public List<AccountDefinition> GetAccDefinitionsAndLines(int companyId, string accDefItemCode)
        {
            AccountDefinition accountDef = DBContractOne.CreateObject<AccountDefinition>();

            TableQuery query = new(accountDef, true, "T0");

            // A companyId of 0 and a null or empty accDefItemCode each drop their filter, so (0,
            // "") loads every definition.
            if (companyId != decimal.Zero)
                query.Where.Add(new QueryParam(accountDef.Collumns[AccountDefinition.FieldsName.CompanyId], companyId));

            if (!string.IsNullOrEmpty(accDefItemCode))
                query.Where.Add(new QueryParam(accountDef.Collumns[AccountDefinition.FieldsName.ItemCode], accDefItemCode));


            var accDefinitions = accountDef.FillCollection<AccountDefinition>(query);

            // Runs one FillItems per definition and one FillLines per item after the main query.
            foreach (var accDef in accDefinitions)
            {
                accDef.FillItems();
                accDef.Items.ForEach(c => c.FillLines());
            }

            return accDefinitions;
        }

        /// <summary>
        /// Returns a flat list for display, whose rows combine a header, an item and a line. It
        /// joins the definition (T0) to its items (T1), their lines (T2) and the company source
        /// (T3) matched on CompanyId.
        /// </summary>
        public List<AccountDefinitionViewModel> GetAccDefinitionViewModels(int companyId, string accDefItemCode)
        {
            AccountDefinitionViewModel viewModel = DBContractOne.CreateObject<AccountDefinitionViewModel>();
            AccountDefinition itemAccDef = DBContractOne.CreateObject<AccountDefinition>();
            AccountDefinitionItem itemAccDefItem = DBContractOne.CreateObject<AccountDefinitionItem>();
            AccountDefinitionItemLine itemAccDefLine = DBContractOne.CreateObject<AccountDefinitionItemLine>();
            CompanySource itemCompanySource = DBContractOne.CreateObject<CompanySource>();

            // These aliases give the result columns the view model's field names; they are set on
            // objects created only for this query.
            itemAccDef.Collumns[AccountDefinition.FieldsName.Id].Alias = AccountDefinitionViewModel.FieldsName.AccDefId;
            itemAccDef.Collumns[AccountDefinition.FieldsName.CompanyId].Alias = AccountDefinitionViewModel.FieldsName.AccDefUndId;
            itemAccDef.Collumns[AccountDefinition.FieldsName.ItemCode].Alias = AccountDefinitionViewModel.FieldsName.AccDefItemCode;
            itemAccDef.Collumns[AccountDefinition.FieldsName.ItemName].Alias = AccountDefinitionViewModel.FieldsName.AccDefItemName;
            itemAccDefItem.Collumns[AccountDefinitionItem.FieldsName.Id].Alias = AccountDefinitionViewModel.FieldsName.DefItemId;
            itemAccDefItem.Collumns[AccountDefinitionItem.FieldsName.ItemCode].Alias = AccountDefinitionViewModel.FieldsName.DefItemCode;
            itemAccDefItem.Collumns[AccountDefinitionItem.FieldsName.ItemName].Alias = AccountDefinitionViewModel.FieldsName.DefItemName;
            itemAccDefLine.Collumns[AccountDefinitionItemLine.FieldsName.Id].Alias = AccountDefinitionViewModel.FieldsName.DefLineId;
            itemAccDefLine.Collumns[AccountDefinitionItemLine.FieldsName.AcctCode].Alias = AccountDefinitionViewModel.FieldsName.DefLineAcctCode;
            itemAccDefLine.Collumns[AccountDefinitionItemLine.FieldsName.AcctName].Alias = AccountDefinitionViewModel.FieldsName.DefLineAcctName;

            itemCompanySource.Collumns[CompanySource.FieldsName.Id].Alias = AccountDefinitionViewModel.FieldsName.AccDefCompSourceId;


            TableQuery query = new(itemAccDef, false, "T0")
            {
                Fields = {
                    itemAccDef.Collumns[AccountDefinition.FieldsName.Id],
                    itemAccDef.Collumns[AccountDefinition.FieldsName.CompanyId],
                    itemAccDef.Collumns[AccountDefinition.FieldsName.ItemCode],
                    itemAccDef.Collumns[AccountDefinition.FieldsName.ItemName],
                    itemAccDefItem.Collumns[AccountDefinitionItem.FieldsName.Id],
                    itemAccDefItem.Collumns[AccountDefinitionItem.FieldsName.ItemCode],
                    itemAccDefItem.Collumns[AccountDefinitionItem.FieldsName.ItemName],
                    itemAccDefLine.Collumns[AccountDefinitionItemLine.FieldsName.Id],
                    itemAccDefLine.Collumns[AccountDefinitionItemLine.FieldsName.AcctCode],
                    itemAccDefLine.Collumns[AccountDefinitionItemLine.FieldsName.AcctName],
                    itemCompanySource.Collumns[CompanySource.FieldsName.Id]
                },
                Joins = {
                    new Join(new TableQuery(itemAccDefItem, false, "T1"), new(){
                       new QueryParam(itemAccDef.Collumns[AccountDefinition.FieldsName.Id]){ Value1Column =
                       new QueryParam(itemAccDefItem.Collumns[AccountDefinitionItem.FieldsName.AccountDefinitionId]) }
                    }),
                    new Join(new TableQuery(itemAccDefLine, false, "T2"), new(){
                       new QueryParam(itemAccDefItem.Collumns[AccountDefinitionItem.FieldsName.Id]){ Value1Column =
                       new QueryParam(itemAccDefLine.Collumns[AccountDefinitionItemLine.FieldsName.AccountDefinitionItemId]) }
                    }),
                    new Join(new TableQuery(itemCompanySource, false, "T3"), new(){
                       new QueryParam(itemAccDef.Collumns[AccountDefinition.FieldsName.CompanyId]){ Value1Column =
                       new QueryParam(itemCompanySource.Collumns[CompanySource.FieldsName.Id]) }
                    })
                }
            };

            // Filtering on CompanySource.Id matches the header's CompanyId through the T3 join; 0
            // and empty values skip the filters as in GetAccDefinitionsAndLines.
            if (companyId != decimal.Zero)
                query.Where.Add(new QueryParam(itemCompanySource.Collumns[CompanySource.FieldsName.Id], companyId));

            if (!string.IsNullOrEmpty(accDefItemCode))
                query.Where.Add(new QueryParam(itemAccDef.Collumns[AccountDefinition.FieldsName.ItemCode], accDefItemCode));


            return viewModel.FillCollection<AccountDefinitionViewModel>(query);
        }

        /// <summary>
        /// Validation runs before anything is written, so a failing rule throws before
        /// accountDef.Add is reached. After saving, SetStatusDatabase marks the tree OnDB.
        /// </summary>
        public void Add(AccountDefinition accountDef)
        {
            ValidateAccountDefinitionAndLines(accountDef);
            accountDef.Add();
            SetStatusDatabase(accountDef);
        }

        public void Update(AccountDefinition accountDef)
        {
            ValidateAccountDefinitionAndLines(accountDef);
            // Only items marked Remove with a nonzero Id are checked, and items with Id 0 are
            // skipped. ValidIfRemove throws on the first linked item, before Update runs.
            var itemsRemoved = accountDef.Items.Where(c => c.StateRecord == eState.Remove && c.Id != decimal.Zero);
            foreach (var itemRemoved in itemsRemoved)
                _defItemServ.ValidIfRemove(itemRemoved);
            accountDef.Update();
            SetStatusDatabase(accountDef);
        }

        public void Remove(AccountDefinition accountDef)
        {
            // Reloads the stored definition by Id, so the checks use the items saved in the
            // database rather than those on the passed object. Any linked item throws before
            // entity.Remove runs.
            AccountDefinition entity = DBContractOne.GetByKey<AccountDefinition>(accountDef.Id, $"definição de conta contábil");
            entity.FillItems();
            entity.Items.ForEach(c => c.FillLines());
            entity.Items.ForEach(defItem => _defItemServ.ValidIfRemove(defItem));            
            entity.Remove();
        }
        /// <summary>
        /// Once a save has succeeded, sets StateRecord to OnDB on each line, each item and finally
        /// the header.
        /// </summary>
        private void SetStatusDatabase(AccountDefinition accountDef)
        {
            foreach (var itemDef in accountDef.Items)
            {
                foreach (var itemLine in itemDef.Lines)
                    itemLine.StateRecord = eState.OnDB;
                itemDef.StateRecord = eState.OnDB;
            }

            accountDef.StateRecord = eState.OnDB;
        }

        /// <summary>
        /// Validates the header and then each item, and rejects an item whose code equals the
        /// header's; a header A100 with a subitem A100 throws.
        /// </summary>
        private void ValidateAccountDefinitionAndLines(AccountDefinition accountDef)
        {
            Validate(accountDef);
            foreach (var itemDef in accountDef.Items)
            {
                Validate(itemDef);
                if (accountDef.ItemCode == itemDef.ItemCode)
                    throw new Exception($"Não é permitido selecionar o mesmo registro para as categorias de Item e Subitem.".i18n());
            }
        }

        /// <summary>
        /// The header's item code must not already be used as a subitem code. Then the definitions
        /// found for the same company and item code go to ValidIfExistAny with a duplicate message.
        /// </summary>
        public void Validate(AccountDefinition accountDef)
        {
            ValidateIfHasItemInSubItem(accountDef);
            ValidIfExistAccountDefinitionBy(accountDef);
        }

        /// <summary>
        /// A subitem's code must not already be the main item code of any stored definition.
        /// </summary>
        public void Validate(AccountDefinitionItem defItem)
        {
            ValidateIfHasItemInMainItem(defItem);
        }

        private void ValidIfExistAccountDefinitionBy(AccountDefinition accountDef)
        {
            List<AccountDefinition> accDefs = GetAccDefinitionsBy(accountDef.CompanyId, accountDef.ItemCode);
            _adapterHelper.ValidIfExistAny(accountDef, accDefs, $"Já existe definição de conta contábil para o item [{accountDef.ItemCode}]-[{accountDef.ItemName}]");
        }


        private void ValidateIfHasItemInSubItem(AccountDefinition accountDef)
        {
            // The lookup filters by item code alone, so a subitem use in any company's definition
            // blocks this header.
            var defItems = DBContractOne.GetAll<AccountDefinitionItem>(new KeyValuePair<string, object>(AccountDefinitionItem.FieldsName.ItemCode, accountDef.ItemCode));
            if (defItems.Any())
                throw new Exception($"O item [{accountDef.ItemCode}]-[{accountDef.ItemName}] já é utilizado como subitem em uma definição de contas contábeis."); 

        }

        private void ValidateIfHasItemInMainItem(AccountDefinitionItem accountDefItem)
        {
            // As above, this check spans the definitions of every company.
            var accDefItems = DBContractOne.GetAll<AccountDefinition>(new KeyValuePair<string, object>(AccountDefinition.FieldsName.ItemCode, accountDefItem.ItemCode));
            if (accDefItems.Any())
                throw new Exception($"O item [{accountDefItem.ItemCode}]-[{accountDefItem.ItemName}] já é utilizado como item principal em uma definição de contas contábeis.");
        }
    }
}
