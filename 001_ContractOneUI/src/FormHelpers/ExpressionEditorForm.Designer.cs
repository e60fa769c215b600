namespace ContractOne.UI.FormHelpers
{
    partial class ExpressionEditorForm
    {
        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.Button cmdCancel;
        private DevExpress.XtraRichEdit.RichEditControl richEditExpresion;
        private Obberel.UI.Button btnValidate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Obberel.UI.DataGrid gridOption;
        private DevExpress.XtraGrid.Views.Grid.GridView viewOption;
        private Obberel.UI.DataGrid gridLine;
        private DevExpress.XtraGrid.Views.Grid.GridView viewLine;
        private Obberel.UI.EditMemo editMemoDescription;

        private System.ComponentModel.IContainer components = null;
       

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            spliContainer1 = new Obberel.UI.SpliContainer();
            richEditExpresion = new DevExpress.XtraRichEdit.RichEditControl();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            gridOption = new Obberel.UI.DataGrid();
            viewOption = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridLine = new Obberel.UI.DataGrid();
            viewLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            editMemoDescription = new Obberel.UI.EditMemo();
            cmdOk = new Obberel.UI.Button();
            cmdCancel = new Obberel.UI.Button();
            btnValidate = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)spliContainer1).BeginInit();
            spliContainer1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridOption).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewOption).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridLine).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewLine).BeginInit();
            ((System.ComponentModel.ISupportInitialize)editMemoDescription.Properties).BeginInit();
            SuspendLayout();
            // 
            // spliContainer1
            // 
            spliContainer1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            spliContainer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            spliContainer1.Horizontal = false;
            spliContainer1.Location = new System.Drawing.Point(7, 5);
            spliContainer1.Name = "spliContainer1";
            // 
            // spliContainer1.Panel1
            // 
            spliContainer1.Panel1.Controls.Add(richEditExpresion);
            spliContainer1.Panel1.Text = "Panel1";
            // 
            // spliContainer1.Panel2
            // 
            spliContainer1.Panel2.Controls.Add(tableLayoutPanel1);
            spliContainer1.Panel2.Text = "Panel2";
            spliContainer1.Size = new System.Drawing.Size(679, 332);
            spliContainer1.SplitterPosition = 155;
            spliContainer1.TabIndex = 0;
            spliContainer1.Text = "spliContainer1";
            // 
            // richEditExpresion
            // 
            richEditExpresion.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            richEditExpresion.Dock = System.Windows.Forms.DockStyle.Fill;
            richEditExpresion.Location = new System.Drawing.Point(0, 0);
            richEditExpresion.Margin = new System.Windows.Forms.Padding(2);
            richEditExpresion.Name = "richEditExpresion";
            richEditExpresion.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            richEditExpresion.Size = new System.Drawing.Size(675, 155);
            richEditExpresion.TabIndex = 9;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.1488018F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.503788F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 41.347332F));
            tableLayoutPanel1.Controls.Add(gridOption, 0, 0);
            tableLayoutPanel1.Controls.Add(gridLine, 1, 0);
            tableLayoutPanel1.Controls.Add(editMemoDescription, 2, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(675, 167);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // gridOption
            // 
            gridOption.Dock = System.Windows.Forms.DockStyle.Fill;
            gridOption.DontSavePosition = false;
            gridOption.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridOption.Location = new System.Drawing.Point(3, 3);
            gridOption.MainView = viewOption;
            gridOption.Name = "gridOption";
            gridOption.Size = new System.Drawing.Size(136, 161);
            gridOption.TabIndex = 0;
            gridOption.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewOption });
            // 
            // viewOption
            // 
            viewOption.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            viewOption.Appearance.FocusedRow.Options.UseBackColor = true;
            viewOption.GridControl = gridOption;
            viewOption.Name = "viewOption";
            viewOption.OptionsView.ShowColumnHeaders = false;
            viewOption.OptionsView.ShowDetailButtons = false;
            viewOption.OptionsView.ShowGroupPanel = false;
            viewOption.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            viewOption.OptionsView.ShowIndicator = false;
            viewOption.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gridLine
            // 
            gridLine.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLine.DontSavePosition = false;
            gridLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridLine.Location = new System.Drawing.Point(145, 3);
            gridLine.MainView = viewLine;
            gridLine.Name = "gridLine";
            gridLine.Size = new System.Drawing.Size(247, 161);
            gridLine.TabIndex = 1;
            gridLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewLine });
            // 
            // viewLine
            // 
            viewLine.GridControl = gridLine;
            viewLine.Name = "viewLine";
            viewLine.OptionsView.ShowColumnHeaders = false;
            viewLine.OptionsView.ShowDetailButtons = false;
            viewLine.OptionsView.ShowGroupPanel = false;
            viewLine.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            viewLine.OptionsView.ShowIndicator = false;
            viewLine.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // editMemoDescription
            // 
            editMemoDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            editMemoDescription.DataSourceInformation = null;
            editMemoDescription.Location = new System.Drawing.Point(398, 3);
            editMemoDescription.Name = "editMemoDescription";
            editMemoDescription.Size = new System.Drawing.Size(274, 161);
            editMemoDescription.TabIndex = 2;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            cmdOk.Location = new System.Drawing.Point(7, 354);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 1;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            cmdCancel.Location = new System.Drawing.Point(88, 354);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 2;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // btnValidate
            // 
            btnValidate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnValidate.Location = new System.Drawing.Point(575, 354);
            btnValidate.Name = "btnValidate";
            btnValidate.Size = new System.Drawing.Size(111, 23);
            btnValidate.TabIndex = 3;
            btnValidate.Text = "Validar Expressão";
            btnValidate.Click += btnValidate_Click;
            // 
            // ExpressionEditorForm
            // 
            base.Appearance.Options.UseFont = true;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(693, 388);
            base.Controls.Add(btnValidate);
            base.Controls.Add(cmdCancel);
            base.Controls.Add(cmdOk);
            base.Controls.Add(spliContainer1);
            base.Name = "ExpressionEditorForm";
            Text = "Editor de Expressões";
            ((System.ComponentModel.ISupportInitialize)spliContainer1).EndInit();
            spliContainer1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridOption).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewOption).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridLine).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewLine).EndInit();
            ((System.ComponentModel.ISupportInitialize)editMemoDescription.Properties).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
