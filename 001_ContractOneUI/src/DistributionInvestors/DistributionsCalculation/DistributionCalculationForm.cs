/*
 * Shows one distribution calculation in a dialog: its id, contract and reference date in read-only
 * boxes, and its releases in a grid with one value column per undertaking. The constructor builds
 * the grid columns from the undertakings found across the releases, binds the header fields and
 * the release list, and hooks the grid events. Cell edits are allowed only while the calculation's
 * status is in the editable list; a cell change marks the selected release as modified and puts
 * the Ok button into modify mode. In that mode Ok asks for confirmation, sends the bound release
 * list to the service, reloads the calculation by id and refills the controls; otherwise Ok and
 * Cancel just close the dialog.
 */
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.UI.ExtentionsUI;
using Factory = ContractOne.DI.Factory;
using Domain = SapHanaServiceLayerClient.Domain;

namespace ContractOne.UI.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationForm : Obberel.UI.Form
    {
        /// <summary>
        /// Replaced by the reloaded calculation after each save, so later status checks and reloads
        /// use the fresh object.
        /// </summary>
        private DI.DistributionInvestors.DistributionsCalculation.DistributionCalculation _distributionCalculation;
        /// <summary>
        /// Maps the calculation's field names to the header text boxes, and FillControls copies
        /// each named value into its box. SetBinds fills it once, because adding a key twice would
        /// throw.
        /// </summary>
        private readonly Dictionary<string, Control> _binds = new Dictionary<string, Control>();

        private readonly LinkedButtonHelper _lnkButtonHelper;
        /// <summary>
        /// Statuses under which the grid may be edited and a cell change switches the form to
        /// modify mode. Any other status leaves the grid read-only.
        /// </summary>
        private readonly List<DistributionCalculationStatusEnum> _listStatusEditables = new List<DistributionCalculationStatusEnum>
            {DistributionCalculationStatusEnum.Open, DistributionCalculationStatusEnum.Calculated, DistributionCalculationStatusEnum.CalculatedIrrf};

        /// <summary>
        /// All release types, loaded once in the constructor. The key-press check looks up each
        /// selected row's type here by id.
        /// </summary>
        private readonly List<DistributionReleaseType> _listDstributionReleaseType;
        private Obberel.UI.DataGrid grdDistRelease;
        /// <summary>
        /// Resolved from the kernel with this form as argument. Save uses it to write the releases
        /// and reload the calculation.
        /// </summary>
        private readonly IDistributionCalculationService _distributionCalculationService;
        private DevExpress.XtraGrid.Views.Grid.GridView viewDistRelease;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.Button cmdCancel;
        private StaticText lblContractNumber;
        private EditText txtCalculationId;
        private EditText txtReferenceDate;
        private StaticText staticText2;
        private EditText txtContractId;
        private StaticText staticText1;
        private LinkedButton lnkContract;
        private IContainer components = null;

        /// <summary>
        /// The order of these steps matters. The controls must exist before texts and grid setup.
        /// The release types must be loaded before any key press is handled. The columns must be
        /// built before SetEvents hooks the Accumulated editor. SetBinds must run before
        /// FillControls reads the bindings. The form opens in Ok mode.
        /// </summary>
        public DistributionCalculationForm(DI.DistributionInvestors.DistributionsCalculation.DistributionCalculation distributionCalculation)
        {
            _distributionCalculation = distributionCalculation;

            InitializeComponent();

            SetAllText();

            _lnkButtonHelper = new LinkedButtonHelper();

            _listDstributionReleaseType = DI.Factory.DBContractOne.GetAll<DistributionReleaseType>();
            var isEditableStatus = _listStatusEditables.Contains(distributionCalculation.StatusEnum);

            _distributionCalculationService = AppContractOneKernel.Resolve<IDistributionCalculationService>(this);

            FormatControls(isEditableStatus);

            FillControls(_distributionCalculation);

            SetEvents();

            UpdateFormMode(cmdOk, BoFormMode.Ok);
        }

        private void FormatControls(bool edit)
        {
            FormatGrid(edit);

            SetBinds();
        }

        private void SetBinds()
        {
            _binds.Add(DI.DistributionInvestors.DistributionsCalculation.DistributionCalculation.FieldsName.Id, txtCalculationId);
            _binds.Add(DI.DistributionInvestors.DistributionsCalculation.DistributionCalculation.FieldsName.ContractId, txtContractId);
            _binds.Add(DI.DistributionInvestors.DistributionsCalculation.DistributionCalculation.FieldsName.ReferenceDate, txtReferenceDate);
        }

        /// <summary>
        /// Called after a cell change. For a status outside the editable list it does nothing;
        /// otherwise it flags the release as modified and sets the form to modify mode before Ok is
        /// pressed.
        /// </summary>
        private void SetUpdateFormMode(DistributionCalculationRelease distributionCalculation)
        {
            if (!_listStatusEditables.Contains(_distributionCalculation.StatusEnum)) return;

            distributionCalculation.SetModifyState();

            UpdateFormMode(cmdOk, BoFormMode.Modify);
        }

        private void SetEvents()
        {
            _lnkButtonHelper.SetContract(lnkContract, txtContractId);

            viewDistRelease.CellValueChanged += ViewDistReleaseOnCellValueChanged;

            // The Accumulated column exists only after FormatGrid has laid out the columns, so
            // this lookup depends on the constructor's order.
            GridColumn columnAccumulated = viewDistRelease.Columns[DI.DistributionInvestors.DistributionsCalculation.DistributionCalculationRelease.FieldsName.Accumulated];
            columnAccumulated.RealColumnEdit.KeyPress += RealColumnEditOnKeyPress;
        }

        private void ViewDistReleaseOnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                // The change is applied to the row selected in the view; with no selection nothing
                // is flagged.
                var calculationRelease = viewDistRelease.GetSelected<DistributionCalculationRelease>();
                if(calculationRelease != null) SetUpdateFormMode(calculationRelease);
            }
            catch (Exception exception)
            {
                ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Blocks typing in the Accumulated editor for rows whose release type has an origin other
        /// than Calculation: the key is swallowed and the reason is shown. Rows whose type is not
        /// found, or whose origin is Calculation, accept the key.
        /// </summary>
        private void RealColumnEditOnKeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                var calculationRelease = viewDistRelease.GetSelected<DistributionCalculationRelease>();
                var distributionReleaseType = _listDstributionReleaseType.FirstOrDefault(x => x.Id == calculationRelease.DistributionReleaseTypeId);

                if (distributionReleaseType == null || distributionReleaseType.ValueOriginEnum == DI.DistributionInvestors.ReleaseTypes.ReleaseValueOriginEnum.Calculation) return;
                // Handled is set before the throw so the key is discarded. The exception only
                // carries the localized message to the catch below, which shows it.
                e.Handled = true;
                throw new Exception(LanguageExtension.i18n("A edição de valores não é permitida para lançamentos com origem [{0}].", ContractOne.Common.Extentions.ConvertExtentions.GetEnumDescription(distributionReleaseType.ValueOriginEnum)));
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }

        }

        /// <summary>
        /// Builds four fixed columns plus UndertakingValue1 to UndertakingValueN, where N is the
        /// number of distinct undertaking names across all releases. Each value column is captioned
        /// with its name and percent. The value columns are the editable ones, and edit turns
        /// editing of the whole view on or off.
        /// </summary>
        private void FormatGrid(bool edit)
        {
            var undertakings = new List<string>();
            var undertakingsPercent = new List<string>();
            int counterReleased = 0;

            // Names are collected from every release, and each percent is read from the release
            // where its name first appears.
            _distributionCalculation.DistributionCalculationsRelease.ForEach(r =>
            {
                counterReleased++;
                // Loads the release's undertaking rows before they are grouped by name below.
                r.FillDistributionCalculationsUndertaking();
                var allUndertakings = r.DistributionCalculationsUndertaking.GroupBy(x => x.UndertakingName).Select(x => x.Key).ToList();
                allUndertakings.ForEach(n =>
                {
                    if (!undertakings.Contains(n)) undertakings.Add(n);
                });

                // From the second release on, percents are read only for new names.
                if (undertakingsPercent.Count >= undertakings.Count) return;
                // Suppose release A holds X and Y: UndertakingPercent1 and UndertakingPercent2 are
                // read from A. If release B then holds Y and Z, only UndertakingPercent3 is read,
                // from B. The property index follows the position in the shared name list, not the
                // release's own order.
                for (int i = undertakingsPercent.Count + 1; i <= undertakings.Count; i++)
                {
                    var propertyName = $"UndertakingPercent{i}";
                    // The percent is read by reflection, so the property name must be
                    // UndertakingPercent followed by the position.
                    var undertakingPercent = r.GetType().GetProperty(propertyName)?.GetValue(r);
                    if (!undertakingsPercent.Contains<object>(undertakingPercent)) undertakingsPercent.Add(undertakingPercent.To<decimal>().ToString("n2"));
                }
            });

            // A fresh release object supplies the full field list the grid can show; only the
            // visible names are kept below.
            var tableAdapterFieldCollection = DI.Factory.DBContractOne.CreateObject<DistributionCalculationRelease>().Collumns;

            var visibleColumns = new List<string>()
            {
                DI.DistributionInvestors.DistributionsCalculation.DistributionCalculationRelease.FieldsName.ReleaseTypeOrder,
                DI.DistributionInvestors.DistributionsCalculation.DistributionCalculationRelease.FieldsName.ReleaseTypeDescription,
                DI.DistributionInvestors.DistributionsCalculation.DistributionCalculationRelease.FieldsName.DistributionPercent,
                DI.DistributionInvestors.DistributionsCalculation.DistributionCalculationRelease.FieldsName.Accumulated,
            };
            var editableColumns = new List<string>();

            // Each undertaking gets one value column named UndertakingValue plus its 1-based
            // position, in the same order as the name and percent lists; three undertakings give
            // UndertakingValue1 to UndertakingValue3.
            for (int i = 1; i <= undertakings.Count; i++)
            {
                var columnName = $"UndertakingValue{i}";
                visibleColumns.Add(columnName);
                editableColumns.Add(columnName);
            }

            var viewVisibleColumn = new Obberel.DI.TableAdapterFieldCollection();
            tableAdapterFieldCollection.ForEach(f =>
            {
                if (visibleColumns.Contains(f.Name)) viewVisibleColumn.Add(f);
            });

            // Columns are created from the filtered fields here, so the lookups by name below must
            // come after this call.
            viewDistRelease.FormatGrid(viewVisibleColumn);

            for (int i = 1; i <= undertakings.Count; i++)
            {
                var columnName = $"UndertakingValue{i}";
                // Index i-1 pairs the column with the name and percent collected at the same
                // position.
                var undertakingPercent = undertakingsPercent[i-1];
                var undertakingName = undertakings[i-1];

                GridColumn gridColumn = viewDistRelease.Columns[columnName];
                
                // For example, a caption reads "Name (12,50%)" when the undertaking's percent is
                // 12.5.
                gridColumn.Caption = undertakingName + " (" + undertakingPercent + "%)";
                gridColumn.DisplayFormat.FormatType = FormatType.Numeric;
                gridColumn.DisplayFormat.FormatString = "n2";
                // Fixed separators, comma for decimals and dot for groups, so 1234.5 shows as
                // 1.234,50 whatever the machine's culture.
                gridColumn.DisplayFormat.Format = new NumberFormatInfo
                {
                    NumberDecimalDigits = 2,
                    NumberDecimalSeparator = ",",
                    NumberGroupSeparator = "."

                };

                // The edit format repeats the display format, so values keep the same look while
                // being edited.
                gridColumn.RealColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                gridColumn.RealColumnEdit.EditFormat.FormatString = "n2";
                gridColumn.RealColumnEdit.EditFormat.Format = new NumberFormatInfo() { NumberDecimalDigits = 2, NumberDecimalSeparator = ",", NumberGroupSeparator = "." };
            }

            var accumulatedGridColumn = viewDistRelease.Columns[DI.DistributionInvestors.DistributionsCalculation.DistributionCalculationRelease.FieldsName.Accumulated];

            accumulatedGridColumn.DisplayFormat.FormatType = FormatType.Numeric;
            accumulatedGridColumn.DisplayFormat.Format = new NumberFormatInfo() { NumberDecimalDigits = 2, NumberDecimalSeparator = ",", NumberGroupSeparator = "." };
            accumulatedGridColumn.RealColumnEdit.EditFormat.FormatType = FormatType.Numeric;
            accumulatedGridColumn.RealColumnEdit.EditFormat.FormatString = "n2";
            accumulatedGridColumn.RealColumnEdit.EditFormat.Format = new NumberFormatInfo() { NumberDecimalDigits = 2, NumberDecimalSeparator = ",", NumberGroupSeparator = "." };

            var percentGridColumn = viewDistRelease.Columns[DI.DistributionInvestors.DistributionsCalculation.DistributionCalculationRelease.FieldsName.DistributionPercent];

            percentGridColumn.DisplayFormat.FormatType = FormatType.Numeric;
            percentGridColumn.DisplayFormat.Format = new NumberFormatInfo() { NumberDecimalDigits = 2, NumberDecimalSeparator = ",", NumberGroupSeparator = "." };
            percentGridColumn.RealColumnEdit.EditFormat.FormatType = FormatType.Numeric;
            percentGridColumn.RealColumnEdit.EditFormat.FormatString = "n2";
            percentGridColumn.RealColumnEdit.EditFormat.Format = new NumberFormatInfo() { NumberDecimalDigits = 2, NumberDecimalSeparator = ",", NumberGroupSeparator = "." };

            // Hides every column not in the visible list, including any the view created by
            // default.
            viewDistRelease.SetVisbleOnly(visibleColumns);
            
            // A new, empty menu means right-click on the grid offers no items.
            viewDistRelease.GridControl.ContextMenuStrip = new ContextMenuStrip();
            viewDistRelease.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            viewDistRelease.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            
            // Editing is limited to the undertaking value columns, and the view-level switch below
            // turns all editing off for statuses outside the editable list.
            viewDistRelease.SetEditable(editableColumns, edit);
            viewDistRelease.OptionsBehavior.Editable = edit;
        }

        /// <summary>
        /// Copies the header fields through the bindings and binds the grid to the calculation's
        /// own release list. Grid edits land in those release objects, which Save later reads back
        /// from the data source.
        /// </summary>
        private void FillControls(DI.DistributionInvestors.DistributionsCalculation.DistributionCalculation distributionCalculation)
        {
            _binds.FillControls(distributionCalculation);
            viewDistRelease.GridControl.DataSource = distributionCalculation.DistributionCalculationsRelease;

            // Auto width is turned off so that BestFitColumns sizes each column to its contents.
            viewDistRelease.OptionsView.ColumnAutoWidth = false;
            viewDistRelease.BestFitColumns();
        }

        /// <summary>
        /// Runs only after the user confirms. The wait cursor set here is restored by the finally
        /// block in cmdOk_Click, including when the service throws.
        /// </summary>
        private void Save()
        {
            if (!FormHelper.UserConfirm(this, LanguageExtension.i18n("Deseja salvar as alterações?"))) return;
            Cursor = Cursors.WaitCursor;

            // The data source is the list assigned in FillControls; the as cast yields null if a
            // list of another type is bound.
            var distributionCalculations = viewDistRelease.DataSource as List<DistributionCalculationRelease>;
            _distributionCalculationService.UpdateDistributionCalculationReleases(distributionCalculations);

            // The calculation is reloaded by id and rebound. The columns built in the constructor
            // are kept; only the data and header values are refreshed.
            _distributionCalculation = _distributionCalculationService.GetDistributionCalculationsBy(_distributionCalculation.Id);

            FillControls(_distributionCalculation);

            UpdateFormMode(cmdOk, BoFormMode.Ok);

            ShowSucessfullMessage("Operação realizada com sucesso.");
        }

        /// <summary>
        /// In add or update mode Ok saves and keeps the dialog open; otherwise it closes with OK.
        /// Any error, including one from Save, is shown as a message.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (FormHelper.IsFormAddOrUpdate(this))
                {
                    Save();
                    return;
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Closes with Cancel without calling the service.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Localizes the form caption, the three labels and both buttons. The text boxes get their
        /// values from the bindings instead.
        /// </summary>
        private void SetAllText()
        {
            LanguageExtensionUI.SetText(this);
            LanguageExtensionUI.SetText(lblContractNumber);
            LanguageExtensionUI.SetText(staticText1);
            LanguageExtensionUI.SetText(staticText2);
            LanguageExtensionUI.SetText(cmdCancel);
            LanguageExtensionUI.SetText(cmdOk);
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
        /// Creates and lays out the controls, attaches the Ok and Cancel handlers and links each
        /// label to its read-only box. The grid and editors are wrapped in BeginInit and EndInit,
        /// and layout stays suspended until all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            grdDistRelease = new Obberel.UI.DataGrid();
            viewDistRelease = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdOk = new Obberel.UI.Button();
            cmdCancel = new Obberel.UI.Button();
            txtCalculationId = new EditText();
            lblContractNumber = new StaticText();
            staticText1 = new StaticText();
            txtContractId = new EditText();
            staticText2 = new StaticText();
            txtReferenceDate = new EditText();
            lnkContract = new LinkedButton();
            ((ISupportInitialize)grdDistRelease).BeginInit();
            ((ISupportInitialize)viewDistRelease).BeginInit();
            ((ISupportInitialize)txtCalculationId.Properties).BeginInit();
            ((ISupportInitialize)txtContractId.Properties).BeginInit();
            ((ISupportInitialize)txtReferenceDate.Properties).BeginInit();
            SuspendLayout();
            // 
            // grdDistRelease
            // 
            grdDistRelease.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdDistRelease.DontSavePosition = false;
            grdDistRelease.Font = new System.Drawing.Font("Tahoma", 7.25f);
            grdDistRelease.Location = new System.Drawing.Point(5, 44);
            grdDistRelease.MainView = viewDistRelease;
            grdDistRelease.Name = "grdDistRelease";
            grdDistRelease.Size = new System.Drawing.Size(719, 374);
            grdDistRelease.TabIndex = 0;
            grdDistRelease.ViewCollection.AddRange(new BaseView[] { viewDistRelease });
            // 
            // viewDistRelease
            // 
            viewDistRelease.GridControl = grdDistRelease;
            viewDistRelease.Name = "viewDistRelease";
            viewDistRelease.OptionsView.ShowDetailButtons = false;
            viewDistRelease.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(5, 429);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 1;
            cmdOk.Text = "Ok";
            cmdOk.Click += cmdOk_Click;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdCancel.Location = new System.Drawing.Point(88, 429);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 2;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // txtCalculationId
            // 
            txtCalculationId.DataSourceInformation = null;
            txtCalculationId.DataType = BoDataType.Number;
            txtCalculationId.DecimalPlaces = 0;
            txtCalculationId.Location = new System.Drawing.Point(74, 12);
            txtCalculationId.Name = "txtCalculationId";
            txtCalculationId.Properties.AllowMouseWheel = false;
            txtCalculationId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            txtCalculationId.Properties.Appearance.Options.UseFont = true;
            txtCalculationId.Properties.Appearance.Options.UseTextOptions = true;
            txtCalculationId.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtCalculationId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)((byte)217)), ((int)((byte)229)), ((int)((byte)242)));
            txtCalculationId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtCalculationId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtCalculationId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)((byte)255)), ((int)((byte)243)), ((int)((byte)156)));
            txtCalculationId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtCalculationId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtCalculationId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)((byte)217)), ((int)((byte)229)), ((int)((byte)242)));
            txtCalculationId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtCalculationId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtCalculationId.Properties.AutoHeight = false;
            txtCalculationId.Properties.DisplayFormat.FormatString = "f0";
            txtCalculationId.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtCalculationId.Properties.EditFormat.FormatString = "f0";
            txtCalculationId.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtCalculationId.Properties.Mask.EditMask = "f0";
            txtCalculationId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtCalculationId.Properties.ReadOnly = true;
            txtCalculationId.Size = new System.Drawing.Size(86, 17);
            txtCalculationId.TabIndex = 16;
            // 
            // lblContractNumber
            // 
            lblContractNumber.ForeColor = System.Drawing.Color.FromArgb(((int)((byte)40)), ((int)((byte)40)), ((int)((byte)40)));
            lblContractNumber.LinkedTo = txtCalculationId;
            lblContractNumber.Location = new System.Drawing.Point(2, 12);
            lblContractNumber.Name = "lblContractNumber";
            lblContractNumber.Size = new System.Drawing.Size(72, 17);
            lblContractNumber.TabIndex = 17;
            lblContractNumber.Text = "Nº Apuração";
            // 
            // staticText1
            // 
            staticText1.ForeColor = System.Drawing.Color.FromArgb(((int)((byte)40)), ((int)((byte)40)), ((int)((byte)40)));
            staticText1.LinkedTo = txtContractId;
            staticText1.Location = new System.Drawing.Point(166, 12);
            staticText1.Name = "staticText1";
            staticText1.Size = new System.Drawing.Size(89, 17);
            staticText1.TabIndex = 17;
            staticText1.Text = "Nº Contrato";
            // 
            // txtContractId
            // 
            txtContractId.DataSourceInformation = null;
            txtContractId.DataType = BoDataType.Number;
            txtContractId.DecimalPlaces = 0;
            txtContractId.Location = new System.Drawing.Point(255, 12);
            txtContractId.Name = "txtContractId";
            txtContractId.Properties.AllowMouseWheel = false;
            txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            txtContractId.Properties.Appearance.Options.UseFont = true;
            txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            txtContractId.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)((byte)217)), ((int)((byte)229)), ((int)((byte)242)));
            txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)((byte)255)), ((int)((byte)243)), ((int)((byte)156)));
            txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)((byte)217)), ((int)((byte)229)), ((int)((byte)242)));
            txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtContractId.Properties.AutoHeight = false;
            txtContractId.Properties.DisplayFormat.FormatString = "f0";
            txtContractId.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            txtContractId.Properties.EditFormat.FormatString = "f0";
            txtContractId.Properties.EditFormat.FormatType = FormatType.Numeric;
            txtContractId.Properties.Mask.EditMask = "f0";
            txtContractId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtContractId.Properties.ReadOnly = true;
            txtContractId.Size = new System.Drawing.Size(69, 17);
            txtContractId.TabIndex = 16;
            // 
            // staticText2
            // 
            staticText2.ForeColor = System.Drawing.Color.FromArgb(((int)((byte)40)), ((int)((byte)40)), ((int)((byte)40)));
            staticText2.LinkedTo = txtReferenceDate;
            staticText2.Location = new System.Drawing.Point(330, 12);
            staticText2.Name = "staticText2";
            staticText2.Size = new System.Drawing.Size(95, 17);
            staticText2.TabIndex = 17;
            staticText2.Text = "Data Referência";
            // 
            // txtReferenceDate
            // 
            txtReferenceDate.DataSourceInformation = null;
            txtReferenceDate.DataType = BoDataType.Date;
            txtReferenceDate.DecimalPlaces = 0;
            txtReferenceDate.Location = new System.Drawing.Point(425, 12);
            txtReferenceDate.Name = "txtReferenceDate";
            txtReferenceDate.Properties.AllowMouseWheel = false;
            txtReferenceDate.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25f);
            txtReferenceDate.Properties.Appearance.Options.UseFont = true;
            txtReferenceDate.Properties.Appearance.Options.UseTextOptions = true;
            txtReferenceDate.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            txtReferenceDate.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)((byte)217)), ((int)((byte)229)), ((int)((byte)242)));
            txtReferenceDate.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtReferenceDate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtReferenceDate.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)((byte)255)), ((int)((byte)243)), ((int)((byte)156)));
            txtReferenceDate.Properties.AppearanceFocused.Options.UseBackColor = true;
            txtReferenceDate.Properties.AppearanceFocused.Options.UseForeColor = true;
            txtReferenceDate.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)((byte)217)), ((int)((byte)229)), ((int)((byte)242)));
            txtReferenceDate.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtReferenceDate.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtReferenceDate.Properties.AutoHeight = false;
            txtReferenceDate.Properties.DisplayFormat.FormatString = "d";
            txtReferenceDate.Properties.DisplayFormat.FormatType = FormatType.DateTime;
            txtReferenceDate.Properties.EditFormat.FormatString = "d";
            txtReferenceDate.Properties.EditFormat.FormatType = FormatType.DateTime;
            txtReferenceDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            txtReferenceDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            txtReferenceDate.Properties.Mask.ShowPlaceHolders = false;
            txtReferenceDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtReferenceDate.Properties.ReadOnly = true;
            txtReferenceDate.Size = new System.Drawing.Size(86, 17);
            txtReferenceDate.TabIndex = 16;
            // 
            // lnkContract
            // 
            lnkContract.LinkedTo = null;
            lnkContract.Location = new System.Drawing.Point(229, 12);
            lnkContract.Name = "lnkContract";
            lnkContract.Size = new System.Drawing.Size(20, 14);
            lnkContract.TabIndex = 18;
            // 
            // DistributionCalculationForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(729, 458);
            Controls.Add(lnkContract);
            Controls.Add(txtReferenceDate);
            Controls.Add(txtContractId);
            Controls.Add(txtCalculationId);
            Controls.Add(staticText2);
            Controls.Add(staticText1);
            Controls.Add(lblContractNumber);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            Controls.Add(grdDistRelease);
            Name = "DistributionCalculationForm";
            Text = "Distribuição a Investidores";
            ((ISupportInitialize)grdDistRelease).EndInit();
            ((ISupportInitialize)viewDistRelease).EndInit();
            ((ISupportInitialize)txtCalculationId.Properties).EndInit();
            ((ISupportInitialize)txtContractId.Properties).EndInit();
            ((ISupportInitialize)txtReferenceDate.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
