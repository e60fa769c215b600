/*
 * Edits, one company at a time, a grid of rows that tie a customer business partner to a
 * withholding tax, along with state, CFOP, document model, tax code and tax-base flag, and saves
 * them to the database. The grid is driven by GridViewEditable over _taxesPartner, and three
 * choose-from-list helpers fill the focused row when a partner, a withholding tax or a tax code is
 * picked. Picking a company in the combo runs FillAll, which loads every stored row once and shows
 * only that company's rows. Any change puts the OK button into edit mode, so the next OK press
 * checks for duplicates, saves the whole list and reloads it from the database.
 */
using ContractOne.DI.Settings;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.Helper;
using ContractOne.UI.Extensions;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Documents;
using Obberel.DI;
using Obberel.DI.B1.SalesTaxCode;
using Obberel.DI.B1.WithholdingTaxes;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.Linq;
using static ContractOne.Common.Localizations.LanguageExtension;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using static ContractOne.UI.ExtentionsUI.LanguageExtensionUI;

namespace ContractOne.UI.Settings
{
    public class SettingTaxPartnerForm : Form, UI.ExtentionsUI.IFormLanguage
    {
        private ComboBox cboCompanySource;
        private StaticText lblCompanySource;
        private DataGrid grdPartner;
        private DevExpress.XtraGrid.Views.Grid.GridView viewPartner;
        private Button cmdCancel;
        private Button cmdOK;

        #region Variables
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds rows for every company edited in this session. The grid only shows a filtered list
        /// of the same row objects, so a change made in the grid also changes the entry here.
        /// </summary>
        private List<SettingTaxPartner> _taxesPartner = new List<SettingTaxPartner>();
        #endregion

        /// <summary>
        /// Built in FormatTaxPartner and null until then. FillAll and AddIfNotExistsInList need it
        /// to exist.
        /// </summary>
        GridViewEditable<SettingTaxPartner> gridViewEdit = null;
        /// <summary>
        /// Supplies the entries for the State column dropdown, through GetStatesListParam.
        /// </summary>
        private StateOfBrazil _statesOfBrazil = new StateOfBrazil();

        #region Constructors

        /// <summary>
        /// InitializeComponent has to run before InitializeForm, because InitializeForm reads the
        /// grid columns and fills the company combo that the designer creates.
        /// </summary>
        public SettingTaxPartnerForm()
        {
            Permission.HasPermission(Security.SettingTaxPartner, Obberel.DI.B1.UserPermissions.PermissionType.Read, true);
            InitializeComponent();
            InitializeForm();
        }

        #endregion

        #region Methods
        private void InitializeForm()
        {
            DBContractOne dbContractOne = new DBContractOne();

            FormatTaxPartner();
            SetAllText();
            ComboBoxExtention.FillValues<CompanySource>(cboCompanySource, dbContractOne, CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName);
        }

        /// <summary>
        /// The model and state lists are built before GridViewEditable is created because they are
        /// passed to it as pairs of column name and value-to-text map.
        /// </summary>
        private void FormatTaxPartner()
        {
            var modelList = GetModelListParam();
            var stateList = GetStatesListParam();
            gridViewEdit = new GridViewEditable<SettingTaxPartner>(viewPartner, _taxesPartner, modelList, stateList);
            gridViewEdit.OnAddList += gridViewEdit_OnAddList;
            gridViewEdit.OnRemoveList += gridViewEdit_OnRemoveList;
            gridViewEdit.OnChangeList += gridViewEdit_OnChangeList;

            viewPartner.SetEditable(new List<string>() {
                SettingTaxPartner.FieldsName.WtCode,
                SettingTaxPartner.FieldsName.CardCode,
                SettingTaxPartner.FieldsName.UseState,
                SettingTaxPartner.FieldsName.State,
                SettingTaxPartner.FieldsName.CfopCode,
                SettingTaxPartner.FieldsName.ModelId,
                SettingTaxPartner.FieldsName.TaxCode,
                SettingTaxPartner.FieldsName.NotEnabledTaxBase
            });
            // Id and CompanySourceId stay hidden; CompanySourceId is set in code from the selected
            // company and is never typed in.
            viewPartner.SetVisible(new List<string>() { SettingTaxPartner.FieldsName.Id, SettingTaxPartner.FieldsName.CompanySourceId }, false);

            var taxParamCode = new WithholdingTax(Program.GetCompanyDb());
            TableQuery tableQueryTax = new TableQuery(taxParamCode, false);
            var taxHelper = new ChooseFromListHelper(viewPartner.Columns[SettingTaxPartner.FieldsName.WtCode], viewPartner.Columns[SettingTaxPartner.FieldsName.WtName], tableQueryTax, WithholdingTax.FieldsName.WTCode, WithholdingTax.FieldsName.WTName, i18n("Procurando Impostos Retidos na Fonte"));
            taxHelper.VisbleColumns.Add(WithholdingTax.FieldsName.WTCode);
            taxHelper.VisbleColumns.Add(WithholdingTax.FieldsName.WTName);
            taxHelper.VisbleColumns.Add(WithholdingTax.FieldsName.Rate);
            // Before each lookup the query's database name is reset to the current connection's
            // company database, so the search runs on whichever company is connected at that
            // moment.
            taxHelper.BeforeTryGetRecord += (s, e) =>
            {
                taxParamCode.DBName = Connection.Instance.ConnectionParameter.CompanyDb;
            };
            // Copies the picked withholding tax code and name into the focused row, stamps the row
            // with the selected company, registers the row and switches OK to edit mode.
            taxHelper.AfterTryGetRecord += (s, e) =>
            {
                SettingTaxPartner row = viewPartner.GetFocusedRow() as SettingTaxPartner;
                row.CompanySourceId = cboCompanySource.Selected.Value.To<int>();
                row.WtCode = e.Record[WithholdingTax.FieldsName.WTCode].ToString();
                row.WtName = e.Record[WithholdingTax.FieldsName.WTName].ToString();
                AddIfNotExistsInList(row);
                UpdateFormMode(cmdOK, BoFormMode.fm_EDIT_MODE);
                SetTextButtonTranslation(cmdOK, BoFormMode.fm_EDIT_MODE);
                viewPartner.BestFitColumns();
            };

            var partner = new BusinessPartner(Program.GetCompanyDb());
            var tableQuery = new TableQuery(partner, true, "T0");
            // Only business partners whose card type is customer are offered.
            tableQuery.Where.Add(new QueryParam(partner.Collumns[BusinessPartner.FieldsName.CardType], CardTypeClass.ToStringEnum(eCardType.cCustomer)));
            var Helper = new ChooseFromListHelper(viewPartner.Columns[SettingTaxPartner.FieldsName.CardCode], viewPartner.Columns[SettingTaxPartner.FieldsName.CardName], tableQuery, BusinessPartner.FieldsName.CardCode, BusinessPartner.FieldsName.CardName, i18n("Procurar por Parceiros de Negócios"));
            Helper.VisbleColumns.Add(BusinessPartner.FieldsName.CardCode);
            Helper.VisbleColumns.Add(BusinessPartner.FieldsName.CardName);
            Helper.BeforeTryGetRecord += (s, e) =>
            {
                partner.DBName = Connection.Instance.ConnectionParameter.CompanyDb;
            };
            Helper.AfterTryGetRecord += Choose_AfterTryGetRecord;
            CreateChooseTaxCode();
        }

        /// <summary>
        /// Runs after a business partner is picked. With no company selected it throws here, and
        /// the catch shows that as an error message, so the row is left unchanged.
        /// </summary>
        private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                if (cboCompanySource.Selected == null )
                    throw new Exception(i18n("Nenhuma empresa não selecionada"));
                SettingTaxPartner row = viewPartner.GetFocusedRow() as SettingTaxPartner;
                row.CompanySourceId = cboCompanySource.Selected.Value.To<int>();
                row.CardCode = e.Record[BusinessPartner.FieldsName.CardCode].ToString();
                row.CardName = e.Record[BusinessPartner.FieldsName.CardName].ToString();
                AddIfNotExistsInList(row);
                UpdateFormMode(cmdOK, BoFormMode.fm_EDIT_MODE);
                SetTextButtonTranslation(cmdOK, BoFormMode.fm_EDIT_MODE);
                viewPartner.BestFitColumns();           
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Registers a row in two places. The grid's Lines gets the row object unless it already
        /// contains it. _taxesPartner gets it only if no entry has the same CardCode and WtCode,
        /// and CompanySourceId plays no part in that check. For example, once a row is added as C1
        /// with an empty tax and later given tax W1, it matches itself and is not added a second
        /// time.
        /// </summary>
        private void AddIfNotExistsInList(SettingTaxPartner row)
        {
            if (!gridViewEdit.Lines.Contains(row))
                gridViewEdit.Lines.Add(row);

            row.CompanySourceId = cboCompanySource.Selected.Value.To<int>();
            if (!_taxesPartner.Any(x => x.CardCode == row.CardCode && x.WtCode == row.WtCode))
                _taxesPartner.Add(row);
        }

        /// <summary>
        /// Offers only tax codes whose rate is not zero. No name column is passed, so only the code
        /// is written to the row.
        /// </summary>
        private void CreateChooseTaxCode()
        {
            var taxCode = new TaxCode(Program.GetCompanyDb());
            var tableQuery = new TableQuery(taxCode, true, "T0");
            tableQuery.Where.Add(new QueryParam(taxCode.Collumns[TaxCode.FieldsName.Rate], eCondition.cNotEqual, 0.0M));
            var Helper = new ChooseFromListHelper(viewPartner.Columns[SettingTaxPartner.FieldsName.TaxCode], null, tableQuery, TaxCode.FieldsName.Code, TaxCode.FieldsName.Name, i18n("Código de Imposto Isento"));
            Helper.VisbleColumns.Add(TaxCode.FieldsName.Code);
            Helper.VisbleColumns.Add(TaxCode.FieldsName.Name);
            Helper.BeforeTryGetRecord += (s, e) =>
            {
                taxCode.DBName = Connection.Instance.ConnectionParameter.CompanyDb;
            };
            // Unlike the other two pickers, this one does not call AddIfNotExistsInList. It only
            // updates the focused row and switches to edit mode.
            Helper.AfterTryGetRecord += (s, e) =>
            {
                SettingTaxPartner row = viewPartner.GetFocusedRow() as SettingTaxPartner;
                row.CompanySourceId = cboCompanySource.Selected.Value.To<int>();
                row.TaxCode = e.Record[TaxCode.FieldsName.Code].ToString();
                gridViewEdit_OnChangeList(s, e);
            };
        }

        /// <summary>
        /// Maps each document model's AbsEntry, converted to short, to its name for the ModelId
        /// dropdown. Two models with the same AbsEntry make Dictionary.Add throw.
        /// </summary>
        private KeyValuePair<string, Dictionary<object, string>> GetModelListParam()
        {
            Dictionary<object, string> list = new Dictionary<object, string>();
            List<DocumentModel> models = DBContractOne.GetAll<DocumentModel>();
            foreach(DocumentModel item in models)
                list.Add(item.AbsEntry.To<short>(), item.NfmName);

            return new KeyValuePair<string, Dictionary<object, string>>(SettingTaxPartner.FieldsName.ModelId, list);
        }

        private KeyValuePair<string, Dictionary<object, string>> GetStatesListParam()
        {
            Dictionary<object, string> list = new Dictionary<object, string>();
            // Each entry's Item2 becomes the stored value and Item3 the text shown in the
            // dropdown.
            var states = _statesOfBrazil.GetStatesOfBrazil();

            foreach (var item in states)
            {
                // Dictionary.Add throws if two states share the same abbreviation.
                list.Add(item.Item2, item.Item3);
            }

            return new KeyValuePair<string, Dictionary<object, string>>(SettingTaxPartner.FieldsName.State, list);
        }

        /// <summary>
        /// Shared by the grid's change event and the tax code picker. It only moves the OK button
        /// into edit mode and changes its caption.
        /// </summary>
        private void gridViewEdit_OnChangeList(object sender, EventArgs e)
        {
            UpdateFormMode(cmdOK, BoFormMode.fm_EDIT_MODE);
            SetTextButtonTranslation(cmdOK, BoFormMode.fm_EDIT_MODE);
        }

        /// <summary>
        /// A removed row is kept in the list and only marked with a removed state, so it is still
        /// passed to SaveLines. Items that are not SettingTaxPartner are ignored.
        /// </summary>
        private void gridViewEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            SettingTaxPartner item = e.item as SettingTaxPartner;
            if (item == null)
                return;

            item.StateRecord = Obberel.DI.eState.cState_Removed;
        }

        /// <summary>
        /// A line added in the grid goes through the same registration as a picked row, so a
        /// company has to be selected by then.
        /// </summary>
        private void gridViewEdit_OnAddList(object sender, GridViewEditableEventArgs pEvent)
        {
            SettingTaxPartner item = pEvent.item as SettingTaxPartner;
            AddIfNotExistsInList(item);
        }

        /// <summary>
        /// Wired to the company combo's SelectedValueChanged in the designer. It reloads the grid
        /// for the newly selected company.
        /// </summary>
        private void cboBank_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                FillAll();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Reads the database only while _taxesPartner is empty, so unsaved edits made for one
        /// company are kept in memory when switching to another. For example, after editing company
        /// 1 and switching to 2, the rows for company 1 are still in the list and are saved along
        /// with those for company 2. If the table has no rows, the list stays empty and the read is
        /// repeated on every switch.
        /// </summary>
        private void FillAll()
        {
            if(_taxesPartner.IsEmpty())
                _taxesPartner = DBContractOne.GetAll<SettingTaxPartner>();

            gridViewEdit.Lines = _taxesPartner.Where(c => c.CompanySourceId == cboCompanySource.Selected.Value.To<int>()).ToList();
            gridViewEdit.FillAll();
        }

        #region Cell Value Changed

        /// <summary>
        /// Puts the OK button into edit mode whenever a cell value changes.
        /// </summary>
        private void ViewOccr_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                UpdateFormMode(cmdOK, BoFormMode.fm_EDIT_MODE);
                SetTextButtonTranslation(cmdOK, BoFormMode.fm_EDIT_MODE);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        #endregion

        #region Buttons

        /// <summary>
        /// Asks for confirmation only when unsaved changes are possible, that is, when the form is
        /// not in view mode.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (FormMode != BoFormMode.fm_VIEW_MODE)
                {
                    var result = MessageBox(i18n("Se continuar irá perder os dados não salvos, deseja continuar?"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.No)
                        return;
                }

                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// In view mode OK just closes the form. In edit mode it confirms, checks for duplicates,
        /// then saves every row in _taxesPartner for all companies.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (FormMode != BoFormMode.fm_VIEW_MODE)
                {
                    var result = MessageBox(i18n("Deseja salvar as alterações ?"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.No)
                        return;

                    // Runs before SaveLines so that a duplicate stops the save before anything is
                    // written. The exception reaches the catch below and the form stays in edit
                    // mode.
                    AssertUniqueItens();
                    DBContractOne.SaveLines(_taxesPartner);
                    this.ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
                    UpdateFormMode(cmdOK, BoFormMode.fm_VIEW_MODE);
                    SetTextButtonTranslation(cmdOK, BoFormMode.fm_VIEW_MODE);
                    // Emptying the list makes FillAll read the saved rows back from the database
                    // instead of reusing the in-memory list.
                    _taxesPartner = new List<SettingTaxPartner>();
                    FillAll();
                }
                else
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    Close();
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void AssertUniqueItens()
        {
            // Rows not removed are grouped across the whole list, every company, by partner,
            // withheld tax and company. Two rows with the same three values stop the save.
            var duplicate = _taxesPartner.Where(x => x.StateRecord != Obberel.DI.eState.Remove).GroupBy(x => new { x.CardCode, x.WtCode, x.CompanySourceId }).FirstOrDefault(a => a.Count() > 1);
            // The company in the message is found by matching the duplicate's CompanySourceId
            // against the combo's entries. If no entry matches, the description passed to the
            // message is null.
            if (duplicate != null)
                throw new Exception(i18n("Existem parceiros com imposto duplicado, empresa: {0}", cboCompanySource.ValidValues.FirstOrDefault(v => v.Value.To<int>() == duplicate.Key.CompanySourceId)?.Description));
        }
        #endregion

        #endregion

        #region Grid
        /// <summary>
        /// Opens the editor as soon as the partner or withholding tax column gets focus, so their
        /// choose-from-list pickers can be used without an extra click.
        /// </summary>
        private void viewPartner_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            try
            {
                if (viewPartner.FocusedColumn.FieldName == SettingTaxPartner.FieldsName.CardCode | viewPartner.FocusedColumn.FieldName == SettingTaxPartner.FieldsName.WtCode)
                    viewPartner.ShowEditor();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }

        }
        #endregion

        #region Language
        /// <summary>
        /// Sets the translated texts for the form, the label, both buttons and the grid's popup
        /// menu.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            lblCompanySource.SetText();

            cmdCancel.SetText();
            cmdOK.SetText();

            viewPartner.LocalizePopUpMenu();
        }

        /// <summary>
        /// View mode shows OK and edit mode shows Atualizar. Any other mode leaves the caption
        /// unchanged.
        /// </summary>
        private void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.fm_VIEW_MODE:
                    pButton.Text = i18n("&OK");
                    break;
                case BoFormMode.fm_EDIT_MODE:
                    pButton.Text = i18n("&Atualizar");
                    break;
            }
        }
        #endregion

        #region Designer

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            cboCompanySource = new Obberel.UI.ComboBox();
            lblCompanySource = new Obberel.UI.StaticText();
            grdPartner = new Obberel.UI.DataGrid();
            viewPartner = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdCancel = new Obberel.UI.Button();
            cmdOK = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)cboCompanySource.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grdPartner).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewPartner).BeginInit();
            SuspendLayout();
            // 
            // cboCompanySource
            // 
            cboCompanySource.DataSourceInformation = null;
            cboCompanySource.Location = new System.Drawing.Point(163, 10);
            cboCompanySource.Name = "cboCompanySource";
            cboCompanySource.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            cboCompanySource.Properties.Appearance.Options.UseFont = true;
            cboCompanySource.Properties.AutoHeight = false;
            cboCompanySource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cboCompanySource.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            cboCompanySource.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            cboCompanySource.Size = new System.Drawing.Size(293, 17);
            cboCompanySource.TabIndex = 16;
            cboCompanySource.ValueAlign = Obberel.UI.eValueAlign.Left;
            cboCompanySource.SelectedValueChanged += cboBank_SelectedValueChanged;
            // 
            // lblCompanySource
            // 
            lblCompanySource.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblCompanySource.LinkedTo = cboCompanySource;
            lblCompanySource.Location = new System.Drawing.Point(10, 10);
            lblCompanySource.Name = "lblCompanySource";
            lblCompanySource.Size = new System.Drawing.Size(153, 17);
            lblCompanySource.TabIndex = 15;
            lblCompanySource.Text = "Empresa";
            // 
            // grdPartner
            // 
            grdPartner.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            grdPartner.DontSavePosition = false;
            grdPartner.Font = new System.Drawing.Font("Tahoma", 7.25F);
            grdPartner.Location = new System.Drawing.Point(8, 34);
            grdPartner.MainView = viewPartner;
            grdPartner.Name = "grdPartner";
            grdPartner.Size = new System.Drawing.Size(654, 338);
            grdPartner.TabIndex = 14;
            grdPartner.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewPartner });
            // 
            // viewPartner
            // 
            viewPartner.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewPartner.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            viewPartner.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewPartner.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            viewPartner.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewPartner.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            viewPartner.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewPartner.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            viewPartner.GridControl = grdPartner;
            viewPartner.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            viewPartner.Name = "viewPartner";
            viewPartner.OptionsCustomization.AllowGroup = false;
            viewPartner.OptionsSelection.MultiSelect = true;
            viewPartner.OptionsView.ColumnAutoWidth = false;
            viewPartner.OptionsView.ShowGroupPanel = false;
            viewPartner.FocusedColumnChanged += viewPartner_FocusedColumnChanged;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(89, 378);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 13;
            cmdCancel.Text = "&Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // cmdOK
            // 
            cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdOK.Location = new System.Drawing.Point(8, 378);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(75, 23);
            cmdOK.TabIndex = 12;
            cmdOK.Text = "&OK";
            cmdOK.Click += cmdOK_Click;
            // 
            // SettingTaxPartnerForm
            // 
            Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(676, 413);
            Controls.Add(cboCompanySource);
            Controls.Add(lblCompanySource);
            Controls.Add(grdPartner);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOK);
            Name = "SettingTaxPartnerForm";
            Text = "Parâmetros do Imposto e Parceiro";
            ((System.ComponentModel.ISupportInitialize)cboCompanySource.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)grdPartner).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewPartner).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
