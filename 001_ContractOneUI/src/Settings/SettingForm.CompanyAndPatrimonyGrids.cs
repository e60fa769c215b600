/*
 * Sets up and handles the company and stock-patrimony parts of the settings form, plus several
 * choose-from-list text boxes and the cash-flow checkbox pairs. Company creation and edits go
 * through a CompanysForm dialog. After the dialog, the company list is reloaded from the database
 * and assigned to both Setting.Companies and the grid. Warehouses for the stock-patrimony grid are
 * picked through a lookup whose callback rejects a code already used by another line. Grid events
 * and lookups switch the OK button between Add, Update and Ok modes through the three helpers at
 * the end. FillControls dereferences gridEditCompany and _gridStockPatrimony, so FormatCompany and
 * FormatStockPatrimony must have created them before it runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Patrimony;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.SettingEmail;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.DI.B1.AdditionalExpenses;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.BusinessPlaces;
using Obberel.DI.B1.Warehouses;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace ContractOne.UI.Settings
{
    public partial class SettingForm : Form, IFormLanguage
    {
        /// <summary>
        /// Wires txtWhsCode and txtWhsName to a warehouse lookup built on a query against
        /// companyDb, with WhsCode as the code field and WhsName as the description field.
        /// </summary>
        private void FormatWhsCode(string companyDb)
        {
            var whsHelper = new ChooseFromListHelper(
                txtWhsCode,
                txtWhsName,
                new TableQuery(new Warehouse(companyDb)),
                Warehouse.FieldsName.WhsCode,
                Warehouse.FieldsName.WhsName,
                "Depósitos".i18n());

            // The helper's visible-column list gets code, name, BPLid and BinActivat, in that
            // order.
            whsHelper.VisbleColumns.Add(Warehouse.FieldsName.WhsCode);
            whsHelper.VisbleColumns.Add(Warehouse.FieldsName.WhsName);
            whsHelper.VisbleColumns.Add(Warehouse.FieldsName.BPLid);
            whsHelper.VisbleColumns.Add(Warehouse.FieldsName.BinActivat);
        }

        /// <summary>
        /// Revenue-type lookup for the default code and description boxes, using the ContractOne
        /// database object rather than a company database.
        /// </summary>
        private void FormatRevenueTypeDef()
        {
            var revenueTypeDefaultHelper = new ChooseFromListHelper(
                txtRevenueTypeDefaultCode,
                txtRevenueTypeDefaultDesc,
                new TableQuery(DBContractOne.CreateObject<ProductRevenueType>()),
                ProductRevenueType.FieldsName.Id,
                ProductRevenueType.FieldsName.Description,
                "Tipos de Receita".i18n());
        }

        /// <summary>
        /// The detail box is usable only while the contract box is checked. Unchecking the contract
        /// box also clears the detail box, so the detail flag cannot stay set on its own.
        /// </summary>
        private void CheckBoxCashFlowIncludeCustomerContract_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxCashFlowIncludeCustomerContract.Checked)
            {
                checkBoxCashFlowIncludeCustomerContractDetail.Enabled = true;
            }
            else
            {
                checkBoxCashFlowIncludeCustomerContractDetail.Enabled = false;
                checkBoxCashFlowIncludeCustomerContractDetail.Checked = false;
            }
        }

        private void CheckBoxCashFlowIncludeSupplierContract_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxCashFlowIncludeSupplierContract.Checked)
            {
                checkBoxCashFlowIncludeSupplierContractDetail.Enabled = true;
            }
            else
            {
                checkBoxCashFlowIncludeSupplierContractDetail.Checked = false;
                checkBoxCashFlowIncludeSupplierContractDetail.Enabled = false;
            }
        }

        /// <summary>
        /// Edits the selected company in a dialog. A company still in the New state has to be saved
        /// first, so it only gets a notice and an early return.
        /// </summary>
        private void BtnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                var company = viewComp.GetSelected<CompanySource>();

                if (company == null)
                    throw new Exception("Nenhuma empresa selecionada".i18n());

                var message = "Atualize as alterações antes de editar.".i18n();

                if (company.StateRecord == eState.New)
                {
                    MessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                var form = new CompanysForm(company, Setting.Companies);
                form.ShowDialog(this);
                // The reload and rebinding run before the dialog result is checked, so the form
                // reflects the database even when the dialog is cancelled.
                Setting.Companies = DBContractOne.GetAll<CompanySource>();
                FillControls();

                if (form.DialogResult != DialogResult.OK)
                    return;

                // Only an OK result gets the extra grid data-source refresh.
                grdComp.RefreshDataSource();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        private void BtnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                var company = viewComp.GetSelected<CompanySource>();

                if (company == null)
                    throw new Exception("Nenhuma empresa selecionada".i18n());

                // The prompt inserts the company name into the {0} placeholder of the localized
                // text.
                var result = MessageBox(
                    "Deseja realmente remover a empresa {0}?".i18n(company.CompanyName),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question
                );

                if (result != DialogResult.Yes)
                    return;

                // The company leaves the in-memory list before company.Remove() runs. If Remove
                // throws, the entry is already gone from Setting.Companies and only the status bar
                // shows the error.
                Setting.Companies.Remove(company);
                company.Remove();
                // The same list is reassigned as the data source and the view refreshed, so the
                // grid drops the removed row.
                grdComp.DataSource = Setting.Companies;
                viewComp.RefreshData();
                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Opens an empty company dialog. Only an OK result reloads companies from the database,
        /// moves the form to Update mode and rebinds the grid and Setting.Companies to the new
        /// list.
        /// </summary>
        private void BtnNewCompany_Click(object sender, EventArgs e)
        {
            try
            {
                var form = new CompanysForm(Setting.Companies);
                form.ShowDialog(this);

                if (form.DialogResult != DialogResult.OK)
                    return;

                var companies = DBContractOne.GetAll<CompanySource>();
                SetUpdateFormMode();
                grdComp.DataSource = companies;
                Setting.Companies = companies;
                grdComp.RefreshDataSource();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message);
            }
        }

		private void FormatStockPatrimony()
        {
			// The wrapper starts with an empty list; FillControls later replaces it with
			// Setting.StocksPatrimony.
			_gridStockPatrimony = new GridViewEditable<StockPatrimony>(
				viewStockPatrimony,
				new List<StockPatrimony>());

			// Only the warehouse code and name cells are editable, and the Id column is hidden.
			viewStockPatrimony.SetEditable(
					[
                        StockPatrimony.FieldsName.WhsCode,
						StockPatrimony.FieldsName.WhsName,
					], true);

			viewStockPatrimony.SetVisible([
				StockPatrimony.FieldsName.Id
			], false);

			// The lookup targets the code and name grid columns and queries warehouses of the
			// current company database.
			var chooseStock = new ChooseFromListHelper(
				viewStockPatrimony.Columns[StockPatrimony.FieldsName.WhsCode],
				viewStockPatrimony.Columns[StockPatrimony.FieldsName.WhsName],
				new TableQuery(new Warehouse(Program.GetCompanyDb())),
				Warehouse.FieldsName.WhsCode,
                Warehouse.FieldsName.WhsName,
				"Depósitos".i18n()
			);
			// The three handlers are subscribed here once, so this method should run only once per
			// form.
			chooseStock.AfterTryGetRecord += chooseStock_AfterTryGetRecord;
			_gridStockPatrimony.OnRemoveList += _gridStockPatrimony_OnRemoveList;
			viewStockPatrimony.CellValueChanged += viewStockPatrimony_CellValueChanged;
		}

		/// <summary>
		/// Any cell edit in the stock grid puts the OK button in Add mode. The lookup callback then
		/// sets Update mode after it fills a row.
		/// </summary>
		private void viewStockPatrimony_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			try
			{
				SetAddFormMode();
			}
			catch (Exception ex)
			{
				ShowMessageError(ex, false);
			}
		}

		private void _gridStockPatrimony_OnRemoveList(object sender, GridViewEditableEventArgs e)
		{
			try
			{
				SetUpdateFormMode();
			}
			catch (Exception ex)
			{
				ShowMessageError(ex, false);
			}
		}

		/// <summary>
		/// Applies a picked warehouse to the selected grid row unless another row already uses that
		/// code. For example, with rows W01 and W02, picking W01 on the W02 row only shows the
		/// "already exists" message and the row keeps W02.
		/// </summary>
		private void chooseStock_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            var stock = viewStockPatrimony.GetSelected<StockPatrimony>();

            if (stock == null)
				return;

			// The record's fields are read using the StockPatrimony field-name constants.
			var whsCode = e.Record.Field<string>(StockPatrimony.FieldsName.WhsCode);
			var whsName = e.Record.Field<string>(StockPatrimony.FieldsName.WhsName);

			if (_gridStockPatrimony.Lines.Any(c => c != stock && c.WhsCode == whsCode))
				SetTextOnStatusBar("[{0} - {1}] Entrada já existe na configuração".i18n(whsCode, whsName));
			else
			{
				stock.WhsCode = whsCode;
				stock.WhsName = whsName;
				// A new row that is not yet in Lines is appended so that it is kept in the
				// settings list.
				if (!_gridStockPatrimony.Lines.Contains(stock))
					_gridStockPatrimony.Lines.Add(stock);
			}

			// Refill, Update mode and view refresh run in both branches, including the rejected
			// one.
			_gridStockPatrimony.FillAll();
			SetUpdateFormMode();
			viewStockPatrimony.RefreshData();
		}

		/// <summary>
		/// Freight lookup over additional expenses. On open, the stored id in txtFreightId is
		/// looked up so the name box shows the saved expense.
		/// </summary>
		private void InitilizaChooseFromListOfAdditionalExpenses()
        {
            var expense = new AdditionalExpense(Program.GetCompanyDb());
            var oTlist = new TableQuery(expense);

            var chooseExpenses = new ChooseFromListHelper(this.txtFreightId,
                                                       this.txtFreightName,
                                                       oTlist,
                                                       AdditionalExpense.FieldsName.ExpnsCode,
                                                       AdditionalExpense.FieldsName.ExpnsName,
                                                       "Despesas Adicionais".i18n());

            // The id text is converted to int; when GetByKey finds no record, the name box is left
            // unchanged.
            if (expense.GetByKey(this.txtFreightId.Text.To<int>()))
                this.txtFreightName.Text = expense.ExpnsName;
        }

        /// <summary>
        /// Pushes the Setting and _settingEmail values into the bound controls and both grids.
        /// </summary>
        private void FillControls()
        {
            binds.FillControls(Setting);
            bindsEmail.FillControls(_settingEmail);

            // The email flags are integers, and any value above zero checks the box.
            checkBoxSSL.Checked = _settingEmail.EmailSsl > 0;
            checkBoxUserDefaultCredentials.Checked = _settingEmail.UseDefaultCredentials > 0;

            FillEmailAuthCombos();
            RefreshOAuthControls();

            // The grid is given the Setting.Companies list itself, not a copy.
            gridEditCompany.Lines = Setting.Companies;
            gridEditCompany.FillAll();
            gridEditCompany.GridView.BestFitColumns();
            // BtnEdit_Click calls this method after each edit, so the handler is detached before
            // being added to keep a single subscription.
            gridEditCompany.OnRemoveList -= gridEditCompany_OnRemoveList;
            gridEditCompany.OnRemoveList += gridEditCompany_OnRemoveList;

            // The stock grid is bound to Setting.StocksPatrimony in the same way.
            _gridStockPatrimony.Lines = Setting.StocksPatrimony;
            _gridStockPatrimony.FillAll();
            _gridStockPatrimony.GridView.BestFitColumns();
        }

        /// <summary>
        /// Removing a company row from the grid moves the form to Update mode.
        /// </summary>
        private void gridEditCompany_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                SetUpdateFormMode();

            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void FormatCompany()
        {
            // Maps ServerType integer values to display labels. The dictionary is passed to the
            // grid wrapper as a bound column for the ServerType field.
            var dic = new Dictionary<object, string>
            {
                { (int)ServerTypeEnum.SqlServer2008, "SQL SERVERR 2008" },
                { (int)ServerTypeEnum.SqlServer2012, "SQL SERVERR 2012" },
                { (int)ServerTypeEnum.SqlServer2014, "SQL SERVERR 2014" },
                { (int)ServerTypeEnum.SqlServer2016, "SQL SERVERR 2016" },
                { (int)ServerTypeEnum.Hana, "HANA"},
            };
            var bindColumn = new KeyValuePair<string, Dictionary<object, string>>(CompanySource.FieldsName.ServerType, dic);

            gridEditCompany = new GridViewEditable<CompanySource>(viewComp, new List<CompanySource>(), bindColumn);

            // The password column is removed from the view, not just hidden, so it cannot be
            // shown.
            viewComp.Columns.Remove(viewComp.Columns[CompanySource.FieldsName.Password]);

            var notVisibleColumnsName = new List<string>
                {
                    CompanySource.FieldsName.ServerType,
                    CompanySource.FieldsName.LicenseServer,
                    CompanySource.FieldsName.Default,
                    CompanySource.FieldsName.CompanyDb
                };

            // Server type, license server, default flag and company database are hidden but stay
            // in the view.
            viewComp.SetVisible(notVisibleColumnsName, false);

            // The condition compares Default with true and applies to the whole row, so the
            // default company's row is shown in bold.
            StyleFormatCondition condition = new StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal, viewComp.Columns[CompanySource.FieldsName.Default], null, true, null, true);
            condition.Appearance.Font = new System.Drawing.Font(condition.Appearance.Font, System.Drawing.FontStyle.Bold);
            viewComp.FormatConditions.Add(condition);
        }

        /// <summary>
        /// Copies the picked business place id and name onto the selected company, flags it as
        /// modified and moves the form to Update mode. Nothing happens when no row is selected.
        /// </summary>
        private void chooseBusinessPlace_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var selected = viewComp.GetSelected<CompanySource>();

                if (selected == null)
                    return;

                selected.BusinessPlaceId = e.Record.Field<int>(BusinessPlace.FieldsName.BPLId);
                selected.BusinessPlaceName = e.Record.Field<string>(BusinessPlace.FieldsName.BPLName);

                SetUpdateFormMode();
                selected.SetModifyState();
                viewComp.RefreshData();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Each of the three mode helpers sets the OK button's form mode in the base form and
        /// re-translates its caption to match.
        /// </summary>
        private void SetUpdateFormMode()
        {
            base.UpdateFormMode(cmdOk, Obberel.UI.BoFormMode.Update);
            SetTextButtonTranslation(cmdOk, Obberel.UI.BoFormMode.Update);
        }

        private void SetAddFormMode()
        {
            base.UpdateFormMode(cmdOk, Obberel.UI.BoFormMode.Add);
            SetTextButtonTranslation(cmdOk, Obberel.UI.BoFormMode.Add);
        }

        private void SetOkFormMode()
        {
            base.UpdateFormMode(cmdOk, Obberel.UI.BoFormMode.Ok);
            SetTextButtonTranslation(cmdOk, Obberel.UI.BoFormMode.Ok);
        }
    }
}
