namespace ContractOne.UI.Contracts
{
    public partial class ContractForm
    {
        private void InitializeComponentPart6()
        {
            ((System.Windows.Forms.Control)pageUndertaking).Controls.Add((System.Windows.Forms.Control)txtUndertakingBlockName);
            ((System.Windows.Forms.Control)pageUndertaking).Controls.Add((System.Windows.Forms.Control)txtUndertakingBlockId);
            ((System.Windows.Forms.Control)pageUndertaking).Controls.Add((System.Windows.Forms.Control)txtUndertakingName);
            ((System.Windows.Forms.Control)pageUndertaking).Controls.Add((System.Windows.Forms.Control)lblUndertakingBlockId);
            ((System.Windows.Forms.Control)pageUndertaking).Controls.Add((System.Windows.Forms.Control)txtUndertakingId);
            ((System.Windows.Forms.Control)pageUndertaking).Controls.Add((System.Windows.Forms.Control)lblUndertaking);
            ((System.Windows.Forms.Control)pageUndertaking).Name = "pageUndertaking";
            pageUndertaking.PageVisible = false;
            pageUndertaking.Size = new System.Drawing.Size(913, 176);
            ((System.Windows.Forms.Control)pageUndertaking).Text = "Empreendimento";
            // 
            // txtUndertakingBlockName
            // 
            txtUndertakingBlockName.DataSourceInformation = null;
            ((System.Windows.Forms.Control)txtUndertakingBlockName).Location = new System.Drawing.Point(234, 29);
            ((System.Windows.Forms.Control)txtUndertakingBlockName).Name = "txtUndertakingBlockName";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingBlockName).Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)txtUndertakingBlockName).Size = new System.Drawing.Size(273, 17);
            ((System.Windows.Forms.Control)txtUndertakingBlockName).TabIndex = 25;
            // 
            // txtUndertakingBlockId
            // 
            txtUndertakingBlockId.DataSourceInformation = null;
            txtUndertakingBlockId.DataType = Obberel.UI.BoDataType.dt_QUANTITY;
            ((System.Windows.Forms.Control)txtUndertakingBlockId).Location = new System.Drawing.Point(153, 29);
            ((System.Windows.Forms.Control)txtUndertakingBlockId).Name = "txtUndertakingBlockId";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingBlockId).Properties).AllowMouseWheel = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingBlockId).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingBlockId).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingBlockId).Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingBlockId).Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingBlockId).Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingBlockId).Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingBlockId).Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingBlockId).Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingBlockId).Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingBlockId).Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingBlockId).Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingBlockId).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingBlockId).Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingBlockId).Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingBlockId).Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingBlockId).Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.TextEdit)txtUndertakingBlockId).Properties.Mask.EditMask = "f0";
            ((DevExpress.XtraEditors.TextEdit)txtUndertakingBlockId).Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            ((System.Windows.Forms.Control)txtUndertakingBlockId).Size = new System.Drawing.Size(78, 17);
            ((System.Windows.Forms.Control)txtUndertakingBlockId).TabIndex = 24;
            // 
            // txtUndertakingName
            // 
            txtUndertakingName.DataSourceInformation = null;
            ((System.Windows.Forms.Control)txtUndertakingName).Location = new System.Drawing.Point(234, 11);
            ((System.Windows.Forms.Control)txtUndertakingName).Name = "txtUndertakingName";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtUndertakingName).Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)txtUndertakingName).Size = new System.Drawing.Size(273, 17);
            ((System.Windows.Forms.Control)txtUndertakingName).TabIndex = 25;
            // 
            // lblUndertakingBlockId
            // 
            ((System.Windows.Forms.Control)lblUndertakingBlockId).ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblUndertakingBlockId.LinkedTo = (System.Windows.Forms.Control)txtUndertakingBlockId;
            ((System.Windows.Forms.Control)lblUndertakingBlockId).Location = new System.Drawing.Point(14, 29);
            ((System.Windows.Forms.Control)lblUndertakingBlockId).Name = "lblUndertakingBlockId";
            ((System.Windows.Forms.Control)lblUndertakingBlockId).Size = new System.Drawing.Size(139, 17);
            ((System.Windows.Forms.Control)lblUndertakingBlockId).TabIndex = 23;
            ((System.Windows.Forms.Control)lblUndertakingBlockId).Text = "Bloco";
            // 
            // txtUndertakingId
            // 
            txtUndertakingId.DataSourceInformation = null;
            txtUndertakingId.DataType = Obberel.UI.BoDataType.dt_QUANTITY;
            ((System.Windows.Forms.Control)txtUndertakingId).Location = new System.Drawing.Point(153, 11);
            ((System.Windows.Forms.Control)txtUndertakingId).Name = "txtUndertakingId";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingId).Properties).AllowMouseWheel = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingId).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingId).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingId).Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingId).Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingId).Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingId).Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingId).Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingId).Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingId).Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingId).Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingId).Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingId).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingId).Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingId).Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingId).Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtUndertakingId).Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.TextEdit)txtUndertakingId).Properties.Mask.EditMask = "f0";
            ((DevExpress.XtraEditors.TextEdit)txtUndertakingId).Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            ((System.Windows.Forms.Control)txtUndertakingId).Size = new System.Drawing.Size(78, 17);
            ((System.Windows.Forms.Control)txtUndertakingId).TabIndex = 24;
            // 
            // lblUndertaking
            // 
            ((System.Windows.Forms.Control)lblUndertaking).ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            lblUndertaking.LinkedTo = (System.Windows.Forms.Control)txtUndertakingId;
            ((System.Windows.Forms.Control)lblUndertaking).Location = new System.Drawing.Point(14, 11);
            ((System.Windows.Forms.Control)lblUndertaking).Name = "lblUndertaking";
            ((System.Windows.Forms.Control)lblUndertaking).Size = new System.Drawing.Size(139, 17);
            ((System.Windows.Forms.Control)lblUndertaking).TabIndex = 23;
            ((System.Windows.Forms.Control)lblUndertaking).Text = "Empreendimento";
            ((System.Windows.Forms.Control)pageCentroDeCusto).Controls.Add((System.Windows.Forms.Control)txtOcrCodeName5);
            ((System.Windows.Forms.Control)pageCentroDeCusto).Controls.Add((System.Windows.Forms.Control)txtOcrCode5);
            ((System.Windows.Forms.Control)pageCentroDeCusto).Controls.Add((System.Windows.Forms.Control)txtOcrCodeName4);
            ((System.Windows.Forms.Control)pageCentroDeCusto).Controls.Add((System.Windows.Forms.Control)txtOcrCode4);
            ((System.Windows.Forms.Control)pageCentroDeCusto).Controls.Add((System.Windows.Forms.Control)txtOcrCodeName3);
            ((System.Windows.Forms.Control)pageCentroDeCusto).Controls.Add((System.Windows.Forms.Control)txtOcrCode3);
            ((System.Windows.Forms.Control)pageCentroDeCusto).Controls.Add((System.Windows.Forms.Control)txtOcrCodeName2);
            ((System.Windows.Forms.Control)pageCentroDeCusto).Controls.Add((System.Windows.Forms.Control)txtOcrCode2);
            ((System.Windows.Forms.Control)pageCentroDeCusto).Controls.Add((System.Windows.Forms.Control)txtOcrCodeName);
            ((System.Windows.Forms.Control)pageCentroDeCusto).Controls.Add((System.Windows.Forms.Control)txtOcrCode);
            ((System.Windows.Forms.Control)pageCentroDeCusto).Controls.Add((System.Windows.Forms.Control)lblOccrCode);
            ((System.Windows.Forms.Control)pageCentroDeCusto).Controls.Add((System.Windows.Forms.Control)lblOcrCode5);
            ((System.Windows.Forms.Control)pageCentroDeCusto).Controls.Add((System.Windows.Forms.Control)lblOcrCode4);
            ((System.Windows.Forms.Control)pageCentroDeCusto).Controls.Add((System.Windows.Forms.Control)lblOcrCode3);
            ((System.Windows.Forms.Control)pageCentroDeCusto).Controls.Add((System.Windows.Forms.Control)lblOcrCode2);
            ((System.Windows.Forms.Control)pageCentroDeCusto).Controls.Add((System.Windows.Forms.Control)lblOcrCode);
            ((System.Windows.Forms.Control)pageCentroDeCusto).Name = "pageCentroDeCusto";
            pageCentroDeCusto.Size = new System.Drawing.Size(913, 176);
            ((System.Windows.Forms.Control)pageCentroDeCusto).Text = "Centro de Custos";
            // 
            // txtOcrCodeName5
            // 
            ((System.Windows.Forms.Control)txtOcrCodeName5).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtOcrCodeName5.DataSourceInformation = null;
            ((System.Windows.Forms.Control)txtOcrCodeName5).Location = new System.Drawing.Point(204, 92);
            ((System.Windows.Forms.Control)txtOcrCodeName5).Name = "txtOcrCodeName5";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName5).Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)txtOcrCodeName5).Size = new System.Drawing.Size(273, 17);
            ((System.Windows.Forms.Control)txtOcrCodeName5).TabIndex = 85;
            // 
            // txtOcrCode5
            // 
            txtOcrCode5.DataSourceInformation = null;
            ((System.Windows.Forms.Control)txtOcrCode5).Location = new System.Drawing.Point(125, 92);
            ((System.Windows.Forms.Control)txtOcrCode5).Name = "txtOcrCode5";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode5).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode5).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode5).Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode5).Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode5).Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode5).Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode5).Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode5).Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode5).Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode5).Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode5).Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode5).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode5).Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode5).Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode5).Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode5).Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)txtOcrCode5).Size = new System.Drawing.Size(78, 17);
            ((System.Windows.Forms.Control)txtOcrCode5).TabIndex = 84;
            // 
            // txtOcrCodeName4
            // 
            ((System.Windows.Forms.Control)txtOcrCodeName4).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtOcrCodeName4.DataSourceInformation = null;
            ((System.Windows.Forms.Control)txtOcrCodeName4).Location = new System.Drawing.Point(204, 74);
            ((System.Windows.Forms.Control)txtOcrCodeName4).Name = "txtOcrCodeName4";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName4).Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)txtOcrCodeName4).Size = new System.Drawing.Size(273, 17);
            ((System.Windows.Forms.Control)txtOcrCodeName4).TabIndex = 83;
            // 
            // txtOcrCode4
            // 
            txtOcrCode4.DataSourceInformation = null;
            ((System.Windows.Forms.Control)txtOcrCode4).Location = new System.Drawing.Point(125, 74);
            ((System.Windows.Forms.Control)txtOcrCode4).Name = "txtOcrCode4";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode4).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode4).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode4).Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode4).Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode4).Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode4).Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode4).Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode4).Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode4).Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode4).Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode4).Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode4).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode4).Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode4).Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode4).Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode4).Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)txtOcrCode4).Size = new System.Drawing.Size(78, 17);
            ((System.Windows.Forms.Control)txtOcrCode4).TabIndex = 82;
            // 
            // txtOcrCodeName3
            // 
            ((System.Windows.Forms.Control)txtOcrCodeName3).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtOcrCodeName3.DataSourceInformation = null;
            ((System.Windows.Forms.Control)txtOcrCodeName3).Location = new System.Drawing.Point(204, 55);
            ((System.Windows.Forms.Control)txtOcrCodeName3).Name = "txtOcrCodeName3";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName3).Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)txtOcrCodeName3).Size = new System.Drawing.Size(273, 17);
            ((System.Windows.Forms.Control)txtOcrCodeName3).TabIndex = 81;
            // 
            // txtOcrCode3
            // 
            txtOcrCode3.DataSourceInformation = null;
            ((System.Windows.Forms.Control)txtOcrCode3).Location = new System.Drawing.Point(125, 55);
            ((System.Windows.Forms.Control)txtOcrCode3).Name = "txtOcrCode3";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode3).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode3).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode3).Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode3).Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode3).Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode3).Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode3).Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode3).Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode3).Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode3).Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode3).Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode3).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode3).Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode3).Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode3).Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode3).Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)txtOcrCode3).Size = new System.Drawing.Size(78, 17);
            ((System.Windows.Forms.Control)txtOcrCode3).TabIndex = 80;
            // 
            // txtOcrCodeName2
            // 
            ((System.Windows.Forms.Control)txtOcrCodeName2).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtOcrCodeName2.DataSourceInformation = null;
            ((System.Windows.Forms.Control)txtOcrCodeName2).Location = new System.Drawing.Point(204, 37);
            ((System.Windows.Forms.Control)txtOcrCodeName2).Name = "txtOcrCodeName2";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName2).Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)txtOcrCodeName2).Size = new System.Drawing.Size(273, 17);
            ((System.Windows.Forms.Control)txtOcrCodeName2).TabIndex = 79;
            // 
            // txtOcrCode2
            // 
            txtOcrCode2.DataSourceInformation = null;
            ((System.Windows.Forms.Control)txtOcrCode2).Location = new System.Drawing.Point(125, 37);
            ((System.Windows.Forms.Control)txtOcrCode2).Name = "txtOcrCode2";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode2).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode2).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode2).Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode2).Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode2).Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode2).Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode2).Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode2).Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode2).Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode2).Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode2).Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode2).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode2).Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode2).Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode2).Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode2).Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)txtOcrCode2).Size = new System.Drawing.Size(78, 17);
            ((System.Windows.Forms.Control)txtOcrCode2).TabIndex = 78;
            // 
            // txtOcrCodeName
            // 
            ((System.Windows.Forms.Control)txtOcrCodeName).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtOcrCodeName.DataSourceInformation = null;
            ((System.Windows.Forms.Control)txtOcrCodeName).Location = new System.Drawing.Point(204, 19);
            ((System.Windows.Forms.Control)txtOcrCodeName).Name = "txtOcrCodeName";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).AppearanceDisabled.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).AppearanceDisabled.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).AppearanceDisabled.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).AppearanceFocused.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).AppearanceFocused.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).AppearanceFocused.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).AppearanceReadOnly.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).AppearanceReadOnly.Options.UseForeColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).AppearanceReadOnly.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).AutoHeight = false;
            ((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).DisplayFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).EditFormat.FormatString = "f0";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.ButtonEdit)txtOcrCodeName).Properties).EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            ((System.Windows.Forms.Control)txtOcrCodeName).Size = new System.Drawing.Size(273, 17);
            ((System.Windows.Forms.Control)txtOcrCodeName).TabIndex = 77;
            // 
            // txtOcrCode
            // 
            txtOcrCode.DataSourceInformation = null;
            ((System.Windows.Forms.Control)txtOcrCode).Location = new System.Drawing.Point(125, 19);
            ((System.Windows.Forms.Control)txtOcrCode).Name = "txtOcrCode";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode).Properties).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)((DevExpress.XtraEditors.TextEdit)txtOcrCode).Properties).Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        }
    }
}
