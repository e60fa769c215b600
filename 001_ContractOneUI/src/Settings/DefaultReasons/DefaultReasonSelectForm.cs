/*
 * A modal dialog that lets the user pick one default reason for a given place and keeps its id in
 * DefaultReasonId. The constructor builds the controls, resolves the reason service, then links
 * the id and description boxes to a list query filtered to that place. OK reads the id, rejects
 * zero, and closes with DialogResult.OK; any error is shown and the form stays open.
 */
namespace ContractOne.UI.Settings.DefaultReasons
{
    using ContractOne.Common.Localizations;
    using ContractOne.DependencyInjection;
    using ContractOne.DI.Settings.DefaultReasons;
    using Obberel.Framework;
    using Obberel.UI;
    using System;
    using System.Collections.Generic;
    using Obberel.UI.Helpers;

    public class DefaultReasonSelectForm : Form
    {
        private readonly IDefaultReasonService _defaultReasonService;
        private EditText txtDefaultReasonId;
        private EditTextButton txtDefaultReasonDesc;
        private GroupBox groupBoxDefaultReason;
        private Button cmdOk;
        private System.ComponentModel.IContainer components = null;
        public DefaultReasonSelectForm(DefaultReasonPlaceEnum defaultReasonPlace)
        {
            InitializeComponent();
            // The service must exist and the controls must be built before FormatDefaultReason
            // runs, because it uses both.
            _defaultReasonService = AppContractOneKernel.Resolve<IDefaultReasonService>(this);
            FormatDefaultReason(defaultReasonPlace);
        }

        public Int32 DefaultReasonId { get; set; }

        private void FormatDefaultReason(DefaultReasonPlaceEnum defaultReasonPlace)
        {
            // The list is filtered to the single place given to the constructor.
            var listQuery = _defaultReasonService.GetDefaultReasonsQuery(new List<DefaultReasonPlaceEnum> { defaultReasonPlace });

            var helper = new ChooseFromListHelper(this.txtDefaultReasonId, this.txtDefaultReasonDesc, listQuery, DefaultReason.FieldsName.Id,
                        DefaultReason.FieldsName.Reason, "Motivos Padrões");

            helper.VisbleColumns.Add(DefaultReason.FieldsName.Id);
            helper.VisbleColumns.Add(DefaultReason.FieldsName.Reason);
        }

        private void ValidDefaultReason()
        {
            // Zero stands for no selection, including empty or null text.
            if (this.DefaultReasonId == 0)
                throw new Exception("Motivo padrão não informado.".i18n());
        }
        private void Save()
        {
            // Text "15" gives 15; null text falls back to 0, which the validation then rejects.
            DefaultReasonId = this.txtDefaultReasonId.Text?.To<Int32>() ?? 0;
            ValidDefaultReason();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
                // Reached only if Save did not throw, so a failed check leaves the dialog open
                // with no result set.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.txtDefaultReasonId = new Obberel.UI.EditText();
            this.txtDefaultReasonDesc = new Obberel.UI.EditTextButton();
            this.groupBoxDefaultReason = new Obberel.UI.GroupBox();
            this.cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultReasonId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultReasonDesc.Properties)).BeginInit();
            this.groupBoxDefaultReason.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtDefaultReasonId
            // 
            this.txtDefaultReasonId.DataSourceInformation = null;
            this.txtDefaultReasonId.DataType = Obberel.UI.BoDataType.btfNum;
            this.txtDefaultReasonId.Location = new System.Drawing.Point(13, 32);
            this.txtDefaultReasonId.Name = "txtDefaultReasonId";
            this.txtDefaultReasonId.Properties.AllowMouseWheel = false;
            this.txtDefaultReasonId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDefaultReasonId.Properties.Appearance.Options.UseFont = true;
            this.txtDefaultReasonId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDefaultReasonId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDefaultReasonId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDefaultReasonId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDefaultReasonId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDefaultReasonId.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtDefaultReasonId.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDefaultReasonId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtDefaultReasonId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDefaultReasonId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDefaultReasonId.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtDefaultReasonId.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDefaultReasonId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDefaultReasonId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDefaultReasonId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDefaultReasonId.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtDefaultReasonId.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDefaultReasonId.Properties.AutoHeight = false;
            this.txtDefaultReasonId.Properties.DisplayFormat.FormatString = "f0";
            this.txtDefaultReasonId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDefaultReasonId.Properties.EditFormat.FormatString = "f0";
            this.txtDefaultReasonId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDefaultReasonId.Properties.Mask.EditMask = "f0";
            this.txtDefaultReasonId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtDefaultReasonId.Size = new System.Drawing.Size(97, 17);
            this.txtDefaultReasonId.TabIndex = 69;
            // 
            // txtDefaultReasonDesc
            // 
            this.txtDefaultReasonDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDefaultReasonDesc.DataSourceInformation = null;
            this.txtDefaultReasonDesc.Location = new System.Drawing.Point(113, 32);
            this.txtDefaultReasonDesc.Name = "txtDefaultReasonDesc";
            this.txtDefaultReasonDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtDefaultReasonDesc.Properties.Appearance.Options.UseFont = true;
            this.txtDefaultReasonDesc.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDefaultReasonDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDefaultReasonDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDefaultReasonDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtDefaultReasonDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtDefaultReasonDesc.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtDefaultReasonDesc.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDefaultReasonDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtDefaultReasonDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtDefaultReasonDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtDefaultReasonDesc.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtDefaultReasonDesc.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDefaultReasonDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtDefaultReasonDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtDefaultReasonDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtDefaultReasonDesc.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtDefaultReasonDesc.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDefaultReasonDesc.Properties.AutoHeight = false;
            this.txtDefaultReasonDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtDefaultReasonDesc.Properties.DisplayFormat.FormatString = "f0";
            this.txtDefaultReasonDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDefaultReasonDesc.Properties.EditFormat.FormatString = "f0";
            this.txtDefaultReasonDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDefaultReasonDesc.Size = new System.Drawing.Size(355, 17);
            this.txtDefaultReasonDesc.TabIndex = 70;
            // 
            // groupBoxDefaultReason
            // 
            this.groupBoxDefaultReason.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDefaultReason.Controls.Add(this.txtDefaultReasonDesc);
            this.groupBoxDefaultReason.Controls.Add(this.txtDefaultReasonId);
            this.groupBoxDefaultReason.Location = new System.Drawing.Point(3, 2);
            this.groupBoxDefaultReason.Name = "groupBoxDefaultReason";
            this.groupBoxDefaultReason.Size = new System.Drawing.Size(483, 72);
            this.groupBoxDefaultReason.TabIndex = 71;
            this.groupBoxDefaultReason.TabStop = false;
            this.groupBoxDefaultReason.Text = "Informe um motivo padrão";
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(9, 92);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 72;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // DefaultReasonSelectForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 125);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.groupBoxDefaultReason);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.Name = "DefaultReasonSelectForm";
            this.Text = "Motivo Padrão";
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultReasonId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultReasonDesc.Properties)).EndInit();
            this.groupBoxDefaultReason.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
