/*
 * Wires up the filter panel of the contract readjustment form and loads its results. Each Format*
 * method binds a code box and a name box to a ChooseFromListHelper lookup over a TableQuery. The
 * representative and partner lookups first require a company to be chosen, and point their query
 * at the current company database before each search. GetFilters reads the filter controls into a
 * ReadjustmentQueryFilters, which FillGridView passes to the readjustment service. GetDiffParams
 * reads the item, unit and option controls for the readjustment-difference additives.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Services;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Counties;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using System;
using System.Collections.Generic;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using Factory = ContractOne.DI.Factory;

namespace ContractOne.UI.Contracts
{
    public partial class ContractReadjustmentForm : Form, IFormLanguage
    {
        /// <summary>
        /// Loads one contract by its key through the ContractOne database factory; "Contrato" is
        /// passed along with the key.
        /// </summary>
        private Contract GetContract(int contractId)
            => Factory.DBContractOne.GetByKey<Contract>(contractId, "Contrato");

        /// <summary>
        /// Binds the company id and name boxes to a lookup over the company source, showing id,
        /// name and company database. The company id it fills is what CheckIfCompanySelected tests
        /// before partner and representative lookups.
        /// </summary>
        private void FormatCompany()
        {
            var queryCompany = new TableQuery(Factory.DBContractOne.CreateObject<CompanySource>(), false);

            var chooseFromListHelper = new ChooseFromListHelper(editTextCompanyId, editTextButtonCompanyContract, queryCompany, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName,
                "Empresas".i18n());

            chooseFromListHelper.VisbleColumns.Add(CompanySource.FieldsName.Id);
            chooseFromListHelper.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            chooseFromListHelper.VisbleColumns.Add(CompanySource.FieldsName.CompanyDb);
        }

        /// <summary>
        /// Binds the representative boxes to a lookup over supplier business partners that have
        /// validFor set to yes.
        /// </summary>
        private void FormatRepresentative()
        {
            var connection = Connection.Instance.ConnectionParameter.CompanyDb;

            // Created only to reach the validFor column for the filter below.
            var businessPartner = new BusinessPartner(connection);

            TableQuery queryPartner = new BusinessPartnerService().GetBusinessPartner(eCardType.Supplier, connection);
            queryPartner.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.validFor], eYesNo.Yes.ToYesNoString()));

            var chooseFromListHelper = new ChooseFromListHelper(txtRepresentativeCode, txtRepresentativeName, queryPartner, BusinessPartner.FieldsName.CardCode, BusinessPartner.FieldsName.CardName, "Representantes".i18n());
            chooseFromListHelper.VisbleColumns.Add(BusinessPartner.FieldsName.CardCode);

            chooseFromListHelper.VisbleColumns.Add(BusinessPartner.FieldsName.CardName);
            chooseFromListHelper.VisbleColumns.Add(County.FieldsName.Name);
            chooseFromListHelper.VisbleColumns.Add(County.FieldsName.State);

            // Runs before each lookup. If no company is chosen, the error is shown and e.Cancel
            // stops the search. Otherwise the query's DbName is set to the company database read
            // at that moment, not the one captured when the form was set up.
            chooseFromListHelper.BeforeTryGetRecord += (sender, e) =>
            {
                try
                {
                    // Reassigns the variable the closure captured, so each search uses the current
                    // connection's company database.
                    connection = Connection.Instance.ConnectionParameter.CompanyDb;
                    CheckIfCompanySelected();
                    SetDatabaseName(queryPartner, connection);
                }
                catch (Exception exception)
                {
                    ShowMessageError(exception, false);
                    e.Cancel = true;
                }
            };
        }

        /// <summary>
        /// Binds the card code and name boxes to the partner query from GetPartenerQuery, which
        /// adds each partner's county name and state as columns. The same company check and DbName
        /// refresh as the representative lookup run before each search.
        /// </summary>
        private void FormatPartner()
        {
            var queryPartner = GetPartenerQuery();
            var chooseFromListHelper = new ChooseFromListHelper(editTextCardCode, editTextButtonCardName, queryPartner, BusinessPartner.FieldsName.CardCode, BusinessPartner.FieldsName.CardName,
               "Procurar por Parceiros de Negócios".i18n());

            chooseFromListHelper.VisbleColumns.Add(BusinessPartner.FieldsName.CardCode);
            chooseFromListHelper.VisbleColumns.Add(BusinessPartner.FieldsName.CardName);
            chooseFromListHelper.VisbleColumns.Add(County.FieldsName.Name);
            chooseFromListHelper.VisbleColumns.Add(County.FieldsName.State);

            chooseFromListHelper.BeforeTryGetRecord += (sender, e) =>
            {
                try
                {
                    string connection = Connection.Instance.ConnectionParameter.CompanyDb;
                    CheckIfCompanySelected();
                    SetDatabaseName(queryPartner, connection);
                }
                catch (Exception exception)
                {
                    ShowMessageError(exception, false);
                    e.Cancel = true;
                }
            };
        }

        /// <summary>
        /// EditValue.To&lt;int&gt;() yields 0 when no company is chosen, so 0 is treated as no
        /// selection.
        /// </summary>
        private void CheckIfCompanySelected()
        {
            if (editTextCompanyId.EditValue.To<int>() == 0)
                throw new Exception("Empresa não selecionada".i18n());
        }

        /// <summary>
        /// Changes which database the query runs against without changing its tables, fields or
        /// filters.
        /// </summary>
        private void SetDatabaseName(TableQuery pTableQuery, string pDBName)
        {
            pTableQuery.DbName = pDBName;
        }

        /// <summary>
        /// Builds a query of valid business partners (alias T0) left-joined to counties (alias T2).
        /// The join matches the partner's County field to the county's AbsId. A left join keeps
        /// partners with no county, whose county name and state come back empty. Being static, it
        /// reads the connection's company database when it is called.
        /// </summary>
        public static TableQuery GetPartenerQuery()
        {
            var businessPartner = new BusinessPartner(Connection.Instance.ConnectionParameter.CompanyDb);
            var county = new County(Connection.Instance.ConnectionParameter.CompanyDb);

            var partnerQueryHead = new TableQuery(businessPartner, true, "T0");
            var countyQuery = new TableQuery(county, false, "T2");

            // Virtual field standing for the partner's County column under the T0 alias, so it can
            // appear in the join condition.
            var summCountyField = new TableAdapterField("County", "Município".i18n(), System.Data.DbType.Int32)
            {
                FieldType = eFieldType.Virtual,
                TableAlias = partnerQueryHead.Alias
            };

            // County name and state are added to the partner query so the lookups can list them as
            // visible columns.
            partnerQueryHead.Fields.Add(county.Collumns[County.FieldsName.Name]);
            partnerQueryHead.Fields.Add(county.Collumns[County.FieldsName.State]);

            var countyParam = new QueryParam(summCountyField);

            // Compares the field with a column instead of a constant, which makes this param the
            // ON condition of the join.
            countyParam.Value1Column = new QueryParam(county.Collumns[County.FieldsName.AbsId]);

            partnerQueryHead.Joins.Add(new Join(countyQuery, new WhereCollection(countyParam)) { RelationShip = eJoinRelationShip.LeftJoin });
            partnerQueryHead.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.validFor], eYesNo.Yes.ToYesNoString()));

            return partnerQueryHead;
        }

        /// <summary>
        /// Binds the contract id and card name boxes to a lookup over contracts. No visible columns
        /// are added here, unlike the other lookups.
        /// </summary>
        private void FormatContract()
        {
            var contract = new TableQuery(Factory.DBContractOne.CreateObject<Contract>(), false);
            var chooseFromListHelper = new ChooseFromListHelper(editTextContractId, editTextButtonContractCardName, contract, Contract.FieldsName.Id, Contract.FieldsName.CardName, "Contratos".i18n());
        }

        /// <summary>
        /// Binds the classification boxes to a lookup limited to Buy or Sale classifications,
        /// showing id and name.
        /// </summary>
        private void FormatClassification()
        {
            var contractReadjustments = Factory.DBContractOne.CreateObject<Classification>();
            var classificationType = new TableQuery(contractReadjustments, true, "T0");
            classificationType.Where.Add(new QueryParam(contractReadjustments.Collumns[Classification.FieldsName.TypeId], ClassificationTypeEnum.Buy));
            // The OR relationship makes the filter TypeId = 1 OR TypeId = 2 (Buy or Sale, the
            // provider and customer classifications). Without it, both conditions would have to hold at once.
            classificationType.Where.Add(new QueryParam(contractReadjustments.Collumns[Classification.FieldsName.TypeId], ClassificationTypeEnum.Sale) { Relationship = eRelationship.or });

            var chooseFromListHelper = new ChooseFromListHelper(txtClassificationId, txtClassificationDesc, classificationType, Classification.FieldsName.Id, Classification.FieldsName.Name, "Procurar Classificação".i18n());
            chooseFromListHelper.VisbleColumns.AddRange(new List<string>() { Classification.FieldsName.Id, Classification.FieldsName.Name });
        }

        /// <summary>
        /// Queries readjustments for the current filters and binds them to the grid. Errors,
        /// including an empty result, go to the status bar as error messages and are not rethrown.
        /// </summary>
        private void FillGridView()
        {
            try
            {
                SetCursor(Cursors.WaitCursor);

                // The setting decides whether the calculated quantity counts when the
                // readjustments are fetched.
                var readjustments = _readjustmentService.GetReadjustments(GetFilters(), _settingService.GetSetting().ConsiderCalculatedQuantityWhenReleasing);

                // The data source is set before the empty check, so an empty result still replaces
                // the rows from the previous search.
                dataGridReadjustment.DataSource = _readjustmentService.SetFields(readjustments);

                if (readjustments.IsEmpty())
                    throw new Exception("Nenhum registro encontrado".i18n());

            }
            catch (Exception exception)
            {
                SetTextOnStatusBar(exception.Message, Obberel.UI.BoMessageTime.Error, Obberel.UI.BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Defaults the period to the whole current month, from its first day to its last.
        /// </summary>
        private void FillDateFilters()
        {
            txtStartDate.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
            txtEndDate.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
        }

        private void SetCursor(Cursor cursor)
        {
            Cursor.Current = cursor;
        }

        /// <summary>
        /// Reads each filter control at call time. A cleared classification box (null EditValue)
        /// becomes 0, and the dates are converted to DateTime.
        /// </summary>
        private ReadjustmentQueryFilters GetFilters()
        {
            int companyId = editTextCompanyId.EditValue.To<int>();
            string cardCode = editTextCardCode.Text;
            int contractId = editTextContractId.EditValue.To<int>();
            string representativeCode = txtRepresentativeCode.Text;
            var startDate = txtStartDate.EditValue;
            var endDate = txtEndDate.EditValue;
            int classificationId = txtClassificationId.EditValue?.To<int>() ?? 0;

            return new ReadjustmentQueryFilters(companyId, cardCode, contractId, representativeCode, startDate.To<DateTime>(), endDate.To<DateTime>(), classificationId);
        }

        /// <summary>
        /// What the readjustment-difference additives take: the item, unit and default usage (from
        /// the general settings) for customer and provider contracts, whether the item's user
        /// fields are copied, and whose apportionment applies.
        /// </summary>
        private IReadjustmentDiffParam GetDiffParams()
        {
            var setting = _settingService.Get();
            // The checkbox says whether to copy user fields, while both parameter sets take the
            // opposite flag, hence the negation.
            var notCopyUserFields = !chkCopyUserFieldsToNewItem.Checked;
            return new ReadjustmentDiffParam()
                .SetCustomerParams(notCopyUserFields, txtItemCodeCustomer.Text, txtItemNameCustomer.Text,
                    cbUnitMsrCustomer.Selected?.Value?.ToString(), setting.CustomerUsageId, NewMethod())
                .SetProviderParams(notCopyUserFields, txtItemCodeProvider.Text, txtItemNameProvider.Text,
                    cbUnitMsrProvider.Selected?.Value?.ToString(), setting.SupplierUsageId);
        }

        /// <summary>
        /// Picks whose apportionment applies: the contract's business partner when that option
        /// button is checked, otherwise the main representative.
        /// </summary>
        private ReajustmentDiffBusinessPartnerSource NewMethod()
        {
            return optionBtnContractBusinessPartner.Checked ? ReajustmentDiffBusinessPartnerSource.ContractBusinessPartner : ReajustmentDiffBusinessPartnerSource.MainRepresentative;
        }
    }
}
