/*
 * Lists every accounting scenario in a grid and lets the user add, edit, remove or duplicate one.
 * Each action runs a permission check, then either opens a dialog or deletes the scenario, and
 * then reloads the grid from the database. The constructor builds the controls, checks access,
 * formats the columns with a lookup for the scenario type, loads the rows and localizes the texts.
 * Edit, remove and duplicate all work on the grid's focused row, which is re-read by key before
 * use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.DistributionInvestors.AccountingScenarios;
using ContractOne.DI.Factory;
using ContractOne.UI;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using Obberel.DI;
using Obberel.DI.B1.UserPermissions;
using Obberel.UI;
using Obberel.UI.Ext;
using Obberel.UI.Helpers.Bindings;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using Application = Obberel.UI.Application;
using Button = Obberel.UI.Button;
using Cursors = System.Windows.Forms.Cursors;
using Form = Obberel.UI.Form;

namespace ContractOne.UI.DistributionInvestors.AccountingScenarios;

public class AccountingScenarioFormList : Form
{
    private IContainer components = null;
    private Button cmdOK;
    private Button cmdAdd;
    private Button cmdUpdate;
    private Button cmdRemove;
    private Button cmdDuplicar;
    private DevExpress.XtraGrid.GridControl grdCenario;
    private DevExpress.XtraGrid.Views.Grid.GridView viewCenario;

    public AccountingScenarioFormList()
    {
        InitializeComponent();

        grdCenario.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom | AnchorStyles.Top;

        try
        {
            // The return value is discarded. If the call throws, the formatting, loading and text
            // steps after it are skipped and only the message reaches the status bar.
            Permission.HasPermission(Security.DistributionInvestorAccountingScenario, PermissionType.Accessible);
            FormatControls();
            FillControls();
            SetAllText();
        }
        catch (Exception ex)
        {
            Application.GetInstance().SetTextOnStatusBar(ex.Message);
        }
    }

    private void FormatControls()
    {
        TableAdapterFieldCollection adapterFields = DBContractOne.CreateObject<AccountingScenario>().Collumns;

        // Shows the scenario's Type field through a lookup that matches it to the type domain's ID
        // and shows its Description.
        var accountingScenarioExclusionReasons = GridViewExtension.CreateFormatGridParam<AccountingScenarioType>(new DBContractOne(),
            AccountingScenario.FieldsName.Type,
            TableAdapterDomain<AccountingScenarioTypeEnum>.FieldsName.ID,
            TableAdapterDomain<AccountingScenarioTypeEnum>.FieldsName.Description);

        viewCenario.FormatGrid(adapterFields, accountingScenarioExclusionReasons);
        viewCenario.CreateMenuExportLocalized();

        // A double-click on the grid is routed to the edit button, so the edit button's checks
        // apply.
        grdCenario.DoubleClick += GrdCenarioOnDoubleClick;
    }

    private void GrdCenarioOnDoubleClick(object sender, EventArgs e)
    {
        try
        {
            // PerformClick runs cmdUpdate_Click, so the edit permission and focused-row checks
            // apply here too.
            cmdUpdate.PerformClick();
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
    }


    /// <summary>
    /// Re-reads all scenarios from the database and refits the columns. It is called after every
    /// dialog or removal so the grid shows current data.
    /// </summary>
    private void FillControls()
    {
        var dispatches = DBContractOne.GetAll<AccountingScenario>();

        grdCenario.DataSource = dispatches;

        viewCenario.BestFitColumns();
    }

    private void cmdOK_Click(object sender, EventArgs e)
    {
        try
        {
            Close();
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
    }

    private void cmdAdd_Click(object sender, EventArgs e)
    {
        try
        {
            Permission.HasPermission(Security.DistributionInvestorAccountingScenarioAdd, PermissionType.Edit);

            // The new scenario is stamped with the current user and time before the dialog opens.
            // The grid is reloaded whether or not the dialog saved anything.
            var accountingScenario = DBContractOne.CreateObject<AccountingScenario>();
            accountingScenario.UserChange = Program.GetUserName();
            accountingScenario.DateChange = DateTime.Now;

            using var form = new AccountingScenarioForm(accountingScenario, BoFormMode.Add);

            form.ShowDialog(this);

            FillControls();
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
    }

    private void cmdUpdate_Click(object sender, EventArgs e)
    {
        try
        {
            Permission.HasPermission(Security.DistributionInvestorAccountingScenarioEdit, PermissionType.Edit);

            // With no focused row, or a row that is not a scenario, the handler returns without a
            // message.
            if (viewCenario.GetFocusedRow() is not AccountingScenario focusedRow) return;

            // Re-reads the record by key, so the dialog edits stored data rather than the grid's
            // row object.
            var accountingScenario = DBContractOne.GetByKey<AccountingScenario>(focusedRow.Id);

            using var form = new AccountingScenarioForm(accountingScenario, BoFormMode.Update);

            form.ShowDialog(this);

            FillControls();
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
    }

    private void cmdRemove_Click(object sender, EventArgs e)
    {
        try
        {
            Permission.HasPermission(Security.DistributionInvestorAccountingScenarioDelete, PermissionType.Edit);

            // The wait cursor is set before the prompt. The finally block restores it on every
            // path, including a "No" answer and the early returns.
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            if (!UserConfirm("Deseja realmente remover o cenário de contabilização?".i18n()))
                return;

            if (viewCenario.GetFocusedRow() is not AccountingScenario focusedRow) return;

            var accountingScenario = DBContractOne.GetByKey<AccountingScenario>(focusedRow.Id);

            accountingScenario.RemoveWithLines();

            FillControls();

            this.ShowSucessfullMessage();
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }

    /// <summary>
    /// Returns true only when the user answers Yes.
    /// </summary>
    private bool UserConfirm(string message)
    {
        return MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
    }

    private void cmdDuplicar_Click(object sender, EventArgs e)
    {
        try
        {
            Permission.HasPermission(Security.DistributionInvestorAccountingScenarioDuplicate, PermissionType.Edit);

            if (viewCenario.GetFocusedRow() is not AccountingScenario focusedRow) return;

            var accountingScenario = DBContractOne.GetByKey<AccountingScenario>(focusedRow.Id);
            // Loads the child lines so the loop below has them to copy.
            accountingScenario.FillLines();

            var accountingScenarioCopy = DBContractOne.CreateObject<AccountingScenario>();

            accountingScenarioCopy.CopyBy(accountingScenario);
            // Id 0 and state New make the copy count as a new record rather than an overwrite of
            // the source.
            accountingScenarioCopy.Id = 0;
            accountingScenarioCopy.StateRecord = eState.New;
            // The author stamp here comes from the connection parameters, while cmdAdd_Click uses
            // Program.GetUserName.
            accountingScenarioCopy.UserChange = Connection.Instance.ConnectionParameter.UserName;
            accountingScenarioCopy.DateChange = DateTime.Now;
            // The localized pattern puts the copied description before a copy suffix, so the two
            // scenarios can be told apart in the grid.
            accountingScenarioCopy.Description = "{0} - Cópia".i18n(accountingScenarioCopy.Description);

            // Each source line is cloned the same way as its header, reset to a new record and
            // attached to the copy, not to the original.
            accountingScenario.AccountingScenarioLines.ForEach(l =>
            {
                AccountingScenarioLine lineCopy = DBContractOne.CreateObject<AccountingScenarioLine>();

                lineCopy.CopyBy(l);
                lineCopy.Id = 0;
                lineCopy.StateRecord = eState.New;
                lineCopy.DateChange = DateTime.Now;
                lineCopy.UserChange = Connection.Instance.ConnectionParameter.UserName;

                accountingScenarioCopy.AccountingScenarioLines.Add(lineCopy);
            });


            // Add mode is used so that saving the copy creates a new scenario.
            using var form = new AccountingScenarioForm(accountingScenarioCopy, BoFormMode.Add);

            form.ShowDialog(this);

            FillControls();
        }
        catch (Exception ex)
        {
            this.ShowMessageError(ex, false);
        }
    }

    /// <summary>
    /// Replaces the designer's texts on the form, the buttons and the grid's group panel with
    /// localized ones.
    /// </summary>
    private void SetAllText()
    {
        this.SetText();
        cmdDuplicar.SetText();
        cmdRemove.SetText();
        cmdUpdate.SetText();
        cmdAdd.SetText();
        cmdOK.SetText();
        viewCenario.SetGroupPanelText();
    }

    /// <summary>
    /// Only the components container is disposed here; the base class handles the rest.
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
    /// OK is anchored bottom-left and the other buttons bottom-right. The grid stretches with the
    /// form. Focused, selected and hidden-selection rows share one highlight color with black text.
    /// </summary>
    private void InitializeComponent()
    {
            this.cmdOK = new Obberel.UI.Button();
            this.cmdAdd = new Obberel.UI.Button();
            this.cmdUpdate = new Obberel.UI.Button();
            this.cmdRemove = new Obberel.UI.Button();
            this.cmdDuplicar = new Obberel.UI.Button();
            this.grdCenario = new DevExpress.XtraGrid.GridControl();
            this.viewCenario = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.grdCenario)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewCenario)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.Location = new System.Drawing.Point(10, 310);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 34;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdAdd
            // 
            this.cmdAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAdd.Location = new System.Drawing.Point(334, 310);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(75, 23);
            this.cmdAdd.TabIndex = 33;
            this.cmdAdd.Text = "Novo";
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // cmdUpdate
            // 
            this.cmdUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdUpdate.Location = new System.Drawing.Point(414, 310);
            this.cmdUpdate.Name = "cmdUpdate";
            this.cmdUpdate.Size = new System.Drawing.Size(75, 23);
            this.cmdUpdate.TabIndex = 32;
            this.cmdUpdate.Text = "Editar";
            this.cmdUpdate.Click += new System.EventHandler(this.cmdUpdate_Click);
            // 
            // cmdRemove
            // 
            this.cmdRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRemove.Location = new System.Drawing.Point(494, 310);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(75, 23);
            this.cmdRemove.TabIndex = 31;
            this.cmdRemove.Text = "Remover";
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // cmdDuplicar
            // 
            this.cmdDuplicar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDuplicar.Location = new System.Drawing.Point(574, 310);
            this.cmdDuplicar.Name = "cmdDuplicar";
            this.cmdDuplicar.Size = new System.Drawing.Size(75, 23);
            this.cmdDuplicar.TabIndex = 36;
            this.cmdDuplicar.Text = "Duplicar";
            this.cmdDuplicar.Click += new System.EventHandler(this.cmdDuplicar_Click);
            // 
            // grdCenario
            // 
            this.grdCenario.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdCenario.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdCenario.Location = new System.Drawing.Point(8, 8);
            this.grdCenario.MainView = this.viewCenario;
            this.grdCenario.Name = "grdCenario";
            this.grdCenario.Size = new System.Drawing.Size(637, 277);
            this.grdCenario.TabIndex = 37;
            this.grdCenario.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewCenario});
            // 
            // viewCenario
            // 
            this.viewCenario.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewCenario.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewCenario.Appearance.FocusedCell.Options.UseBackColor = true;
            this.viewCenario.Appearance.FocusedCell.Options.UseForeColor = true;
            this.viewCenario.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewCenario.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewCenario.Appearance.FocusedRow.Options.UseBackColor = true;
            this.viewCenario.Appearance.FocusedRow.Options.UseForeColor = true;
            this.viewCenario.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewCenario.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewCenario.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.viewCenario.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.viewCenario.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(231)))), ((int)(((byte)(156)))));
            this.viewCenario.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewCenario.Appearance.SelectedRow.Options.UseBackColor = true;
            this.viewCenario.Appearance.SelectedRow.Options.UseForeColor = true;
            this.viewCenario.GridControl = this.grdCenario;
            this.viewCenario.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewCenario.Name = "viewCenario";
            this.viewCenario.OptionsDetail.EnableMasterViewMode = false;
            this.viewCenario.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewCenario.OptionsView.ColumnAutoWidth = false;
            // 
            // AccountingScenarioFormList
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(657, 345);
            this.Controls.Add(this.grdCenario);
            this.Controls.Add(this.cmdDuplicar);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdAdd);
            this.Controls.Add(this.cmdUpdate);
            this.Controls.Add(this.cmdRemove);
            this.IconOptions.ShowIcon = false;
            this.Name = "AccountingScenarioFormList";
            this.Text = "Cenários para Contabilização";
            ((System.ComponentModel.ISupportInitialize)(this.grdCenario)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewCenario)).EndInit();
            this.ResumeLayout(false);
    }
}
