/*
 * Shows a dialog with the approval flow of one measurement document attachment. The file name and
 * extension appear in two disabled edits, the flow steps in the left grid, and the users of the
 * focused step's sequence in the right grid. The constructor builds the designer controls, then
 * resolves both repositories, then formats the texts and grids and binds the flow rows. Each
 * change of the focused flow row reloads the user grid from the sequence repository. OK sets an OK
 * result and closes the dialog.
 */
namespace ContractOne.UI.Measurements;

using ContractOne.Common.Extentions;
using ContractOne.DependencyInjection;
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.Repositories;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Factory;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Cursors = System.Windows.Forms.Cursors;
using DialogResult = System.Windows.Forms.DialogResult;

public class MeasurementDocumentApprovalFlowForm : Obberel.UI.Form
{
    /// <summary>
    /// Source of the flow rows, read by FillGridFlow during InitializeForm.
    /// </summary>
    private IApprovalFlowRepository _approvalFlowRepository;

    /// <summary>
    /// Source of a sequence's users, queried on every focus change in the flow grid.
    /// </summary>
    private IApprovalPatternSeqUserRepository _seqUserRepository;

    private Obberel.UI.Button cmdOK;
    private Obberel.UI.SpliContainer spliContainer1;
    private Obberel.UI.DataGrid gridApprovalFlow;
    private Obberel.UI.EditText fileTextEdit;
    private Obberel.UI.StaticText FileText;
    private Obberel.UI.StaticText FileTypeText;
    private Obberel.UI.EditText fileTypeEditText;
    private DevExpress.XtraGrid.Views.Grid.GridView viewApprovalFlow;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
    private Obberel.UI.DataGrid gridApprovalUser;
    private DevExpress.XtraGrid.Views.Grid.GridView viewApprovalUser;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView5;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// The repositories are resolved before InitializeForm because FillGridFlow and the focus
    /// handler both call them.
    /// </summary>
    public MeasurementDocumentApprovalFlowForm(MeasurementDocumentAttach measurementDocumentAttach)
    {
        this.InitializeComponent();

        this._approvalFlowRepository = AppContractOneKernel.Resolve<IApprovalFlowRepository>(this);
        this._seqUserRepository = AppContractOneKernel.Resolve<IApprovalPatternSeqUserRepository>(this);

        this.InitializeForm(measurementDocumentAttach);
    }

    private void InitializeForm(MeasurementDocumentAttach measurementDocumentAttach)
    {
        // One DBContractOne instance is shared by both grid formatters.
        DBContractOne db = new DBContractOne();

        this.SetAllText();

        this.FormatControls(measurementDocumentAttach);
        // Both grids are formatted before FillGridFlow binds data, so the focus handler is already
        // attached when the flow rows arrive.
        this.FormatGridFlow(db);
        this.FormatGridApproval(db);

        this.FillGridFlow(measurementDocumentAttach.Id);
    }

    private void FormatControls(MeasurementDocumentAttach measurementDocumentAttach)
    {
        this.fileTextEdit.EditValue = measurementDocumentAttach.FileName;
        this.fileTypeEditText.EditValue = measurementDocumentAttach.ExtensionFile;
    }

    private void FormatGridFlow(DBContractOne db)
    {
        // Builds the format parameter for the StatusId column, passing it the ID and Description
        // field names of the ApprovalFlowStatusEnum domain table.
        var approvalStatusParam = GridViewExtensionAdapter.CreateFormatGridParam<ApprovalFlowStatus>(db, ApprovalFlow.FieldsName.StatusId, Obberel.DI.TableAdapterDomain<ApprovalFlowStatusEnum>.FieldsName.ID, Obberel.DI.TableAdapterDomain<ApprovalFlowStatusEnum>.FieldsName.Description);
        
        // SetVisbleOnly below hides every flow column not named here.
        var approvalFlowOrder = new List<string>()
        {
            ApprovalFlow.FieldsName.SeqName,
            ApprovalFlow.FieldsName.UserApproval,
            ApprovalFlow.FieldsName.StatusId,
            ApprovalFlow.FieldsName.DateUpdate,
            ApprovalFlow.FieldsName.Reason,
        };

        this.viewApprovalFlow.FormatGrid<ApprovalFlow>(db, approvalStatusParam);
        this.viewApprovalFlow.SetVisbleOnly(approvalFlowOrder);

        // Each focus change reloads the user grid with the users of the newly focused row's
        // sequence.
        this.viewApprovalFlow.FocusedRowChanged += (sender, e) => this.FillPatternSeqUser(this.viewApprovalUser, this.viewApprovalFlow);
    }

    /// <summary>
    /// The user grid shows only the UserName column of ApprovalPatternSeqUser rows.
    /// </summary>
    private void FormatGridApproval(DBContractOne db)
    {
        var approvalSeqUserField = new List<string>()
        {
            ApprovalPatternSeqUser.FieldsName.UserName
        };

        this.viewApprovalUser.FormatGrid<ApprovalPatternSeqUser>(db);
        this.viewApprovalUser.SetVisbleOnly(approvalSeqUserField);
    }

    private void FillPatternSeqUser(DevExpress.XtraGrid.Views.Grid.GridView gridApprovalView, DevExpress.XtraGrid.Views.Grid.GridView gridFlowView)
    {
        // Reads SequenceId from the focused flow row; it is null when no row is focused, such as
        // in an empty grid.
        var sequenceId = gridFlowView.GetFocusedRowCellValue(ApprovalFlow.FieldsName.SequenceId);

        // A null SequenceId becomes 0, so GetBySequence(0) is queried rather than the conversion
        // failing; a value of 5 gives 5.
        int approvalUserId = sequenceId == null ? 0 : sequenceId.To<int>();

        gridApprovalView.GridControl.DataSource = this._seqUserRepository.GetBySequence(approvalUserId);
        // Column widths are refitted after each rebind because the user list changes with every
        // focused flow row.
        gridApprovalView.BestFitColumns();
    }

    private void FillGridFlow(int DocId)
    {
        // Queries by the attachment's Id, a fixed 0 second argument and the measurement-documents
        // place.
        this.gridApprovalFlow.DataSource = this._approvalFlowRepository.GetApprovalFlowsAsync(
            DocId,
            0,
            ApprovalPlaceEnum.MeasurementDocuments
        );

        this.viewApprovalFlow.BestFitColumns();
    }

    private void SetAllText()
    {
        // Sets the texts of the form itself, then of both labels.
        this.SetText();
        this.FileText.SetText();
        this.FileTypeText.SetText();
    }

    private void cmdOK_Click(object sender, EventArgs e)
    {

        // Any exception from OkClick is shown through ShowMessageError instead of propagating; the
        // finally block restores the default cursor in both cases.
        try
        {
            this.OkClick();
        }
        catch (Exception ex)
        {
            CursorHelper.SetCursor(this, Cursors.Default);

            this.ShowMessageError(ex, false);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void OkClick()
    {
        // The OK result is set before Close so the caller can read it.
        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // The designer components are disposed only on explicit disposal, not when called from a
        // finalizer.
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.cmdOK = new Obberel.UI.Button();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.gridApprovalFlow = new Obberel.UI.DataGrid();
            this.viewApprovalFlow = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridApprovalUser = new Obberel.UI.DataGrid();
            this.viewApprovalUser = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.fileTextEdit = new Obberel.UI.EditText();
            this.FileText = new Obberel.UI.StaticText();
            this.FileTypeText = new Obberel.UI.StaticText();
            this.fileTypeEditText = new Obberel.UI.EditText();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridApprovalFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewApprovalFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridApprovalUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewApprovalUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTypeEditText.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Location = new System.Drawing.Point(12, 315);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 56;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // spliContainer1
            // 
            this.spliContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer1.Location = new System.Drawing.Point(12, 38);
            this.spliContainer1.Name = "spliContainer1";
            // 
            // spliContainer1.Panel1
            // 
            this.spliContainer1.Panel1.Controls.Add(this.gridApprovalFlow);
            this.spliContainer1.Panel1.Text = "Panel1";
            // 
            // spliContainer1.Panel2
            // 
            this.spliContainer1.Panel2.Controls.Add(this.gridApprovalUser);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(776, 269);
            this.spliContainer1.SplitterPosition = 600;
            this.spliContainer1.TabIndex = 57;
            // 
            // gridApprovalFlow
            // 
            this.gridApprovalFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridApprovalFlow.DontSavePosition = false;
            this.gridApprovalFlow.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridApprovalFlow.Location = new System.Drawing.Point(0, 0);
            this.gridApprovalFlow.MainView = this.viewApprovalFlow;
            this.gridApprovalFlow.Name = "gridApprovalFlow";
            this.gridApprovalFlow.Size = new System.Drawing.Size(600, 269);
            this.gridApprovalFlow.TabIndex = 0;
            this.gridApprovalFlow.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewApprovalFlow,
            this.gridView1,
            this.gridView2});
            // 
            // viewApprovalFlow
            // 
            this.viewApprovalFlow.GridControl = this.gridApprovalFlow;
            this.viewApprovalFlow.Name = "viewApprovalFlow";
            this.viewApprovalFlow.OptionsView.ColumnAutoWidth = false;
            this.viewApprovalFlow.OptionsView.ShowDetailButtons = false;
            this.viewApprovalFlow.OptionsView.ShowGroupPanel = false;
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridApprovalFlow;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowDetailButtons = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridApprovalFlow;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsView.ColumnAutoWidth = false;
            this.gridView2.OptionsView.ShowDetailButtons = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // gridApprovalUser
            // 
            this.gridApprovalUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridApprovalUser.DontSavePosition = false;
            this.gridApprovalUser.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridApprovalUser.Location = new System.Drawing.Point(0, 0);
            this.gridApprovalUser.MainView = this.viewApprovalUser;
            this.gridApprovalUser.Name = "gridApprovalUser";
            this.gridApprovalUser.Size = new System.Drawing.Size(170, 269);
            this.gridApprovalUser.TabIndex = 1;
            this.gridApprovalUser.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewApprovalUser,
            this.gridView4,
            this.gridView5});
            // 
            // viewApprovalUser
            // 
            this.viewApprovalUser.GridControl = this.gridApprovalUser;
            this.viewApprovalUser.Name = "viewApprovalUser";
            this.viewApprovalUser.OptionsView.ColumnAutoWidth = false;
            this.viewApprovalUser.OptionsView.ShowDetailButtons = false;
            this.viewApprovalUser.OptionsView.ShowGroupPanel = false;
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.gridApprovalUser;
            this.gridView4.Name = "gridView4";
            this.gridView4.OptionsView.ColumnAutoWidth = false;
            this.gridView4.OptionsView.ShowDetailButtons = false;
            this.gridView4.OptionsView.ShowGroupPanel = false;
            // 
            // gridView5
            // 
            this.gridView5.GridControl = this.gridApprovalUser;
            this.gridView5.Name = "gridView5";
            this.gridView5.OptionsView.ColumnAutoWidth = false;
            this.gridView5.OptionsView.ShowDetailButtons = false;
            this.gridView5.OptionsView.ShowGroupPanel = false;
            // 
            // fileTextEdit
            // 
            this.fileTextEdit.DataSourceInformation = null;
            this.fileTextEdit.Enabled = false;
            this.fileTextEdit.Location = new System.Drawing.Point(63, 9);
            this.fileTextEdit.Name = "fileTextEdit";
            this.fileTextEdit.Properties.AllowMouseWheel = false;
            this.fileTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.fileTextEdit.Properties.Appearance.Options.UseFont = true;
            this.fileTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.fileTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.fileTextEdit.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.fileTextEdit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.fileTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.fileTextEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.fileTextEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.fileTextEdit.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.fileTextEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.fileTextEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.fileTextEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.fileTextEdit.Properties.AutoHeight = false;
            this.fileTextEdit.Properties.DisplayFormat.FormatString = "f0";
            this.fileTextEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.fileTextEdit.Properties.EditFormat.FormatString = "f0";
            this.fileTextEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.fileTextEdit.Size = new System.Drawing.Size(132, 17);
            this.fileTextEdit.TabIndex = 59;
            // 
            // FileText
            // 
            this.FileText.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FileText.LinkedTo = this.fileTextEdit;
            this.FileText.Location = new System.Drawing.Point(13, 9);
            this.FileText.Name = "FileText";
            this.FileText.Size = new System.Drawing.Size(50, 17);
            this.FileText.TabIndex = 60;
            this.FileText.Text = "Arquivo";
            // 
            // FileTypeText
            // 
            this.FileTypeText.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FileTypeText.LinkedTo = this.fileTypeEditText;
            this.FileTypeText.Location = new System.Drawing.Point(201, 9);
            this.FileTypeText.Name = "FileTypeText";
            this.FileTypeText.Size = new System.Drawing.Size(91, 17);
            this.FileTypeText.TabIndex = 61;
            this.FileTypeText.Text = "Tipo de arquivo";
            // 
            // fileTypeEditText
            // 
            this.fileTypeEditText.DataSourceInformation = null;
            this.fileTypeEditText.Enabled = false;
            this.fileTypeEditText.Location = new System.Drawing.Point(292, 9);
            this.fileTypeEditText.Name = "fileTypeEditText";
            this.fileTypeEditText.Properties.AllowMouseWheel = false;
            this.fileTypeEditText.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.fileTypeEditText.Properties.Appearance.Options.UseFont = true;
            this.fileTypeEditText.Properties.Appearance.Options.UseTextOptions = true;
            this.fileTypeEditText.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.fileTypeEditText.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.fileTypeEditText.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.fileTypeEditText.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.fileTypeEditText.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.fileTypeEditText.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.fileTypeEditText.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.fileTypeEditText.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.fileTypeEditText.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.fileTypeEditText.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.fileTypeEditText.Properties.AutoHeight = false;
            this.fileTypeEditText.Properties.DisplayFormat.FormatString = "f0";
            this.fileTypeEditText.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.fileTypeEditText.Properties.EditFormat.FormatString = "f0";
            this.fileTypeEditText.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.fileTypeEditText.Size = new System.Drawing.Size(132, 17);
            this.fileTypeEditText.TabIndex = 62;
            // 
            // MeasurementDocumentApprovalFlow
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 350);
            this.Controls.Add(this.fileTypeEditText);
            this.Controls.Add(this.FileTypeText);
            this.Controls.Add(this.FileText);
            this.Controls.Add(this.fileTextEdit);
            this.Controls.Add(this.spliContainer1);
            this.Controls.Add(this.cmdOK);
            this.IconOptions.ShowIcon = false;
            this.Name = "MeasurementDocumentApprovalFlow";
            this.Text = "Níveis de aprovação";
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridApprovalFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewApprovalFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridApprovalUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewApprovalUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTypeEditText.Properties)).EndInit();
            this.ResumeLayout(false);

    }

    #endregion
}
