/*
 * Lets the user view and edit product charges in an editable grid grouped by branch (business
 * place), and saves every change when OK is pressed. The constructor checks read permission, wraps
 * the grid view in a GridViewEditable, attaches a branch chooser, loads the charges and starts in
 * viewing mode. Cell edits and list changes switch the form to updating mode. Add and remove
 * requests are checked against permissions; if a check throws, the request is cancelled and the
 * message goes to the status bar. When the branch-restriction setting is on, both the loaded
 * charges and the branch chooser are limited to branches assigned to the current user.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings.Products.ProductCharges;
using ContractOne.DI.Undertakings.Products.ProductCharges.Services;
using ContractOne.Common.Localizations;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using ContractOne.UI.Logs;
using ContractOne.UI.Properties;
using Obberel.DI;
using Obberel.Framework;
using Obberel.DI.B1.Users;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Obberel.DI.B1.BusinessPlaces;
using Obberel.DI.B1.UserPermissions;
using Obberel.DI.Logs;
using Obberel.UI;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;

namespace ContractOne.UI.Undertakings.Products.ProductCharges
{
    public class ProductChargeForm : Obberel.UI.Form
    {
        private GridViewEditable<ProductCharge> gridEdit;
        private IProductChargeService _prodChargeService;
        private Setting _setting;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.DataGrid gridProductCharge;
        private DevExpress.XtraGrid.Views.Grid.GridView viewProductCharge;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.Button btnLog;
        private System.ComponentModel.IContainer components = null;

        public ProductChargeForm()
        {
            // This check runs before InitializeComponent, so if it throws, no controls or data are
            // created.
            Permission.HasPermission(Security.ProductCharge, PermissionType.Read, true);

            // The order matters: FormatGrid creates gridEdit, which FormatBusinessPlace,
            // FillGridProductCharge and SetEvents all use.
            InitializeComponent();
            _prodChargeService = new ProductChargeService();
            _setting = Setting.GetSetting();
            FormatGrid();
            FormatBusinessPlace();
            AddMenuItemViewChargeLog();
            FillGridProductCharge();
            UpdateFormMode(cmdOk, BoFormMode.Viewing);
            // Events are attached only after the initial fill and the switch to viewing mode, so
            // loading the data does not mark the form as updating.
            SetEvents();

            SetAllText();
        }

        private void SetEvents()
        {
            // Either kind of change puts the form in updating mode, so Save then persists the
            // lines instead of just closing.
            viewProductCharge.CellValueChanged += delegate { UpdateFormMode(cmdOk, BoFormMode.Updating); };
            gridEdit.OnChangeList += delegate { UpdateFormMode(cmdOk, BoFormMode.Updating); };
            gridEdit.OnAddList += GridEdit_OnAddList;
            gridEdit.OnRemoveList += GridEdit_OnRemoveList;
        }

        /// <summary>
        /// If the add-permission check throws, e.Cancel stops the new line from being added.
        /// </summary>
        private void GridEdit_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                Permission.HasPermission(Security.ProductChargeAdd, PermissionType.Read, true);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
            }
        }

        private void GridEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var productCharge = viewProductCharge.GetSelected<ProductCharge>();
                if (productCharge == null)
                    return;

                // Lines still in the Inserted state were never saved, so removing them needs no
                // delete permission; only stored records are checked.
                if (!eState.Inserted.Equals(productCharge.StateRecord))
                    Permission.HasPermission(Security.ProductChargeDelete, PermissionType.Read, true);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
            }
        }

        private void mnuViewLogProductCharge(object sender, EventArgs e)
        {
            try
            {
                ShowChangeLogForm();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void FormatGrid()
        {
            // The list starts empty; FillGridProductCharge later replaces gridEdit.Lines with the
            // loaded charges.
            gridEdit = new GridViewEditable<ProductCharge>(this.viewProductCharge, new List<ProductCharge>());

            SetFieldsVisibleAndEditable();

            // ChargeValue is shown with four decimal places ("n4").
            viewProductCharge.FormatNumericColumn("n4", new string[] { ProductCharge.FieldsName.ChargeValue });

            // Grouping by BPLId puts each row under its branch heading, and expanding all groups
            // keeps every row visible at start.
            viewProductCharge.Columns[ProductCharge.FieldsName.BPLId].Group();
            viewProductCharge.ExpandAllGroups();
        }

        private void SetFieldsVisibleAndEditable()
        {
            // These columns can be edited. CreateDate is added below as visible but read-only, and
            // every other column is hidden.
            var fieldsEditable = new List<string>()
            {
                ProductCharge.FieldsName.Description,
                ProductCharge.FieldsName.ChargeValue,
                ProductCharge.FieldsName.DateTermInitial,
                ProductCharge.FieldsName.DateTermFinal,
                ProductCharge.FieldsName.BPLId,
                ProductCharge.FieldsName.BPLName
            };

            var fieldsVisibleOnly = new List<string>();
            fieldsVisibleOnly.AddRange(fieldsEditable);
            fieldsVisibleOnly.Add(ProductCharge.FieldsName.CreateDate);

            viewProductCharge.SetVisbleOnly(fieldsVisibleOnly);
            viewProductCharge.SetEditableOnly(fieldsEditable);
        }

        private void FormatBusinessPlace()
        {
            var companyDb = Program.GetCompanyDb();
            var businessPlace = new BusinessPlace(companyDb);
            var query = new TableQuery(businessPlace, false);
            
            // Only branches whose Disabled flag is "N" are offered in the chooser.
            query.Where.Add(new QueryParam(businessPlace.Collumns[BusinessPlace.FieldsName.Disabled], "N"));
            // A null setting counts as false, so the branch list is then not limited by user
            // assignment.
            if (_setting?.ShowBranchChargesAssignedToConnectedSapUser ?? false)
            {
                var branchUserIds = GetBranchUser().Select(c => c.BPLId);
                query.Where.Add(new QueryParam(businessPlace.Collumns[BusinessPlace.FieldsName.BPLId], eCondition.In, branchUserIds));
            }

            // The chooser links the grid's BPLId and BPLName columns to the branch query; the
            // record the user picks comes back through AfterTryGetRecord.
            ChooseFromListHelper choose = new ChooseFromListHelper(viewProductCharge.Columns[ProductCharge.FieldsName.BPLId],
                viewProductCharge.Columns[ProductCharge.FieldsName.BPLName], query, BusinessPlace.FieldsName.BPLId,
                BusinessPlace.FieldsName.BPLName, "Procurando Filiais".i18n());

            choose.VisbleColumns.Add(BusinessPlace.FieldsName.BPLId);
            choose.VisbleColumns.Add(BusinessPlace.FieldsName.BPLName);
            choose.VisbleColumns.Add(BusinessPlace.FieldsName.Address);
            choose.AfterTryGetRecord += Choose_AfterTryGetRecord;
        }

        private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var productCharge = viewProductCharge.GetSelected<ProductCharge>();
                if (productCharge == null)
                    return;

                // Both the id and the name are copied from the chosen branch record, so the two
                // columns stay consistent.
                productCharge.BPLId = e.Record[BusinessPlace.FieldsName.BPLId].To<int>();
                productCharge.BPLName = e.Record[BusinessPlace.FieldsName.BPLName].To<string>();

                // This ensures the edited row is in Lines, which is the list passed to the service
                // on save.
                if (!gridEdit.Lines.Contains(productCharge))
                    gridEdit.Lines.Add(productCharge);

                // Marking the row as modified means the service will persist it, and the form
                // switches to updating so OK saves instead of just closing.
                productCharge.SetModifyState();
                UpdateFormMode(cmdOk, BoFormMode.Updating);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
            }
        }

        private void FillGridProductCharge()
        {
            // All charges are loaded and then filtered in memory. For example, if the user is
            // assigned branches 1 and 3, a charge for branch 2 is dropped.
            var productCharges = DBContractOne.GetAll<ProductCharge>();
            if (_setting?.ShowBranchChargesAssignedToConnectedSapUser ?? false)
            {
                var branchUserIds = GetBranchUser().Select(c => c.BPLId);
                productCharges = productCharges.Where(c => branchUserIds.Contains(c.BPLId)).ToList();
            }

            // Replacing Lines and calling FillAll rebinds the grid; this runs on load and again
            // after a save.
            gridEdit.Lines = productCharges;
            gridEdit.FillAll();
            viewProductCharge.BestFitColumns();
        }

        private List<UserBranchAssignment> GetBranchUser()
        {
            var user = Program.GetCurrentUser();
            // Only the assignments whose UserCode matches the current user are fetched; both the
            // charge filter and the branch chooser rely on them.
            return DBContractOne.GetAll<UserBranchAssignment>(new KeyValuePair<string, object>(UserBranchAssignment.FieldsName.UserCode, user.USER_CODE));
        }

        private void SetSameBplIdForAll()
        {
            var productCharge = viewProductCharge.GetSelected<ProductCharge>();
            if (productCharge == null)
                throw new Exception("Nenhum encargo selecionado".i18n());

            decimal decimalZero = 0;

            if (decimalZero.Equals(productCharge.BPLId))
                throw new Exception("O encargo selecionado não possui filial informada".i18n());

            if (!FormHelper.UserConfirm(this, "Deseja definir a filial [{0}]-[{1}] para todos os encargos?".i18n(productCharge.BPLId, productCharge.BPLName)))
                return;

            foreach (var line in gridEdit.Lines)
            {
                if (line.BPLId == productCharge.BPLId)
                    continue;

                line.BPLId = productCharge.BPLId;
                line.SetModifyState();
            }
        }

        private void AddMenuItemViewChargeLog()
        {
            // The context-menu item and btnLog share one handler, so both open the log for the
            // selected row.
            this.gridProductCharge.ContextMenuStrip.Items.Add("Visualizar Log".i18n(), Resources.logicon, mnuViewLogProductCharge);
        }

        private void ShowChangeLogForm()
        {
            var business = viewProductCharge.GetSelected<ProductCharge>();
            if (business == null)
                return;

            // Unsaved rows are skipped without any message.
            if (eState.Inserted.Equals(business.StateRecord))
                return;

            // The log form is opened non-modally, so the charge form stays usable while it is
            // shown.
            TableAdapterLog adapterLog = new TableAdapterLog(business);

            ChangeLogForm changeLogForm = new ChangeLogForm(adapterLog);
            changeLogForm.Show();
        }

        private void ValidPermissions()
        {
            // Each permission is checked only if at least one line is in the matching state. A
            // throw aborts Save before anything is written.
            if (gridEdit.Lines.Any(c => eState.Inserted.Equals(c.StateRecord)))
                Permission.HasPermission(Security.ProductChargeAdd, PermissionType.Read, true);

            if (gridEdit.Lines.Any(c => eState.Modified.Equals(c.StateRecord)))
                Permission.HasPermission(Security.ProductChargeEdit, PermissionType.Read, true);

            if (gridEdit.Lines.Any(c => eState.Removed.Equals(c.StateRecord)))
                Permission.HasPermission(Security.ProductChargeDelete, PermissionType.Read, true);
        }

        private void Save()
        {
            // In viewing mode nothing was changed, so OK just closes with an OK result and does
            // not call the service.
            if (BoFormMode.Viewing.Equals(this.FormMode))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            // The cursor is reset in cmdOk_Click's finally block, whether Save succeeds or throws.
            this.SetCursor(Cursors.WaitCursor);

            ValidPermissions();

            // The whole list is passed, and each line carries its own state. The reload afterwards
            // refreshes the grid from the database.
            _prodChargeService.Save(gridEdit.Lines);
            FillGridProductCharge();

            this.ShowSucessfullMessage("Operação realizada com sucesso.");
            UpdateFormMode(cmdOk, BoFormMode.Viewing);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // If permissions or the service throw, Close is never reached, so the form stays
                // open with the user's edits intact.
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
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void SetAllText()
        {
            // Applies localized text to the form, the cancel button, the group box and the log
            // button.
            this.SetText();
            this.cmdCancel.SetText();
            this.groupBox1.SetText();
            this.btnLog.SetText();
        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid fills the group box, the OK and Cancel buttons are anchored
        /// bottom-left, and the log button is anchored bottom-right.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdCancel = new Obberel.UI.Button();
            this.gridProductCharge = new Obberel.UI.DataGrid();
            this.viewProductCharge = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOk = new Obberel.UI.Button();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.btnLog = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridProductCharge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewProductCharge)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cmdCancel.Location = new Point(86, 315);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(75, 23);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // gridProductCharge
            // 
            this.gridProductCharge.Dock = DockStyle.Fill;
            this.gridProductCharge.DontSavePosition = false;
            this.gridProductCharge.Font = new Font("Tahoma", 7.25F);
            this.gridProductCharge.Location = new Point(3, 16);
            this.gridProductCharge.MainView = this.viewProductCharge;
            this.gridProductCharge.Name = "gridProductCharge";
            this.gridProductCharge.Size = new Size(651, 284);
            this.gridProductCharge.TabIndex = 4;
            this.gridProductCharge.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewProductCharge});
            // 
            // viewProductCharge
            // 
            this.viewProductCharge.GridControl = this.gridProductCharge;
            this.viewProductCharge.Name = "viewProductCharge";
            this.viewProductCharge.OptionsView.ColumnAutoWidth = false;
            this.viewProductCharge.OptionsView.ShowDetailButtons = false;
            this.viewProductCharge.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cmdOk.Location = new Point(5, 315);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new Size(75, 23);
            this.cmdOk.TabIndex = 5;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.gridProductCharge);
            this.groupBox1.Location = new Point(5, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(657, 303);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Encargos";
            // 
            // btnLog
            // 
            this.btnLog.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnLog.Location = new Point(563, 315);
            this.btnLog.Name = "btnLog";
            this.btnLog.Size = new Size(99, 23);
            this.btnLog.TabIndex = 9;
            this.btnLog.Text = "Visualizar Log";
            this.btnLog.Click += new EventHandler(this.mnuViewLogProductCharge);
            // 
            // ProductChargeForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(667, 346);
            this.Controls.Add(this.btnLog);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.IconOptions.ShowIcon = false;
            this.Name = "ProductChargeForm";
            this.Text = "Cadastro de Encargos";
            ((System.ComponentModel.ISupportInitialize)(this.gridProductCharge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewProductCharge)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
