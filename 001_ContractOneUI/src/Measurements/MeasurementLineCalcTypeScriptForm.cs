/*
 * Shows one measurement line's calculation type script in a dialog: code, name, total, base value
 * and two query texts. The constructor builds the controls, asks the line to load its script, and
 * stops with a localized exception if none comes back. It then localizes the captions, sets up
 * syntax highlighting, maps field names to edit boxes, fills them and disables editing. The OK
 * button just closes the dialog with an OK result.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Measurements;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers.SyntaxHighlight;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraTab;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Services;
using Button = Obberel.UI.Button;
using GroupBox = Obberel.UI.GroupBox;
using TabControl = Obberel.UI.TabControl;

namespace ContractOne.UI.Measurements
{
    public class MeasurementLineCalcTypeScriptForm : Obberel.UI.Form, IFormLanguage
    {
        private MeasurementLineCalcTypeScript _calcTypeScript;
        /// <summary>
        /// Keys are MeasurementLineCalcTypeScript field names, values are the boxes that show them;
        /// Dictionary.Add throws on a repeated key, so SetBinds must run only once.
        /// </summary>
        private readonly Dictionary<string, Control> _binds = new Dictionary<string, Control>();
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox3;
        private EditText txtDocTotal;
        private EditText txtCalculationTypeId;
        private StaticText lbCalculationTypeId;
        private StaticText lbDocTotal;
        private Button cmdOk;
        private StaticText lbDescription;
        private EditText txtCalcTypeDescription;
        private TabControl tabControl1;
        private XtraTabPage tabPageQuery;
        private RichEditControl richEditQuery;
        private XtraTabPage tabPageQueryFinal;
        private RichEditControl richEditQueryFinal;
        private EditText txtBaseValue;
        private StaticText lbBaseValue;

        public MeasurementLineCalcTypeScriptForm(MeasurementLine measurementLine)
        {
            InitializeComponent();
            // The script property is read only after this load call; if it is still null the
            // constructor throws before anything is filled.
            measurementLine.FillCalculationTypeScript();
            _calcTypeScript = measurementLine.CalculationTypeScript;
            if (_calcTypeScript == null)
                throw new Exception("Tipo de cálculo não encontrado.".i18n());

            SetAllText();
            // Highlighting is installed on each editor's Document before FillControls sets the
            // query text.
            FormatRicheEdit();
            // SetBinds must come before FillControls, which reads _binds to find the target boxes.
            SetBinds();
            FillControls();
            SetReadOnly();
        }

        private void FormatRicheEdit()
        {
            richEditQuery.ActiveViewType = RichEditViewType.Draft;
            richEditQuery.ReplaceService<ISyntaxHighlightService>(new SyntaxHighlightService(richEditQuery.Document));
            richEditQueryFinal.ActiveViewType = RichEditViewType.Draft;
            richEditQueryFinal.ReplaceService<ISyntaxHighlightService>(new SyntaxHighlightService(richEditQueryFinal.Document));
        }

        private void SetBinds()
        {
            _binds.Add(MeasurementLineCalcTypeScript.FieldsName.CalculationTypeId, txtCalculationTypeId);
            _binds.Add(MeasurementLineCalcTypeScript.FieldsName.Description, txtCalcTypeDescription);
            _binds.Add(MeasurementLineCalcTypeScript.FieldsName.DocTotal, txtDocTotal);
            _binds.Add(MeasurementLineCalcTypeScript.FieldsName.BaseValue, txtBaseValue);
        }

        private void FillControls()
        {
            _binds.FillControls(_calcTypeScript);
            // The two query texts are not in _binds and are assigned directly.
            richEditQuery.Text = _calcTypeScript.Query;
            richEditQueryFinal.Text = _calcTypeScript.QueryFinal;
        }

        private void SetReadOnly()
        {
            // The code, total and base value boxes are already disabled in InitializeComponent, so
            // after this no field can be edited.
            richEditQuery.Enabled = richEditQueryFinal.Enabled =
                txtCalcTypeDescription.Enabled = false;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception while closing is shown to the user instead of being thrown.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Public through IFormLanguage; it covers the form caption, labels, tab pages, button and
        /// group box, but not the edit boxes.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            lbBaseValue.SetText();
            tabPageQueryFinal.SetText();
            tabPageQuery.SetText();
            cmdOk.SetText();
            lbDescription.SetText();
            lbDocTotal.SetText();
            lbCalculationTypeId.SetText();
            groupBox3.SetText();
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
        /// Each BeginInit or SuspendLayout here is paired with an EndInit or ResumeLayout at the
        /// end, so layout runs once after all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox3 = new GroupBox();
            this.txtCalcTypeDescription = new EditText();
            this.txtDocTotal = new EditText();
            this.txtCalculationTypeId = new EditText();
            this.lbCalculationTypeId = new StaticText();
            this.lbDocTotal = new StaticText();
            this.lbDescription = new StaticText();
            this.cmdOk = new Button();
            this.tabControl1 = new TabControl();
            this.tabPageQuery = new XtraTabPage();
            this.richEditQuery = new RichEditControl();
            this.tabPageQueryFinal = new XtraTabPage();
            this.richEditQueryFinal = new RichEditControl();
            this.txtBaseValue = new EditText();
            this.lbBaseValue = new StaticText();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCalcTypeDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCalculationTypeId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageQuery.SuspendLayout();
            this.tabPageQueryFinal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseValue.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox3.Controls.Add(this.txtBaseValue);
            this.groupBox3.Controls.Add(this.lbBaseValue);
            this.groupBox3.Controls.Add(this.txtCalcTypeDescription);
            this.groupBox3.Controls.Add(this.txtDocTotal);
            this.groupBox3.Controls.Add(this.txtCalculationTypeId);
            this.groupBox3.Controls.Add(this.lbCalculationTypeId);
            this.groupBox3.Controls.Add(this.lbDocTotal);
            this.groupBox3.Controls.Add(this.lbDescription);
            this.groupBox3.Location = new Point(7, -1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(690, 71);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Tipo de Cálculo";
            // 
            // txtCalcTypeDescription
            // 
            this.txtCalcTypeDescription.DataSourceInformation = null;
            this.txtCalcTypeDescription.Location = new Point(74, 38);
            this.txtCalcTypeDescription.Name = "txtCalcTypeDescription";
            this.txtCalcTypeDescription.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            this.txtCalcTypeDescription.Properties.Appearance.Options.UseFont = true;
            this.txtCalcTypeDescription.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCalcTypeDescription.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            this.txtCalcTypeDescription.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            this.txtCalcTypeDescription.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCalcTypeDescription.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCalcTypeDescription.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            this.txtCalcTypeDescription.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCalcTypeDescription.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCalcTypeDescription.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            this.txtCalcTypeDescription.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCalcTypeDescription.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCalcTypeDescription.Properties.AutoHeight = false;
            this.txtCalcTypeDescription.Properties.DisplayFormat.FormatString = "f0";
            this.txtCalcTypeDescription.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.txtCalcTypeDescription.Properties.EditFormat.FormatString = "f0";
            this.txtCalcTypeDescription.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.txtCalcTypeDescription.Size = new Size(225, 17);
            this.txtCalcTypeDescription.TabIndex = 9;
            // 
            // txtDocTotal
            // 
            this.txtDocTotal.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtDocTotal.DataSourceInformation = null;
            this.txtDocTotal.DataType = BoDataType.dt_SUM;
            this.txtDocTotal.Enabled = false;
            this.txtDocTotal.Location = new Point(585, 38);
            this.txtDocTotal.Name = "txtDocTotal";
            this.txtDocTotal.Properties.AllowMouseWheel = false;
            this.txtDocTotal.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            this.txtDocTotal.Properties.Appearance.Options.UseFont = true;
            this.txtDocTotal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDocTotal.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.txtDocTotal.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            this.txtDocTotal.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDocTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDocTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtDocTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Far;
            this.txtDocTotal.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            this.txtDocTotal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDocTotal.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDocTotal.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtDocTotal.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Far;
            this.txtDocTotal.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            this.txtDocTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDocTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDocTotal.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtDocTotal.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Far;
            this.txtDocTotal.Properties.AutoHeight = false;
            this.txtDocTotal.Properties.DisplayFormat.FormatString = "n2";
            this.txtDocTotal.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.txtDocTotal.Properties.EditFormat.FormatString = "n2";
            this.txtDocTotal.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.txtDocTotal.Properties.Mask.EditMask = "n2";
            this.txtDocTotal.Properties.Mask.MaskType = MaskType.Numeric;
            this.txtDocTotal.Size = new Size(100, 17);
            this.txtDocTotal.TabIndex = 8;
            // 
            // txtCalculationTypeId
            // 
            this.txtCalculationTypeId.DataSourceInformation = null;
            this.txtCalculationTypeId.Enabled = false;
            this.txtCalculationTypeId.Location = new Point(74, 20);
            this.txtCalculationTypeId.Name = "txtCalculationTypeId";
            this.txtCalculationTypeId.Properties.AllowMouseWheel = false;
            this.txtCalculationTypeId.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            this.txtCalculationTypeId.Properties.Appearance.Options.UseFont = true;
            this.txtCalculationTypeId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCalculationTypeId.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            this.txtCalculationTypeId.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            this.txtCalculationTypeId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtCalculationTypeId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtCalculationTypeId.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            this.txtCalculationTypeId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtCalculationTypeId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtCalculationTypeId.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            this.txtCalculationTypeId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtCalculationTypeId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtCalculationTypeId.Properties.AutoHeight = false;
            this.txtCalculationTypeId.Properties.DisplayFormat.FormatString = "f0";
            this.txtCalculationTypeId.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.txtCalculationTypeId.Properties.EditFormat.FormatString = "f0";
            this.txtCalculationTypeId.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.txtCalculationTypeId.Size = new Size(225, 17);
            this.txtCalculationTypeId.TabIndex = 6;
            // 
            // lbCalculationTypeId
            // 
            this.lbCalculationTypeId.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbCalculationTypeId.ForeColor = Color.DimGray;
            this.lbCalculationTypeId.LinkedTo = this.txtCalculationTypeId;
            this.lbCalculationTypeId.Location = new Point(6, 20);
            this.lbCalculationTypeId.Name = "lbCalculationTypeId";
            this.lbCalculationTypeId.Size = new Size(68, 17);
            this.lbCalculationTypeId.TabIndex = 3;
            this.lbCalculationTypeId.Text = "Código";
            // 
            // lbDocTotal
            // 
            this.lbDocTotal.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lbDocTotal.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbDocTotal.ForeColor = Color.DimGray;
            this.lbDocTotal.LinkedTo = this.txtDocTotal;
            this.lbDocTotal.Location = new Point(492, 38);
            this.lbDocTotal.Name = "lbDocTotal";
            this.lbDocTotal.Size = new Size(93, 17);
            this.lbDocTotal.TabIndex = 4;
            this.lbDocTotal.Text = "Total";
            // 
            // lbDescription
            // 
            this.lbDescription.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbDescription.ForeColor = Color.DimGray;
            this.lbDescription.LinkedTo = this.txtCalcTypeDescription;
            this.lbDescription.Location = new Point(6, 38);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new Size(68, 17);
            this.lbDescription.TabIndex = 5;
            this.lbDescription.Text = "Nome";
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdOk.Location = new Point(7, 445);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new Size(75, 23);
            this.cmdOk.TabIndex = 9;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControl1.Location = new Point(7, 74);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageQuery;
            this.tabControl1.Size = new Size(690, 356);
            this.tabControl1.TabIndex = 10;
            this.tabControl1.TabPages.AddRange(new XtraTabPage[] {
            this.tabPageQuery,
            this.tabPageQueryFinal});
            // 
            // tabPageQuery
            // 
            this.tabPageQuery.Controls.Add(this.richEditQuery);
            this.tabPageQuery.Name = "tabPageQuery";
            this.tabPageQuery.Size = new Size(683, 329);
            this.tabPageQuery.Text = "Consulta";
            // 
            // richEditQuery
            // 
            this.richEditQuery.ActiveViewType = RichEditViewType.Draft;
            this.richEditQuery.Dock = DockStyle.Fill;
            this.richEditQuery.Location = new Point(0, 0);
            this.richEditQuery.Margin = new Padding(2);
            this.richEditQuery.Name = "richEditQuery";
            this.richEditQuery.Options.HorizontalRuler.Visibility = RichEditRulerVisibility.Hidden;
            this.richEditQuery.Size = new Size(683, 329);
            this.richEditQuery.TabIndex = 17;
            // 
            // tabPageQueryFinal
            // 
            this.tabPageQueryFinal.Controls.Add(this.richEditQueryFinal);
            this.tabPageQueryFinal.Name = "tabPageQueryFinal";
            this.tabPageQueryFinal.Size = new Size(683, 329);
            this.tabPageQueryFinal.Text = "Consulta Final";
            // 
            // richEditQueryFinal
            // 
            this.richEditQueryFinal.ActiveViewType = RichEditViewType.Draft;
            this.richEditQueryFinal.Dock = DockStyle.Fill;
            this.richEditQueryFinal.Location = new Point(0, 0);
            this.richEditQueryFinal.Margin = new Padding(2);
            this.richEditQueryFinal.Name = "richEditQueryFinal";
            this.richEditQueryFinal.Options.HorizontalRuler.Visibility = RichEditRulerVisibility.Hidden;
            this.richEditQueryFinal.Size = new Size(683, 329);
            this.richEditQueryFinal.TabIndex = 18;
            // 
            // txtBaseValue
            // 
            this.txtBaseValue.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtBaseValue.DataSourceInformation = null;
            this.txtBaseValue.DataType = BoDataType.dt_SUM;
            this.txtBaseValue.Enabled = false;
            this.txtBaseValue.Location = new Point(585, 20);
            this.txtBaseValue.Name = "editText1";
            this.txtBaseValue.Properties.AllowMouseWheel = false;
            this.txtBaseValue.Properties.Appearance.Font = new Font("Tahoma", 7.25F);
            this.txtBaseValue.Properties.Appearance.Options.UseFont = true;
            this.txtBaseValue.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBaseValue.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.txtBaseValue.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
            this.txtBaseValue.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBaseValue.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBaseValue.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBaseValue.Properties.AppearanceDisabled.TextOptions.HAlignment = HorzAlignment.Far;
            this.txtBaseValue.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
            this.txtBaseValue.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBaseValue.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBaseValue.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBaseValue.Properties.AppearanceFocused.TextOptions.HAlignment = HorzAlignment.Far;
            this.txtBaseValue.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
            this.txtBaseValue.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBaseValue.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBaseValue.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBaseValue.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Far;
            this.txtBaseValue.Properties.AutoHeight = false;
            this.txtBaseValue.Properties.DisplayFormat.FormatString = "n2";
            this.txtBaseValue.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.txtBaseValue.Properties.EditFormat.FormatString = "n2";
            this.txtBaseValue.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.txtBaseValue.Properties.Mask.EditMask = "n2";
            this.txtBaseValue.Properties.Mask.MaskType = MaskType.Numeric;
            this.txtBaseValue.Size = new Size(100, 17);
            this.txtBaseValue.TabIndex = 11;
            // 
            // lbBaseValue
            // 
            this.lbBaseValue.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lbBaseValue.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbBaseValue.ForeColor = Color.DimGray;
            this.lbBaseValue.LinkedTo = this.txtBaseValue;
            this.lbBaseValue.Location = new Point(492, 20);
            this.lbBaseValue.Name = "lbBaseValue";
            this.lbBaseValue.Size = new Size(93, 17);
            this.lbBaseValue.TabIndex = 10;
            this.lbBaseValue.Text = "Valor Base";
            // 
            // MeasurementLineCalcTypeScriptForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(704, 477);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.groupBox3);
            this.Name = "MeasurementLineCalcTypeScriptForm";
            this.Text = "Tipo de Cálculo";
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCalcTypeDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCalculationTypeId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageQuery.ResumeLayout(false);
            this.tabPageQueryFinal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseValue.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
