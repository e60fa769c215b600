using ContractOne.DI.Factory;
using ContractOne.DI.Holiday;
using ContractOne.UI.ExtentionsUI;
using Obberel.DI.B1.UserPermissions;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using static ContractOne.Common.Localizations.LanguageExtension;
using HolidayHeader = ContractOne.DI.Holiday.Holiday;

namespace ContractOne.UI.Settings.Holiday
{
    /// <summary>
    /// Holiday register: the holiday sets (one per year and place) and, below, the dates of the
    /// focused set. Lines are saved with their set.
    /// </summary>
    public class HolidayListForm : Form
    {
        private Button cmdOK;
        private Button cmdCancel;
        private SpliContainer splitHoliday;
        private DataGrid grdHoliday;
        private DevExpress.XtraGrid.Views.Grid.GridView viewHoliday;
        private DataGrid grdLine;
        private DevExpress.XtraGrid.Views.Grid.GridView viewLine;
        private IContainer components = null;

        private GridViewEditable<HolidayHeader> _gridHoliday;
        private GridViewEditable<HolidayLine> _gridLine;

        public HolidayListForm()
        {
            Permission.HasPermission(Security.Holiday, PermissionType.ReadOnly, true);
            InitializeComponent();
            FormatGrid();
            FillGrid();
        }

        private void FillGrid()
        {
            var holidays = DBContractOne.CreateObject<HolidayHeader>().GetAll();
            holidays.ForEach(c => c.FillLines());
            _gridHoliday.Lines = holidays;
            _gridHoliday.FillAll();
            FillLines();
        }

        private void FillLines()
        {
            var holiday = viewHoliday.GetSelected<HolidayHeader>();
            _gridLine.Lines = holiday?.HolidayLineCollection ?? new List<HolidayLine>();
            _gridLine.ReadOnly = holiday == null;
            _gridLine.FillAll();
        }

        private void FormatGrid()
        {
            var db = new DBContractOne();
            _gridHoliday = new GridViewEditable<HolidayHeader>(viewHoliday, new List<HolidayHeader>(),
                db.CreateFormatGridParam<Obberel.DI.B1.Countries.Country>(HolidayHeader.FieldsName.Country, Obberel.DI.B1.Countries.Country.FieldsName.Code, Obberel.DI.B1.Countries.Country.FieldsName.Name),
                db.CreateFormatGridParam<Obberel.DI.B1.States.State>(HolidayHeader.FieldsName.State, Obberel.DI.B1.States.State.FieldsName.Code, Obberel.DI.B1.States.State.FieldsName.Name),
                db.CreateFormatGridParam<Obberel.DI.B1.Counties.County>(HolidayHeader.FieldsName.County, Obberel.DI.B1.Counties.County.FieldsName.AbsId, Obberel.DI.B1.Counties.County.FieldsName.Name));
            viewHoliday.SetEditable(new List<string>
                                    {
                                        HolidayHeader.FieldsName.Description,
                                        HolidayHeader.FieldsName.Year,
                                        HolidayHeader.FieldsName.Country,
                                        HolidayHeader.FieldsName.State,
                                        HolidayHeader.FieldsName.County
                                    },
                                    Permission.HasPermission(Security.HolidayEdit, PermissionType.Full, false));
            _gridHoliday.OnAddList += (s, e) =>
            {
                if (e.item is HolidayHeader holiday && holiday.HolidayLineCollection == null)
                    holiday.HolidayLineCollection = new List<HolidayLine>();
            };
            _gridHoliday.OnRemoveList += (s, e) => e.Cancel = !Permission.HasPermission(Security.HolidayDelete, PermissionType.Full, false);
            _gridHoliday.OnChangeList += (s, e) => SetUpdateMode();
            viewHoliday.CellValueChanged += (s, e) => SetUpdateMode();
            viewHoliday.FocusedRowChanged += (s, e) => FillLines();

            _gridLine = new GridViewEditable<HolidayLine>(viewLine, new List<HolidayLine>());
            viewLine.SetEditable(new List<string>
                                 {
                                     HolidayLine.FieldsName.StrDate,
                                     HolidayLine.FieldsName.EndDate,
                                     HolidayLine.FieldsName.Description
                                 },
                                 true);
            _gridLine.OnChangeList += (s, e) => LineChanged();
            viewLine.CellValueChanged += (s, e) => LineChanged();

            UpdateFormMode(cmdOK, BoFormMode.Find);
            SetTextButtonTranslation(cmdOK, BoFormMode.Find);
        }

        /// <summary>
        /// A set whose dates changed is saved again, so that its lines are written with it.
        /// </summary>
        private void LineChanged()
        {
            var holiday = viewHoliday.GetSelected<HolidayHeader>();
            if (holiday != null && holiday.StateRecord == Obberel.DI.eState.retrieved)
                holiday.StateRecord = Obberel.DI.eState.update;
            SetUpdateMode();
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

                var adding = _gridHoliday.Lines.Any(c => c.StateRecord == Obberel.DI.eState.New);
                if (adding) Permission.HasPermission(Security.HolidayAdd, PermissionType.Full, true);
                DBContractOne.SaveLines(_gridHoliday.Lines);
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
            this.splitHoliday = new Obberel.UI.SpliContainer();
            this.grdHoliday = new Obberel.UI.DataGrid();
            this.viewHoliday = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grdLine = new Obberel.UI.DataGrid();
            this.viewLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.splitHoliday)).BeginInit();
            this.splitHoliday.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdHoliday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewHoliday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewLine)).BeginInit();
            this.SuspendLayout();
            // 
            // splitHoliday
            // 
            this.splitHoliday.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitHoliday.Horizontal = false;
            this.splitHoliday.Location = new System.Drawing.Point(6, 6);
            this.splitHoliday.Name = "splitHoliday";
            this.splitHoliday.Panel1.Controls.Add(this.grdHoliday);
            this.splitHoliday.Panel2.Controls.Add(this.grdLine);
            this.splitHoliday.Size = new System.Drawing.Size(609, 337);
            this.splitHoliday.SplitterPosition = 170;
            this.splitHoliday.TabIndex = 0;
            // 
            // grdHoliday
            // 
            this.grdHoliday.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdHoliday.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdHoliday.MainView = this.viewHoliday;
            this.grdHoliday.Name = "grdHoliday";
            this.grdHoliday.TabIndex = 0;
            this.grdHoliday.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewHoliday});
            // 
            // viewHoliday
            // 
            this.viewHoliday.GridControl = this.grdHoliday;
            this.viewHoliday.Name = "viewHoliday";
            this.viewHoliday.OptionsCustomization.AllowGroup = false;
            this.viewHoliday.OptionsView.ColumnAutoWidth = false;
            this.viewHoliday.OptionsView.ShowGroupPanel = false;
            // 
            // grdLine
            // 
            this.grdLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdLine.MainView = this.viewLine;
            this.grdLine.Name = "grdLine";
            this.grdLine.TabIndex = 1;
            this.grdLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewLine});
            // 
            // viewLine
            // 
            this.viewLine.GridControl = this.grdLine;
            this.viewLine.Name = "viewLine";
            this.viewLine.OptionsCustomization.AllowGroup = false;
            this.viewLine.OptionsView.ColumnAutoWidth = false;
            this.viewLine.OptionsView.ShowGroupPanel = false;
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
            // HolidayListForm
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 384);
            this.Controls.Add(this.splitHoliday);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.KeyPreview = true;
            this.Name = "HolidayListForm";
            this.Text = i18n("Cadastro de Feriados");
            ((System.ComponentModel.ISupportInitialize)(this.splitHoliday)).EndInit();
            this.splitHoliday.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdHoliday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewHoliday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewLine)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
