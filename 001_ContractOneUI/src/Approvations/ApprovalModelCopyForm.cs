/*
 * Dialog that copies one approval pattern from its source company to other companies picked in a
 * checkbox grid. The constructor loads the source company and approval place, fills the read-only
 * header, builds the grid rows from the service and subscribes to the service's progress events.
 * The user can apply one new effective date to the checked rows, and then OK confirms and passes
 * those rows to the service. The dialog closes with OK only when the service reports no context
 * notifications, while the progress events open, update and close a DevExpress wait form.
 */
using ContractOne.DI.Approvals;
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings;
using ContractOne.UI.FormHelpers;
using DevExpress.XtraSplashScreen;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static ContractOne.Common.Localizations.LanguageExtension;
using static ContractOne.DI.Approvals.ApprovalPatternCopy;
using static ContractOne.UI.ExtentionsUI.LanguageExtensionUI;
using static Obberel.UI.Helpers.Extentions.GridViewExtension;
using static Obberel.UI.Helpers.Extentions.ControlExtension;
using static ContractOne.DI.Factory.DBContractOne;
using static ContractOne.UI.Helpers.GetSelectedsHelper;
using static ContractOne.DependencyInjection.AppContractOneKernel;
using ContractOne.DI.Helpers.Events;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Approvations
{
    public class ApprovalModelCopyForm : Obberel.UI.Form, ContractOne.UI.ExtentionsUI.IFormLanguage
    {
        /// <summary>
        /// The one service instance used by FillGrid, Save and the notification check, and whose
        /// progress events drive the wait form.
        /// </summary>
        private IApprovalPatternService _approvalPatternServ;
        private ApprovalPattern _patternSource;
        private CompanySource _companySource;
        private ApprovalPlace _place;

        private Obberel.UI.DataGrid gridAppModelCopy;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAppModelCopy;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.EditText txtCompSourceName;
        private Obberel.UI.StaticText lbCompSourceName;
        private Obberel.UI.EditDateTime dtNewEffectiveDate;
        private Obberel.UI.StaticText lbNewEffectiveDate;
        private Obberel.UI.EditDateTime dtEffectiveDate;
        private Obberel.UI.StaticText lbEffectiveDate;
        private Obberel.UI.EditText txtApprovalPlaceDesc;
        private Obberel.UI.StaticText lbApprovalPlaceDesc;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button btnChangeEffDates;
        private System.ComponentModel.IContainer components = null;

        public ApprovalModelCopyForm(ApprovalPattern appPatternSource)
        {
            // Controls must exist before SetAllText can localize them, so this call comes first.
            InitializeComponent();
            SetAllText();

            _approvalPatternServ = this.Resolve<IApprovalPatternService>();
            _patternSource = appPatternSource;
            _companySource = GetByKey<CompanySource>(appPatternSource.CompanyId, i18n("Empresa"));
            _place = GetByKey<ApprovalPlace>(appPatternSource.PlaceId);

            // Used only for column formatting in FormatGrid.
            var db = new ContractOne.DI.Factory.DBContractOne();

            // FormatControls reads _companySource and _place, so it runs after they are loaded,
            // and the grid is formatted before its data source is set.
            FormatControls(appPatternSource, _companySource, _place);
            FormatGrid(db);
            FillGrid(appPatternSource.CompanyId);
            SetEventsFromService(_approvalPatternServ);
        }

        private void FormatControls(ApprovalPattern appPatternSource, CompanySource companySource, ApprovalPlace place)
        {
            txtCompSourceName.EditValue = companySource.CompanyName;
            txtApprovalPlaceDesc.EditValue = i18n(place.Description);
            dtEffectiveDate.DateTime = appPatternSource.EffectiveDate;
            // The new date defaults to the database server's date, not the local clock.
            dtNewEffectiveDate.DateTime = Obberel.DI.DataBaseAdapter.GetServerDate();
        }

        private void FormatGrid(ContractOne.DI.Factory.DBContractOne db)
        {
            viewAppModelCopy.FormatGrid<ApprovalPatternCopy>(db);
            // Only the company name and new effective date columns are shown, and of these only
            // the new effective date can be edited, so a single row can also be changed in the
            // grid.
            var readOnlyCols = new List<string>() { FieldsName.CompanySourceName, FieldsName.NewEffectiveDate };
            var editCols = new List<string>() { FieldsName.NewEffectiveDate };
            viewAppModelCopy.SetVisbleOnly(readOnlyCols);
            viewAppModelCopy.SetEditableOnly(editCols);
        }

        private void FillGrid(int companySourceId)
        {
            // One row per candidate target company for the source company's pattern, and the
            // checked rows become the copy targets.
            gridAppModelCopy.DataSource = _approvalPatternServ.CreatePatternCopyByCompanies(companySourceId);
            viewAppModelCopy.BestFitColumns();
        }

        private void ChangeEffectiveDates()
        {
            // With checkbox multi-select the selected list is the checked rows, and nothing
            // happens when none is checked.
            var source = viewAppModelCopy.GetSelectedList<ApprovalPatternCopy>();
            if (source.IsEmpty()) return;

            // .Date drops the time part, so every checked row gets the chosen day at midnight.
            source.ForEach(x => x.NewEffectiveDate = dtNewEffectiveDate.DateTime.Date);
            // The row objects are changed directly, so the grid must be refreshed to show the new
            // values.
            gridAppModelCopy.RefreshDataSource();
        }

        private bool Save()
        {
            var source = viewAppModelCopy.GetSelectedList<ApprovalPatternCopy>();
            // No checked row counts as success, so cmdOk_Click shows the success message and
            // closes with OK without copying anything.
            if (source.IsEmpty()) return true;

            string msg = i18n("Deseja copiar o modelo de aprovação da empresa {0} para as empresas selecionadas?", _companySource.CompanyName);
            // Declining the confirmation returns false and keeps the dialog open.
            if (!this.UserConfirm(msg)) return false;

            _approvalPatternServ.CopyApprovalPattern(_patternSource, source);
            CreateNotificationExceptionIfNecessary(_approvalPatternServ);
            // Success depends only on whether the service recorded context notifications during
            // the copy.
            return !_approvalPatternServ.HasCtxNotifications;
        }

        private void CreateNotificationExceptionIfNecessary(IApprovalPatternService service)
        {
            if (!service.HasCtxNotifications) return;

            var strBuilder = new System.Text.StringBuilder(i18n("Não foi possível copiar modelo de aprovação:{0}", Environment.NewLine));
            // Notifications are grouped by key and only the first message of each group is listed,
            // so repeats under one key appear once.
            foreach (var notification in service.NotificationsCtx.GroupBy(c => c.Key))
                strBuilder.AppendLine(notification.First().Message);

            ShowMessageError(new Exception(strBuilder.ToString()), false);
        }

        #region Events

        private void btnChangeEffDates_Click(object sender, EventArgs e)
        {
            try
            {
                ChangeEffectiveDates();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // A false result leaves the dialog open so the user can change the selection or
                // dates.
                if (Save())
                {
                    this.ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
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
                this.ShowMessageError(ex, false);
            }
        }

        #endregion

        #region Language

        public void SetAllText()
        {
            this.SetText();
            lbCompSourceName.SetText();
            lbApprovalPlaceDesc.SetText();
            lbEffectiveDate.SetText();
            lbNewEffectiveDate.SetText();
            cmdCancel.SetText();
            cmdOk.SetText();
            btnChangeEffDates.SetText();

            // Culture name such as "pt-BR", used to choose the date mask for both date editors.
            string locale = System.Globalization.CultureInfo.CurrentCulture.Name;

            // The same format is written both to the older Mask.EditMask and to MaskSettings so
            // the editors use it under either mask API.
            dtNewEffectiveDate.Properties.Mask.EditMask = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(locale);
            dtNewEffectiveDate.Properties.MaskSettings.Set("mask", ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(locale));
            dtEffectiveDate.Properties.Mask.EditMask = ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(locale);
            dtEffectiveDate.Properties.MaskSettings.Set("mask", ContractOne.Common.Localizations.LocalizedDateFormat.ObterFormatoDeDataPara(locale));
        }
        #endregion

        #region Wait
        private void SetEventsFromService(IApprovalPatternService service)
        {
            // The service raises these during CopyApprovalPattern, which ties the wait form to the
            // copy.
            service.OnProcessDoc += Service_OnProcessDoc;
            service.OnStartProcessDoc += Service_OnStartProcessDoc;
            service.OnEndProcessDoc += Service_OnEndProcessDoc;
        }

        private void Service_OnProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // The progress percent is shown as the wait form's description text.
                SplashScreenManager.Default.SetWaitFormDescription(args.Percent.To<string>());
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        private void Service_OnStartProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                // The form opens only when none is visible, so a second start event does not stack
                // another wait form.
                if (SplashScreenManager.Default == null || !SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.ShowForm(this, typeof(ProgressWaitForm), true, true, false);
                    SplashScreenManager.Default.SetWaitFormCaption(args.Description);
                    // Whether the progress bar appears is decided by each start event's arguments.
                    SplashScreenManager.Default.SendCommand(DevExpress.DataAccess.UI.Native.WaitFormCommand.ProgressBarVisibility, args.ShowPressBar);
                }
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        private void Service_OnEndProcessDoc(object sender, ProcessDocumentsArgs args)
        {
            try
            {
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex, false);
            }
        }

        private void CloseWaitForm()
        {
            // Closing only when a form is visible lets an end event arrive without a matching
            // start.
            if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                SplashScreenManager.CloseForm();
        }

        #endregion

        #region Designer

        /// <summary>
        /// Releases designer components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Checkbox row selection on the grid view is what makes row checking define the copy
        /// targets, and the source company, place and current date editors are disabled so only the
        /// new date can be entered.
        /// </summary>
        private void InitializeComponent()
        {
            gridAppModelCopy = new Obberel.UI.DataGrid();
            viewAppModelCopy = new DevExpress.XtraGrid.Views.Grid.GridView();
            groupBox1 = new Obberel.UI.GroupBox();
            btnChangeEffDates = new Obberel.UI.Button();
            dtNewEffectiveDate = new Obberel.UI.EditDateTime();
            lbNewEffectiveDate = new Obberel.UI.StaticText();
            dtEffectiveDate = new Obberel.UI.EditDateTime();
            lbEffectiveDate = new Obberel.UI.StaticText();
            txtApprovalPlaceDesc = new Obberel.UI.EditText();
            lbApprovalPlaceDesc = new Obberel.UI.StaticText();
            txtCompSourceName = new Obberel.UI.EditText();
            lbCompSourceName = new Obberel.UI.StaticText();
            cmdOk = new Obberel.UI.Button();
            cmdCancel = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)gridAppModelCopy).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewAppModelCopy).BeginInit();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dtNewEffectiveDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtNewEffectiveDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtEffectiveDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dtEffectiveDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtApprovalPlaceDesc.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCompSourceName.Properties).BeginInit();
            SuspendLayout();
            // 
            // gridAppModelCopy
            // 
            gridAppModelCopy.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridAppModelCopy.DontSavePosition = false;
            gridAppModelCopy.Font = new System.Drawing.Font("Tahoma", 7.25f);
            gridAppModelCopy.Location = new System.Drawing.Point(5, 90);
            gridAppModelCopy.MainView = viewAppModelCopy;
            gridAppModelCopy.Name = "gridAppModelCopy";
            gridAppModelCopy.Size = new System.Drawing.Size(685, 319);
            gridAppModelCopy.TabIndex = 0;
            gridAppModelCopy.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewAppModelCopy });
            // 
            // viewAppModelCopy
            // 
            viewAppModelCopy.GridControl = gridAppModelCopy;
            viewAppModelCopy.Name = "viewAppModelCopy";
            viewAppModelCopy.OptionsSelection.MultiSelect = true;
            viewAppModelCopy.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            viewAppModelCopy.OptionsView.ShowDetailButtons = false;
            viewAppModelCopy.OptionsView.ShowGroupPanel = false;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(btnChangeEffDates);
            groupBox1.Controls.Add(dtNewEffectiveDate);
            groupBox1.Controls.Add(lbNewEffectiveDate);
            groupBox1.Controls.Add(dtEffectiveDate);
            groupBox1.Controls.Add(lbEffectiveDate);
            groupBox1.Controls.Add(txtApprovalPlaceDesc);
            groupBox1.Controls.Add(lbApprovalPlaceDesc);
            groupBox1.Controls.Add(txtCompSourceName);
            groupBox1.Controls.Add(lbCompSourceName);
            groupBox1.Location = new System.Drawing.Point(5, 2);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(685, 85);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            // 
            // btnChangeEffDates
            // 
            btnChangeEffDates.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnChangeEffDates.Location = new System.Drawing.Point(534, 36);
            btnChangeEffDates.Name = "btnChangeEffDates";
            btnChangeEffDates.Size = new System.Drawing.Size(142, 23);
            btnChangeEffDates.TabIndex = 8;
            btnChangeEffDates.Text = "Alterar Selecionados";
            btnChangeEffDates.Click += new EventHandler(btnChangeEffDates_Click);
            // 
            // dtNewEffectiveDate
            // 
            dtNewEffectiveDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            dtNewEffectiveDate.DataSourceInformation = null;
            dtNewEffectiveDate.EditValue = null;
            dtNewEffectiveDate.Location = new System.Drawing.Point(534, 13);
            dtNewEffectiveDate.Name = "dtNewEffectiveDate";
            dtNewEffectiveDate.Properties.Appearance.Options.UseTextOptions = true;
            dtNewEffectiveDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtNewEffectiveDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            dtNewEffectiveDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtNewEffectiveDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            dtNewEffectiveDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtNewEffectiveDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            dtNewEffectiveDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtNewEffectiveDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtNewEffectiveDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtNewEffectiveDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            dtNewEffectiveDate.Properties.Mask.ShowPlaceHolders = false;
            dtNewEffectiveDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            dtNewEffectiveDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            dtNewEffectiveDate.Properties.MaskSettings.Set("allowBlankInput", true);
            dtNewEffectiveDate.Properties.MaskSettings.Set("showPlaceholders", false);
            dtNewEffectiveDate.Size = new System.Drawing.Size(142, 20);
            dtNewEffectiveDate.TabIndex = 7;
            // 
            // lbNewEffectiveDate
            // 
            lbNewEffectiveDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lbNewEffectiveDate.LinkedTo = dtNewEffectiveDate;
            lbNewEffectiveDate.Location = new System.Drawing.Point(446, 13);
            lbNewEffectiveDate.Name = "lbNewEffectiveDate";
            lbNewEffectiveDate.Size = new System.Drawing.Size(88, 20);
            lbNewEffectiveDate.TabIndex = 6;
            lbNewEffectiveDate.Text = "Nova Vigência";
            // 
            // dtEffectiveDate
            // 
            dtEffectiveDate.DataSourceInformation = null;
            dtEffectiveDate.EditValue = null;
            dtEffectiveDate.Enabled = false;
            dtEffectiveDate.Location = new System.Drawing.Point(115, 51);
            dtEffectiveDate.Name = "dtEffectiveDate";
            dtEffectiveDate.Properties.Appearance.Options.UseTextOptions = true;
            dtEffectiveDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtEffectiveDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            dtEffectiveDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtEffectiveDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            dtEffectiveDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtEffectiveDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            dtEffectiveDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtEffectiveDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtEffectiveDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtEffectiveDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            dtEffectiveDate.Properties.Mask.ShowPlaceHolders = false;
            dtEffectiveDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            dtEffectiveDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            dtEffectiveDate.Properties.MaskSettings.Set("allowBlankInput", true);
            dtEffectiveDate.Properties.MaskSettings.Set("showPlaceholders", false);
            dtEffectiveDate.Size = new System.Drawing.Size(246, 20);
            dtEffectiveDate.TabIndex = 5;
            // 
            // lbEffectiveDate
            // 
            lbEffectiveDate.LinkedTo = dtEffectiveDate;
            lbEffectiveDate.Location = new System.Drawing.Point(9, 51);
            lbEffectiveDate.Name = "lbEffectiveDate";
            lbEffectiveDate.Size = new System.Drawing.Size(106, 20);
            lbEffectiveDate.TabIndex = 4;
            lbEffectiveDate.Text = "Vigência Atual";
            // 
            // txtApprovalPlaceDesc
            // 
            txtApprovalPlaceDesc.DataSourceInformation = null;
            txtApprovalPlaceDesc.Enabled = false;
            txtApprovalPlaceDesc.Location = new System.Drawing.Point(115, 33);
            txtApprovalPlaceDesc.Name = "txtApprovalPlaceDesc";
            txtApprovalPlaceDesc.Properties.AllowMouseWheel = false;
            txtApprovalPlaceDesc.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            txtApprovalPlaceDesc.Properties.Appearance.Options.UseFont = true;
            txtApprovalPlaceDesc.Properties.Appearance.Options.UseTextOptions = true;
            txtApprovalPlaceDesc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtApprovalPlaceDesc.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtApprovalPlaceDesc.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtApprovalPlaceDesc.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtApprovalPlaceDesc.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtApprovalPlaceDesc.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtApprovalPlaceDesc.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtApprovalPlaceDesc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtApprovalPlaceDesc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtApprovalPlaceDesc.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtApprovalPlaceDesc.Properties.AutoHeight = false;
            txtApprovalPlaceDesc.Properties.DisplayFormat.FormatString = "f0";
            txtApprovalPlaceDesc.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtApprovalPlaceDesc.Properties.EditFormat.FormatString = "f0";
            txtApprovalPlaceDesc.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtApprovalPlaceDesc.Size = new System.Drawing.Size(246, 17);
            txtApprovalPlaceDesc.TabIndex = 3;
            // 
            // lbApprovalPlaceDesc
            // 
            lbApprovalPlaceDesc.LinkedTo = txtApprovalPlaceDesc;
            lbApprovalPlaceDesc.Location = new System.Drawing.Point(9, 33);
            lbApprovalPlaceDesc.Name = "lbApprovalPlaceDesc";
            lbApprovalPlaceDesc.Size = new System.Drawing.Size(106, 17);
            lbApprovalPlaceDesc.TabIndex = 2;
            lbApprovalPlaceDesc.Text = "Local de Aprovação";
            // 
            // txtCompSourceName
            // 
            txtCompSourceName.DataSourceInformation = null;
            txtCompSourceName.Enabled = false;
            txtCompSourceName.Location = new System.Drawing.Point(115, 15);
            txtCompSourceName.Name = "txtCompSourceName";
            txtCompSourceName.Properties.AllowMouseWheel = false;
            txtCompSourceName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            txtCompSourceName.Properties.Appearance.Options.UseFont = true;
            txtCompSourceName.Properties.Appearance.Options.UseTextOptions = true;
            txtCompSourceName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            txtCompSourceName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtCompSourceName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtCompSourceName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtCompSourceName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            txtCompSourceName.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtCompSourceName.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtCompSourceName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            txtCompSourceName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtCompSourceName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtCompSourceName.Properties.AutoHeight = false;
            txtCompSourceName.Properties.DisplayFormat.FormatString = "f0";
            txtCompSourceName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtCompSourceName.Properties.EditFormat.FormatString = "f0";
            txtCompSourceName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            txtCompSourceName.Size = new System.Drawing.Size(246, 17);
            txtCompSourceName.TabIndex = 1;
            // 
            // lbCompSourceName
            // 
            lbCompSourceName.LinkedTo = txtCompSourceName;
            lbCompSourceName.Location = new System.Drawing.Point(9, 15);
            lbCompSourceName.Name = "lbCompSourceName";
            lbCompSourceName.Size = new System.Drawing.Size(106, 17);
            lbCompSourceName.TabIndex = 0;
            lbCompSourceName.Text = "Empresa";
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(7, 417);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 2;
            cmdOk.Text = "OK";
            cmdOk.Click += new EventHandler(cmdOk_Click);
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdCancel.Location = new System.Drawing.Point(88, 417);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 3;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += new EventHandler(cmdCancel_Click);
            // 
            // ApprovalModelCopyForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(696, 450);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            Controls.Add(groupBox1);
            Controls.Add(gridAppModelCopy);
            IconOptions.ShowIcon = false;
            Name = "ApprovalModelCopyForm";
            Text = "Copiar modelo de aprovação";
            ((System.ComponentModel.ISupportInitialize)gridAppModelCopy).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewAppModelCopy).EndInit();
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dtNewEffectiveDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtNewEffectiveDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtEffectiveDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)dtEffectiveDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtApprovalPlaceDesc.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCompSourceName.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

    }
}
