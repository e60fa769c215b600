/*
 * Shows integration history records (IntegrationDataHist) from a chosen date range in a grid and
 * lets the user open the document a row refers to, or delete records. The constructor builds the
 * controls, sets localized text and masks, presets the date range and then configures the grid
 * columns. "Listar" loads the records for the range into the grid. Both delete actions remove
 * records one by one and then rerun the same filter handler to refresh the grid. The remove button
 * opens a popup menu that holds the two delete items.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Importations;
using ContractOne.DI.Importations.ImportationSbo;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using Obberel.UI.Helpers.Extentions;
using DevExpress.Utils;
using Form = Obberel.UI.Form;
using Button = Obberel.UI.Button;
using GroupBox = Obberel.UI.GroupBox;
using DataGrid = Obberel.UI.DataGrid;

namespace ContractOne.UI.Importation.ImportationSBO
{
    public class LogForm : Form, IFormLanguage
    {
        private DropDownButton dropDownButtonRemove;
        private Button buttonOK;
        private DataGrid dataGridLog;
        private GridView gridViewLog;
        private GroupBox groupBox1;
        private EditDateTime txtDateStart;
        private StaticText staticText1;
        private Button buttonFilter;
        private StaticText staticText2;
        private EditDateTime txtDateEnd;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barButtonRemoveList;
        private DevExpress.XtraBars.BarButtonItem barButtonRemoveAll;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters: InitializeComponent creates every control the later calls touch.
        /// SetAllText sets the date editors' masks before FillControls assigns their values.
        /// FormatGrid needs the grid view to exist before it indexes columns.
        /// </summary>
        public LogForm()
        {
            InitializeComponent();
            SetAllText();
            FillControls();
            FormatGrid();
        }

        private void FillControls()
        {
            // Presets the range from DateTimeHelpers so the first "Listar" click has both bounds;
            // the filter reads them back through the editors' DateTime properties.
            txtDateStart.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
            txtDateEnd.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
        }

        private void FormatGrid()
        {
            // Each parameter pairs a record field (Type, IntegrationSource) with the ID and
            // Description fields of its domain table, so the grid can show a description in place
            // of a stored id.
            DBContractOne dbContractOne = new DBContractOne();
            var colIntegrationErrorType = GridViewExtensionAdapter.CreateFormatGridParam<IntegrationErrorType>(dbContractOne, IntegrationDataHist.FieldsName.Type, TableAdapterDomain<IntegrationErrorTypeEnum>.FieldsName.ID, TableAdapterDomain<IntegrationErrorTypeEnum>.FieldsName.Description);
            var colIntegrationSource = GridViewExtensionAdapter.CreateFormatGridParam<IntegrationSource>(dbContractOne, IntegrationDataHist.FieldsName.IntegrationSource, TableAdapterDomain<IntegrationSourceEnum>.FieldsName.ID, TableAdapterDomain<IntegrationSourceEnum>.FieldsName.Description);

            // Creates the grid columns; the column lookups below index by field name and depend on
            // this running first.
            gridViewLog.FormatGrid<IntegrationDataHist>(dbContractOne, colIntegrationErrorType, colIntegrationSource);

            var cultureName = System.Globalization.CultureInfo.CurrentUICulture.Name;
            gridViewLog.Columns[IntegrationDataHist.FieldsName.Id].Visible = false;
            gridViewLog.Columns[IntegrationDataHist.FieldsName.DocRef].OptionsColumn.ReadOnly = true;
            // DocRef is read-only but carries a linked button whose press runs ShowDocument for
            // the focused row.
            gridViewLog.Columns[IntegrationDataHist.FieldsName.DocRef].SetLinkedButton(ShowDocument, false);
            gridViewLog.Columns[IntegrationDataHist.FieldsName.DateAdd].DisplayFormat.FormatType = FormatType.DateTime;
            // The date-time format follows the current UI culture, the same culture SetAllText
            // uses for the editor masks.
            gridViewLog.Columns[IntegrationDataHist.FieldsName.DateAdd].DisplayFormat.FormatString = LocalizedDateFormat.ObterFormatoDeDataEHoraPara(cultureName);

        }

        /// <summary>
        /// Loads records whose range is given by the two editors and binds them to the grid. The
        /// finally block restores the cursor on success, on the empty-result return and on errors.
        /// Errors appear in a message box, unlike the delete handlers, which use the status bar.
        /// </summary>
        private void buttonFilter_Click(object sender, EventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                var dBContractOne = DBContractOne.CreateObject<IntegrationDataHist>();
                var items = dBContractOne.GetBy(txtDateStart.DateTime, txtDateEnd.DateTime);

                // Clearing DataSource matters beyond display: barButtonRemoveList deletes whatever
                // list is bound, so stale rows must not remain after an empty search.
                if (items.IsEmpty())
                {
                    dataGridLog.DataSource = null;
                    SetTextOnStatusBar(LanguageExtension.i18n("Nenhum registro encontrado"), BoMessageTime.Long, BoStatusBarMessageType.Warning);
                    return;
                }

                dataGridLog.DataSource = items;
                // ColumnAutoWidth is off in InitializeComponent, so widths are fitted to content
                // after each bind.
                gridViewLog.BestFitColumns();
                SetTextOnStatusBar(LanguageExtension.i18n("Operação realizada com sucesso!"), BoMessageTime.Long, BoStatusBarMessageType.Messages);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Deletes exactly the rows bound to the grid, read back from DataSource as a List. Steps
        /// are check, confirm, delete, refresh. Example: after deleting every listed row, the
        /// refresh finds nothing and posts the "no records" warning, which the success message on
        /// the next line then replaces.
        /// </summary>
        private void barButtonRemoveList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var integrationDataHists = (dataGridLog.DataSource as System.Collections.Generic.List<IntegrationDataHist>);
                if (integrationDataHists.IsEmpty()) throw new Exception(LanguageExtension.i18n("Não há itens listados."));
                if (!UserConfirm(LanguageExtension.i18n("Deseja excluir todos itens listados?"))) return;
                RemoveIntegrationsDataHist(integrationDataHists);
                buttonFilter_Click(sender, e);
                SetTextOnStatusBar(LanguageExtension.i18n("Operação realizada com sucesso!"), BoMessageTime.Long, BoStatusBarMessageType.Messages);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
            }

        }

        /// <summary>
        /// Ignores the date range and deletes every record returned by GetAll. It then refreshes
        /// with the current range, which leaves the grid empty if all deletions succeed.
        /// </summary>
        private void barButtonRemoveAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var integrationDataHists = DBContractOne.GetAll<IntegrationDataHist>();
                if (integrationDataHists.IsEmpty()) throw new Exception(LanguageExtension.i18n("Não existem logs para exclusão."));
                if (!UserConfirm(LanguageExtension.i18n("Deseja excluir todos logs desde o início?"))) return;
                RemoveIntegrationsDataHist(integrationDataHists);
                buttonFilter_Click(sender, e);
                SetTextOnStatusBar(LanguageExtension.i18n("Operação realizada com sucesso!"), BoMessageTime.Long, BoStatusBarMessageType.Messages);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.Long, BoStatusBarMessageType.Error);
            }
        }

        /// <summary>
        /// The button's DropDownControl is popupMenu1, so a click on the main part also opens the
        /// menu holding the two delete items.
        /// </summary>
        private void dropDownButtonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                dropDownButtonRemove.ShowDropDown();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Works from the focused row, not from the cell that raised the event. The source value
        /// picks the linked object type (quotation or order, sales or purchase), and DocRef is
        /// passed as the single key. Any other source value does nothing. Errors go to the
        /// application's status bar.
        /// </summary>
        private void ShowDocument(object sender, ButtonPressedEventArgs e)
        {
            var application = Obberel.UI.Application.GetInstance();
            try
            {
                if (!(gridViewLog.GetFocusedRow() is IntegrationDataHist integrationDataHist)) throw new Exception(LanguageExtension.i18n("Log não selecionada"));
                switch (integrationDataHist.IntegrationSourceEnum)
                {
                    case IntegrationSourceEnum.SalesQuotation:
                        application.PeformLinkedButton(sender, new LinkedButtonEventArgs() { LinkedObjectType = BoLinkedObject.lf_Quotation, Values = new System.Collections.Generic.List<object>() { integrationDataHist.DocRef } });
                        break;
                    case IntegrationSourceEnum.SalesOrder:
                        application.PeformLinkedButton(sender, new LinkedButtonEventArgs() { LinkedObjectType = BoLinkedObject.lf_Order, Values = new System.Collections.Generic.List<object>() { integrationDataHist.DocRef } });
                        break;
                    case IntegrationSourceEnum.PurchaseQuotation:
                        application.PeformLinkedButton(sender, new LinkedButtonEventArgs() { LinkedObjectType = BoLinkedObject.lf_PurchaseQuotation, Values = new System.Collections.Generic.List<object>() { integrationDataHist.DocRef } });
                        break;
                    case IntegrationSourceEnum.PurchaseOrder:
                        application.PeformLinkedButton(sender, new LinkedButtonEventArgs() { LinkedObjectType = BoLinkedObject.lf_PurchaseOrder, Values = new System.Collections.Generic.List<object>() { integrationDataHist.DocRef } });
                        break;
                }

            }
            catch (Exception ex)
            {
                application.SetTextOnStatusBar(ex.Message);
            }
        }

        /// <summary>
        /// Only a Yes answer returns true; any other dialog result counts as refusal.
        /// </summary>
        private bool UserConfirm(string msg)
        {
            var ret = MessageBox(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return ret == DialogResult.Yes;
        }

        /// <summary>
        /// Deletes each record separately. If one Remove throws, the rest stay, the records already
        /// removed stay removed, and the caller's catch reports the message.
        /// </summary>
        private void RemoveIntegrationsDataHist(System.Collections.Generic.List<IntegrationDataHist> listIntegrationDataHists)
        {
            foreach (var log in listIntegrationDataHists)
                log.Remove();
        }

        #region Implement IFormLanguage

        /// <summary>
        /// Caption text comes from the SetText and SetCaption extensions. The date masks match the
        /// editors' RegEx mask type with UseMaskAsDisplayFormat, so the culture's date format also
        /// governs how the dates are displayed.
        /// </summary>
        public void SetAllText()
        {
            var cultureName = System.Globalization.CultureInfo.CurrentUICulture.Name;
            this.SetText();
            this.barButtonRemoveAll.SetCaption();
            this.barButtonRemoveList.SetCaption();
            this.staticText2.SetText();
            this.buttonFilter.SetText();
            this.staticText1.SetText();
            this.dropDownButtonRemove.SetText();
            this.txtDateEnd.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(cultureName);
            this.txtDateStart.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(cultureName);
        }

        #endregion

        #region Generated Code 

        /// <summary>
        /// components owns popupMenu1 and barManager1, which were created with it as their
        /// container, so disposing it releases them too.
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
        /// BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the setup. barManager1 owns the
        /// two bar items, with ids 0 and 1, below its MaxItemId of 2. popupMenu1 links those same
        /// items, which is how the drop-down reaches the delete handlers.
        /// </summary>
        private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            this.dropDownButtonRemove = new DevExpress.XtraEditors.DropDownButton();
            this.buttonOK = new Obberel.UI.Button();
            this.dataGridLog = new Obberel.UI.DataGrid();
            this.gridViewLog = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.txtDateStart = new Obberel.UI.EditDateTime();
            this.staticText1 = new Obberel.UI.StaticText();
            this.buttonFilter = new Obberel.UI.Button();
            this.staticText2 = new Obberel.UI.StaticText();
            this.txtDateEnd = new Obberel.UI.EditDateTime();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonRemoveList = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonRemoveAll = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLog)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDateStart.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDateStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDateEnd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDateEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // dropDownButtonRemove
            // 
            this.dropDownButtonRemove.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.dropDownButtonRemove.DropDownControl = this.popupMenu1;
            this.dropDownButtonRemove.Location = new System.Drawing.Point(637, 329);
            this.dropDownButtonRemove.Name = "dropDownButtonRemove";
            this.dropDownButtonRemove.Size = new System.Drawing.Size(135, 23);
            this.dropDownButtonRemove.TabIndex = 16;
            this.dropDownButtonRemove.Text = "Excluir";
            this.dropDownButtonRemove.Click += new System.EventHandler(this.dropDownButtonRemove_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonOK.Location = new System.Drawing.Point(12, 329);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 14;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // dataGridLog
            // 
            this.dataGridLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridLog.DontSavePosition = false;
            this.dataGridLog.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.dataGridLog.Location = new System.Drawing.Point(15, 78);
            this.dataGridLog.MainView = this.gridViewLog;
            this.dataGridLog.Name = "dataGridLog";
            this.dataGridLog.Size = new System.Drawing.Size(757, 245);
            this.dataGridLog.TabIndex = 13;
            this.dataGridLog.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewLog});
            // 
            // gridViewLog
            // 
            this.gridViewLog.GridControl = this.dataGridLog;
            this.gridViewLog.Name = "gridViewLog";
            this.gridViewLog.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewLog.OptionsView.ColumnAutoWidth = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtDateStart);
            this.groupBox1.Controls.Add(this.staticText1);
            this.groupBox1.Controls.Add(this.buttonFilter);
            this.groupBox1.Controls.Add(this.staticText2);
            this.groupBox1.Controls.Add(this.txtDateEnd);
            this.groupBox1.Location = new System.Drawing.Point(15, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(285, 68);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            // 
            // txtDateStart
            // 
            this.txtDateStart.DataSourceInformation = null;
            this.txtDateStart.EditValue = null;
            this.txtDateStart.Location = new System.Drawing.Point(78, 14);
            this.txtDateStart.Name = "txtDateStart";
            this.txtDateStart.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDateStart.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDateStart.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtDateStart.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDateStart.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtDateStart.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDateStart.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtDateStart.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDateStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtDateStart.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtDateStart.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtDateStart.Properties.Mask.ShowPlaceHolders = false;
            this.txtDateStart.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtDateStart.Size = new System.Drawing.Size(100, 20);
            this.txtDateStart.TabIndex = 1;

            // 
            // staticText1
            // 
            this.staticText1.LinkedTo = this.txtDateStart;
            this.staticText1.Location = new System.Drawing.Point(9, 14);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(69, 20);
            this.staticText1.TabIndex = 0;
            this.staticText1.Text = "Data Inicial";
            // 
            // buttonFilter
            // 
            this.buttonFilter.Location = new System.Drawing.Point(200, 14);
            this.buttonFilter.Name = "buttonFilter";
            this.buttonFilter.Size = new System.Drawing.Size(75, 23);
            this.buttonFilter.TabIndex = 6;
            this.buttonFilter.Text = "Listar";
            this.buttonFilter.Click += new System.EventHandler(this.buttonFilter_Click);
            // 
            // staticText2
            // 
            this.staticText2.LinkedTo = this.txtDateEnd;
            this.staticText2.Location = new System.Drawing.Point(9, 36);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(69, 20);
            this.staticText2.TabIndex = 2;
            this.staticText2.Text = "Data Final";
            // 
            // txtDateEnd
            // 
            this.txtDateEnd.DataSourceInformation = null;
            this.txtDateEnd.EditValue = null;
            this.txtDateEnd.Location = new System.Drawing.Point(78, 36);
            this.txtDateEnd.Name = "txtDateEnd";
            this.txtDateEnd.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDateEnd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDateEnd.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtDateEnd.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDateEnd.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtDateEnd.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDateEnd.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtDateEnd.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtDateEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtDateEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtDateEnd.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtDateEnd.Properties.Mask.ShowPlaceHolders = false;
            this.txtDateEnd.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtDateEnd.Size = new System.Drawing.Size(100, 20);
            this.txtDateEnd.TabIndex = 3;
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonRemoveList),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonRemoveAll)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // barButtonRemoveList
            // 
            this.barButtonRemoveList.Caption = "Excluir listado";
            this.barButtonRemoveList.Id = 0;
            this.barButtonRemoveList.Name = "barButtonRemoveList";
            this.barButtonRemoveList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonRemoveList_ItemClick);
            // 
            // barButtonRemoveAll
            // 
            this.barButtonRemoveAll.Caption = "Excluir tudo";
            this.barButtonRemoveAll.Id = 1;
            this.barButtonRemoveAll.Name = "barButtonRemoveAll";
            this.barButtonRemoveAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonRemoveAll_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonRemoveList,
            this.barButtonRemoveAll});
            this.barManager1.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(784, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 362);
            this.barDockControlBottom.Size = new System.Drawing.Size(784, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 362);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(784, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 362);
            // 
            // LogForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 362);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dropDownButtonRemove);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.dataGridLog);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "LogForm";
            this.Text = "Log de Importação";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLog)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDateStart.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDateStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDateEnd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDateEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
