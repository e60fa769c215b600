/*
 * Shows a dialog for editing the weight of each subitem of one contract line, with its company and
 * main item in the header. The constructor sets the form mode, formats the grid and the two
 * lookups, fills the header codes and loads the weight rows, in that order. Editing a Weight cell
 * rejects negative values, and any cell change marks the selected row and the contract line as
 * modified. OK either saves or just closes, and both paths set DialogResult to OK. The save drops
 * or flags rows whose weight is zero or less and assigns the list back to the line's WeightDefs.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractLineWeightDefs;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.Framework;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.UI.Contracts
{
    public class ContractLineWeightDefForm : Obberel.UI.Form
    {

        /// <summary>
        /// Passed as the first argument to FormatNumericColumn for the Weight column. In .NET, "n2"
        /// is the number format with two decimal places.
        /// </summary>
        private const string FIELD_COMPARE = "n2";
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.EditTextButton txtCompanyName;
        private Obberel.UI.EditText txtCompanyId;
        private Obberel.UI.StaticText lblCompany;
        private Obberel.UI.LinkedButton lnkCardCode;
        private Obberel.UI.EditText txtItemCode;
        private Obberel.UI.EditTextButton txtBtnItemName;
        private Obberel.UI.StaticText lblItem;
        private Obberel.UI.Button cmdOk;
        private System.ComponentModel.IContainer components = null;
        private IContractLineWeightDefService _weightDefServ = null;
        private Obberel.UI.BoFormMode _formMode;
        private IItemService _itemServ;
        private Obberel.UI.DataGrid gridWeightDef;
        private DevExpress.XtraGrid.Views.Grid.GridView viewWeightDef;
        /// <summary>
        /// This is the caller's object, and it is changed in place. ChangeStatus marks it modified,
        /// and Save replaces its WeightDefs, so the caller sees these changes once the dialog
        /// closes.
        /// </summary>
        private ContractLine _contractLine;

        /// <summary>
        /// InitializeComponent must run first, because every control field is null until it does.
        /// UpdateFormMode runs before FormatGridItem, which asks FormHelper.IsFormAddOrUpdate about
        /// this form to decide whether Weight can be edited. The event handlers are attached last,
        /// after the grid has its data source.
        /// </summary>
        public ContractLineWeightDefForm(int companyId, ContractLine contractLine, Obberel.UI.BoFormMode formMode)
        {
            this.InitializeComponent();

            var db = new DBContractOne();
            string companyDb = Program.GetCompanyDb();
            this._weightDefServ = new ContractLineWeightDefService();
            this._formMode = formMode;
            this._itemServ = new ItemService();
            this._contractLine = contractLine;

            UpdateFormMode(this.cmdOk, _formMode);
            FormatGridItem(db);
            FormatControls(companyDb);
            FillControls(companyId, _contractLine.ItemCode);
            FillGridWeightDef(companyId, _contractLine);
            SetEvents();
        }

        private void SetEvents()
        {
            this.viewWeightDef.ValidatingEditor += ViewWeightDef_ValidatingEditor;
            this.viewWeightDef.CellValueChanged += ViewWeightDef_CellValueChanged;
        }
        /// <summary>
        /// Checks only edits in the Weight column. Any exception is shown to the user and not
        /// rethrown, so the grid keeps running.
        /// </summary>
        private void ViewWeightDef_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            try
            {
                if (IsEditingColumn(this.viewWeightDef, ContractLineWeightDef.FieldsName.Weight))
                    ValidWeightValue(e);
            }
            catch (Exception ex) { ShowMessageError(ex, false); }
        }
        /// <summary>
        /// Runs for a change in any column, not just Weight.
        /// </summary>
        private void ViewWeightDef_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                 ChangeStatus();
            }
            catch (Exception ex) { ShowMessageError(ex, false); }
        }
        /// <summary>
        /// Leaves only ItemCode, ItemName and Weight visible. ItemCode is read-only and links to
        /// the item record. Weight can be edited only when the form is in add or update mode.
        /// </summary>
        private void FormatGridItem(DBContractOne db)
        {
            var visibleFields = new List<string>
             {
                ContractLineWeightDef.FieldsName.ItemCode,
                ContractLineWeightDef.FieldsName.ItemName,
                ContractLineWeightDef.FieldsName.Weight
             };

            this.viewWeightDef.FormatGrid<ContractLineWeightDef>(db);
            this.viewWeightDef.AddGridColumn(ContractLineWeightDef.FieldsName.ItemCode, ContractLineWeightDef.FieldsDescription.ItemCode);
            this.viewWeightDef.AddGridColumn(ContractLineWeightDef.FieldsName.ItemName, ContractLineWeightDef.FieldsDescription.ItemName);
            this.viewWeightDef.SetReadOnlyColumns(new List<string>{ ContractLineWeightDef.FieldsName.ItemCode},true);
            this.viewWeightDef.FormatNumericColumn(FIELD_COMPARE, ContractLineWeightDef.FieldsName.Weight);
            // Hides every column that is not in visibleFields, including the columns that
            // FormatGrid created.
            this.viewWeightDef.SetVisbleOnly(visibleFields);

            this.viewWeightDef.Columns[ContractLineWeightDef.FieldsName.ItemCode].SetLinkedButton(Obberel.UI.BoLinkedObject.oItems);
            this.viewWeightDef.Columns[ContractLineWeightDef.FieldsName.Weight].OptionsColumn.AllowEdit = FormHelper.IsFormAddOrUpdate(this);

        }
        private void FormatControls(string companyDb)
        {
            FormatCompany();
            FormatItem(companyDb);
        }
        /// <summary>
        /// Binds a choose-from-list lookup to the company id and name boxes. The list shows the Id,
        /// CompanyName and CompanyDb columns. Both boxes are disabled in the designer, so the
        /// lookup mostly serves to display the values.
        /// </summary>
        private void FormatCompany()
        {
            var companySource = DBContractOne.CreateObject<CompanySource>();
            var companyQuery = new Obberel.DI.TableQuery(companySource);
            var companyHelper = new Obberel.UI.Helpers.ChooseFromListHelper(
                txtCompanyId,
                txtCompanyName,
                companyQuery,
                CompanySource.FieldsName.Id,
                CompanySource.FieldsName.CompanyName,
                LanguageExtension.i18n("Empresas"));
            companyHelper.VisbleColumns.Add(CompanySource.FieldsName.Id);
            companyHelper.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            companyHelper.VisbleColumns.Add(CompanySource.FieldsName.CompanyDb);
        }
        /// <summary>
        /// Same pattern as FormatCompany, but the item query is built for the given company
        /// database. The two boolean flags are passed to the item service unchanged.
        /// </summary>
        private void FormatItem(string companyDb)
        {
            var itemQuery = this._itemServ.GeTableQueryItem(companyDb, false, true);

            var itemHelper = new Obberel.UI.Helpers.ChooseFromListHelper(
               this.txtItemCode,
               this.txtBtnItemName,
               itemQuery,
               Obberel.DI.B1.Itens.Item.FieldsName.ItemCode,
               Obberel.DI.B1.Itens.Item.FieldsName.ItemName,
               LanguageExtension.i18n("Procurando Itens"));
            itemHelper.VisbleColumns.Add(Obberel.DI.B1.Itens.Item.FieldsName.ItemCode);
            itemHelper.VisbleColumns.Add(Obberel.DI.B1.Itens.Item.FieldsName.ItemName);
        }

        private void FillControls(int companyId, string itemCode)
        {
            this.txtCompanyId.EditValue = companyId;
            this.txtItemCode.EditValue = itemCode;
        }
        /// <summary>
        /// The rows come from the service, built from the contract line and the company. Save later
        /// casts the view's DataSource to List&lt;ContractLineWeightDef&gt;. If the service returns
        /// any other collection type, Save returns without saving or closing.
        /// </summary>
        private void FillGridWeightDef(int companyId, ContractLine contractLine)
        {
            this.gridWeightDef.DataSource = this._weightDefServ.CreateCntLineWeightDefsByAccDefItem(contractLine, companyId);
            this.viewWeightDef.BestFitColumns();
        }
        /// <summary>
        /// Compares the focused column's field name with an ordinal, case-sensitive match.
        /// </summary>
        private bool IsEditingColumn(GridView view, string columnName) => view.FocusedColumn.FieldName.Equals(columnName);
        private void ValidWeightValue(BaseContainerValidateEditorEventArgs e)
        {
            // A null editor value counts as zero, so clearing the cell passes validation.
            decimal value = e.Value == null ? decimal.Zero : e.Value.To<decimal>();

            // Only negative values are rejected. For example, -1.5 resets the selected row's
            // Weight to 0 and marks the editor invalid with a message, while 0 and 2.00 pass.
            if (value < decimal.Zero)
            {
                var selectedDef = this.viewWeightDef.GetSelected<ContractLineWeightDef>();
                if (selectedDef != null)
                    selectedDef.Weight = decimal.Zero;

                e.Valid = false;
                e.ErrorText = LanguageExtension.i18n("Peso inválido.");
            }

            // Runs for every Weight edit, valid or rejected, and puts the OK button into update
            // mode.
            UpdateFormMode(this.cmdOk, Obberel.UI.BoFormMode.fm_UPDATE_MODE);
        }
        /// <summary>
        /// Acts on the selected row, not on the row from the event. If that row was flagged Removed
        /// and is edited again, it becomes Modified; any other row goes through SetModifyState. The
        /// parent contract line is always marked modified as well.
        /// </summary>
        private void ChangeStatus()
        {
            var selectedDef = this.viewWeightDef.GetSelected<ContractLineWeightDef>();
            if (selectedDef == null)
                return;

            if (Obberel.DI.eState.Removed.Equals(selectedDef.StateRecord))
                selectedDef.StateRecord = Obberel.DI.eState.Modified;
            else
                selectedDef.SetModifyState();

            _contractLine.SetModifyState();
        }
        /// <summary>
        /// Handles every row whose weight is zero or less. New rows were never stored, so they are
        /// dropped from the list. Existing rows stay in the list but are flagged Removed. For
        /// example, [A new 0, B existing 0, C 2] becomes [B Removed, C]. Matches are collected
        /// first because removing items from a List during foreach throws
        /// InvalidOperationException.
        /// </summary>
        private void RemoveWeights(List<ContractLineWeightDef> weightDefs)
        {      
            var defsToRemove = new List<ContractLineWeightDef>();

            foreach (var def in weightDefs)
            {
                if (def.Weight <= decimal.Zero)
                {
                    if (Obberel.DI.eState.New.Equals(def.StateRecord))
                        defsToRemove.Add(def);
                    else
                        def.StateRecord = Obberel.DI.eState.Removed;
                }
            }

            foreach (var def in defsToRemove)
                if (weightDefs.Contains(def))
                    weightDefs.Remove(def);
        }
        /// <summary>
        /// If the data source is null or not a List&lt;ContractLineWeightDef&gt;, the method
        /// returns quietly and the dialog stays open.
        /// </summary>
        private void Save()
        {
            var weightDefs = viewWeightDef.DataSource as List<ContractLineWeightDef>;
            if (weightDefs == null)
                return;

            RemoveWeights(weightDefs);

            // Assigns the same list instance the grid is bound to, so the Removed rows still reach
            // the contract line.
            this._contractLine.WeightDefs = weightDefs;
            UpdateFormMode(this.cmdOk, Obberel.UI.BoFormMode.fm_OK_MODE);
            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        #region Events

        /// <summary>
        /// Saves only when the form is in add or update mode and the line allows weight
        /// definitions. Otherwise the dialog just closes. Both paths return DialogResult.OK. Row
        /// and line state already changed by the edit handlers is not undone when the dialog closes
        /// without saving.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (FormHelper.IsFormAddOrUpdate(this) && this._contractLine.CanUseWeightDef())
                    Save();
                else
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        #endregion
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is only disposed when disposing is true and the container
            // exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.txtCompanyName = new Obberel.UI.EditTextButton();
            this.txtCompanyId = new Obberel.UI.EditText();
            this.lblCompany = new Obberel.UI.StaticText();
            this.lnkCardCode = new Obberel.UI.LinkedButton();
            this.txtItemCode = new Obberel.UI.EditText();
            this.txtBtnItemName = new Obberel.UI.EditTextButton();
            this.lblItem = new Obberel.UI.StaticText();
            this.gridWeightDef = new Obberel.UI.DataGrid();
            this.viewWeightDef = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOk = new Obberel.UI.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnItemName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridWeightDef)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewWeightDef)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox1.Controls.Add(this.txtCompanyName);
            this.groupBox1.Controls.Add(this.txtCompanyId);
            this.groupBox1.Controls.Add(this.lblCompany);
            this.groupBox1.Controls.Add(this.lnkCardCode);
            this.groupBox1.Controls.Add(this.txtBtnItemName);
            this.groupBox1.Controls.Add(this.txtItemCode);
            this.groupBox1.Controls.Add(this.lblItem);
            this.groupBox1.Location = new System.Drawing.Point(5, -3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(639, 62);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.DataSourceInformation = null;
            this.txtCompanyName.Enabled = false;
            this.txtCompanyName.Location = new System.Drawing.Point(198, 14);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyName.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtCompanyName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyName.Properties.AutoHeight = false;
            this.txtCompanyName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCompanyName.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyName.Size = new System.Drawing.Size(427, 17);
            this.txtCompanyName.TabIndex = 15;
            // 
            // txtCompanyId
            // 
            this.txtCompanyId.DataSourceInformation = null;
            this.txtCompanyId.Enabled = false;
            this.txtCompanyId.Location = new System.Drawing.Point(118, 14);
            this.txtCompanyId.Name = "txtCompanyId";
            this.txtCompanyId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtCompanyId.Properties.Appearance.Options.UseFont = true;
            this.txtCompanyId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCompanyId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtCompanyId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCompanyId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCompanyId.Properties.AutoHeight = false;
            this.txtCompanyId.Properties.DisplayFormat.FormatString = "f0";
            this.txtCompanyId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Properties.EditFormat.FormatString = "f0";
            this.txtCompanyId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCompanyId.Size = new System.Drawing.Size(78, 17);
            this.txtCompanyId.TabIndex = 14;
            // 
            // lblCompany
            // 
            this.lblCompany.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblCompany.LinkedTo = this.txtCompanyId;
            this.lblCompany.Location = new System.Drawing.Point(11, 14);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(107, 17);
            this.lblCompany.TabIndex = 16;
            this.lblCompany.Text = "Empresa";
            // 
            // lnkCardCode
            // 
            this.lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.oItems;
            this.lnkCardCode.LinkedTo = this.txtItemCode;
            this.lnkCardCode.Location = new System.Drawing.Point(96, 32);
            this.lnkCardCode.Name = "lnkCardCode";
            this.lnkCardCode.Size = new System.Drawing.Size(20, 14);
            this.lnkCardCode.TabIndex = 13;
            this.lnkCardCode.Text = "linkedButton1";
            // 
            // txtItemCode
            // 
            this.txtItemCode.DataSourceInformation = null;
            this.txtItemCode.Enabled = false;
            this.txtItemCode.Location = new System.Drawing.Point(118, 32);
            this.txtItemCode.Name = "txtItemCode";
            this.txtItemCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtItemCode.Properties.Appearance.Options.UseFont = true;
            this.txtItemCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtItemCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtItemCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtItemCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtItemCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtItemCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtItemCode.Properties.AutoHeight = false;
            this.txtItemCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtItemCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCode.Properties.EditFormat.FormatString = "f0";
            this.txtItemCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCode.Size = new System.Drawing.Size(78, 17);
            this.txtItemCode.TabIndex = 2;
            // 
            // txtBtnItemName
            // 
            this.txtBtnItemName.DataSourceInformation = null;
            this.txtBtnItemName.Enabled = false;
            this.txtBtnItemName.Location = new System.Drawing.Point(198, 32);
            this.txtBtnItemName.Name = "txtBtnItemName";
            this.txtBtnItemName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnItemName.Properties.Appearance.Options.UseFont = true;
            this.txtBtnItemName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnItemName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtBtnItemName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnItemName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnItemName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtBtnItemName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnItemName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnItemName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBtnItemName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnItemName.Properties.AutoHeight = false;
            this.txtBtnItemName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBtnItemName.Properties.DisplayFormat.FormatString = "f0";
            this.txtBtnItemName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnItemName.Properties.EditFormat.FormatString = "f0";
            this.txtBtnItemName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnItemName.Size = new System.Drawing.Size(427, 17);
            this.txtBtnItemName.TabIndex = 3;
            // 
            // lblItem
            // 
            this.lblItem.LinkedTo = this.txtItemCode;
            this.lblItem.Location = new System.Drawing.Point(11, 32);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(107, 17);
            this.lblItem.TabIndex = 10;
            this.lblItem.Text = "Item Principal";
            // 
            // gridWeightDef
            // 
            this.gridWeightDef.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridWeightDef.DontSavePosition = false;
            this.gridWeightDef.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridWeightDef.Location = new System.Drawing.Point(5, 62);
            this.gridWeightDef.MainView = this.viewWeightDef;
            this.gridWeightDef.Name = "gridWeightDef";
            this.gridWeightDef.Size = new System.Drawing.Size(639, 256);
            this.gridWeightDef.TabIndex = 19;
            this.gridWeightDef.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewWeightDef});
            // 
            // viewWeightDef
            // 
            this.viewWeightDef.GridControl = this.gridWeightDef;
            this.viewWeightDef.Name = "viewWeightDef";
            this.viewWeightDef.OptionsView.ShowDetailButtons = false;
            this.viewWeightDef.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(5, 329);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 20;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // ContractLineWeightDefForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(649, 364);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.gridWeightDef);
            this.Controls.Add(this.groupBox1);
            this.Name = "ContractLineWeightDefForm";
            this.Text = "Definição de peso por subitem";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnItemName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridWeightDef)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewWeightDef)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion   
    }
}
