/*
 * Shows distribution release types in a DevExpress grid and lets the user add, edit, remove and
 * reload them. The constructor checks access, sets up the grid's columns and event handlers, loads
 * the rows and sets the texts; any exception there only reaches the status bar. The Add, Edit and
 * Remove menu items share handlers with the matching buttons. Each handler checks a permission,
 * then either opens DistributionReleaseTypeForm modally or removes the record, and afterwards
 * reloads the grid through FillGrid. Cell drawing colors each row by its Inactive and System
 * flags.
 */
using System;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Factory;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.UI.Helpers.Extentions;
using ObberelUI = Obberel.UI;

namespace ContractOne.UI.DistributionInvestors.ReleaseTypes
{
    public class DistributionReleaseTypesForm : ObberelUI.Form
    {
        public DistributionReleaseTypesForm()
        {
            InitializeComponent();
            try
            {
                // The result is not used, so this check stops the constructor only if it throws;
                // the catch then shows the message and the grid stays unformatted and empty.
                ObberelUI.Permissions.Permission.HasPermission(Security.DistributionInvestorReleaseType,
                    Obberel.DI.B1.UserPermissions.PermissionType.Access);

                // FormatGrid also subscribes the draw and double-click handlers, so it must run
                // only once, whereas FillGrid is called again after every change.
                FormatGrid();
                FillGrid();

                SetAllText();
            }
            catch (Exception ex)
            {
                ObberelUI.Application.GetInstance().SetTextOnStatusBar(ex.Message, ObberelUI.BoMessageTime.bmt_Medium,
                    ObberelUI.BoStatusBarMessageType.smt_Error);
            }
        }

        private void FormatGrid()
        {
            // The column dictionary comes from a fresh DistributionReleaseType instance and is
            // handed to the view together with the lookup parameters below.
            var dicColumn = DBContractOne.CreateObject<DistributionReleaseType>().Collumns;

            var dbContractOne = new DBContractOne();

            // Each call pairs a column of DistributionReleaseType with a lookup source and names
            // that source's ID and Description fields for the grid to use.
            var releaseType = dbContractOne
                .CreateFormatGridParam<ReleaseType>(
                    DistributionReleaseType.FieldsName.Type,
                    TableAdapterDomain<ReleaseTypeEnum>.FieldsName.ID,
                    TableAdapterDomain<ReleaseTypeEnum>.FieldsName.Description
                );

            var releaseSubType = dbContractOne
                .CreateFormatGridParam<ReleaseSubType>(
                    DistributionReleaseType.FieldsName.SubType,
                    TableAdapterDomain<ReleaseSubTypeEnum>.FieldsName.ID,
                    TableAdapterDomain<ReleaseSubTypeEnum>.FieldsName.Description
                );

            var calcMethod = dbContractOne
                .CreateFormatGridParam<ReleaseCalcMethod>(
                    DistributionReleaseType.FieldsName.CalcMethod,
                    TableAdapterDomain<ReleaseCalcMethodEnum>.FieldsName.ID,
                    TableAdapterDomain<ReleaseCalcMethodEnum>.FieldsName.Description
                );

            var baseCalc = dbContractOne
                .CreateFormatGridParam<BaseReleaseType>(
                    DistributionReleaseType.FieldsName.CalcOrigin,
                    TableAdapterDomain<BaseReleaseTypeEnum>.FieldsName.ID,
                    TableAdapterDomain<BaseReleaseTypeEnum>.FieldsName.Description
                );

            var valueOrigin = dbContractOne
                .CreateFormatGridParam<ReleaseValueOrigin>(
                    DistributionReleaseType.FieldsName.ValueOrigin,
                    TableAdapterDomain<ReleaseValueOriginEnum>.FieldsName.ID,
                    TableAdapterDomain<ReleaseValueOriginEnum>.FieldsName.Description
                );

            viewReleaseType.FormatGrid(
                dicColumn,
                releaseType,
                releaseSubType,
                calcMethod,
                baseCalc,
                valueOrigin
            );

            // The WithholdingTax column gets a linked button that points to the withholding tax
            // object.
            viewReleaseType.Columns[DistributionReleaseType.FieldsName.WithholdingTax]
                .SetLinkedButton(ObberelUI.BoLinkedObject.lf_WithHoldingTax);

            viewReleaseType.CustomDrawCell += ViewReleaseTypeOnCustomDrawCell;
            grdReleaseType.DoubleClick += GrdReleaseTypeOnDoubleClick;
        }

        private void GrdReleaseTypeOnDoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Routing through the Edit button reuses menuItemEdit_Click, so a double-click
                // follows the same permission check and focused-row rule.
                btnEdit.PerformClick();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void ViewReleaseTypeOnCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            try
            {
                // Cells on handles that are not valid data rows are left with their default
                // appearance.
                if (!viewReleaseType.IsValidRowHandle(e.RowHandle)) return;

                if (viewReleaseType.GetRow(e.RowHandle) is not DistributionReleaseType item) return;

                // An inactive row is colored OrangeRed, but the System check below runs
                // afterwards, so an inactive system row ends up SkyBlue.
                if (item.Inactive)
                {
                    e.Appearance.BackColor = System.Drawing.Color.OrangeRed;
                }

                if (!item.System) return;

                e.Appearance.BackColor = System.Drawing.Color.SkyBlue;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void FillGrid()
        {
            // This runs on every refresh, so each add, edit, remove or list action also calls
            // InsertOrUpdateSystemReleaseType before the rows are read.
            DBContractOne.CreateObject<DistributionReleaseType>().InsertOrUpdateSystemReleaseType();

            var releaseTypes = DBContractOne.GetAll<DistributionReleaseType>();

            // Each call replaces the data source with a new list, and BestFitColumns then
            // recomputes the column widths for the new contents.
            grdReleaseType.DataSource = releaseTypes;

            viewReleaseType.BestFitColumns();
        }

        private void menuItemAdd_Click(object sender, EventArgs e)
        {
            try
            {
                ObberelUI.Permissions.Permission.HasPermission(Security.DistributionInvestorReleaseTypeAdd,
                    Obberel.DI.B1.UserPermissions.PermissionType.Adding);

                // The dialog gets a new object, and the grid is reloaded after it closes, whatever
                // the dialog result.
                var item = DBContractOne.CreateObject<DistributionReleaseType>();

                var form = new DistributionReleaseTypeForm(item);

                form.ShowDialog(this);

                FillGrid();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void menuItemEdit_Click(object sender, EventArgs e)
        {
            try
            {
                ObberelUI.Permissions.Permission.HasPermission(Security.DistributionInvestorReleaseTypeEdit,
                    Obberel.DI.B1.UserPermissions.PermissionType.Adding);

                // If no row is focused the handler returns without a message.
                if (!(viewReleaseType.GetFocusedRow() is DistributionReleaseType item)) return;

                // The record is read again by its Id rather than passing the grid's row object to
                // the dialog.
                var releaseType = DBContractOne.GetByKey<DistributionReleaseType>(item.Id);

                var form = new DistributionReleaseTypeForm(releaseType);

                form.ShowDialog(this);

                FillGrid();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void menuItemRemove_Click(object sender, EventArgs e)
        {
            try
            {
                ObberelUI.Permissions.Permission.HasPermission(Security.DistributionInvestorReleaseTypeDelete,
                    Obberel.DI.B1.UserPermissions.PermissionType.Adding);

                // The wait cursor is set before the confirmation prompt; the finally block
                // restores it on every exit, including the early returns.
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                // Confirmation comes before the focused-row check, so answering Yes with no row
                // focused does nothing.
                if (!UserConfirm("Deseja realmente remover o Tipo de Lançamento selecionado?".i18n())) return;

                if (!(viewReleaseType.GetFocusedRow() is DistributionReleaseType item)) return;

                var releaseType = DBContractOne.GetByKey<DistributionReleaseType>(item.Id);

                // System records are refused by throwing, and the catch below shows that text to
                // the user.
                if (releaseType.System)
                {
                    throw new Exception("Este registro pertence ao sistema e não pode ser excluído.".i18n());
                }
                
                releaseType.Remove();

                FillGrid();

                ShowSucessfullMessage("Operação realizada com sucesso.");
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void menuItemList_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloading also runs the system release type update inside FillGrid.
                FillGrid();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // DialogResult is set before Close so that a caller using ShowDialog receives OK.
                this.DialogResult = DialogResult.OK;

                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Returns true only when the user answers Yes; No or closing the box gives false.
        /// </summary>
        private bool UserConfirm(string message)
        {
            return MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Texts are set on the form, the three action buttons and OK; the context menu items keep
        /// their designer text.
        /// </summary>
        private void SetAllText()
        {
            this.SetText();

            btnRemove.SetText();
            btnEdit.SetText();
            btnAdd.SetText();

            cmdOk.SetText();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid fills the top and uses viewReleaseType as its main view, and
        /// the context menu items and the buttons share the same click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdReleaseType = new ObberelUI.DataGrid();
            this.contextMenuForm = new ObberelUI.ContextMenu();
            this.menuItemAdd = new ToolStripMenuItem();
            this.menuItemEdit = new ToolStripMenuItem();
            this.menuItemRemove = new ToolStripMenuItem();
            this.menuItemList = new ToolStripMenuItem();
            this.viewReleaseType = new GridView();
            this.cmdOk = new ObberelUI.Button();
            this.btnAdd = new ObberelUI.Button();
            this.btnEdit = new ObberelUI.Button();
            this.btnRemove = new ObberelUI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdReleaseType)).BeginInit();
            this.contextMenuForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewReleaseType)).BeginInit();
            this.SuspendLayout();
            // 
            // grdReleaseType
            // 
            this.grdReleaseType.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.grdReleaseType.ContextMenuStrip = this.contextMenuForm;
            this.grdReleaseType.DontSavePosition = false;
            this.grdReleaseType.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdReleaseType.Location = new System.Drawing.Point(7, 7);
            this.grdReleaseType.MainView = this.viewReleaseType;
            this.grdReleaseType.Name = "grdReleaseType";
            this.grdReleaseType.Size = new System.Drawing.Size(740, 349);
            this.grdReleaseType.TabIndex = 0;
            this.grdReleaseType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewReleaseType});
            // 
            // contextMenuForm
            // 
            this.contextMenuForm.Items.AddRange(new ToolStripItem[] {
            this.menuItemAdd,
            this.menuItemEdit,
            this.menuItemRemove,
            this.menuItemList});
            this.contextMenuForm.Name = "contextMenuProject";
            this.contextMenuForm.Size = new System.Drawing.Size(153, 114);
            // 
            // menuItemAdd
            // 
            this.menuItemAdd.Name = "menuItemAdd";
            this.menuItemAdd.Size = new System.Drawing.Size(152, 22);
            this.menuItemAdd.Text = "Adicionar";
            this.menuItemAdd.Click += new EventHandler(this.menuItemAdd_Click);
            // 
            // menuItemEdit
            // 
            this.menuItemEdit.Name = "menuItemEdit";
            this.menuItemEdit.Size = new System.Drawing.Size(152, 22);
            this.menuItemEdit.Text = "Editar";
            this.menuItemEdit.Click += new EventHandler(this.menuItemEdit_Click);
            // 
            // menuItemRemove
            // 
            this.menuItemRemove.Name = "menuItemRemove";
            this.menuItemRemove.Size = new System.Drawing.Size(152, 22);
            this.menuItemRemove.Text = "Remover";
            this.menuItemRemove.Click += new EventHandler(this.menuItemRemove_Click);
            // 
            // menuItemList
            // 
            this.menuItemList.Name = "menuItemList";
            this.menuItemList.Size = new System.Drawing.Size(152, 22);
            this.menuItemList.Text = "Listar";
            this.menuItemList.Click += new EventHandler(this.menuItemList_Click);
            // 
            // viewReleaseType
            // 
            this.viewReleaseType.GridControl = this.grdReleaseType;
            this.viewReleaseType.Name = "viewReleaseType";
            this.viewReleaseType.OptionsFind.AlwaysVisible = true;
            this.viewReleaseType.OptionsView.ColumnAutoWidth = false;
            this.viewReleaseType.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.True;
            this.viewReleaseType.OptionsView.ShowDetailButtons = false;
            this.viewReleaseType.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(7, 368);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(509, 368);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Novo";
            this.btnAdd.Click += new EventHandler(this.menuItemAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(590, 368);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "Editar";
            this.btnEdit.Click += new EventHandler(this.menuItemEdit_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(672, 369);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.Text = "Remover";
            this.btnRemove.Click += new EventHandler(this.menuItemRemove_Click);
            // 
            // DistributionReleaseTypesForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(755, 403);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.grdReleaseType);
            this.Name = "DistributionReleaseTypesForm";
            this.Text = "Tipos de Lançamento";
            ((System.ComponentModel.ISupportInitialize)(this.grdReleaseType)).EndInit();
            this.contextMenuForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.viewReleaseType)).EndInit();
            this.ResumeLayout(false);
        }

        private ObberelUI.Button cmdOk;
        private ObberelUI.Button btnAdd;
        private ObberelUI.Button btnEdit;
        private ObberelUI.Button btnRemove;
        private ToolStripMenuItem menuItemAdd;
        private ToolStripMenuItem menuItemEdit;
        private ToolStripMenuItem menuItemRemove;
        private ToolStripMenuItem menuItemList;
        private GridView viewReleaseType;
        private ObberelUI.DataGrid grdReleaseType;
        private ObberelUI.ContextMenu contextMenuForm;
        /// <summary>
        /// Stays null unless the designer assigns a container, which is why Dispose checks it
        /// before disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
