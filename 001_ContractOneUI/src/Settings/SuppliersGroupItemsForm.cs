using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.UI.ExtentionsUI;
using Obberel.DI.B1.UserPermissions;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Settings
{
    public class SuppliersGroupItemsForm : Form
    {
        private Button cmdOK;
        private Button cmdCancel;
        private DataGrid grdList;
        private DevExpress.XtraGrid.Views.Grid.GridView viewList;
        private IContainer components = null;

        private GridViewEditable<SuppliersGroupItems> _gridEdit;

        public SuppliersGroupItemsForm()
        {
            Permission.HasPermission(Security.SettingGeneral, PermissionType.ReadOnly, true);
            InitializeComponent();
            FormatGrid();
            FillGrid();
        }

        private void FillGrid()
        {
            _gridEdit.Lines = DBContractOne.GetAll<SuppliersGroupItems>();
            _gridEdit.FillAll();
        }

        private void FormatGrid()
        {
            _gridEdit = new GridViewEditable<SuppliersGroupItems>(viewList, new List<SuppliersGroupItems>());
            viewList.SetEditable(new List<string>
                                 {
                                 SuppliersGroupItems.FieldsName.ItmsGrpCod,
                                 SuppliersGroupItems.FieldsName.ItmsGrpNam,
                                 SuppliersGroupItems.FieldsName.QuantitySuppl
                                 },
                                 true);
            _gridEdit.OnRemoveList += (s, e) => e.Cancel = false;
            _gridEdit.OnChangeList += (s, e) => SetUpdateMode();
            viewList.CellValueChanged += (s, e) => SetUpdateMode();
            UpdateFormMode(cmdOK, BoFormMode.Find);
            SetTextButtonTranslation(cmdOK, BoFormMode.Find);
        }

        private void SetUpdateMode()
        {
            UpdateFormMode(cmdOK, BoFormMode.Update);
            SetTextButtonTranslation(cmdOK, BoFormMode.Update);
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (FormMode == BoFormMode.Find)
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                    return;
                }

                Permission.HasPermission(Security.SettingGeneral, PermissionType.Full, true);
                _gridEdit.Lines.ForEach(c => { if (c.StateRecord != Obberel.DI.eState.retrieved) c.UserName = Program.GetUserName(); });
                DBContractOne.SaveLines(_gridEdit.Lines);
                ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
                UpdateFormMode(cmdOK, BoFormMode.Find);
                SetTextButtonTranslation(cmdOK, BoFormMode.Find);
                FillGrid();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        public void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.Find:
                    pButton.Text = i18n("&OK");
                    break;
                case BoFormMode.Update:
                    pButton.Text = i18n("&Atualizar");
                    break;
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
            this.cmdOK = new Obberel.UI.Button();
            this.cmdCancel = new Obberel.UI.Button();
            this.grdList = new Obberel.UI.DataGrid();
            this.viewList = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewList)).BeginInit();
            this.SuspendLayout();
            // 
            // grdList
            // 
            this.grdList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdList.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdList.Location = new System.Drawing.Point(6, 6);
            this.grdList.MainView = this.viewList;
            this.grdList.Name = "grdList";
            this.grdList.Size = new System.Drawing.Size(609, 337);
            this.grdList.TabIndex = 0;
            this.grdList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewList});
            // 
            // viewList
            // 
            this.viewList.GridControl = this.grdList;
            this.viewList.Name = "viewList";
            this.viewList.OptionsCustomization.AllowGroup = false;
            this.viewList.OptionsView.ColumnAutoWidth = false;
            this.viewList.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.Location = new System.Drawing.Point(6, 349);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "&OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(87, 349);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // SuppliersGroupItemsForm
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 384);
            this.Controls.Add(this.grdList);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.KeyPreview = true;
            this.Name = "SuppliersGroupItemsForm";
            this.Text = i18n("Parceiro por Grupo de Itens");
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
