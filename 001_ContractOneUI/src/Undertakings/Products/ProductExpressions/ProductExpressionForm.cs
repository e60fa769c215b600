/*
 * Shows and edits, in one editable grid, the product expressions of one source, which the
 * constructor fixes to ProductCharge. Initialize checks the view permission, builds the grid,
 * loads the rows and starts in Find mode, in which OK only closes the form. Cell edits, list
 * changes, choose-from-list picks and closed expression editors switch the form to Update mode.
 * The expression editor opens without blocking, and when it closes its row and lines are copied
 * into fields that the create and update steps read. In Update mode, Save checks permissions by
 * each row's state, sends every row to the service, reloads the grid and closes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.DocumentExpressions;
using ContractOne.DI.Settings.DocumentExpressions.Services;
using ContractOne.DI.Undertakings.Products.ProductExpressions;
using ContractOne.DI.Undertakings.Products.ProductExpressions.Services;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using ContractOne.UI.Properties;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;

namespace ContractOne.UI.Undertakings.Products.ProductExpressions
{
    /// <summary>
    /// Each handler catches its own exceptions: add and remove handlers set e.Cancel to veto the
    /// list change, while choose-from-list handlers only report to the status bar.
    /// </summary>
    public class ProductExpressionForm : Obberel.UI.Form
    {
        /// <summary>
        /// Holds the rows the grid edits; FillGridProductExpression replaces its Lines, and Save
        /// sends those Lines to the service.
        /// </summary>
        private GridViewEditable<ProductExpression> _gridEdit;
        /// <summary>
        /// Passed to every service query and stamped onto each row that is added or filled from a
        /// choose-from-list pick.
        /// </summary>
        private ProductExpressionSourceEnum _source;

        private IDocumentExpressionService _docExpressionService;
        private IProductExpressionService _prodExpressionService;
        /// <summary>
        /// Starts empty and is overwritten each time an editor closes, so it always belongs to the
        /// editor that closed last.
        /// </summary>
        private List<ExpressionLine> _expressionLines;
        /// <summary>
        /// AdministrationDocumentExpression writes to this row, not to whatever row is selected
        /// when the editor closes.
        /// </summary>
        private ProductExpression _editedProdExpression;

        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.DataGrid gridProductExpression;
        private DevExpress.XtraGrid.Views.Grid.GridView viewProductExpression;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.Button btnExpression;
        private System.ComponentModel.IContainer components = null;

        public ProductExpressionForm()
        {
            _source = ProductExpressionSourceEnum.ProductCharge;
            Initialize();
        }
        private void Initialize()
        {
            // The third argument is true, and it runs before any control is built.
            Permission.HasPermission(Security.ProductExpression, PermissionType.View, true);
            InitializeComponent();

            // Used only to build the lookup for the SourceId column.
            var db = new DBContractOne();
            _docExpressionService = new DocumentExpressionService();
            _prodExpressionService = new ProductExpressionService();

            _expressionLines = new List<ExpressionLine>();

            // Must run before FillGridProductExpression and SetEvents, because it creates
            // _gridEdit, which both of them use.
            FormatGridProductExpression(db);
            AddMenuItemExpressionEditor();

            FillGridProductExpression();

            // Save treats Find mode as nothing to save and just closes with OK.
            UpdateFormMode(cmdOk, BoFormMode.Find);
            SetEvents();
        }
        private void SetEvents()
        {
            // Any cell edit or list change switches to Update mode, so that OK then confirms and
            // saves.
            viewProductExpression.CellValueChanged += (s, e) => UpdateFormMode(cmdOk, BoFormMode.Update);
            _gridEdit.OnChangeList += (s, e) => UpdateFormMode(cmdOk, BoFormMode.Update);
            _gridEdit.OnAddList += _gridEdit_OnAddList;
            _gridEdit.OnRemoveList += _gridEdit_OnRemoveList;
        }
        /// <summary>
        /// Needs the add permission; the row selected after the add gets this form's source.
        /// </summary>
        private void _gridEdit_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.ProductExpressionAdd, PermissionType.View, true);

                var prodExpression = viewProductExpression.GetSelected<ProductExpression>();
                if (prodExpression == null) return;

                prodExpression.SourceEnum = _source;
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
            }
        }
        private void _gridEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var prodExpression = viewProductExpression.GetSelected<ProductExpression>();
                if (prodExpression == null) return;

                // A row still in the eAdd state is removed without the delete permission check; a
                // row in any other state needs it.
                if (!eState.eAdd.Equals(prodExpression.StateRecord)) Permission.HasPermission(Security.ProductExpressionDelete, PermissionType.View, true);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
            }
        }

        private void mnuExpressionEditor(object sender, EventArgs e)
        {
            try
            {
                ShowExpressionEditor();
            }
            catch (Exception er)
            {
                ShowMessageError(er, false);
            }
        }
        private void FormatGridProductExpression(DBContractOne db)
        {
            // Makes the SourceId column show the Description of the DocumentExpressionLineSource
            // entry whose ID matches.
            var paramSourceId = GridViewExtension.CreateFormatGridParam<DocumentExpressionLineSource>(db, ProductExpression.FieldsName.SourceId, TableAdapterDomain<DocumentExpressionLineSourceEnum>.FieldsName.ID, TableAdapterDomain<DocumentExpressionLineSourceEnum>.FieldsName.Description);

            // Starts with an empty list; FillGridProductExpression assigns the real rows later.
            _gridEdit = new GridViewEditable<ProductExpression>(viewProductExpression, new List<ProductExpression>(), paramSourceId);

            SetFieldsEditable();
            SetFieldsVisible();
            
            viewProductExpression.Columns[ProductExpression.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);

            FormatChooseItem();
            FormatChooseCompanySource();
        }
        private void SetFieldsEditable()
        {
            // CreateDate is visible (see SetFieldsVisible) but left out here, so it stays
            // read-only.
            var columns = new List<string>() { ProductExpression.FieldsName.Description, ProductExpression.FieldsName.CompanyId, ProductExpression.FieldsName.CompanyName, ProductExpression.FieldsName.ItemCode, ProductExpression.FieldsName.ItemName };
            viewProductExpression.SetEditableOnly(columns);
        }
        private void SetFieldsVisible()
        {
            var columnsVisible = new List<string>() { ProductExpression.FieldsName.Description, ProductExpression.FieldsName.CompanyId, ProductExpression.FieldsName.CompanyName, ProductExpression.FieldsName.ItemCode, ProductExpression.FieldsName.ItemName, ProductExpression.FieldsName.CreateDate };
            viewProductExpression.SetVisbleOnly(columnsVisible);
        }

        private TableQuery GetItemQuery()
        {
            var item = new Item(Program.GetCompanyDb());
            var query = new TableQuery(item, false);
            // Only items whose validFor column equals the yes string are offered.
            query.Where.Add(new QueryParam(item.Collumns[Item.FieldsName.validFor], YesNoClass.ToYesNoString(eYesNo.Yes)));

            return query;
        }
        private void FormatChooseItem()
        {
            var query = GetItemQuery();
            var chooseSrc = new ChooseFromListHelper(viewProductExpression.Columns[ProductExpression.FieldsName.ItemCode], viewProductExpression.Columns[ProductExpression.FieldsName.ItemName], query, Item.FieldsName.ItemCode, Item.FieldsName.ItemName, "Procurando Itens");
            chooseSrc.VisbleColumns.Add(Item.FieldsName.ItemCode);
            chooseSrc.VisbleColumns.Add(Item.FieldsName.ItemName);
            chooseSrc.AfterTryGetRecord += Choose_AfterTryGetRecord;
        }
        /// <summary>
        /// Copies the picked record's code and name into the selected row, adds the row to the
        /// edited list if it is not there yet, and marks it modified.
        /// </summary>
        private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var prodExpression = viewProductExpression.GetSelected<ProductExpression>();
                if (prodExpression == null) return;

                prodExpression.ItemCode = e.Record[ProductExpression.FieldsName.ItemCode].ToString();
                prodExpression.ItemName = e.Record[ProductExpression.FieldsName.ItemName].ToString();
                prodExpression.SourceEnum = _source;
                // The Contains check stops the same row from being added twice when both the item
                // and the company are picked.
                if (!_gridEdit.Lines.Contains(prodExpression)) _gridEdit.Lines.Add(prodExpression);
                prodExpression.SetModifyState();

                UpdateFormMode(cmdOk, BoFormMode.Update);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
            }
        }
        private void FormatChooseCompanySource()
        {
            var query = new TableQuery(DBContractOne.CreateObject<CompanySource>(), false);
            var chooseSrc = new ChooseFromListHelper(viewProductExpression.Columns[ProductExpression.FieldsName.CompanyId],
                viewProductExpression.Columns[ProductExpression.FieldsName.CompanyName], query, CompanySource.FieldsName.Id,
                CompanySource.FieldsName.CompanyName, "Procurando Empresas");

            chooseSrc.VisbleColumns.Add(CompanySource.FieldsName.Id);
            chooseSrc.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            chooseSrc.VisbleColumns.Add(CompanySource.FieldsName.BusinessPlaceId);
            chooseSrc.VisbleColumns.Add(CompanySource.FieldsName.BusinessPlaceName);

            chooseSrc.AfterTryGetRecord += ChooseCompany_AfterTryGetRecord;
        }
        private void ChooseCompany_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var prodExpression = viewProductExpression.GetSelected<ProductExpression>();
                if (prodExpression == null) return;

                // The company id is converted to int; a value that cannot be converted throws, and
                // the message goes to the status bar.
                prodExpression.CompanyId = e.Record[CompanySource.FieldsName.Id].To<int>();
                prodExpression.CompanyName = e.Record[CompanySource.FieldsName.CompanyName].ToString();
                prodExpression.SourceEnum = _source;
                if (!_gridEdit.Lines.Contains(prodExpression)) _gridEdit.Lines.Add(prodExpression);
                prodExpression.SetModifyState();

                UpdateFormMode(cmdOk, BoFormMode.Update);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
            }
        }
        /// <summary>
        /// Each row's document expression and its lines are loaded before binding, so the editor
        /// shows the current text and AdministrationDocumentExpression can tell create from update.
        /// </summary>
        private void FillGridProductExpression()
        {
            List<ProductExpression> productExpressions = _prodExpressionService.GetProductExpressions(_source);
            productExpressions.ForEach(c =>
            {
                c.FillDocumentExpression();
                c.DocumentExpression.FillLines();
            });

            _gridEdit.Lines = productExpressions;
            _gridEdit.FillAll();
            viewProductExpression.BestFitColumns();
        }

        private void AddMenuItemExpressionEditor()
        {
            // Opens the same editor as the Adm. Expressões button, but errors show as a message
            // box instead of on the status bar.
            gridProductExpression.ContextMenuStrip.Items.Add("Adm. Expressão", Resources.AddCalculatedField_16x16, mnuExpressionEditor);            
        }
        /// <summary>
        /// Needs the ProductChargeEdit permission and a selected row, and the row must pass both
        /// validations before the editor opens.
        /// </summary>
        private void ShowExpressionEditor()
        {
            Permission.HasPermission(Security.ProductChargeEdit, PermissionType.View, true);

            var prodExpression = viewProductExpression.GetSelected<ProductExpression>();
            if (prodExpression == null) throw new Exception("Nenhuma linha selecionada");

            prodExpression.Validate();
            prodExpression.ValidateCompany();

            // A row with no document expression opens the editor with empty text.
            var expression = prodExpression.DocumentExpression?.Expression ?? string.Empty;
            // These lines are kept with each editor and placed in a field when it closes, because
            // CreateDocumentExpression and UpdateDocumentExpression use them.
            var expressionLines = _prodExpressionService.GetExpressionToBillCalcBySource(_source, prodExpression);

            var form = new ExpressionEditorForm(expressionLines, expression);
            // The handler captures this call's locals, so each editor writes back its own row and
            // lines even if the selection changes while it is open.
            form.Show();
            form.FormClosed += (s, e) => { _expressionLines = expressionLines; _editedProdExpression = prodExpression; Form_FormClosed(s, e); };
        }
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Only an editor closed with OK is applied, and only while this form is not
                // disposed.
                if (sender is ExpressionEditorForm form && !IsDisposed && DialogResult.OK.Equals(form.DialogResult))
                {
                    AdministrationDocumentExpression(form.Expression);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        /// <summary>
        /// Each check runs only if some row is in that state. For example, one added row and two
        /// edited rows check the add and edit permissions but not delete.
        /// </summary>
        private void ValidPermissions()
        {
            if (_gridEdit.Lines.Any(c => eState.eAdd.Equals(c.StateRecord))) Permission.HasPermission(Security.ProductChargeAdd, PermissionType.View, true);

            if (_gridEdit.Lines.Any(c => eState.eEdit.Equals(c.StateRecord))) Permission.HasPermission(Security.ProductChargeEdit, PermissionType.View, true);

            if (_gridEdit.Lines.Any(c => eState.eDelete.Equals(c.StateRecord))) Permission.HasPermission(Security.ProductChargeDelete, PermissionType.View, true);
        }
        private void AdministrationDocumentExpression(string expression)
        {
            // The expression goes to the row that was selected when this editor was opened.
            var prodExpression = _editedProdExpression;
            if (prodExpression == null) return;

            // Creates when there is no document expression or either id is zero, otherwise
            // updates. For example, a loaded row whose DocumentExpression.Id is 15 is updated, and
            // a new row with no DocumentExpression gets a new one.
            if (prodExpression.DocumentExpression == null || decimal.Zero.Equals(prodExpression.DocumentExpressionId) || decimal.Zero.Equals(prodExpression.DocumentExpression.Id)) CreateDocumentExpression(prodExpression, expression);
            else UpdateDocumentExpression(prodExpression, expression);

            UpdateFormMode(cmdOk, BoFormMode.Update);
        }
        /// <summary>
        /// Builds a new document expression from the closed editor's lines and text and attaches it
        /// to the row; it is stored only when Save runs.
        /// </summary>
        private void CreateDocumentExpression(ProductExpression prodExpression, string expression)
        {
            var docExpression = _docExpressionService.CreateDocExpression(_expressionLines, expression);
            prodExpression.DocumentExpression = docExpression;

            prodExpression.SetModifyState();
        }
        /// <summary>
        /// Changes the row's existing document expression in place, then marks the row modified so
        /// Save includes it.
        /// </summary>
        private void UpdateDocumentExpression(ProductExpression prodExpression, string expression)
        {
            _docExpressionService.UpdateDocExpression(prodExpression.DocumentExpression, _expressionLines, expression);

            prodExpression.SetModifyState();
        }

        /// <summary>
        /// Declining the confirmation returns and leaves the form open with its edits. The
        /// permission checks run before the service Save, then the grid is reloaded from the
        /// service before the form closes.
        /// </summary>
        private void Save()
        {
            if (BoFormMode.Find.Equals(FormMode)) { DialogResult = DialogResult.OK; Close(); return;}
            if (!FormHelper.UserConfirm(this, "Deseja salvar as alterações?")) return;

            this.SetCursor(Cursors.WaitCursor);
            ValidPermissions();

            _prodExpressionService.Save(_gridEdit.Lines);
            
            FillGridProductExpression();
            ShowSucessfullMessage("Operação realizada com sucesso.");

            UpdateFormMode(cmdOk, BoFormMode.Find);

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The finally resets the cursor that Save sets, on every path, including exceptions.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                this.SetCursor(Cursors.Default);
            }
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes without saving; unsaved grid edits are not sent to the service.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        private void btnExpression_Click(object sender, EventArgs e)
        {
            try
            {
                ShowExpressionEditor();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
            }
        }

        /// <summary>
        /// Disposes the designer container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the grid inside the group box, with OK and Cancel bottom-left and the expression
        /// button bottom-right, and wires their click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new Obberel.UI.GroupBox();
            gridProductExpression = new Obberel.UI.DataGrid();
            viewProductExpression = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdCancel = new Obberel.UI.Button();
            cmdOk = new Obberel.UI.Button();
            btnExpression = new Obberel.UI.Button();
            groupBox1.SuspendLayout();
            gridProductExpression.BeginInit();
            viewProductExpression.BeginInit();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(gridProductExpression);
            groupBox1.Location = new System.Drawing.Point(5, 1);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(657, 302);
            groupBox1.TabIndex = 11;
            groupBox1.TabStop = false;
            groupBox1.Text = "Expressões para cálculo do total a ser faturado";
            // 
            // gridProductExpression
            // 
            gridProductExpression.Dock = DockStyle.Fill;
            gridProductExpression.DontSavePosition = false;
            gridProductExpression.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridProductExpression.Location = new System.Drawing.Point(3, 16);
            gridProductExpression.MainView = viewProductExpression;
            gridProductExpression.Name = "gridProductExpression";
            gridProductExpression.Size = new System.Drawing.Size(651, 283);
            gridProductExpression.TabIndex = 4;
            gridProductExpression.ViewCollection.AddRange(new BaseView[] { viewProductExpression });
            // 
            // viewProductExpression
            // 
            viewProductExpression.GridControl = gridProductExpression;
            viewProductExpression.Name = "viewProductExpression";
            viewProductExpression.OptionsView.ColumnAutoWidth = false;
            viewProductExpression.OptionsView.ShowDetailButtons = false;
            viewProductExpression.OptionsView.ShowGroupPanel = false;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdCancel.Location = new System.Drawing.Point(86, 314);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 10;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(5, 314);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 9;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // btnExpression
            // 
            btnExpression.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnExpression.Location = new System.Drawing.Point(554, 314);
            btnExpression.Name = "btnExpression";
            btnExpression.Size = new System.Drawing.Size(108, 23);
            btnExpression.TabIndex = 12;
            btnExpression.Text = "Adm. Expressões";
            btnExpression.Click += btnExpression_Click;
            // 
            // ProductExpressionForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(667, 345);
            Controls.Add(btnExpression);
            Controls.Add(groupBox1);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            IconOptions.ShowIcon = false;
            Name = "ProductExpressionForm";
            Text = "Cadastro de Expressões";
            groupBox1.ResumeLayout(false);
            gridProductExpression.EndInit();
            viewProductExpression.EndInit();
            ResumeLayout(false);
        }
    }
}
