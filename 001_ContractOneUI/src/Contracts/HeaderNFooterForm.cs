/*
 * Lets the user edit a contract's header and footer text in two memo boxes, with the OK button
 * also serving as an update button. The constructor fills the memos from the contract before it
 * attaches the change handlers, so loading the stored text does not count as an edit and the form
 * starts in Add mode. The first later edit switches the form to Update mode and relabels the
 * button. Pressing it in Update mode writes both texts back to the contract and returns to Add
 * mode without closing; pressing it in Add mode closes the dialog with OK.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.UI.ExtentionsUI;
using Obberel.UI;
using System;

namespace ContractOne.UI.Contracts
{
    public class HeaderNFooterForm: Form, IFormLanguage
    {
        #region Private variables

        /// <summary>
        /// Contract whose Header and Footer fill the memos at construction and receive the edited
        /// text in Save.
        /// </summary>
        private Contract _contract;
        private EditMemo editMemoHeader;
        private StaticText staticText1;
        private StaticText staticText2;
        private EditMemo editMemoFooter;
        private Button btnOk;
        private Button btnCancel;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        public HeaderNFooterForm(Contract contract)
        {
            InitializeComponent();
            _contract = contract;
            FillMemos();
            // Attached only after FillMemos, so setting the memo text above raises no change event
            // and the form is not pushed into Update mode.
            this.editMemoFooter.EditValueChanged += new System.EventHandler(this.EditMemoFooter_EditValueChanged);
            this.editMemoHeader.EditValueChanged += new System.EventHandler(this.EditMemoHeader_EditValueChanged);
            SetAllText();
            // SetAllText has already localized the buttons, so this mode-specific label replaces
            // the generic OK text.
            UpdateFormMode(btnOk, BoFormMode.Add);
            SetTextButtonTranslation(btnOk, BoFormMode.Add);
        }

        #endregion

        #region Private methods

        private void FillMemos()
        {
            editMemoHeader.Text = _contract.Header;
            editMemoFooter.Text = _contract.Footer;
        }

        private void EditMemoHeader_EditValueChanged(object sender, EventArgs e)
        {
            SetUpdateFormMode();
        }

        private void EditMemoFooter_EditValueChanged(object sender, EventArgs e)
        {
            SetUpdateFormMode();
        }

        /// <summary>
        /// Once Verify.IsFormEdit reports the form as edited, further changes return early, so the
        /// mode switch and relabel happen once per edit cycle.
        /// </summary>
        private void SetUpdateFormMode()
        {
            if(Verify.IsFormEdit(FormMode)) return;

            UpdateFormMode(btnOk, BoFormMode.Update);
            SetTextButtonTranslation(btnOk, BoFormMode.Update);
        }

        /// <summary>
        /// OK works in two steps: in edit mode it commits both memos to the contract and marks it
        /// modified, then resets to Add mode and keeps the form open; otherwise it closes the
        /// dialog with OK.
        /// </summary>
        private void Save()
        {
            if(Verify.IsFormEdit(FormMode))
            {
                _contract.Header = editMemoHeader.Text;
                _contract.Footer = editMemoFooter.Text;
                _contract.SetModifyState();
                UpdateFormMode(btnOk, BoFormMode.Add);
                SetTextButtonTranslation(btnOk, BoFormMode.Add);
            }
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Any exception while closing is shown to the user rather than propagated out of the click
        /// handler.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
            catch(Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch(Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        #endregion

        #region Implements interfaces
        public void SetAllText()
        {
            this.SetText();
            this.btnCancel.SetText();
            this.btnOk.SetText();
            this.staticText2.SetText();
            this.staticText1.SetText();
        }

        /// <summary>
        /// Only Add and Update have labels; any other mode leaves the button text as it was.
        /// </summary>
        private void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
        {
            switch(pBoFormMode)
            {
                case BoFormMode.Add:
                pButton.Text = LanguageExtension.i18n("&OK");
                break;
                case BoFormMode.Update:
                pButton.Text = LanguageExtension.i18n("&Atualizar");
                break;
            }
        }

        #endregion

        #region Code generate automatic form

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing
                    && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            editMemoHeader = new Obberel.UI.EditMemo();
            staticText1 = new Obberel.UI.StaticText();
            staticText2 = new Obberel.UI.StaticText();
            editMemoFooter = new Obberel.UI.EditMemo();
            btnOk = new Obberel.UI.Button();
            btnCancel = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(editMemoHeader.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(editMemoFooter.Properties)).BeginInit();
            SuspendLayout();
            // 
            // editMemoHeader
            // 
            editMemoHeader.DataSourceInformation = null;
            editMemoHeader.Location = new System.Drawing.Point(12, 33);
            editMemoHeader.Name = "editMemoHeader";
            editMemoHeader.Size = new System.Drawing.Size(619, 173);
            editMemoHeader.TabIndex = 0;
            editMemoHeader.UseOptimizedRendering = true;
            // 
            // staticText1
            // 
            staticText1.LinkedTo = null;
            staticText1.Location = new System.Drawing.Point(13, 14);
            staticText1.Name = "staticText1";
            staticText1.Size = new System.Drawing.Size(102, 13);
            staticText1.TabIndex = 1;
            staticText1.Text = "Comentários Iniciais";
            // 
            // staticText2
            // 
            staticText2.LinkedTo = null;
            staticText2.Location = new System.Drawing.Point(13, 231);
            staticText2.Name = "staticText2";
            staticText2.Size = new System.Drawing.Size(135, 13);
            staticText2.TabIndex = 3;
            staticText2.Text = "Comentários Finais";
            // 
            // editMemoFooter
            // 
            editMemoFooter.DataSourceInformation = null;
            editMemoFooter.Location = new System.Drawing.Point(12, 250);
            editMemoFooter.Name = "editMemoFooter";
            editMemoFooter.Size = new System.Drawing.Size(619, 173);
            editMemoFooter.TabIndex = 2;
            editMemoFooter.UseOptimizedRendering = true;
            // 
            // btnOk
            // 
            btnOk.Location = new System.Drawing.Point(16, 469);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 4;
            btnOk.Text = "OK";
            btnOk.Click += new System.EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(97, 469);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Cancelar";
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // HeaderNFooterForm
            // 
            Appearance.Font = new System.Drawing.Font("Tahoma", 7.85f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(643, 504);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(staticText2);
            Controls.Add(editMemoFooter);
            Controls.Add(staticText1);
            Controls.Add(editMemoHeader);
            Name = "HeaderNFooterForm";
            Text = "Observações Iniciais e Finais";
            ((System.ComponentModel.ISupportInitialize)(editMemoHeader.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(editMemoFooter.Properties)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
