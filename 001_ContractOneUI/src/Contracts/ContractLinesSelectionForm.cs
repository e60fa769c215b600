/*
 * Shows the caller's contract lines in a grid with a checkbox on each row, lets the user tick
 * rows, and on OK or Enter exposes the ticked rows through SelectedLines. The constructor builds
 * the controls, creates the grid and dimension helpers, formats the columns, binds the passed list
 * and sets the captions, in that order. Confirming clears the internal list, copies the ticked
 * rows into it and closes with DialogResult.OK. Cancel closes with DialogResult.Cancel and leaves
 * the list empty.
 */
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.UI.Helpers.Extentions;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.UI.Helpers.Menus;
using ContractOne.DI.Contracts;
using System.ComponentModel;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using ContractOne.DI.Factory;
using Obberel.DI.Extentions;
using Obberel.UI;
using DevExpress.XtraEditors;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.DI.Sbo;
using DialogResult = System.Windows.Forms.DialogResult;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using Keys = System.Windows.Forms.Keys;
using AnchorStyles = System.Windows.Forms.AnchorStyles;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using AutoScaleMode = System.Windows.Forms.AutoScaleMode;
using SizeF = System.Drawing.SizeF;
using Font = System.Drawing.Font;

namespace ContractOne.UI.Contracts
{
    public class ContractLinesSelectionForm : Obberel.UI.Form
    {
        /// <summary>
        /// Used only to build _centerConstHelper, which supplies the five OcrCode column editors
        /// and adjusts the labels and visibility of those columns.
        /// </summary>
        private DimensionService _dimensionService;
        private CenterConstHelper _centerConstHelper;

        private SimpleButton btnCancel;
        private SimpleButton cmdOk;
        private Obberel.UI.DataGrid gridLines;
        private GridView viewLines;
        private Obberel.UI.GroupBox groupBox1;

        /// <summary>
        /// Empty after construction and changed only by FillContractLines, so it stays empty when
        /// the dialog is cancelled.
        /// </summary>
        private List<ContractLine> _contractLines { get; set; }
        /// <summary>
        /// Returns the form's own list rather than a copy, so it holds the rows ticked at confirm
        /// time once the dialog has closed with OK.
        /// </summary>
        public List<ContractLine> SelectedLines => _contractLines;

        private System.ComponentModel.IContainer components = null;

        public ContractLinesSelectionForm(List<ContractLine> contractLines)
        {
            InitializeComponent();

            // The company database value is passed to GridViewExtensionsHelper, whose editors are
            // attached to the columns in FormatGridLines.
            var companyId = Program.GetCompanyDb();

            GridViewExtensionsHelper viewExtHelper = new GridViewExtensionsHelper(companyId);
            LinkedButtonHelper linkedHelper = new LinkedButtonHelper();

            _dimensionService = new ContractOne.DI.Sbo.DimensionService();
            // Must be created before FormatGridLines runs, because that method reads its ocrCode
            // editors and calls its dimension label and visibility methods.
            _centerConstHelper = new CenterConstHelper(_dimensionService);

            // Created here so FillContractLines can clear and refill it without a null check.
            this._contractLines = new List<ContractLine>();

            // The grid is formatted against the ContractLine column set before the caller's list
            // is bound as its data source.
            FormatGridLines(viewExtHelper, linkedHelper);
            FillGridLines(contractLines);
            SetAllText();
        }

        private void FormatGridLines(GridViewExtensionsHelper viewExtHelper, LinkedButtonHelper linkedHelper)
        {
            // The column definitions come from a newly created ContractLine object, not from the
            // passed list, so formatting works even when that list is empty.
            TableAdapterFieldCollection collumns = DBContractOne.CreateObject<ContractLine>().Collumns;

            Obberel.UI.Helpers.Extentions.GridViewExtension.FormatGrid(viewLines, collumns,
                viewExtHelper.UnitMeasureExtension(),
                viewExtHelper.LineSourceExtension(),
                viewExtHelper.MeasurementByExtension(),
                viewExtHelper.UsageExtension(),
                viewExtHelper.BillingTypeExtension(),
                viewExtHelper.RecurrenceTypeExtension(),
                viewExtHelper.WhsCodeExtension(),
                viewExtHelper.ProjectCodeExtension(),
                viewExtHelper.FinancialIndexExtension(),
                viewExtHelper.SalesPersonExtension(),
                viewExtHelper.DisagreedStatusIdExtension(),
                viewExtHelper.LineProcessTypeExprension(),
                viewExtHelper.ReadjustmentValueTypeExtension(),
                viewExtHelper.UseItemListExtension(),
                viewExtHelper.CalculationTypeExprension(),
                viewExtHelper.GuaranteedMinimumTypeExtension(),
                viewExtHelper.ProcessTypeExtension(),
                _centerConstHelper.ocrCode,
                _centerConstHelper.ocrCode2,
                _centerConstHelper.ocrCode3,
                _centerConstHelper.ocrCode4,
                _centerConstHelper.ocrCode5);

            // Every column is made non-editable first. Then the visible set is narrowed, ItemCode
            // is marked read-only, linked buttons are added, and the dimension columns are
            // relabelled and possibly hidden. The export menu is added next, and columns are
            // best-fitted last so the widths match the final set of visible columns.
            Obberel.UI.Helpers.Extentions.GridViewExtension.SetAllEditable(viewLines, false);
            SetVisibleColumns();
            SetReadOnlyColumns();
            SetLinkedButtonColumns(linkedHelper);
            _centerConstHelper.ChageLabelsDimensionsCode(viewLines);
            _centerConstHelper.ChangeVisibilityDimensionsCode(viewLines);
            GridViewExtensionLanguage.CreateMenuExportLocalized(viewLines);
            viewLines.BestFitColumns();

        }

        private void SetVisibleColumns()
        {
            // Only the listed fields stay visible. ContractId is not among them, even though
            // SetLinkedButtonColumns puts a linked button on it.
            Obberel.UI.Helpers.Extentions.GridViewExtension.SetVisbleOnly(viewLines, new List<string>()
            {
                ContractLineAbstract.FieldsName.LineNum,
                ContractLineAbstract.FieldsName.ItemCode,
                ContractLineAbstract.FieldsName.ItemName,
                ContractLineAbstract.FieldsName.MeasureUnitId,
                ContractLineAbstract.FieldsName.Quantity,
                ContractLineAbstract.FieldsName.PriceUnit,
                ContractLineAbstract.FieldsName.LineTotal,
                ContractLineAbstract.FieldsName.BillingType,
                ContractLineAbstract.FieldsName.RecurrenceType,
                ContractLineAbstract.FieldsName.QuantityBalance,
                ContractLineAbstract.FieldsName.LineTotalBalance,
                ContractLineAbstract.FieldsName.ReferenceDate,
                ContractLineAbstract.FieldsName.DueDateBase,
                ContractLineAbstract.FieldsName.BirthdayDate,
                ContractLineAbstract.FieldsName.InstallmentsTotal,
                ContractLineAbstract.FieldsName.MeasurementById,
                ContractLineAbstract.FieldsName.UsageId,
                ContractLineAbstract.FieldsName.OcrCode,
                ContractLineAbstract.FieldsName.OcrCode2,
                ContractLineAbstract.FieldsName.OcrCode3,
                ContractLineAbstract.FieldsName.OcrCode4,
                ContractLineAbstract.FieldsName.OcrCode5,
                ContractLineAbstract.FieldsName.SourceId,
                ContractLineAbstract.FieldsName.PrjCode
            });
        }

        private void SetReadOnlyColumns()
        {
            GridViewFormatHelper.SetReadOnlyColumns(viewLines, new List<string>
            {
                ContractLineAbstract.FieldsName.ItemCode,
            });
        }

        private void SetLinkedButtonColumns(LinkedButtonHelper linkedHelper)
        {
            // Two kinds of link are set up: the ContractId column goes through the helper, and the
            // ItemCode column is linked to the items object.
            linkedHelper.SetContract(viewLines, ContractLineAbstract.FieldsName.ContractId);
            Obberel.UI.Helpers.Extentions.GridViewExtension.SetLinkedButton(viewLines.Columns[ContractLineAbstract.FieldsName.ItemCode], BoLinkedObject.lf_Items);
        }

        private void FillGridLines(List<ContractLine> contractLines)
        {
            // The caller's list becomes the grid's data source as passed.
            gridLines.DataSource = contractLines;
        }

        private void FillContractLines()
        {
            // Reads the rows ticked in the checkbox column, since the view uses CheckBoxRowSelect
            // multi-selection.
            var selectedLines = GetSelectedsHelper.GetSelectedList<ContractLine>(viewLines);

            // Clearing first keeps the list equal to the current selection, with nothing left from
            // an earlier call.
            _contractLines.Clear();
            _contractLines.AddRange(selectedLines);
        }

        private void CloseScreen(DialogResult dialogResult)
        {
            // DialogResult is set before Close so that the code which opened the dialog receives
            // OK or Cancel.
            DialogResult = dialogResult;
            Close();
        }

        private void SetCursor(Cursor cursor) => Cursor = cursor;

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // If selection or closing throws, the catch restores the cursor and shows the
                // message on the status bar for five seconds. The form then stays open, so the
                // user can try again.
                SetCursor(Cursors.WaitCursor);

                FillContractLines();

                CloseScreen(DialogResult.OK);

                SetCursor(Cursors.Default);
            }
            catch (Exception ex)
            {
                SetCursor(Cursors.Default);
                SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.FiveSeconds, Obberel.UI.BoStatusBarMessageType.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                CloseScreen(DialogResult.Cancel);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        private void ContractLineSelectionForm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Enter confirms, by the same steps as the OK button. Any other key just
                // resets the cursor.
                if (e.KeyCode == Keys.Enter)
                {
                    SetCursor(Cursors.WaitCursor);
                    FillContractLines();
                    CloseScreen(DialogResult.OK);
                }

                SetCursor(Cursors.Default);
            }
            catch (Exception ex)
            {
                SetCursor(Cursors.Default);
                SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.FiveSeconds, Obberel.UI.BoStatusBarMessageType.Error);
            }
        }

        public void SetAllText()
        {
            // Sets the text of the form, the group box and both buttons. The grid column captions
            // are handled during FormatGridLines instead.
            this.SetText();
            groupBox1.SetText();
            btnCancel.SetText();
            cmdOk.SetText();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true. base.Dispose runs
            // in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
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
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            cmdOk = new DevExpress.XtraEditors.SimpleButton();
            gridLines = new Obberel.UI.DataGrid();
            viewLines = new DevExpress.XtraGrid.Views.Grid.GridView();
            groupBox1 = new Obberel.UI.GroupBox();
            ((ISupportInitialize)gridLines).BeginInit();
            ((ISupportInitialize)viewLines).BeginInit();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnCancel.Location = new Point(87, 360);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 179;
            btnCancel.Text = "Cancelar";
            btnCancel.Click += btnCancel_Click;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOk.Location = new Point(6, 360);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new Size(75, 23);
            cmdOk.TabIndex = 178;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // gridLines
            // 
            gridLines.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLines.DontSavePosition = false;
            gridLines.Font = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            gridLines.Location = new Point(3, 16);
            gridLines.MainView = viewLines;
            gridLines.Name = "gridLines";
            gridLines.Size = new Size(677, 328);
            gridLines.TabIndex = 177;
            gridLines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewLines });
            // 
            // viewLines
            // 
            viewLines.GridControl = gridLines;
            viewLines.Name = "viewLines";
            viewLines.OptionsFind.AlwaysVisible = true;
            viewLines.OptionsSelection.MultiSelect = true;
            viewLines.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            viewLines.OptionsView.ColumnAutoWidth = false;
            viewLines.OptionsView.ShowDetailButtons = false;
            viewLines.OptionsView.ShowGroupPanel = false;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(gridLines);
            groupBox1.Location = new Point(4, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(683, 347);
            groupBox1.TabIndex = 180;
            groupBox1.TabStop = false;
            groupBox1.Text = "Linhas do Contrato";
            // 
            // ContractLinesSelectionForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(691, 392);
            Controls.Add(groupBox1);
            Controls.Add(btnCancel);
            Controls.Add(cmdOk);
            IconOptions.ShowIcon = false;
            Name = "ContractLinesSelectionForm";
            Text = "Seleção de Linhas do Contrato";
            KeyDown += ContractLineSelectionForm_KeyDown;
            ((ISupportInitialize)gridLines).EndInit();
            ((ISupportInitialize)viewLines).EndInit();
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
