/*
 * Edits a draft document query's name and query text in a dialog that has syntax highlighting and
 * a live character counter against 4000. The constructor builds the controls and resolves the
 * column and query services. It then copies the given query into a working object and applies form
 * mode, editor setup, values, read-only state, events and texts in that order. Ok runs Save, which
 * checks the working copy and the service before writing back to the caller's object and closing
 * with OK. Errors raised in handlers are shown, and the form stays open.
 */
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts.Drafts;
using ContractOne.DI.Contracts.Drafts.Interfaces;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.FormHelpers.SyntaxHighlight;
using ContractOne.UI.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Services;
using Obberel.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static Newtonsoft.Json.JsonConvert;
using Button = Obberel.UI.Button;
using GroupBox = Obberel.UI.GroupBox;
using SplitContainer = Obberel.UI.SplitContainer;
using StaticText = Obberel.UI.StaticText;

namespace ContractOne.UI.Contracts.Drafts
{
    public class DraftDocumentQueryForm : Obberel.UI.Form
    {
        /// <summary>
        /// Supplies the help text shown when the info picture is clicked.
        /// </summary>
        private readonly IDraftDocumentQueryColumn _draftDocumentQueryColumn;
        /// <summary>
        /// Checks query text and name; used by both the validate button and Save.
        /// </summary>
        private readonly IDraftDocumentQueryService _draftDocumentQueryService;

        /// <summary>
        /// The caller's object; its values are assigned only at the end of a Save whose checks all
        /// pass.
        /// </summary>
        private DraftDocumentQuery _draftDocumentQuery;
        /// <summary>
        /// Working copy that receives the edited values first, so Validate can run without touching
        /// the caller's object.
        /// </summary>
        private DraftDocumentQuery _draftDocumentQueryTemp;
        private DraftDocumentTypeEnum _draftDocumentType;

        private RichEditControl richEditQuery;
        private Obberel.UI.PictureBox pictureInfo;
        private StaticText lbCaracters;
        private Button btnExecute;
        private Button cmdCancel;
        private Button cmdOk;
        private GroupBox groupBox1;
        private EditText txtDescription;
        private StaticText lbDescription;

        private IContainer components = null;

        public DraftDocumentQueryForm(BoFormMode formMode, DraftDocumentQuery draftDocumentQuery, DraftDocumentTypeEnum draftDocumentType)
        {
            InitializeComponent();

            _draftDocumentQueryColumn = AppContractOneKernel.Resolve<IDraftDocumentQueryColumn>(this);
            _draftDocumentQueryService = AppContractOneKernel.Resolve<IDraftDocumentQueryService>(this);

            _draftDocumentQuery = draftDocumentQuery;
            _draftDocumentType = draftDocumentType;

            // The copy is built from the incoming query, so the original keeps its values if a
            // check in Save throws.
            _draftDocumentQueryTemp = new DraftDocumentQuery(draftDocumentQuery);

            SetFormMode(formMode);
            // The TextChanged handler is attached here, before FillControls sets the text, so a
            // change event raised by that fill refreshes the counter.
            FormatRicheEdit();
            FillControls(draftDocumentQuery);
            // Runs after FillControls, so the values are shown even when the editor ends up
            // disabled.
            SetReadOnly();
            SetEvents();

            SetAllText();
        }
        #region [Events Forms]
        private void SetEvents()
        {
            pictureInfo.MouseEnter += PictureInfo_MouseEnter;
            pictureInfo.MouseLeave += PictureInfo_MouseLeave;
            pictureInfo.Click += PictureInfo_Click;
        }

        /// <summary>
        /// Hover effect: the icon stretches to its box while the pointer is over it and returns to
        /// clipped on leave.
        /// </summary>
        private void PictureInfo_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                pictureInfo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        private void PictureInfo_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                pictureInfo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Clip;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        private void PictureInfo_Click(object sender, EventArgs e)
        {
            try
            {
                // The help text depends on the draft type passed to the constructor; the window
                // opens non-modally through Show.
                string message = _draftDocumentQueryColumn.GetInformation(_draftDocumentType);
               
                InformationForm infoForm = new InformationForm(message);
                infoForm.Show();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        private void RichEditQuery_TextChanged(object sender, EventArgs e)
        {
            try
            {
                FormatLabelCaracters();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        #endregion
        #region [Method Forms]

        private void SetFormMode(BoFormMode formMode)
        {
            // UpdateFormMode is called only when the requested mode differs from the current
            // FormMode.
            if (!FormMode.Equals(formMode))
                UpdateFormMode(cmdOk, formMode);
        }
        private void SetReadOnly()
        {
            if (!FormHelper.IsFormReadOnly(this))
                return;

            // Only the query editor is disabled here; the name field is left as it is.
            richEditQuery.Enabled = false;
        }
        private void FormatRicheEdit()
        {
            richEditQuery.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            richEditQuery.ReplaceService<ISyntaxHighlightService>(new SyntaxHighlightService(richEditQuery.Document));
            richEditQuery.TextChanged += RichEditQuery_TextChanged;
        }

        private void FormatLabelCaracters()
        {
            // Example: 4001 characters gives "4001/4000" in red, while 4000 stays black. The
            // counter only signals the limit; this method does not block typing or saving.
            int lenght = richEditQuery.Text.Length;

            lbCaracters.Text = "{0}/4000".i18n(lenght);
            lbCaracters.ForeColor = lenght > 4000 ? Color.Red : Color.Black;

        }
        private void FillControls(DraftDocumentQuery draftDocumentQuery)
        {
            richEditQuery.Text = draftDocumentQuery.Query;
            txtDescription.Text = draftDocumentQuery.Name;
        }
        /// <summary>
        /// Throws at the first failing check: empty name, then the working copy's Validate, then
        /// the service check. The caller's object is assigned only after all three pass.
        /// </summary>
        private void Save()
        {
            if (string.IsNullOrEmpty(txtDescription.Text))
                throw new Exception("Nome da consulta não informado".i18n());


            _draftDocumentQueryTemp.Query = richEditQuery.Text;
            _draftDocumentQueryTemp.Name = txtDescription.Text;

            _draftDocumentQueryTemp.Validate();

            _draftDocumentQueryService.ValidateQuery(richEditQuery.Text, txtDescription.Text);

            _draftDocumentQuery.Query = richEditQuery.Text;
            _draftDocumentQuery.Name = txtDescription.Text;
        }
        #endregion
        #region [Events Buttons]
        private void btnExecute_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks the current text and name without saving anything or closing the form.
                _draftDocumentQueryService.ValidateQuery(richEditQuery.Text, txtDescription.Text);

                ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // If Save throws, DialogResult is not set, and the form stays open with the error
                // shown.
                Save();

                DialogResult = DialogResult.OK;

                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }

        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;

                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        #endregion
        #region [Texts]

        public void SetAllText()
        {
            cmdOk.SetText();
            cmdCancel.SetText();
            btnExecute.SetText();

            lbDescription.SetText();

            this.SetText();
        }
        #endregion
        #region [Dispose + Forms Generated]
        /// <summary>
        /// Owned components are released only on explicit disposal, before the base form disposes.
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
        /// The buttons' Click events are wired here, while the picture's events are wired in
        /// SetEvents.
        /// </summary>
        private void InitializeComponent()
        {
            richEditQuery = new RichEditControl();
            pictureInfo = new Obberel.UI.PictureBox();
            lbCaracters = new Obberel.UI.StaticText();
            btnExecute = new Obberel.UI.Button();
            cmdCancel = new Obberel.UI.Button();
            cmdOk = new Obberel.UI.Button();
            groupBox1 = new Obberel.UI.GroupBox();
            txtDescription = new Obberel.UI.EditText();
            lbDescription = new Obberel.UI.StaticText();
            ((System.ComponentModel.ISupportInitialize)pictureInfo.Properties).BeginInit();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtDescription.Properties).BeginInit();
            SuspendLayout();
            // 
            // richEditQuery
            // 
            richEditQuery.ActiveViewType = RichEditViewType.Simple;
            richEditQuery.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            richEditQuery.LayoutUnit = DocumentLayoutUnit.Pixel;
            richEditQuery.Location = new Point(8, 60);
            richEditQuery.Margin = new Padding(2);
            richEditQuery.Name = "richEditQuery";
            richEditQuery.Options.HorizontalRuler.Visibility = RichEditRulerVisibility.Hidden;
            richEditQuery.Size = new Size(742, 258);
            richEditQuery.TabIndex = 25;
            // 
            // pictureInfo
            // 
            pictureInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            pictureInfo.Cursor = Cursors.Default;
            pictureInfo.EditValue = Resources.Info_24x24;
            pictureInfo.Location = new Point(611, 338);
            pictureInfo.Name = "pictureInfo";
            pictureInfo.Properties.Appearance.BackColor = Color.Transparent;
            pictureInfo.Properties.Appearance.Options.UseBackColor = true;
            pictureInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pictureInfo.Size = new Size(33, 30);
            pictureInfo.TabIndex = 24;
            // 
            // lbCaracters
            // 
            lbCaracters.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lbCaracters.Font = new Font("Tahoma", 7.85F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lbCaracters.LinkedTo = null;
            lbCaracters.Location = new Point(690, 322);
            lbCaracters.Name = "lbCaracters";
            lbCaracters.Size = new Size(59, 13);
            lbCaracters.TabIndex = 23;
            lbCaracters.Text = "0000/4000";
            lbCaracters.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnExecute
            // 
            btnExecute.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnExecute.Location = new Point(646, 342);
            btnExecute.Name = "btnExecute";
            btnExecute.Size = new Size(102, 23);
            btnExecute.TabIndex = 22;
            btnExecute.Text = "Validar Consulta";
            btnExecute.Click += btnExecute_Click;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdCancel.Location = new Point(89, 342);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(75, 23);
            cmdCancel.TabIndex = 21;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOk.Location = new Point(8, 342);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new Size(75, 23);
            cmdOk.TabIndex = 20;
            cmdOk.Text = "Ok";
            cmdOk.Click += cmdOk_Click;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(txtDescription);
            groupBox1.Controls.Add(lbDescription);
            groupBox1.Location = new Point(8, 1);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(742, 53);
            groupBox1.TabIndex = 26;
            groupBox1.TabStop = false;
            // 
            // txtDescription
            // 
            txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtDescription.DataSourceInformation = null;
            txtDescription.Location = new Point(69, 21);
            txtDescription.Name = "txtDescription";
            txtDescription.Properties.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtDescription.Properties.Appearance.Options.UseFont = true;
            txtDescription.Properties.Appearance.Options.UseTextOptions = true;
            txtDescription.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtDescription.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)((byte)217)), ((int)((byte)229)), ((int)((byte)242)));
            txtDescription.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtDescription.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtDescription.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)((byte)255)), ((int)((byte)243)), ((int)((byte)156)));
            txtDescription.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtDescription.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtDescription.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)((byte)217)), ((int)((byte)229)), ((int)((byte)242)));
            txtDescription.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtDescription.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtDescription.Properties.AutoHeight = false;
            txtDescription.Properties.DisplayFormat.FormatString = "f0";
            txtDescription.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtDescription.Properties.EditFormat.FormatString = "f0";
            txtDescription.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtDescription.Size = new Size(667, 17);
            txtDescription.TabIndex = 1;
            // 
            // lbDescription
            // 
            lbDescription.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lbDescription.LinkedTo = txtDescription;
            lbDescription.Location = new Point(7, 21);
            lbDescription.Name = "lbDescription";
            lbDescription.Size = new Size(62, 17);
            lbDescription.TabIndex = 8;
            lbDescription.Text = "Nome";
            // 
            // DraftDocumentQueryForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(757, 376);
            Controls.Add(groupBox1);
            Controls.Add(richEditQuery);
            Controls.Add(pictureInfo);
            Controls.Add(lbCaracters);
            Controls.Add(btnExecute);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            IconOptions.ShowIcon = false;
            Name = "DraftDocumentQueryForm";
            Text = "Administração de Consulta";
            ((System.ComponentModel.ISupportInitialize)pictureInfo.Properties).EndInit();
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtDescription.Properties).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
