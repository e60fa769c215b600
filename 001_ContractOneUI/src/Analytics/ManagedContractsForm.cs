/*
 * Builds a contract analytics dashboard: three filter combos and a financial-period selector are
 * turned into an AnalyticsFilter, IAnalyticService returns an Analytic, and ApplyAnalytics spreads
 * that result over KPI cards, customer/provider proportion bars, a forecast-versus-realized cash
 * flow chart and a grid of contracts needing attention. The applied period lives in
 * _financialDateBegin/_financialDateEnd, and BuildFilter reads those fields rather than the date
 * pickers, so picker edits count only once ApplyFinancialPeriod stores them. Three flags guard
 * re-entry: one silences filter events while the combos are filled, one silences the period combo
 * while a failed period is rolled back, and one silences legend layout while it moves labels.
 * Sections inside pnlContent are placed by hand, so whenever a section changes height, every
 * control at or below its old bottom edge moves down or up by the same amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ContractOne.Domain.Analytics;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Sbo.BusinessPlaces;
using ContractOne.UI;
using ContractOne.UI.Helpers;
using Obberel.UI.Permissions;
using Obberel.DI.B1.UserPermissions;
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.UI.ExtentionsUI;
using Obberel.UI;

namespace ContractOne.UI.Analytics
{
    public class ManagedContractsForm : Obberel.UI.Form, IFormLanguage
    {
        private const int ContractColumnIndex = 0;
        private const int PartyColumnIndex = 1;
        private const int PendingTypeColumnIndex = 2;
        private const int DaysStoppedColumnIndex = 3;
        private const int ValueColumnIndex = 4;
        private const int ContractColumnWidth = 15;
        private const int PartyColumnWidth = 25;
        private const int PendingTypeColumnWidth = 30;
        private const int DaysStoppedColumnWidth = 15;
        private const int ValueColumnWidth = 15;
        /// <summary>
        /// GetColor compares with "&lt;=", so a value equal to a threshold takes the lower band.
        /// For example, 50 is critical, 50.1 and 65 are low, 85 is moderate, and 85.01 is high.
        /// </summary>
        private const double CriticalKpiPercentageThreshold = 50;
        private const double LowKpiPercentageThreshold = 65;
        private const double ModerateKpiPercentageThreshold = 85;
        private static readonly Color CriticalKpiColor = Color.FromArgb(196, 60, 50);
        private static readonly Color LowKpiColor = Color.FromArgb(214, 120, 40);
        private static readonly Color ModerateKpiColor = Color.FromArgb(196, 160, 30);
        private static readonly Color HighKpiColor = Color.FromArgb(60, 140, 80);
        private static readonly Color ForecastSeriesColor = Color.FromArgb(45, 120, 220);
        /// <summary>
        /// Amounts, counts and percentages shown on the cards are formatted with this culture, so
        /// 6900000 with "N2" reads "6.900.000,00".
        /// </summary>
        private static readonly CultureInfo PtBr = new("pt-BR");
        private const int CashFlowLineThickness = 2;
        private const int CashFlowMarkerSize = 6;
        /// <summary>
        /// These four indexes must follow the order of the items added to cmbFinancialPeriod in
        /// InitializeComponent: month, quarter, year, custom.
        /// </summary>
        private const int CurrentMonthPeriodIndex = 0;
        private const int CurrentQuarterPeriodIndex = 1;
        private const int CurrentYearPeriodIndex = 2;
        private const int CustomPeriodIndex = 3;
        private const int MonthsPerQuarter = 3;
        private const int MonthsPerYear = 12;
        private readonly IBusinessPlaceService _businessPlaceService;
        /// <summary>
        /// Set while LoadFilters fills the combos, so that setting SelectedIndex there does not
        /// fire a query per combo. ApplyFinancialPeriod also checks it.
        /// </summary>
        private bool _suppressFilterChangedEvent;
        private readonly IAnalyticService _analyticsService;
        /// <summary>
        /// Last applied period bounds, taken as dates with no time part. They feed BuildFilter and
        /// are restored if a load fails.
        /// </summary>
        private DateTime _financialDateBegin;
        private DateTime _financialDateEnd;
        /// <summary>
        /// True only inside RestoreFinancialPeriod, so that its change of
        /// cmbFinancialPeriod.SelectedIndex does not run FinancialPeriodLayoutChanged again.
        /// </summary>
        private bool _restoringFinancialPeriod;
        /// <summary>
        /// Also used as the gap between the financial title and its filters, and below those
        /// filters, in ResizeFinancialPeriodControls.
        /// </summary>
        private const int KpiLegendGap = 8;
        private const int KpiLegendBarGap = 3;
        private const int KpiLegendBottomPadding = 8;
        /// <summary>
        /// Re-entry guard for KpiBreakdownLayoutChanged. That handler sets label bounds and panel
        /// heights, and those changes raise the same events it listens to.
        /// </summary>
        private bool _updatingKpiBreakdownLayout;
        /// <summary>
        /// Combo index of the last period that loaded without error. RestoreFinancialPeriod rolls
        /// back to it. It starts at the year preset, which InitializeComponent also selects.
        /// </summary>
        private int _appliedFinancialPeriodIndex = CurrentYearPeriodIndex;

        public ManagedContractsForm()
        {
            // Runs before InitializeComponent, so the permission check comes before any control or
            // service is created.
            Permission.HasPermission(Security.ContractAnalytics, PermissionType.ReadOnly, true);

            InitializeComponent();
            // Must follow InitializeComponent because it hooks events on the designer-created
            // legend labels and panels.
            ConfigureKpiBreakdownLayout();
            // Hooked after InitializeComponent, so the designer's own sizing does not run the
            // resize logic before the period controls are configured.
            pnlFinancialPeriod.SizeChanged += ResizeFinancialPeriodControls;
            // Fills the date pickers and the date fields from the selected preset (the current
            // year). The services are not resolved yet, so ApplyFinancialPeriod only records the
            // dates and index and does not query.
            FinancialPeriodLayoutChanged(this, EventArgs.Empty);
            _businessPlaceService = AppContractOneKernel.Resolve<IBusinessPlaceService>(this);
            _analyticsService = AppContractOneKernel.Resolve<IAnalyticService>(this);
            SetAllText();

            // Each LoadXFilter sets SelectedIndex = 0, which raises SelectedIndexChanged. The flag
            // turns those three events into no-ops, so that only the LoadAnalytics call below
            // queries the service.
            _suppressFilterChangedEvent = true;
            LoadFilters();
            _suppressFilterChangedEvent = false;

            FormatControls();
            // The first load runs outside any try block, so an exception from the service leaves
            // the constructor.
            LoadAnalytics();
        }

        private void cmbFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips events raised while the combos are being filled. Any later user change reloads
            // all analytics with every current filter.
            if (_suppressFilterChangedEvent) return;

            ApplyFilters();
        }

        private void ApplyFilters()
        {
            LoadAnalytics();
        }

        private void LoadAnalytics()
        {
            // The filter combines the three combo selections with the last applied period, then
            // ApplyAnalytics refreshes every card, the chart and the grid in one pass.
            var filter = BuildFilter();
            var analytics = _analyticsService.GetAnalytics(filter);

            ApplyAnalytics(analytics);
        }

        private AnalyticsFilter BuildFilter()
        {
            // The dates come from the stored fields, not from dtFinancialBegin/dtFinancialEnd.
            // Custom dates that have not been confirmed have no effect on the query.
            return new AnalyticsFilter
            {
                BranchId = GetSelectedBranch(),
                ContractType = GetSelectedContractType(),
                ItemType = GetSelectedItemType(),
                FinancialDateBegin = _financialDateBegin,
                FinancialDateEnd = _financialDateEnd
            };
        }

        private void FormatControls()
        {
            lblPendingQueueTitle.Text = "Contratos que precisam de atenção".i18n();

            // Columns are cleared and rebuilt, so running this again never leaves duplicate
            // columns. The field names must match the properties of PendingContractQueueItem bound
            // in FillControls.
            viewPendingContracts.Columns.Clear();

            var cntNumberColumn = viewPendingContracts.Columns.AddField("ContractNumber");
            cntNumberColumn.Caption = "Contrato".i18n();
            cntNumberColumn.Visible = true;
            cntNumberColumn.VisibleIndex = 0;
            cntNumberColumn.Width = 15;
            cntNumberColumn.OptionsColumn.ReadOnly = true;

            var nameColumn = viewPendingContracts.Columns.AddField("Name");
            nameColumn.OptionsColumn.AllowEdit = false;
            nameColumn.Caption = "Cliente / Fornecedor".i18n();
            nameColumn.Visible = true;
            nameColumn.VisibleIndex = 1;
            nameColumn.Width = 25;

            var pendingTypeColumn = viewPendingContracts.Columns.AddField("PendingType");
            pendingTypeColumn.OptionsColumn.AllowEdit = false;
            pendingTypeColumn.Caption = "Pendência".i18n();
            pendingTypeColumn.Visible = true;
            pendingTypeColumn.VisibleIndex = 2;
            pendingTypeColumn.Width = 30;

            var daysStoppedColumn = viewPendingContracts.Columns.AddField("DaysStopped");
            daysStoppedColumn.OptionsColumn.AllowEdit = false;
            daysStoppedColumn.Caption = "Dias Parado".i18n();
            daysStoppedColumn.Visible = true;
            daysStoppedColumn.VisibleIndex = 3;
            daysStoppedColumn.Width = 15;
            daysStoppedColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;

            var valueColumn = viewPendingContracts.Columns.AddField("Value");
            valueColumn.OptionsColumn.AllowEdit = false;
            valueColumn.Caption = "Valor".i18n();
            valueColumn.Visible = true;
            valueColumn.VisibleIndex = 4;
            valueColumn.Width = 15;
            valueColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // "c2" shows the value as currency with two decimals, using the thread's current
            // culture rather than PtBr.
            valueColumn.DisplayFormat.FormatString = "c2";
            valueColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            
            var linkedButtonHelper = new Helpers.LinkedButtonHelper();
            
            // The grid view and the contract-number field name go to LinkedButtonHelper, which
            // works on that column.
            linkedButtonHelper.SetContract(viewPendingContracts, cntNumberColumn.FieldName);
        }

        private void FillControls(List<PendingContractQueueItem> pendingContracts)
        {
            // The new list replaces the previous data source on every load; rows are not merged.
            grdPendingContracts.DataSource = pendingContracts;
        }

        private void LoadFilters()
        {
            LoadBranchFilter();
            LoadContractTypeFilter();
            LoadBillingTypeFilter();
        }

        private void LoadBranchFilter()
        {
            cmbBranch.Items.Clear();
            cmbBranch.Items.AddRange(GetBranchOptions().ToArray());
            // Index 0 is the "all" entry added by GetBranchOptions, so the form opens with no
            // branch restriction.
            cmbBranch.SelectedIndex = 0;
        }

        private void LoadContractTypeFilter()
        {
            cmbContractType.Items.Clear();
            cmbContractType.Items.AddRange(GetContractTypeEnumOptions().ToArray());
            cmbContractType.SelectedIndex = 0;
        }

        private void LoadBillingTypeFilter()
        {
            cmbItemType.Items.Clear();
            cmbItemType.Items.AddRange(GetBillingTypeOptions().ToArray());
            cmbItemType.SelectedIndex = 0;
        }

        private List<ComboItem<int>> GetBranchOptions()
        {
            // The value 0 means "all branches". GetSelectedBranch also falls back to 0 when
            // nothing is selected.
            var options = new List<ComboItem<int>>
            {
                new(0, "Todas".i18n())
            };

            options.AddRange(GetBranches());

            return options;
        }

        private List<ComboItem<int>> GetBranches()
        {
            var userName = Program.GetUserName();
            var businessPlaces = _businessPlaceService.GetBusinessPlaces(userName);

            // A place with BPLId 0 is shown by name only. Any other place is shown as "id - name",
            // for example "3 - Matriz".
            return businessPlaces
                .Select(m => new ComboItem<int>(m.BPLId, m.BPLId == 0 ? m.BPLName : $"{m.BPLId} - {m.BPLName}"))
                .ToList();
        }

        private List<ComboItem<ContractTypeEnum>> GetContractTypeEnumOptions()
        {
            return
            [
                new(ContractTypeEnum.None, "Todos".i18n()),
                new(ContractTypeEnum.Provider, "Fornecedores".i18n()),
                new(ContractTypeEnum.Customer, "Clientes".i18n())
            ];
        }

        private List<ComboItem<BillingTypeEnum>> GetBillingTypeOptions()
        {
            return
            [
                new(BillingTypeEnum.None, "Todos".i18n()),
                new(BillingTypeEnum.Measurement, "Medição".i18n()),
                new(BillingTypeEnum.Recurrence, "Recorrente".i18n()),
                new(BillingTypeEnum.Installment, "Parcelado".i18n()),
                new(BillingTypeEnum.Calculation, "Calculado".i18n())
            ];
        }

        private int GetSelectedBranch()
        {
            // The pattern match yields 0, the "all" value, when SelectedItem is null or is not a
            // ComboItem<int>. The other two getters fall back to None in the same way.
            return cmbBranch.SelectedItem is not ComboItem<int> item
                ? 0
                : item.Value;
        }

        private ContractTypeEnum GetSelectedContractType()
        {
            return cmbContractType.SelectedItem is not ComboItem<ContractTypeEnum> item
                ? ContractTypeEnum.None
                : item.Value;
        }

        private BillingTypeEnum GetSelectedItemType()
        {
            return cmbItemType.SelectedItem is not ComboItem<BillingTypeEnum> item
                ? BillingTypeEnum.None
                : item.Value;
        }

        private void ApplyAnalytics(Analytic analytics)
        {
            ApplyActiveContractsKpi(analytics.ActiveContractsKpi);
            ApplyActiveBalanceKpi(analytics.ActiveBalanceKpi);
            ApplyFinancialKpi(pnlKpiClient, lblKpiClientTitle, lblKpiClientValue, lblKpiClientDetail, "Receita contratada vs. faturada (clientes)".i18n(), analytics.ClientRevenueKpi, ContractTypeEnum.Customer);
            ApplyFinancialKpi(pnlKpiSupplier, lblKpiSupplierTitle, lblKpiSupplierValue, lblKpiSupplierDetail, "Medido vs. Provisionado (fornecedores)".i18n(), analytics.SupplierProvisionKpi, ContractTypeEnum.Provider);
            ApplyMeasurementPendingKpi(analytics.MeasurementPendingKpi);
            ApplySimpleKpi(lblKpiWithholdingOpenTitle, lblKpiWithholdingOpenValue, lblKpiWithholdingOpenDetail, "Retenção em aberto".i18n(), analytics.WithholdingOpenKpi);
            ApplyReadjustmentExpiredKpi(analytics.ReadjustmentExpiredKpi);
            ApplyContractsExpiringKpi(analytics.ContractsExpiringKpi);
            ConfigureCashFlowChart(analytics.CashFlow);
            // The grid is filled last, after every KPI and the chart have been set from the same
            // Analytic.
            FillControls(analytics.PendingContracts);
        }

        private void ApplyActiveContractsKpi(SimpleKpi kpi)
        {
            // "N0" with pt-BR groups thousands with dots and shows no decimals: 1234 becomes
            // "1.234".
            lblKpiActiveContractsValue.Text = kpi.Count.ToString("N0", PtBr);
            lblKpiActiveContractsDetail.Text = kpi.Detail;
            // "0.##" drops trailing zeros and uses a comma: 66.666 becomes "66,67", and 50 becomes
            // "50".
            lblActiveContractsCustomer.Text = "Cliente {0}% ({1})".i18n(kpi.CustomerPercentage.ToString("0.##", PtBr), kpi.CustomerCount);
            lblActiveContractsProvider.Text = "Fornecedor {0}% ({1})".i18n(kpi.ProviderPercentage.ToString("0.##", PtBr), kpi.ProviderCount);
            // The bar is hidden when there are no active contracts, since both column weights
            // would then be zero.
            tblActiveContractsProportion.Visible = kpi.Count > 0;
            // The columns are percent-sized, and the raw counts serve as weights. TableLayoutPanel
            // splits the width in proportion, so 30 customers and 10 providers give 75% and 25%.
            tblActiveContractsProportion.ColumnStyles[0].Width = kpi.CustomerCount;
            tblActiveContractsProportion.ColumnStyles[1].Width = kpi.ProviderCount;
        }

        private void ApplyMeasurementPendingKpi(SimpleKpi kpi)
        {
            ApplySimpleKpi(lblKpiMeasurementPendingTitle, lblKpiMeasurementPendingValue, lblKpiMeasurementPendingDetail, "Medições pendentes".i18n(), kpi);
            lblMeasurementPendingCustomer.Text = "Cliente {0}%".i18n(kpi.CustomerPercentage.ToString("0.##", PtBr));
            lblMeasurementPendingProvider.Text = "Fornecedor {0}%".i18n(kpi.ProviderPercentage.ToString("0.##", PtBr));
            // Visible as soon as either side has a count. The widths below use the percentages,
            // with negatives clamped to zero so that a column never gets a negative weight.
            tblMeasurementPendingProportion.Visible = kpi.CustomerCount + kpi.ProviderCount > 0;
            tblMeasurementPendingProportion.ColumnStyles[0].Width = (float)Math.Max(0, kpi.CustomerPercentage);
            tblMeasurementPendingProportion.ColumnStyles[1].Width = (float)Math.Max(0, kpi.ProviderPercentage);
        }

        private void ApplyReadjustmentExpiredKpi(SimpleKpi kpi)
        {
            ApplySimpleKpi(lblKpiReadjustmentExpiredTitle, lblKpiReadjustmentExpiredValue, lblKpiReadjustmentExpiredDetail, "Reajustes vencidos".i18n(), kpi, showCount: true);
            lblReadjustmentExpiredCustomer.Text = "Cliente {0}%".i18n(kpi.CustomerPercentage.ToString("0.##", PtBr));
            lblReadjustmentExpiredProvider.Text = "Fornecedor {0}%".i18n(kpi.ProviderPercentage.ToString("0.##", PtBr));
            tblReadjustmentExpiredProportion.Visible = kpi.CustomerCount + kpi.ProviderCount > 0;
            tblReadjustmentExpiredProportion.ColumnStyles[0].Width = (float)Math.Max(0, kpi.CustomerPercentage);
            tblReadjustmentExpiredProportion.ColumnStyles[1].Width = (float)Math.Max(0, kpi.ProviderPercentage);
        }

        private void ApplyContractsExpiringKpi(SimpleKpi kpi)
        {
            ApplySimpleKpi(lblKpiContractsExpiredTitle, lblKpiContractsExpiredValue, lblKpiContractsExpiredDetail, "Contratos a vencer".i18n(), kpi, showCount: true);
            lblContractsExpiredCustomer.Text = "Cliente {0}%".i18n(kpi.CustomerPercentage.ToString("0.##", PtBr));
            lblContractsExpiredProvider.Text = "Fornecedor {0}%".i18n(kpi.ProviderPercentage.ToString("0.##", PtBr));
            tblContractsExpiredProportion.Visible = kpi.CustomerCount + kpi.ProviderCount > 0;
            tblContractsExpiredProportion.ColumnStyles[0].Width = (float)Math.Max(0, kpi.CustomerPercentage);
            tblContractsExpiredProportion.ColumnStyles[1].Width = (float)Math.Max(0, kpi.ProviderPercentage);
        }

        private void ApplyActiveBalanceKpi(SimpleKpi kpi)
        {
            // Shown in full reais, not abbreviated: 6900000 becomes "R$ 6.900.000,00".
            lblKpiActiveBalanceValue.Text = "R$ " + kpi.Balance.ToString("N2", PtBr);
            lblKpiActiveBalanceDetail.Text = kpi.Detail;
            lblActiveBalanceCustomer.Text = "Cliente {0}% · R$ {1}".i18n(
                kpi.CustomerPercentage.ToString("0.##", PtBr),
                kpi.CustomerBalance.ToString("N2", PtBr));
            lblActiveBalanceProvider.Text = "Fornecedor {0}% · R$ {1}".i18n(
                kpi.ProviderPercentage.ToString("0.##", PtBr),
                kpi.ProviderBalance.ToString("N2", PtBr));
            // The bar is drawn only when the total is positive and neither side is negative. A
            // negative part cannot be shown as a share of the width.
            tblActiveBalanceProportion.Visible = kpi.Balance > 0 && kpi.CustomerBalance >= 0 && kpi.ProviderBalance >= 0;
            tblActiveBalanceProportion.ColumnStyles[0].Width = (float)Math.Max(0, kpi.CustomerPercentage);
            tblActiveBalanceProportion.ColumnStyles[1].Width = (float)Math.Max(0, kpi.ProviderPercentage);
        }

        private void ApplyFinancialKpi(Panel panel, Label titleLabel, Label valueLabel, Label detailLabel, string title, FinancialKpi kpi, ContractTypeEnum contractType)
        {
            titleLabel.Text = title;
            // Percentage is formatted with its default ToString under the current culture, not
            // with PtBr, and the same value picks the text color through GetColor.
            valueLabel.Text = $"{kpi.Percentage}%";
            detailLabel.Text = "R$ {0} de R$ {1}".i18n(
                kpi.RealizedValue.ToString("N2", PtBr),
                kpi.ContractedValue.ToString("N2", PtBr));
            valueLabel.ForeColor = GetColor(kpi.Percentage);
            // Records on the card which contract side it reports: Customer for the revenue card
            // and Provider for the provision card.
            panel.Tag = contractType;
        }

        private Color GetColor(double percentage)
        {
            if (percentage <= CriticalKpiPercentageThreshold)
                return CriticalKpiColor;

            if (percentage <= LowKpiPercentageThreshold)
                return LowKpiColor;

            if (percentage <= ModerateKpiPercentageThreshold)
                return ModerateKpiColor;

            return HighKpiColor;
        }

        public void SetAllText()
        {
            lblTitle.Text = "Contratos sob gestão".i18n();
            lblSubtitle.Text = "Visão consolidada de receita, provisão e pendências dos contratos ativos na ferramenta.".i18n();
            lblBranch.Text = "Filial".i18n();
            lblContractType.Text = "Tipo de Contrato".i18n();
            Text = "Analytics - " + "Contratos Sob Gestão".i18n();
            lblItemType.Text = "Tipo de Item".i18n();
        }

        private void ApplySimpleKpi(Label titleLabel, Label valueLabel, Label detailLabel, string title, SimpleKpi kpi, bool showCount = false)
        {
            titleLabel.Text = title;

            // Value only: used when the count is not requested and there are no contracts, e.g.
            // withholding with Count 0 shows "R$ 0,00".
            if (!showCount && kpi.Count <= 0)
            {
                valueLabel.Text = "R$ " + kpi.Value.ToString("N2", PtBr);
            }
            else if (kpi.Count > 0 && kpi.Value > 0)
            {
                // Amount, a blank line, then the count in singular or plural, e.g. "R$ 1.500,00",
                // a blank line and "2 contratos". This needs both Count > 0 and Value > 0.
                valueLabel.Text = "R$ " + kpi.Value.ToString("N2", PtBr) + "\n\n" +
                    (kpi.Count == 1 ? "{0} contrato".i18n(kpi.Count) : "{0} contratos".i18n(kpi.Count));
            }
            else
            {
                // Count only: reached when showCount is true with Count <= 0, or when Count > 0
                // but Value <= 0. Zero is plural, so Count 0 shows "0 contratos".
                valueLabel.Text = kpi.Count == 1 ? "{0} contrato".i18n(kpi.Count) : "{0} contratos".i18n(kpi.Count);
            }

            detailLabel.Text = kpi.Detail;
        }

        private void ConfigureCashFlowChart(List<CashFlowPoint> cashFlow)
        {
            // The series are rebuilt on every load, so points never pile up across filter changes.
            chartControl1.Series.Clear();
            chartControl1.CrosshairOptions.ShowValueLabels = true;

            var forecastSeries = new Series("Previsto", ViewType.Line);
            var realizedSeries = new Series("Realizado", ViewType.Line);

            // Both series get one point per month on the same argument, so their points line up.
            // An empty list leaves two empty series.
            foreach (var point in cashFlow)
            {
                forecastSeries.Points.Add(new SeriesPoint(point.Month, point.Forecast));
                realizedSeries.Points.Add(new SeriesPoint(point.Month, point.Actual));
            }

            ApplySeriesStyle(forecastSeries, ForecastSeriesColor, DashStyle.Dash);
            ApplySeriesStyle(realizedSeries, Color.Green, DashStyle.Solid);

            chartControl1.Series.Add(forecastSeries);
            chartControl1.Series.Add(realizedSeries);

            // The axis label pattern is applied only when the diagram is an XYDiagram, which is
            // checked after both line series have been added.
            if (chartControl1.Diagram is XYDiagram diagram)
            {
                diagram.AxisY.Label.TextPattern = "R$ {V:n2}";
            }
        }

        private static void ApplySeriesStyle(Series series, Color color, DashStyle dashStyle)
        {
            // The direct cast holds because ConfigureCashFlowChart creates every series with
            // ViewType.Line.
            var lineView = (LineSeriesView)series.View;
            lineView.Color = color;
            lineView.LineStyle.DashStyle = dashStyle;
            lineView.LineStyle.Thickness = CashFlowLineThickness;
            lineView.MarkerVisibility = DevExpress.Utils.DefaultBoolean.True;
            lineView.LineMarkerOptions.Kind = MarkerKind.Circle;
            lineView.LineMarkerOptions.Size = CashFlowMarkerSize;
            series.ToolTipPointPattern = "{A}: R$ {V:n2}";
            series.CrosshairLabelPattern = "{S}: R$ {V:n2}";
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception thrown while closing is reported through ShowMessageError instead
                // of leaving the click handler.
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Custom mode only shows the date pickers, preloaded with the last applied dates, and
        /// waits for the confirm button. A preset computes its range from today and applies it at
        /// once.
        /// </summary>
        private void FinancialPeriodLayoutChanged(object sender, EventArgs e)
        {
            // RestoreFinancialPeriod changes the combo index. Without this check, that change
            // would compute a new range and apply it again.
            if (_restoringFinancialPeriod) return;

            var showCustomDates = cmbFinancialPeriod.SelectedIndex == CustomPeriodIndex;
            lblPeriodUntil.Visible = btnApplyFinancialPeriod.Visible = dtFinancialEnd.Visible = dtFinancialBegin.Visible = showCustomDates;
            pnlFinancialDates.Visible = showCustomDates;
            // Showing or hiding the date panel changes the width the filters need, so the stacked
            // or side-by-side choice is made again.
            ResizeFinancialPeriodControls(this, EventArgs.Empty);

            if (showCustomDates)
            {
                dtFinancialBegin.Value = _financialDateBegin;
                dtFinancialEnd.Value = _financialDateEnd;
                return;
            }

            var period = GetFinancialPeriod(DateTime.Today, cmbFinancialPeriod.SelectedIndex);
            dtFinancialBegin.Value = period.Begin;
            dtFinancialEnd.Value = period.End;
            // With the preset dates in the pickers, ApplyFinancialPeriod copies them into the
            // fields and reloads.
            ApplyFinancialPeriod();
        }

        /// <summary>
        /// Returns the first and last day of the current month, quarter or year. Any index other
        /// than month or quarter falls to the year. In August the quarter gives beginMonth
        /// (8-1)/3*3+1 = 7 and ends on 1 October minus one day, 30 September. In a leap-year
        /// February the month preset ends on 29 February.
        /// </summary>
        private static (DateTime Begin, DateTime End) GetFinancialPeriod(DateTime today, int periodIndex)
        {
            var beginMonth = periodIndex switch
            {
                CurrentMonthPeriodIndex => today.Month,
                CurrentQuarterPeriodIndex => (today.Month - 1) / MonthsPerQuarter * MonthsPerQuarter + 1,
                _ => 1
            };
            var periodMonths = periodIndex switch
            {
                CurrentMonthPeriodIndex => 1,
                CurrentQuarterPeriodIndex => MonthsPerQuarter,
                _ => MonthsPerYear
            };
            var begin = new DateTime(today.Year, beginMonth, 1);

            // Adding the months and then subtracting one day gives the last day of the period
            // whatever the month length.
            return (begin, begin.AddMonths(periodMonths).AddDays(-1));
        }

        private void ApplyFinancialPeriodLayout(object sender, EventArgs e)
        {
            // Only the date parts are compared, so a range that starts and ends on the same day is
            // accepted.
            if (dtFinancialBegin.Value.Date > dtFinancialEnd.Value.Date)
            {
                SetTextOnStatusBar("A data inicial não pode ser posterior à data final.".i18n(), BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
                
                return;
            }

            ApplyFinancialPeriod();
        }

        private void ApplyFinancialPeriod()
        {
            // The previous bounds are kept so that a failed load can put them back.
            var previousBegin = _financialDateBegin;
            var previousEnd = _financialDateEnd;
            _financialDateBegin = dtFinancialBegin.Value.Date;
            _financialDateEnd = dtFinancialEnd.Value.Date;
            
            // During construction the service is still null, and while filters load the flag is
            // set. In either case the dates and index are recorded without a query.
            if (_analyticsService == null || _suppressFilterChangedEvent)
            {
                _appliedFinancialPeriodIndex = cmbFinancialPeriod.SelectedIndex;
                return;
            }

            try
            {
                LoadAnalytics();
                // The index is stored only after a successful load, so a rollback always returns
                // to a period that loaded.
                _appliedFinancialPeriodIndex = cmbFinancialPeriod.SelectedIndex;
            }
            catch (Exception exception)
            {
                // The fields are reverted before RestoreFinancialPeriod, which copies them back
                // into the pickers.
                _financialDateBegin = previousBegin;
                _financialDateEnd = previousEnd;
                
                RestoreFinancialPeriod();
                ShowMessageError(exception, false);
            }
        }

        private void RestoreFinancialPeriod()
        {
            // Blocks FinancialPeriodLayoutChanged while the combo index is restored. Otherwise
            // that handler would apply the restored period again.
            _restoringFinancialPeriod = true;

            try
            {
                cmbFinancialPeriod.SelectedIndex = _appliedFinancialPeriodIndex;
                dtFinancialBegin.Value = _financialDateBegin;
                dtFinancialEnd.Value = _financialDateEnd;
                var showCustomDates = _appliedFinancialPeriodIndex == CustomPeriodIndex;
                // Repeats the visibility logic of FinancialPeriodLayoutChanged by hand, since that
                // handler is skipped while the flag is set.
                lblPeriodUntil.Visible = btnApplyFinancialPeriod.Visible = dtFinancialEnd.Visible = dtFinancialBegin.Visible = showCustomDates;
                pnlFinancialDates.Visible = showCustomDates;
                ResizeFinancialPeriodControls(this, EventArgs.Empty);
            }
            finally
            {
                // The finally block clears the flag even if a control throws, so later period
                // changes are not ignored.
                _restoringFinancialPeriod = false;
            }
        }

        private void ResizeFinancialPeriodControls(object sender, EventArgs e)
        {
            var showCustomDates = cmbFinancialPeriod.SelectedIndex == CustomPeriodIndex;
            // Width the filter row needs, margins included. In custom mode the dates panel and the
            // confirm button are added.
            var filterWidth = cmbFinancialPeriod.Width + cmbFinancialPeriod.Margin.Horizontal;
            if (showCustomDates)
            {
                filterWidth += pnlFinancialDates.Width + pnlFinancialDates.Margin.Horizontal +
                    btnApplyFinancialPeriod.Width + btnApplyFinancialPeriod.Margin.Horizontal;
            }

            var titleWidth = lblFinancialTitle.Width + KpiLegendGap;
            // With designer sizes, the title needs 300+8 = 308 and custom mode needs 130 + 268 +
            // 88 = 486. That totals 794, which fits a width of 894 side by side but stacks below
            // the title at a width of 700.
            var useStackedLayout = titleWidth + filterWidth > pnlFinancialPeriod.ClientSize.Width;

            pnlFinancialPeriodFilters.Left = useStackedLayout ? 0 : titleWidth;
            pnlFinancialPeriodFilters.Top = useStackedLayout ? lblFinancialTitle.Bottom + 3 : 0;
            // The filter panel stretches from its left edge to the right edge of the section in
            // either layout.
            pnlFinancialPeriodFilters.Width = pnlFinancialPeriod.ClientSize.Width - pnlFinancialPeriodFilters.Left;

            var sectionMinimumHeight = useStackedLayout ? pnlFinancialPeriod.MinimumSize.Height : pnlFinancialPeriod.MinimumSize.Height;
            // The section never becomes shorter than its minimum height. Stacked filters ending at
            // 65 would make it 73 tall.
            var newHeight = Math.Max(sectionMinimumHeight, pnlFinancialPeriodFilters.Bottom + KpiLegendGap);
            // Setting Height raises SizeChanged, which is hooked to this method. On that second
            // pass the height already matches, so it returns here.
            if (newHeight == pnlFinancialPeriod.Height)
                return;

            var previousBottom = pnlFinancialPeriod.Bottom;
            var heightDifference = newHeight - pnlFinancialPeriod.Height;
            pnlFinancialPeriod.Height = newHeight;

            // Only direct children of pnlContent whose top was at or below the old bottom move,
            // which keeps the stacked sections from overlapping.
            foreach (Control control in pnlContent.Controls)
            {
                if (control != pnlFinancialPeriod && control.Top >= previousBottom)
                    control.Top += heightDifference;
            }
        }

        private void ConfigureKpiBreakdownLayout()
        {
            var breakdowns = GetKpiLegends();

            foreach (var (panel, _, customerLabel, providerLabel) in breakdowns)
            {
                // The code positions the legends itself, so the designer's right anchor is removed
                // to stop resizing from stretching them.
                customerLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                providerLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                // AutoEllipsis is turned off so that text is never cut short. The layout gives
                // each label room for its full measured text.
                customerLabel.AutoEllipsis = false;
                providerLabel.AutoEllipsis = false;
                // New text, a new font or a resized breakdown panel each triggers a fresh legend
                // layout.
                customerLabel.TextChanged += KpiBreakdownLayoutChanged;
                providerLabel.TextChanged += KpiBreakdownLayoutChanged;
                customerLabel.FontChanged += KpiBreakdownLayoutChanged;
                providerLabel.FontChanged += KpiBreakdownLayoutChanged;
                panel.SizeChanged += KpiBreakdownLayoutChanged;
            }

            // Runs once now, so the legends are placed correctly before any data arrives.
            KpiBreakdownLayoutChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each entry pairs a breakdown panel with its proportion bar and its customer and provider
        /// labels. Both the event hookup and the layout loop walk these same five entries.
        /// </summary>
        private (Panel Panel, TableLayoutPanel Proportion, Label CustomerLabel, Label ProviderLabel)[] GetKpiLegends()
        {
            return
            [
                (pnlActiveContractsBreakdown, tblActiveContractsProportion, lblActiveContractsCustomer, lblActiveContractsProvider),
                (pnlActiveBalanceBreakdown, tblActiveBalanceProportion, lblActiveBalanceCustomer, lblActiveBalanceProvider),
                (pnlMeasurementPendingBreakdown, tblMeasurementPendingProportion, lblMeasurementPendingCustomer, lblMeasurementPendingProvider),
                (pnlReadjustmentExpiredBreakdown, tblReadjustmentExpiredProportion, lblReadjustmentExpiredCustomer, lblReadjustmentExpiredProvider),
                (pnlContractsExpiredBreakdown, tblContractsExpiredProportion, lblContractsExpiredCustomer, lblContractsExpiredProvider)
            ];
        }

        private void KpiBreakdownLayoutChanged(object sender, EventArgs e)
        {
            // Moving labels and resizing panels raises TextChanged or SizeChanged events that
            // point back here, so nested calls return at once.
            if (_updatingKpiBreakdownLayout) return;

            _updatingKpiBreakdownLayout = true;

            try
            {
                foreach (var breakdown in GetKpiLegends())
                {
                    // The width is kept at least 1 so that measuring and placement never work with
                    // a zero or negative width.
                    var panelWidth = Math.Max(1, breakdown.Panel.ClientSize.Width);
                    // The 8-pixel gap is scaled by the legend font's height relative to the form
                    // font. With a legend font 1.5 times taller, the gap becomes ceil(12) = 12.
                    var legendGap = (int)Math.Ceiling(KpiLegendGap * breakdown.CustomerLabel.Font.GetHeight() / Font.GetHeight());
                    // The labels are measured at unlimited width, which gives their one-line size.
                    var customerSize = MeasureKpiLegend(breakdown.CustomerLabel, int.MaxValue);
                    var providerSize = MeasureKpiLegend(breakdown.ProviderLabel, int.MaxValue);
                    // The labels start just below the proportion bar. With the 5-pixel bar docked
                    // at the top, that is at y = 8.
                    var y = breakdown.Proportion.Bottom + KpiLegendBarGap;

                    if (customerSize.Width + legendGap + providerSize.Width <= panelWidth)
                    {
                        breakdown.CustomerLabel.Bounds = new Rectangle(new Point(0, y), customerSize);
                        // Side by side: the customer label is flush left and the provider label is
                        // flush right.
                        breakdown.ProviderLabel.Bounds = new Rectangle(new Point(panelWidth - providerSize.Width, y), providerSize);
                    }
                    else
                    {
                        // They do not fit together, so each label is measured again wrapped to the
                        // panel width and the two are stacked.
                        customerSize = MeasureKpiLegend(breakdown.CustomerLabel, panelWidth);
                        providerSize = MeasureKpiLegend(breakdown.ProviderLabel, panelWidth);
                        breakdown.CustomerLabel.Bounds = new Rectangle(0, y, panelWidth, customerSize.Height);
                        breakdown.ProviderLabel.Bounds = new Rectangle(0, breakdown.CustomerLabel.Bottom + KpiLegendBarGap, panelWidth, providerSize.Height);
                    }

                    // The breakdown panel grows or shrinks to the lower of the two labels'
                    // bottoms.
                    breakdown.Panel.Height = Math.Max(breakdown.CustomerLabel.Bottom, breakdown.ProviderLabel.Bottom);
                }

                // The legends can change height, so the two sections that hold them are resized
                // next.
                ResizeKpiSection(pnlOverview, pnlActiveContractsBreakdown, pnlActiveBalanceBreakdown);
                ResizeKpiSection(pnlRisks, pnlMeasurementPendingBreakdown, pnlReadjustmentExpiredBreakdown, pnlContractsExpiredBreakdown);
            }
            finally
            {
                _updatingKpiBreakdownLayout = false;
            }
        }

        private static Size MeasureKpiLegend(Label label, int width)
        {
            // WordBreak wraps at the given width; an unlimited width gives the single-line size.
            return TextRenderer.MeasureText(label.Text, label.Font, new Size(width, int.MaxValue),
                TextFormatFlags.WordBreak | TextFormatFlags.LeftAndRightPadding);
        }

        private void ResizeKpiSection(TableLayoutPanel section, params Panel[] legends)
        {
            // Each legend's Bottom is measured within its KPI card, and the parent's vertical
            // margin plus 8 pixels of padding is added. A risk legend ending at 138 needs 146,
            // exactly the minimum, so nothing moves. A wrapped legend ending at 160 needs 168, so
            // the section grows by 22.
            var newHeight = Math.Max(section.MinimumSize.Height, legends.Max(legend => legend.Bottom + legend.Parent.Margin.Vertical + KpiLegendBottomPadding));
            var heightDifference = newHeight - section.Height;
            // Returns when the height is unchanged, so there are no needless moves.
            if (heightDifference == 0)
                return;

            var previousBottom = section.Bottom;
            section.Height = newHeight;

            // Controls that were below the section's old bottom shift by the same difference,
            // keeping the vertical stack in pnlContent intact.
            foreach (Control control in pnlContent.Controls)
            {
                if (control != section && control.Top >= previousBottom)
                    control.Top += heightDifference;
            }
        }

        /// <summary>
        /// Holds a typed value for a combo entry. The Get*Selected methods recover the value by
        /// pattern matching on SelectedItem.
        /// </summary>
        private class ComboItem<T>
        {
            public T Value { get; }

            public string Text { get; }

            public ComboItem(T value, string text)
            {
                Value = value;
                Text = text;
            }

            /// <summary>
            /// A ComboBox with no DisplayMember shows each item's ToString, so this is the text the
            /// user sees.
            /// </summary>
            public override string ToString() => Text;
        }

#region Auto-gerado

/// <summary>
/// Disposes the component container when it exists, then lets the base form release its controls.
/// </summary>
protected override void Dispose(bool disposing)
{
    if (disposing && (components != null))
    {
        components.Dispose();
    }
    base.Dispose(disposing);
}

#endregion

#region Generated by exporter (InitializeComponent)

/// <summary>
/// Builds the control tree: title, filters, two overview cards, the period row, the two financial
/// cards, the chart, four risk cards, and the pending grid inside a scrolling pnlContent, with a
/// footer holding the OK button. cmbFinancialPeriod gets its year selection before its
/// SelectedIndexChanged handler is attached, so no period logic runs during construction of the
/// controls. Each proportion bar is a two-column percent TableLayoutPanel whose widths are replaced
/// by the ApplyXKpi methods.
/// </summary>
private void InitializeComponent()
{
            var chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            pnlContent = new System.Windows.Forms.Panel();
            pnlFooter = new System.Windows.Forms.Panel();
            cmdOk = new Obberel.UI.Button();
            lblTitle = new System.Windows.Forms.Label();
            lblSubtitle = new System.Windows.Forms.Label();
            pnlFilters = new System.Windows.Forms.Panel();
            lblBranch = new System.Windows.Forms.Label();
            cmbBranch = new System.Windows.Forms.ComboBox();
            lblContractType = new System.Windows.Forms.Label();
            cmbContractType = new System.Windows.Forms.ComboBox();
            lblItemType = new System.Windows.Forms.Label();
            cmbItemType = new System.Windows.Forms.ComboBox();
            pnlKpis = new System.Windows.Forms.TableLayoutPanel();
            pnlKpiClient = new System.Windows.Forms.Panel();
            lblKpiClientTitle = new System.Windows.Forms.Label();
            lblKpiClientValue = new System.Windows.Forms.Label();
            lblKpiClientDetail = new System.Windows.Forms.Label();
            pnlKpiSupplier = new System.Windows.Forms.Panel();
            lblKpiSupplierTitle = new System.Windows.Forms.Label();
            lblKpiSupplierValue = new System.Windows.Forms.Label();
            lblKpiSupplierDetail = new System.Windows.Forms.Label();
            pnlKpiMeasurementPending = new System.Windows.Forms.Panel();
            lblKpiMeasurementPendingTitle = new System.Windows.Forms.Label();
            lblKpiMeasurementPendingValue = new System.Windows.Forms.Label();
            lblKpiMeasurementPendingDetail = new System.Windows.Forms.Label();
            pnlKpiWithholdingOpen = new System.Windows.Forms.Panel();
            lblKpiWithholdingOpenTitle = new System.Windows.Forms.Label();
            lblKpiWithholdingOpenValue = new System.Windows.Forms.Label();
            lblKpiWithholdingOpenDetail = new System.Windows.Forms.Label();
            pnlKpiReadjustmentExpired = new System.Windows.Forms.Panel();
            lblKpiReadjustmentExpiredTitle = new System.Windows.Forms.Label();
            lblKpiReadjustmentExpiredValue = new System.Windows.Forms.Label();
            lblKpiReadjustmentExpiredDetail = new System.Windows.Forms.Label();
            pnlKpiContractsExpired = new System.Windows.Forms.Panel();
            lblKpiContractsExpiredTitle = new System.Windows.Forms.Label();
            lblKpiContractsExpiredValue = new System.Windows.Forms.Label();
            lblKpiContractsExpiredDetail = new System.Windows.Forms.Label();
            chartControl1 = new DevExpress.XtraCharts.ChartControl();
            pnlPendingQueue = new System.Windows.Forms.Panel();
            lblPendingQueueTitle = new System.Windows.Forms.Label();
            grdPendingContracts = new DevExpress.XtraGrid.GridControl();
            viewPendingContracts = new DevExpress.XtraGrid.Views.Grid.GridView();
            pnlOverview = new System.Windows.Forms.TableLayoutPanel();
            pnlKpiActiveContracts = new System.Windows.Forms.Panel();
            lblKpiActiveContractsTitle = new System.Windows.Forms.Label();
            lblKpiActiveContractsValue = new System.Windows.Forms.Label();
            lblKpiActiveContractsDetail = new System.Windows.Forms.Label();
            pnlKpiActiveBalance = new System.Windows.Forms.Panel();
            lblKpiActiveBalanceTitle = new System.Windows.Forms.Label();
            lblKpiActiveBalanceValue = new System.Windows.Forms.Label();
            lblKpiActiveBalanceDetail = new System.Windows.Forms.Label();
            pnlFinancialPeriod = new System.Windows.Forms.Panel();
            pnlFinancialPeriodFilters = new System.Windows.Forms.FlowLayoutPanel();
            pnlFinancialDates = new System.Windows.Forms.TableLayoutPanel();
            lblFinancialTitle = new System.Windows.Forms.Label();
            cmbFinancialPeriod = new System.Windows.Forms.ComboBox();
            dtFinancialBegin = new System.Windows.Forms.DateTimePicker();
            dtFinancialEnd = new System.Windows.Forms.DateTimePicker();
            lblPeriodUntil = new System.Windows.Forms.Label();
            btnApplyFinancialPeriod = new System.Windows.Forms.Button();
            lblRisksTitle = new System.Windows.Forms.Label();
            pnlRisks = new System.Windows.Forms.TableLayoutPanel();
            pnlActiveContractsBreakdown = new System.Windows.Forms.Panel();
            tblActiveContractsProportion = new System.Windows.Forms.TableLayoutPanel();
            pnlActiveContractsCustomer = new System.Windows.Forms.Panel();
            pnlActiveContractsProvider = new System.Windows.Forms.Panel();
            lblActiveContractsCustomer = new System.Windows.Forms.Label();
            lblActiveContractsProvider = new System.Windows.Forms.Label();
            pnlActiveBalanceBreakdown = new System.Windows.Forms.Panel();
            tblActiveBalanceProportion = new System.Windows.Forms.TableLayoutPanel();
            pnlActiveBalanceCustomer = new System.Windows.Forms.Panel();
            pnlActiveBalanceProvider = new System.Windows.Forms.Panel();
            lblActiveBalanceCustomer = new System.Windows.Forms.Label();
            lblActiveBalanceProvider = new System.Windows.Forms.Label();
            pnlMeasurementPendingBreakdown = new System.Windows.Forms.Panel();
            tblMeasurementPendingProportion = new System.Windows.Forms.TableLayoutPanel();
            pnlMeasurementPendingCustomer = new System.Windows.Forms.Panel();
            pnlMeasurementPendingProvider = new System.Windows.Forms.Panel();
            lblMeasurementPendingCustomer = new System.Windows.Forms.Label();
            lblMeasurementPendingProvider = new System.Windows.Forms.Label();
            pnlReadjustmentExpiredBreakdown = new System.Windows.Forms.Panel();
            tblReadjustmentExpiredProportion = new System.Windows.Forms.TableLayoutPanel();
            pnlReadjustmentExpiredCustomer = new System.Windows.Forms.Panel();
            pnlReadjustmentExpiredProvider = new System.Windows.Forms.Panel();
            lblReadjustmentExpiredCustomer = new System.Windows.Forms.Label();
            lblReadjustmentExpiredProvider = new System.Windows.Forms.Label();
            pnlContractsExpiredBreakdown = new System.Windows.Forms.Panel();
            tblContractsExpiredProportion = new System.Windows.Forms.TableLayoutPanel();
            pnlContractsExpiredCustomer = new System.Windows.Forms.Panel();
            pnlContractsExpiredProvider = new System.Windows.Forms.Panel();
            lblContractsExpiredCustomer = new System.Windows.Forms.Label();
            lblContractsExpiredProvider = new System.Windows.Forms.Label();
            pnlOverview.SuspendLayout();
            pnlKpiActiveContracts.SuspendLayout();
            pnlKpiActiveBalance.SuspendLayout();
            pnlFinancialPeriod.SuspendLayout();
            pnlFinancialPeriodFilters.SuspendLayout();
            pnlFinancialDates.SuspendLayout();
            pnlRisks.SuspendLayout();
            pnlActiveContractsBreakdown.SuspendLayout();
            tblActiveContractsProportion.SuspendLayout();
            pnlActiveContractsCustomer.SuspendLayout();
            pnlActiveContractsProvider.SuspendLayout();
            pnlActiveBalanceBreakdown.SuspendLayout();
            tblActiveBalanceProportion.SuspendLayout();
            pnlActiveBalanceCustomer.SuspendLayout();
            pnlActiveBalanceProvider.SuspendLayout();
            pnlMeasurementPendingBreakdown.SuspendLayout();
            tblMeasurementPendingProportion.SuspendLayout();
            pnlMeasurementPendingCustomer.SuspendLayout();
            pnlMeasurementPendingProvider.SuspendLayout();
            pnlReadjustmentExpiredBreakdown.SuspendLayout();
            tblReadjustmentExpiredProportion.SuspendLayout();
            pnlReadjustmentExpiredCustomer.SuspendLayout();
            pnlReadjustmentExpiredProvider.SuspendLayout();
            pnlContractsExpiredBreakdown.SuspendLayout();
            tblContractsExpiredProportion.SuspendLayout();
            pnlContractsExpiredCustomer.SuspendLayout();
            pnlContractsExpiredProvider.SuspendLayout();
            pnlContent.SuspendLayout();
            pnlFilters.SuspendLayout();
            pnlKpis.SuspendLayout();
            pnlKpiClient.SuspendLayout();
            pnlKpiSupplier.SuspendLayout();
            pnlKpiMeasurementPending.SuspendLayout();
            pnlKpiWithholdingOpen.SuspendLayout();
            pnlKpiReadjustmentExpired.SuspendLayout();
            pnlKpiContractsExpired.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chartControl1).BeginInit();
            pnlPendingQueue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdPendingContracts).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewPendingContracts).BeginInit();
            SuspendLayout();
            // 
            // pnlContent
            // 
            pnlContent.AutoScroll = true;
            pnlContent.AutoScrollMinSize = new System.Drawing.Size(840, 1300);
            pnlContent.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlContent.Controls.Add(lblTitle);
            pnlContent.Controls.Add(lblSubtitle);
            pnlContent.Controls.Add(pnlFilters);
            pnlContent.Controls.Add(pnlKpis);
            pnlContent.Controls.Add(chartControl1);
            pnlContent.Controls.Add(pnlPendingQueue);
            pnlContent.Controls.Add(pnlOverview);
            pnlContent.Controls.Add(pnlFinancialPeriod);
            pnlContent.Controls.Add(lblRisksTitle);
            pnlContent.Controls.Add(pnlRisks);
            pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlContent.Location = new System.Drawing.Point(0, 0);
            pnlContent.Name = "pnlContent";
            pnlContent.Size = new System.Drawing.Size(930, 800);
            pnlContent.TabIndex = 0;
            // 
            // pnlFooter
            // 
            pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlFooter.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlFooter.Height = 40;
            pnlFooter.Name = nameof(pnlFooter);
            pnlFooter.Controls.Add(cmdOk);
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(12, 12);
            cmdOk.Name = nameof(cmdOk);
            cmdOk.Size = new System.Drawing.Size(75, 28);
            cmdOk.TabIndex = 8;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            lblTitle.ForeColor = System.Drawing.Color.FromArgb(PendingTypeColumnWidth, PendingTypeColumnWidth, PendingTypeColumnWidth);
            lblTitle.Location = new System.Drawing.Point(15, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(0, 25);
            lblTitle.TabIndex = 0;
            // 
            // lblSubtitle
            // 
            lblSubtitle.AutoSize = true;
            lblSubtitle.Font = new System.Drawing.Font("Segoe UI", 9F);
            lblSubtitle.ForeColor = System.Drawing.Color.FromArgb(110, 110, 110);
            lblSubtitle.Location = new System.Drawing.Point(16, PendingTypeColumnWidth);
            lblSubtitle.Name = "lblSubtitle";
            lblSubtitle.Size = new System.Drawing.Size(0, 15);
            lblSubtitle.TabIndex = 1;
            // 
            // pnlFilters
            // 
            pnlFilters.Controls.Add(lblBranch);
            pnlFilters.Controls.Add(cmbBranch);
            pnlFilters.Controls.Add(lblContractType);
            pnlFilters.Controls.Add(cmbContractType);
            pnlFilters.Controls.Add(lblItemType);
            pnlFilters.Controls.Add(cmbItemType);
            pnlFilters.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlFilters.Location = new System.Drawing.Point(18, 60);
            pnlFilters.Name = "pnlFilters";
            pnlFilters.Size = new System.Drawing.Size(894, 44);
            pnlFilters.TabIndex = 2;
            // 
            // lblBranch
            // 
            lblBranch.AutoSize = true;
            lblBranch.Font = new System.Drawing.Font("Segoe UI", 8F);
            lblBranch.ForeColor = System.Drawing.Color.FromArgb(110, 110, 110);
            lblBranch.Location = new System.Drawing.Point(0, 0);
            lblBranch.Name = "lblBranch";
            lblBranch.Size = new System.Drawing.Size(0, 13);
            lblBranch.TabIndex = 0;
            // 
            // cmbBranch
            // 
            cmbBranch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbBranch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cmbBranch.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            cmbBranch.Location = new System.Drawing.Point(0, 19);
            cmbBranch.Name = "cmbBranch";
            cmbBranch.Size = new System.Drawing.Size(180, 25);
            cmbBranch.TabIndex = 1;
            cmbBranch.SelectedIndexChanged += cmbFilters_SelectedIndexChanged;
            // 
            // lblContractType
            // 
            lblContractType.AutoSize = true;
            lblContractType.Font = new System.Drawing.Font("Segoe UI", 8F);
            lblContractType.ForeColor = System.Drawing.Color.FromArgb(110, 110, 110);
            lblContractType.Location = new System.Drawing.Point(193, 0);
            lblContractType.Name = "lblContractType";
            lblContractType.Size = new System.Drawing.Size(0, 13);
            lblContractType.TabIndex = 2;
            // 
            // cmbContractType
            // 
            cmbContractType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbContractType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cmbContractType.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            cmbContractType.Location = new System.Drawing.Point(195, 19);
            cmbContractType.Name = "cmbContractType";
            cmbContractType.Size = new System.Drawing.Size(200, 25);
            cmbContractType.TabIndex = 3;
            cmbContractType.SelectedIndexChanged += cmbFilters_SelectedIndexChanged;
            // 
            // lblItemType
            // 
            lblItemType.AutoSize = true;
            lblItemType.Visible = false;
            lblItemType.Font = new System.Drawing.Font("Segoe UI", 8F);
            lblItemType.ForeColor = System.Drawing.Color.FromArgb(110, 110, 110);
            lblItemType.Location = new System.Drawing.Point(406, 0);
            lblItemType.Name = "lblItemType";
            lblItemType.Size = new System.Drawing.Size(0, 13);
            lblItemType.TabIndex = 4;
            lblItemType.Visible = false;
            // 
            // cmbItemType
            // 
            cmbItemType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbItemType.Visible = false;
            cmbItemType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cmbItemType.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            cmbItemType.Location = new System.Drawing.Point(408, 19);
            cmbItemType.Name = "cmbItemType";
            cmbItemType.Size = new System.Drawing.Size(190, 25);
            cmbItemType.TabIndex = 5;
            cmbItemType.Visible = false;
            cmbItemType.SelectedIndexChanged += cmbFilters_SelectedIndexChanged;
            // 
            // pnlKpis
            // 
            pnlKpis.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlKpis.Controls.Add(pnlKpiClient, 0, 0);
            pnlKpis.Controls.Add(pnlKpiSupplier, 1, 0);
            pnlKpis.Location = new System.Drawing.Point(18, 294);
            pnlKpis.Name = "pnlKpis";
            pnlKpis.Size = new System.Drawing.Size(894, 92);
            pnlKpis.TabIndex = 5;
            pnlKpis.MinimumSize = new System.Drawing.Size(800, 92);
            pnlKpis.ColumnCount = 2;
            pnlKpis.RowCount = 1;
            pnlKpis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            pnlKpis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            pnlKpis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            pnlKpis.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            // 
            // pnlKpiClient
            // 
            pnlKpiClient.BackColor = System.Drawing.Color.White;
            pnlKpiClient.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlKpiClient.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlKpiClient.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            pnlKpiClient.Controls.Add(lblKpiClientTitle);
            pnlKpiClient.Controls.Add(lblKpiClientValue);
            pnlKpiClient.Controls.Add(lblKpiClientDetail);
            pnlKpiClient.Location = new System.Drawing.Point(21, 0);
            pnlKpiClient.Name = "pnlKpiClient";
            pnlKpiClient.Size = new System.Drawing.Size(388, 92);
            pnlKpiClient.TabIndex = 0;
            // 
            // lblKpiClientTitle
            // 
            lblKpiClientTitle.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblKpiClientTitle.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            lblKpiClientTitle.Location = new System.Drawing.Point(12, 8);
            lblKpiClientTitle.Name = "lblKpiClientTitle";
            lblKpiClientTitle.AutoSize = false;
            lblKpiClientTitle.AutoEllipsis = true;
            lblKpiClientTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiClientTitle.Size = new System.Drawing.Size(362, 20);
            lblKpiClientTitle.TabIndex = 0;
            // 
            // lblKpiClientValue
            // 
            lblKpiClientValue.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            lblKpiClientValue.Location = new System.Drawing.Point(12, PendingTypeColumnWidth);
            lblKpiClientValue.Name = "lblKpiClientValue";
            lblKpiClientValue.AutoSize = false;
            lblKpiClientValue.AutoEllipsis = true;
            lblKpiClientValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiClientValue.Size = new System.Drawing.Size(362, 32);
            lblKpiClientValue.TabIndex = 1;
            // 
            // lblKpiClientDetail
            // 
            lblKpiClientDetail.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblKpiClientDetail.ForeColor = System.Drawing.Color.FromArgb(110, 110, 110);
            lblKpiClientDetail.Location = new System.Drawing.Point(12, 64);
            lblKpiClientDetail.Name = "lblKpiClientDetail";
            lblKpiClientDetail.AutoSize = false;
            lblKpiClientDetail.AutoEllipsis = true;
            lblKpiClientDetail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiClientDetail.Size = new System.Drawing.Size(362, 20);
            lblKpiClientDetail.TabIndex = 2;
            // 
            // pnlKpiSupplier
            // 
            pnlKpiSupplier.BackColor = System.Drawing.Color.White;
            pnlKpiSupplier.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlKpiSupplier.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlKpiSupplier.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            pnlKpiSupplier.Controls.Add(lblKpiSupplierTitle);
            pnlKpiSupplier.Controls.Add(lblKpiSupplierValue);
            pnlKpiSupplier.Controls.Add(lblKpiSupplierDetail);
            pnlKpiSupplier.Location = new System.Drawing.Point(273, 0);
            pnlKpiSupplier.Name = "pnlKpiSupplier";
            pnlKpiSupplier.Size = new System.Drawing.Size(400, 92);
            pnlKpiSupplier.TabIndex = 1;
            // 
            // lblKpiSupplierTitle
            // 
            lblKpiSupplierTitle.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblKpiSupplierTitle.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            lblKpiSupplierTitle.Location = new System.Drawing.Point(12, 8);
            lblKpiSupplierTitle.Name = "lblKpiSupplierTitle";
            lblKpiSupplierTitle.AutoSize = false;
            lblKpiSupplierTitle.AutoEllipsis = true;
            lblKpiSupplierTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiSupplierTitle.Size = new System.Drawing.Size(374, 20);
            lblKpiSupplierTitle.TabIndex = 0;
            // 
            // lblKpiSupplierValue
            // 
            lblKpiSupplierValue.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            lblKpiSupplierValue.Location = new System.Drawing.Point(12, PendingTypeColumnWidth);
            lblKpiSupplierValue.Name = "lblKpiSupplierValue";
            lblKpiSupplierValue.AutoSize = false;
            lblKpiSupplierValue.AutoEllipsis = true;
            lblKpiSupplierValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiSupplierValue.Size = new System.Drawing.Size(374, 32);
            lblKpiSupplierValue.TabIndex = 1;
            // 
            // lblKpiSupplierDetail
            // 
            lblKpiSupplierDetail.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblKpiSupplierDetail.ForeColor = System.Drawing.Color.FromArgb(110, 110, 110);
            lblKpiSupplierDetail.Location = new System.Drawing.Point(12, 64);
            lblKpiSupplierDetail.Name = "lblKpiSupplierDetail";
            lblKpiSupplierDetail.AutoSize = false;
            lblKpiSupplierDetail.AutoEllipsis = true;
            lblKpiSupplierDetail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiSupplierDetail.Size = new System.Drawing.Size(374, 20);
            lblKpiSupplierDetail.TabIndex = 2;
            // 
            // pnlKpiMeasurementPending
            // 
            pnlKpiMeasurementPending.BackColor = System.Drawing.Color.White;
            pnlKpiMeasurementPending.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlKpiMeasurementPending.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlKpiMeasurementPending.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            pnlKpiMeasurementPending.Controls.Add(lblKpiMeasurementPendingTitle);
            pnlKpiMeasurementPending.Controls.Add(lblKpiMeasurementPendingValue);
            pnlKpiMeasurementPending.Controls.Add(lblKpiMeasurementPendingDetail);
            pnlKpiMeasurementPending.Controls.Add(pnlMeasurementPendingBreakdown);
            pnlKpiMeasurementPending.Location = new System.Drawing.Point(525, 0);
            pnlKpiMeasurementPending.Name = "pnlKpiMeasurementPending";
            pnlKpiMeasurementPending.Size = new System.Drawing.Size(188, 146);
            pnlKpiMeasurementPending.TabIndex = 2;
            // 
            // lblKpiMeasurementPendingTitle
            // 
            lblKpiMeasurementPendingTitle.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblKpiMeasurementPendingTitle.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            lblKpiMeasurementPendingTitle.Location = new System.Drawing.Point(12, 8);
            lblKpiMeasurementPendingTitle.Name = "lblKpiMeasurementPendingTitle";
            lblKpiMeasurementPendingTitle.AutoSize = false;
            lblKpiMeasurementPendingTitle.AutoEllipsis = true;
            lblKpiMeasurementPendingTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiMeasurementPendingTitle.Size = new System.Drawing.Size(162, PendingTypeColumnWidth);
            lblKpiMeasurementPendingTitle.TabIndex = 0;
            // 
            // lblKpiMeasurementPendingValue
            // 
            lblKpiMeasurementPendingValue.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            lblKpiMeasurementPendingValue.ForeColor = System.Drawing.Color.FromArgb(196, 60, 50);
            lblKpiMeasurementPendingValue.Location = new System.Drawing.Point(12, 40);
            lblKpiMeasurementPendingValue.Name = "lblKpiMeasurementPendingValue";
            lblKpiMeasurementPendingValue.AutoSize = false;
            lblKpiMeasurementPendingValue.AutoEllipsis = true;
            lblKpiMeasurementPendingValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiMeasurementPendingValue.Size = new System.Drawing.Size(162, 32);
            lblKpiMeasurementPendingValue.TabIndex = 1;
            // 
            // lblKpiMeasurementPendingDetail
            // 
            lblKpiMeasurementPendingDetail.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblKpiMeasurementPendingDetail.ForeColor = System.Drawing.Color.FromArgb(110, 110, 110);
            lblKpiMeasurementPendingDetail.Location = new System.Drawing.Point(12, 74);
            lblKpiMeasurementPendingDetail.Name = "lblKpiMeasurementPendingDetail";
            lblKpiMeasurementPendingDetail.AutoSize = false;
            lblKpiMeasurementPendingDetail.AutoEllipsis = true;
            lblKpiMeasurementPendingDetail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiMeasurementPendingDetail.Size = new System.Drawing.Size(162, 32);
            lblKpiMeasurementPendingDetail.TabIndex = 2;
            // 
            // pnlKpiWithholdingOpen
            // 
            pnlKpiWithholdingOpen.BackColor = System.Drawing.Color.White;
            pnlKpiWithholdingOpen.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlKpiWithholdingOpen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlKpiWithholdingOpen.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            pnlKpiWithholdingOpen.Controls.Add(lblKpiWithholdingOpenTitle);
            pnlKpiWithholdingOpen.Controls.Add(lblKpiWithholdingOpenValue);
            pnlKpiWithholdingOpen.Controls.Add(lblKpiWithholdingOpenDetail);
            pnlKpiWithholdingOpen.Location = new System.Drawing.Point(21, 94);
            pnlKpiWithholdingOpen.Name = "pnlKpiWithholdingOpen";
            pnlKpiWithholdingOpen.Size = new System.Drawing.Size(188, 146);
            pnlKpiWithholdingOpen.TabIndex = 3;
            // 
            // lblKpiWithholdingOpenTitle
            // 
            lblKpiWithholdingOpenTitle.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblKpiWithholdingOpenTitle.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            lblKpiWithholdingOpenTitle.Location = new System.Drawing.Point(12, 8);
            lblKpiWithholdingOpenTitle.Name = "lblKpiWithholdingOpenTitle";
            lblKpiWithholdingOpenTitle.AutoSize = false;
            lblKpiWithholdingOpenTitle.AutoEllipsis = true;
            lblKpiWithholdingOpenTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiWithholdingOpenTitle.Size = new System.Drawing.Size(162, PendingTypeColumnWidth);
            lblKpiWithholdingOpenTitle.TabIndex = 0;
            // 
            // lblKpiWithholdingOpenValue
            // 
            lblKpiWithholdingOpenValue.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            lblKpiWithholdingOpenValue.Location = new System.Drawing.Point(12, 40);
            lblKpiWithholdingOpenValue.Name = "lblKpiWithholdingOpenValue";
            lblKpiWithholdingOpenValue.AutoSize = false;
            lblKpiWithholdingOpenValue.AutoEllipsis = true;
            lblKpiWithholdingOpenValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiWithholdingOpenValue.Size = new System.Drawing.Size(162, 32);
            lblKpiWithholdingOpenValue.TabIndex = 1;
            // 
            // lblKpiWithholdingOpenDetail
            // 
            lblKpiWithholdingOpenDetail.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblKpiWithholdingOpenDetail.ForeColor = System.Drawing.Color.FromArgb(110, 110, 110);
            lblKpiWithholdingOpenDetail.Location = new System.Drawing.Point(12, 74);
            lblKpiWithholdingOpenDetail.Name = "lblKpiWithholdingOpenDetail";
            lblKpiWithholdingOpenDetail.AutoSize = false;
            lblKpiWithholdingOpenDetail.AutoEllipsis = true;
            lblKpiWithholdingOpenDetail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiWithholdingOpenDetail.Size = new System.Drawing.Size(162, 32);
            lblKpiWithholdingOpenDetail.TabIndex = 2;
            // 
            // pnlKpiReadjustmentExpired
            // 
            pnlKpiReadjustmentExpired.BackColor = System.Drawing.Color.White;
            pnlKpiReadjustmentExpired.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlKpiReadjustmentExpired.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlKpiReadjustmentExpired.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            pnlKpiReadjustmentExpired.Controls.Add(lblKpiReadjustmentExpiredTitle);
            pnlKpiReadjustmentExpired.Controls.Add(lblKpiReadjustmentExpiredValue);
            pnlKpiReadjustmentExpired.Controls.Add(lblKpiReadjustmentExpiredDetail);
            pnlKpiReadjustmentExpired.Controls.Add(pnlReadjustmentExpiredBreakdown);
            pnlKpiReadjustmentExpired.Location = new System.Drawing.Point(273, 94);
            pnlKpiReadjustmentExpired.Name = "pnlKpiReadjustmentExpired";
            pnlKpiReadjustmentExpired.Size = new System.Drawing.Size(188, 146);
            pnlKpiReadjustmentExpired.TabIndex = 4;
            // 
            // lblKpiReadjustmentExpiredTitle
            // 
            lblKpiReadjustmentExpiredTitle.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblKpiReadjustmentExpiredTitle.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            lblKpiReadjustmentExpiredTitle.Location = new System.Drawing.Point(12, 8);
            lblKpiReadjustmentExpiredTitle.Name = "lblKpiReadjustmentExpiredTitle";
            lblKpiReadjustmentExpiredTitle.AutoSize = false;
            lblKpiReadjustmentExpiredTitle.AutoEllipsis = true;
            lblKpiReadjustmentExpiredTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiReadjustmentExpiredTitle.Size = new System.Drawing.Size(162, PendingTypeColumnWidth);
            lblKpiReadjustmentExpiredTitle.TabIndex = 0;
            // 
            // lblKpiReadjustmentExpiredValue
            // 
            lblKpiReadjustmentExpiredValue.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            lblKpiReadjustmentExpiredValue.ForeColor = System.Drawing.Color.FromArgb(196, 60, 50);
            lblKpiReadjustmentExpiredValue.Location = new System.Drawing.Point(12, 40);
            lblKpiReadjustmentExpiredValue.Name = "lblKpiReadjustmentExpiredValue";
            lblKpiReadjustmentExpiredValue.AutoSize = false;
            lblKpiReadjustmentExpiredValue.AutoEllipsis = true;
            lblKpiReadjustmentExpiredValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiReadjustmentExpiredValue.Size = new System.Drawing.Size(162, 32);
            lblKpiReadjustmentExpiredValue.TabIndex = 1;
            // 
            // lblKpiReadjustmentExpiredDetail
            // 
            lblKpiReadjustmentExpiredDetail.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblKpiReadjustmentExpiredDetail.ForeColor = System.Drawing.Color.FromArgb(110, 110, 110);
            lblKpiReadjustmentExpiredDetail.Location = new System.Drawing.Point(12, 74);
            lblKpiReadjustmentExpiredDetail.Name = "lblKpiReadjustmentExpiredDetail";
            lblKpiReadjustmentExpiredDetail.AutoSize = false;
            lblKpiReadjustmentExpiredDetail.AutoEllipsis = true;
            lblKpiReadjustmentExpiredDetail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiReadjustmentExpiredDetail.Size = new System.Drawing.Size(162, 32);
            lblKpiReadjustmentExpiredDetail.TabIndex = 2;
            // 
            // pnlKpiContractsExpired
            // 
            pnlKpiContractsExpired.BackColor = System.Drawing.Color.White;
            pnlKpiContractsExpired.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlKpiContractsExpired.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlKpiContractsExpired.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            pnlKpiContractsExpired.Controls.Add(lblKpiContractsExpiredTitle);
            pnlKpiContractsExpired.Controls.Add(lblKpiContractsExpiredValue);
            pnlKpiContractsExpired.Controls.Add(lblKpiContractsExpiredDetail);
            pnlKpiContractsExpired.Controls.Add(pnlContractsExpiredBreakdown);
            pnlKpiContractsExpired.Location = new System.Drawing.Point(525, 94);
            pnlKpiContractsExpired.Name = "pnlKpiContractsExpired";
            pnlKpiContractsExpired.Size = new System.Drawing.Size(200, 146);
            pnlKpiContractsExpired.TabIndex = 5;
            // 
            // lblKpiContractsExpiredTitle
            // 
            lblKpiContractsExpiredTitle.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblKpiContractsExpiredTitle.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            lblKpiContractsExpiredTitle.Location = new System.Drawing.Point(12, 8);
            lblKpiContractsExpiredTitle.Name = "lblKpiContractsExpiredTitle";
            lblKpiContractsExpiredTitle.AutoSize = false;
            lblKpiContractsExpiredTitle.AutoEllipsis = true;
            lblKpiContractsExpiredTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiContractsExpiredTitle.Size = new System.Drawing.Size(174, PendingTypeColumnWidth);
            lblKpiContractsExpiredTitle.TabIndex = 0;
            // 
            // lblKpiContractsExpiredValue
            // 
            lblKpiContractsExpiredValue.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            lblKpiContractsExpiredValue.Location = new System.Drawing.Point(12, 40);
            lblKpiContractsExpiredValue.Name = "lblKpiContractsExpiredValue";
            lblKpiContractsExpiredValue.AutoSize = false;
            lblKpiContractsExpiredValue.AutoEllipsis = true;
            lblKpiContractsExpiredValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiContractsExpiredValue.Size = new System.Drawing.Size(174, 32);
            lblKpiContractsExpiredValue.TabIndex = 1;
            // 
            // lblKpiContractsExpiredDetail
            // 
            lblKpiContractsExpiredDetail.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblKpiContractsExpiredDetail.ForeColor = System.Drawing.Color.FromArgb(110, 110, 110);
            lblKpiContractsExpiredDetail.Location = new System.Drawing.Point(12, 74);
            lblKpiContractsExpiredDetail.Name = "lblKpiContractsExpiredDetail";
            lblKpiContractsExpiredDetail.AutoSize = false;
            lblKpiContractsExpiredDetail.AutoEllipsis = true;
            lblKpiContractsExpiredDetail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiContractsExpiredDetail.Size = new System.Drawing.Size(174, 32);
            lblKpiContractsExpiredDetail.TabIndex = 2;
            // 
            // chartControl1
            // 
            chartControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            chartControl1.BackColor = System.Drawing.Color.White;
            chartControl1.BorderOptions.Visibility = DevExpress.Utils.DefaultBoolean.False;
            chartControl1.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Left;
            chartControl1.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
            chartControl1.Location = new System.Drawing.Point(18, 398);
            chartControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            chartControl1.Name = "chartControl1";
            chartControl1.RuntimeHitTesting = true;
            chartControl1.Size = new System.Drawing.Size(894, 300);
            chartControl1.MinimumSize = new System.Drawing.Size(800, 300);
            chartControl1.TabIndex = 4;
            chartTitle1.DXAlignment = DevExpress.Drawing.DXStringAlignment.Near;
            chartTitle1.DXFont = new DevExpress.Drawing.DXFont("Segoe UI", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            chartTitle1.Text = "Fluxo de caixa previsto x realizado (apenas de contratos do Contract Plus)".i18n();
            chartTitle1.TitleID = 0;
            chartControl1.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] { chartTitle1 });
            // 
            // pnlPendingQueue
            // 
            pnlPendingQueue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlPendingQueue.BackColor = System.Drawing.Color.White;
            pnlPendingQueue.Controls.Add(lblPendingQueueTitle);
            pnlPendingQueue.Controls.Add(grdPendingContracts);
            pnlPendingQueue.Location = new System.Drawing.Point(18, 908);
            pnlPendingQueue.Margin = new System.Windows.Forms.Padding(4);
            pnlPendingQueue.Name = "pnlPendingQueue";
            pnlPendingQueue.Size = new System.Drawing.Size(1065, 314);
            pnlPendingQueue.MinimumSize = new System.Drawing.Size(1000, 314);
            pnlPendingQueue.TabIndex = 5;
            // 
            // lblPendingQueueTitle
            // 
            lblPendingQueueTitle.AutoSize = true;
            lblPendingQueueTitle.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            lblPendingQueueTitle.ForeColor = System.Drawing.Color.FromArgb(PendingTypeColumnWidth, PendingTypeColumnWidth, PendingTypeColumnWidth);
            lblPendingQueueTitle.Location = new System.Drawing.Point(14, 4);
            lblPendingQueueTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            lblPendingQueueTitle.Name = "lblPendingQueueTitle";
            lblPendingQueueTitle.Size = new System.Drawing.Size(0, 19);
            lblPendingQueueTitle.TabIndex = 0;
            // 
            // grdPendingContracts
            // 
            grdPendingContracts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdPendingContracts.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            grdPendingContracts.Font = new System.Drawing.Font("Tahoma", 7.25F);
            grdPendingContracts.Location = new System.Drawing.Point(12, PendingTypeColumnWidth);
            grdPendingContracts.MainView = viewPendingContracts;
            grdPendingContracts.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            grdPendingContracts.Name = "grdPendingContracts";
            grdPendingContracts.Size = new System.Drawing.Size(1040, 275);
            grdPendingContracts.TabIndex = 0;
            grdPendingContracts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewPendingContracts });
            // 
            // viewPendingContracts
            // 
            viewPendingContracts.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewPendingContracts.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            viewPendingContracts.Appearance.FocusedCell.Options.UseBackColor = true;
            viewPendingContracts.Appearance.FocusedCell.Options.UseForeColor = true;
            viewPendingContracts.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewPendingContracts.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            viewPendingContracts.Appearance.FocusedRow.Options.UseBackColor = true;
            viewPendingContracts.Appearance.FocusedRow.Options.UseForeColor = true;
            viewPendingContracts.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewPendingContracts.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            viewPendingContracts.Appearance.HideSelectionRow.Options.UseBackColor = true;
            viewPendingContracts.Appearance.HideSelectionRow.Options.UseForeColor = true;
            viewPendingContracts.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewPendingContracts.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            viewPendingContracts.DetailHeight = 262;
            viewPendingContracts.GridControl = grdPendingContracts;
            viewPendingContracts.Name = "viewPendingContracts";
            viewPendingContracts.OptionsDetail.EnableMasterViewMode = false;
            viewPendingContracts.OptionsEditForm.PopupEditFormWidth = 686;
            viewPendingContracts.OptionsSelection.EnableAppearanceFocusedCell = false;
            viewPendingContracts.OptionsView.ShowGroupPanel = false;
            // 
            // pnlOverview
            // 
            pnlOverview.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlOverview.Location = new System.Drawing.Point(18, 116);
            pnlOverview.Size = new System.Drawing.Size(894, 122);
            pnlOverview.MinimumSize = new System.Drawing.Size(800, 122);
            pnlOverview.ColumnCount = 2;
            pnlOverview.RowCount = 1;
            pnlOverview.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            pnlOverview.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            pnlOverview.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            pnlOverview.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            pnlOverview.Controls.Add(pnlKpiActiveContracts, 0, 0);
            pnlOverview.Controls.Add(pnlKpiActiveBalance, 1, 0);
            pnlOverview.Name = "pnlOverview";
            // 
            // pnlKpiActiveContracts (em pnlOverview)
            // 
            pnlKpiActiveContracts.BackColor = System.Drawing.Color.White;
            pnlKpiActiveContracts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlKpiActiveContracts.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlKpiActiveContracts.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
            pnlKpiActiveContracts.Size = new System.Drawing.Size(388, 122);
            pnlKpiActiveContracts.Controls.Add(lblKpiActiveContractsTitle);
            pnlKpiActiveContracts.Controls.Add(lblKpiActiveContractsValue);
            pnlKpiActiveContracts.Controls.Add(lblKpiActiveContractsDetail);
            pnlKpiActiveContracts.Controls.Add(pnlActiveContractsBreakdown);
            pnlKpiActiveContracts.Name = "pnlKpiActiveContracts";
            lblKpiActiveContractsTitle.AutoSize = false;
            lblKpiActiveContractsTitle.AutoEllipsis = true;
            lblKpiActiveContractsTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiActiveContractsTitle.Location = new System.Drawing.Point(12, 8);
            lblKpiActiveContractsTitle.Size = new System.Drawing.Size(360, 20);
            lblKpiActiveContractsTitle.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblKpiActiveContractsTitle.ForeColor = System.Drawing.Color.DimGray;
            lblKpiActiveContractsTitle.Text = "Contratos ativos".i18n();
            lblKpiActiveContractsTitle.Name = "lblKpiActiveContractsTitle";
            lblKpiActiveContractsValue.AutoSize = false;
            lblKpiActiveContractsValue.AutoEllipsis = true;
            lblKpiActiveContractsValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiActiveContractsValue.Location = new System.Drawing.Point(12, PendingTypeColumnWidth);
            lblKpiActiveContractsValue.Size = new System.Drawing.Size(360, 32);
            lblKpiActiveContractsValue.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            lblKpiActiveContractsValue.ForeColor = System.Drawing.Color.FromArgb(PendingTypeColumnWidth, PendingTypeColumnWidth, PendingTypeColumnWidth);
            lblKpiActiveContractsValue.Text = "142";
            lblKpiActiveContractsValue.Name = "lblKpiActiveContractsValue";
            lblKpiActiveContractsDetail.AutoSize = false;
            lblKpiActiveContractsDetail.AutoEllipsis = true;
            lblKpiActiveContractsDetail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiActiveContractsDetail.Location = new System.Drawing.Point(12, 64);
            lblKpiActiveContractsDetail.Size = new System.Drawing.Size(360, 20);
            lblKpiActiveContractsDetail.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblKpiActiveContractsDetail.ForeColor = System.Drawing.Color.DimGray;
            lblKpiActiveContractsDetail.Text = "Ativos no filtro selecionado".i18n();
            lblKpiActiveContractsDetail.Name = "lblKpiActiveContractsDetail";
            // 
            // pnlKpiActiveBalance (em pnlOverview)
            // 
            pnlKpiActiveBalance.BackColor = System.Drawing.Color.White;
            pnlKpiActiveBalance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlKpiActiveBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlKpiActiveBalance.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            pnlKpiActiveBalance.Size = new System.Drawing.Size(400, 122);
            pnlKpiActiveBalance.Controls.Add(lblKpiActiveBalanceTitle);
            pnlKpiActiveBalance.Controls.Add(lblKpiActiveBalanceValue);
            pnlKpiActiveBalance.Controls.Add(lblKpiActiveBalanceDetail);
            pnlKpiActiveBalance.Controls.Add(pnlActiveBalanceBreakdown);
            pnlKpiActiveBalance.Name = "pnlKpiActiveBalance";
            lblKpiActiveBalanceTitle.AutoSize = false;
            lblKpiActiveBalanceTitle.AutoEllipsis = true;
            lblKpiActiveBalanceTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiActiveBalanceTitle.Location = new System.Drawing.Point(12, 8);
            lblKpiActiveBalanceTitle.Size = new System.Drawing.Size(360, 20);
            lblKpiActiveBalanceTitle.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblKpiActiveBalanceTitle.ForeColor = System.Drawing.Color.DimGray;
            lblKpiActiveBalanceTitle.Text = "Saldo de contratos ativos".i18n();
            lblKpiActiveBalanceTitle.Name = "lblKpiActiveBalanceTitle";
            lblKpiActiveBalanceValue.AutoSize = false;
            lblKpiActiveBalanceValue.AutoEllipsis = true;
            lblKpiActiveBalanceValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiActiveBalanceValue.Location = new System.Drawing.Point(12, PendingTypeColumnWidth);
            lblKpiActiveBalanceValue.Size = new System.Drawing.Size(360, 32);
            lblKpiActiveBalanceValue.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            lblKpiActiveBalanceValue.ForeColor = System.Drawing.Color.FromArgb(PendingTypeColumnWidth, PendingTypeColumnWidth, PendingTypeColumnWidth);
            lblKpiActiveBalanceValue.Text = "R$ 6,90 mi";
            lblKpiActiveBalanceValue.Name = "lblKpiActiveBalanceValue";
            lblKpiActiveBalanceDetail.AutoSize = false;
            lblKpiActiveBalanceDetail.AutoEllipsis = true;
            lblKpiActiveBalanceDetail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblKpiActiveBalanceDetail.Location = new System.Drawing.Point(12, 64);
            lblKpiActiveBalanceDetail.Size = new System.Drawing.Size(360, 20);
            lblKpiActiveBalanceDetail.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblKpiActiveBalanceDetail.ForeColor = System.Drawing.Color.DimGray;
            lblKpiActiveBalanceDetail.Text = "Saldo restante a executar/faturar".i18n();
            lblKpiActiveBalanceDetail.Name = "lblKpiActiveBalanceDetail";
            // 
            // pnlFinancialPeriod
            // 
            pnlFinancialPeriod.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlFinancialPeriod.Location = new System.Drawing.Point(18, 256);
            pnlFinancialPeriod.Size = new System.Drawing.Size(894, 38);
            pnlFinancialPeriod.MinimumSize = new System.Drawing.Size(800, 38);
            pnlFinancialPeriod.Controls.Add(lblFinancialTitle);
            pnlFinancialPeriod.Controls.Add(pnlFinancialPeriodFilters);
            pnlFinancialPeriod.Name = "pnlFinancialPeriod";
            // 
            // pnlFinancialPeriodFilters (preenche o espaco disponivel apos o titulo)
            // 
            pnlFinancialPeriodFilters.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlFinancialPeriodFilters.Location = new System.Drawing.Point(312, 0);
            pnlFinancialPeriodFilters.Size = new System.Drawing.Size(582, PendingTypeColumnWidth);
            pnlFinancialPeriodFilters.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            pnlFinancialPeriodFilters.WrapContents = false;
            pnlFinancialPeriodFilters.Controls.Add(btnApplyFinancialPeriod);
            pnlFinancialPeriodFilters.Controls.Add(pnlFinancialDates);
            pnlFinancialPeriodFilters.Controls.Add(cmbFinancialPeriod);
            pnlFinancialPeriodFilters.TabIndex = 0;
            pnlFinancialPeriodFilters.Name = "pnlFinancialPeriodFilters";
            // 
            // pnlFinancialDates (datas agrupadas para evitar quebra entre "até" e o campo final)
            // 
            pnlFinancialDates.Name = "pnlFinancialDates";
            pnlFinancialDates.Size = new System.Drawing.Size(260, 26);
            pnlFinancialDates.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            pnlFinancialDates.ColumnCount = 3;
            pnlFinancialDates.RowCount = 1;
            pnlFinancialDates.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            pnlFinancialDates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            pnlFinancialDates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            pnlFinancialDates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            pnlFinancialDates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            pnlFinancialDates.Controls.Add(dtFinancialBegin, 0, 0);
            pnlFinancialDates.Controls.Add(lblPeriodUntil, 1, 0);
            pnlFinancialDates.Controls.Add(dtFinancialEnd, 2, 0);
            pnlFinancialDates.TabIndex = 1;
            pnlFinancialDates.Visible = false;
            // 
            // lblFinancialTitle
            // 
            lblFinancialTitle.AutoSize = false;
            lblFinancialTitle.AutoEllipsis = true;
            lblFinancialTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lblFinancialTitle.Location = new System.Drawing.Point(0, 4);
            lblFinancialTitle.Size = new System.Drawing.Size(300, 28);
            lblFinancialTitle.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            lblFinancialTitle.ForeColor = System.Drawing.Color.FromArgb(PendingTypeColumnWidth, PendingTypeColumnWidth, PendingTypeColumnWidth);
            lblFinancialTitle.Text = "Indicadores financeiros por período".i18n();
            lblFinancialTitle.Name = "lblFinancialTitle";
            // 
            // cmbFinancialPeriod
            // 
            cmbFinancialPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbFinancialPeriod.Font = new System.Drawing.Font("Segoe UI", 8F);
            cmbFinancialPeriod.Location = new System.Drawing.Point(660, 0);
            cmbFinancialPeriod.Margin = new System.Windows.Forms.Padding(0);
            cmbFinancialPeriod.Size = new System.Drawing.Size(130, 26);
            cmbFinancialPeriod.TabIndex = 0;
            cmbFinancialPeriod.AccessibleName = "Período financeiro".i18n();
            cmbFinancialPeriod.Items.AddRange(new object[] { "Mês atual".i18n(), "Trimestre atual".i18n(), "Ano atual".i18n(), "Personalizado".i18n() });
            cmbFinancialPeriod.SelectedIndex = CurrentYearPeriodIndex;
            cmbFinancialPeriod.SelectedIndexChanged += FinancialPeriodLayoutChanged;
            cmbFinancialPeriod.Name = "cmbFinancialPeriod";
            // 
            // dtFinancialBegin
            // 
            dtFinancialBegin.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dtFinancialBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtFinancialBegin.CustomFormat = "dd/MM/yyyy";
            dtFinancialBegin.Location = new System.Drawing.Point(414, 0);
            dtFinancialBegin.Margin = new System.Windows.Forms.Padding(0);
            dtFinancialBegin.Size = new System.Drawing.Size(110, 26);
            dtFinancialBegin.Visible = false;
            dtFinancialBegin.TabIndex = 1;
            dtFinancialBegin.AccessibleName = "Data inicial".i18n();
            dtFinancialBegin.Name = "dtFinancialBegin";
            // 
            // lblPeriodUntil
            // 
            lblPeriodUntil.AutoSize = false;
            lblPeriodUntil.AutoEllipsis = true;
            lblPeriodUntil.Location = new System.Drawing.Point(542, 0);
            lblPeriodUntil.Margin = new System.Windows.Forms.Padding(0);
            lblPeriodUntil.Size = new System.Drawing.Size(24, 26);
            lblPeriodUntil.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblPeriodUntil.ForeColor = System.Drawing.Color.DimGray;
            lblPeriodUntil.Text = "até".i18n();
            lblPeriodUntil.Name = "lblPeriodUntil";
            lblPeriodUntil.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPeriodUntil.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblPeriodUntil.TabIndex = 2;
            lblPeriodUntil.Visible = false;
            // 
            // dtFinancialEnd
            // 
            dtFinancialEnd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dtFinancialEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtFinancialEnd.CustomFormat = "dd/MM/yyyy";
            dtFinancialEnd.Location = new System.Drawing.Point(582, 0);
            dtFinancialEnd.Margin = new System.Windows.Forms.Padding(0);
            dtFinancialEnd.Size = new System.Drawing.Size(110, 26);
            dtFinancialEnd.Visible = false;
            dtFinancialEnd.TabIndex = 3;
            dtFinancialEnd.AccessibleName = "Data final".i18n();
            dtFinancialEnd.Name = "dtFinancialEnd";
            // 
            // btnApplyFinancialPeriod
            // 
            btnApplyFinancialPeriod.Anchor = AnchorStyles.Top;
            btnApplyFinancialPeriod.Text = "Confirmar".i18n();
            btnApplyFinancialPeriod.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            btnApplyFinancialPeriod.Location = new System.Drawing.Point(710, 0);
            btnApplyFinancialPeriod.Margin = new System.Windows.Forms.Padding(8, 0, 0, 2);
            btnApplyFinancialPeriod.Size = new System.Drawing.Size(80, 19);
            btnApplyFinancialPeriod.Visible = false;
            btnApplyFinancialPeriod.TabIndex = 4;
            btnApplyFinancialPeriod.Click += ApplyFinancialPeriodLayout;
            btnApplyFinancialPeriod.Name = "btnApplyFinancialPeriod";
            // 
            // lblRisksTitle
            // 
            lblRisksTitle.AutoSize = false;
            lblRisksTitle.AutoEllipsis = true;
            lblRisksTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblRisksTitle.Location = new System.Drawing.Point(18, 706);
            lblRisksTitle.Size = new System.Drawing.Size(894, 26);
            lblRisksTitle.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            lblRisksTitle.ForeColor = System.Drawing.Color.FromArgb(PendingTypeColumnWidth, PendingTypeColumnWidth, PendingTypeColumnWidth);
            lblRisksTitle.Text = "Pendências e riscos".i18n();
            lblRisksTitle.Name = "lblRisksTitle";
            // 
            // pnlRisks
            // 
            pnlRisks.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlRisks.Location = new System.Drawing.Point(18, 740);
            pnlRisks.Size = new System.Drawing.Size(894, 146);
            pnlRisks.MinimumSize = new System.Drawing.Size(800, 146);
            pnlRisks.ColumnCount = 4;
            pnlRisks.RowCount = 1;
            pnlRisks.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            pnlRisks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            pnlRisks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            pnlRisks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            pnlRisks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            pnlRisks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            pnlRisks.Controls.Add(pnlKpiWithholdingOpen, 0, 0);
            pnlRisks.Controls.Add(pnlKpiMeasurementPending, 1, 0);
            pnlRisks.Controls.Add(pnlKpiReadjustmentExpired, 2, 0);
            pnlRisks.Controls.Add(pnlKpiContractsExpired, 3, 0);
            pnlRisks.Name = "pnlRisks";
            // 
            // pnlActiveContractsBreakdown (em pnlKpiActiveContracts)
            // 
            pnlActiveContractsBreakdown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlActiveContractsBreakdown.Location = new System.Drawing.Point(12, 86);
            pnlActiveContractsBreakdown.Size = new System.Drawing.Size(362, 28);
            pnlActiveContractsBreakdown.Controls.Add(tblActiveContractsProportion);
            pnlActiveContractsBreakdown.Controls.Add(lblActiveContractsCustomer);
            pnlActiveContractsBreakdown.Controls.Add(lblActiveContractsProvider);
            pnlActiveContractsBreakdown.Name = "pnlActiveContractsBreakdown";
            // 
            // tblActiveContractsProportion (em pnlActiveContractsBreakdown)
            // 
            tblActiveContractsProportion.Dock = System.Windows.Forms.DockStyle.Top;
            tblActiveContractsProportion.Height = 5;
            tblActiveContractsProportion.Margin = new System.Windows.Forms.Padding(0);
            tblActiveContractsProportion.ColumnCount = 2;
            tblActiveContractsProportion.RowCount = 1;
            tblActiveContractsProportion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 69F));
            tblActiveContractsProportion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 31F));
            tblActiveContractsProportion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tblActiveContractsProportion.Controls.Add(pnlActiveContractsCustomer, 0, 0);
            tblActiveContractsProportion.Controls.Add(pnlActiveContractsProvider, 1, 0);
            tblActiveContractsProportion.Name = "tblActiveContractsProportion";
            // 
            // pnlActiveContractsCustomer
            // 
            pnlActiveContractsCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlActiveContractsCustomer.Margin = new System.Windows.Forms.Padding(0);
            pnlActiveContractsCustomer.BackColor = System.Drawing.Color.FromArgb(45, 120, 220);
            pnlActiveContractsCustomer.Name = "pnlActiveContractsCustomer";
            // 
            // pnlActiveContractsProvider
            // 
            pnlActiveContractsProvider.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlActiveContractsProvider.Margin = new System.Windows.Forms.Padding(0);
            pnlActiveContractsProvider.BackColor = System.Drawing.Color.FromArgb(203, 132, 34);
            pnlActiveContractsProvider.Name = "pnlActiveContractsProvider";
            // 
            // lblActiveContractsCustomer (em pnlActiveContractsBreakdown)
            // 
            lblActiveContractsCustomer.AutoSize = false;
            lblActiveContractsCustomer.AutoEllipsis = true;
            lblActiveContractsCustomer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblActiveContractsCustomer.Location = new System.Drawing.Point(0, 8);
            lblActiveContractsCustomer.Size = new System.Drawing.Size(180, 20);
            lblActiveContractsCustomer.Font = new System.Drawing.Font("Segoe UI", 8F);
            lblActiveContractsCustomer.ForeColor = System.Drawing.Color.FromArgb(45, 120, 220);
            lblActiveContractsCustomer.Text = "Cliente {0}% ({1})".i18n(0, 0);
            lblActiveContractsCustomer.Name = "lblActiveContractsCustomer";
            // 
            // lblActiveContractsProvider (em pnlActiveContractsBreakdown)
            // 
            lblActiveContractsProvider.AutoSize = false;
            lblActiveContractsProvider.AutoEllipsis = true;
            lblActiveContractsProvider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblActiveContractsProvider.Location = new System.Drawing.Point(230, 8);
            lblActiveContractsProvider.Size = new System.Drawing.Size(180, 20);
            lblActiveContractsProvider.Font = new System.Drawing.Font("Segoe UI", 8F);
            lblActiveContractsProvider.ForeColor = System.Drawing.Color.FromArgb(203, 132, 34);
            lblActiveContractsProvider.Text = "Fornecedor {0}% ({1})".i18n(0, 0);
            lblActiveContractsProvider.Name = "lblActiveContractsProvider";
            // 
            // pnlActiveBalanceBreakdown (em pnlKpiActiveBalance)
            // 
            pnlActiveBalanceBreakdown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlActiveBalanceBreakdown.Location = new System.Drawing.Point(12, 86);
            pnlActiveBalanceBreakdown.Size = new System.Drawing.Size(374, 28);
            pnlActiveBalanceBreakdown.Controls.Add(tblActiveBalanceProportion);
            pnlActiveBalanceBreakdown.Controls.Add(lblActiveBalanceCustomer);
            pnlActiveBalanceBreakdown.Controls.Add(lblActiveBalanceProvider);
            pnlActiveBalanceBreakdown.Name = "pnlActiveBalanceBreakdown";
            // 
            // tblActiveBalanceProportion
            // 
            tblActiveBalanceProportion.Dock = System.Windows.Forms.DockStyle.Top;
            tblActiveBalanceProportion.Height = 5;
            tblActiveBalanceProportion.Margin = new System.Windows.Forms.Padding(0);
            tblActiveBalanceProportion.ColumnCount = 2;
            tblActiveBalanceProportion.RowCount = 1;
            tblActiveBalanceProportion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            tblActiveBalanceProportion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            tblActiveBalanceProportion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tblActiveBalanceProportion.Controls.Add(pnlActiveBalanceCustomer, 0, 0);
            tblActiveBalanceProportion.Controls.Add(pnlActiveBalanceProvider, 1, 0);
            tblActiveBalanceProportion.Name = "tblActiveBalanceProportion";
            // 
            // pnlActiveBalanceCustomer
            // 
            pnlActiveBalanceCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlActiveBalanceCustomer.Margin = new System.Windows.Forms.Padding(0);
            pnlActiveBalanceCustomer.BackColor = System.Drawing.Color.FromArgb(45, 120, 220);
            pnlActiveBalanceCustomer.Name = "pnlActiveBalanceCustomer";
            // 
            // pnlActiveBalanceProvider
            // 
            pnlActiveBalanceProvider.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlActiveBalanceProvider.Margin = new System.Windows.Forms.Padding(0);
            pnlActiveBalanceProvider.BackColor = System.Drawing.Color.FromArgb(203, 132, 34);
            pnlActiveBalanceProvider.Name = "pnlActiveBalanceProvider";
            // 
            // lblActiveBalanceCustomer (em pnlActiveBalanceBreakdown)
            // 
            lblActiveBalanceCustomer.AutoSize = false;
            lblActiveBalanceCustomer.AutoEllipsis = true;
            lblActiveBalanceCustomer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblActiveBalanceCustomer.Location = new System.Drawing.Point(0, 8);
            lblActiveBalanceCustomer.Size = new System.Drawing.Size(190, 20);
            lblActiveBalanceCustomer.Font = new System.Drawing.Font("Segoe UI", 8F);
            lblActiveBalanceCustomer.ForeColor = System.Drawing.Color.FromArgb(45, 120, 220);
            lblActiveBalanceCustomer.Text = "Cliente {0}% · R$ {1}".i18n(0, 0);
            lblActiveBalanceCustomer.Name = "lblActiveBalanceCustomer";
            // 
            // lblActiveBalanceProvider (em pnlActiveBalanceBreakdown)
            // 
            lblActiveBalanceProvider.AutoSize = false;
            lblActiveBalanceProvider.AutoEllipsis = true;
            lblActiveBalanceProvider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblActiveBalanceProvider.Location = new System.Drawing.Point(220, 8);
            lblActiveBalanceProvider.Size = new System.Drawing.Size(190, 20);
            lblActiveBalanceProvider.Font = new System.Drawing.Font("Segoe UI", 8F);
            lblActiveBalanceProvider.ForeColor = System.Drawing.Color.FromArgb(203, 132, 34);
            lblActiveBalanceProvider.Text = "Fornecedor {0}% · R$ {1}".i18n(0, 0);
            lblActiveBalanceProvider.Name = "lblActiveBalanceProvider";
            // 
            // pnlMeasurementPendingBreakdown (em pnlKpiMeasurementPending)
            // 
            pnlMeasurementPendingBreakdown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlMeasurementPendingBreakdown.Location = new System.Drawing.Point(12, 110);
            pnlMeasurementPendingBreakdown.Size = new System.Drawing.Size(162, 28);
            pnlMeasurementPendingBreakdown.Controls.Add(tblMeasurementPendingProportion);
            pnlMeasurementPendingBreakdown.Controls.Add(lblMeasurementPendingCustomer);
            pnlMeasurementPendingBreakdown.Controls.Add(lblMeasurementPendingProvider);
            pnlMeasurementPendingBreakdown.Name = "pnlMeasurementPendingBreakdown";
            // 
            // tblMeasurementPendingProportion
            // 
            tblMeasurementPendingProportion.Dock = System.Windows.Forms.DockStyle.Top;
            tblMeasurementPendingProportion.Height = 5;
            tblMeasurementPendingProportion.Margin = new System.Windows.Forms.Padding(0);
            tblMeasurementPendingProportion.ColumnCount = 2;
            tblMeasurementPendingProportion.RowCount = 1;
            tblMeasurementPendingProportion.Visible = false;
            tblMeasurementPendingProportion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            tblMeasurementPendingProportion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            tblMeasurementPendingProportion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tblMeasurementPendingProportion.Controls.Add(pnlMeasurementPendingCustomer, 0, 0);
            tblMeasurementPendingProportion.Controls.Add(pnlMeasurementPendingProvider, 1, 0);
            tblMeasurementPendingProportion.Name = "tblMeasurementPendingProportion";
            // 
            // pnlMeasurementPendingCustomer
            // 
            pnlMeasurementPendingCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMeasurementPendingCustomer.Margin = new System.Windows.Forms.Padding(0);
            pnlMeasurementPendingCustomer.BackColor = System.Drawing.Color.FromArgb(45, 120, 220);
            pnlMeasurementPendingCustomer.Name = "pnlMeasurementPendingCustomer";
            // 
            // pnlMeasurementPendingProvider
            // 
            pnlMeasurementPendingProvider.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMeasurementPendingProvider.Margin = new System.Windows.Forms.Padding(0);
            pnlMeasurementPendingProvider.BackColor = System.Drawing.Color.FromArgb(203, 132, 34);
            pnlMeasurementPendingProvider.Name = "pnlMeasurementPendingProvider";
            // 
            // lblMeasurementPendingCustomer (em pnlMeasurementPendingBreakdown)
            // 
            lblMeasurementPendingCustomer.AutoSize = false;
            lblMeasurementPendingCustomer.AutoEllipsis = true;
            lblMeasurementPendingCustomer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblMeasurementPendingCustomer.Location = new System.Drawing.Point(0, 8);
            lblMeasurementPendingCustomer.Size = new System.Drawing.Size(70, 20);
            lblMeasurementPendingCustomer.Font = new System.Drawing.Font("Segoe UI", 8F);
            lblMeasurementPendingCustomer.ForeColor = System.Drawing.Color.FromArgb(45, 120, 220);
            lblMeasurementPendingCustomer.Text = "Cliente {0}%".i18n("0");
            lblMeasurementPendingCustomer.Name = "lblMeasurementPendingCustomer";
            // 
            // lblMeasurementPendingProvider (em pnlMeasurementPendingBreakdown)
            // 
            lblMeasurementPendingProvider.AutoSize = false;
            lblMeasurementPendingProvider.AutoEllipsis = true;
            lblMeasurementPendingProvider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblMeasurementPendingProvider.Location = new System.Drawing.Point(70, 8);
            lblMeasurementPendingProvider.Size = new System.Drawing.Size(90, 20);
            lblMeasurementPendingProvider.Font = new System.Drawing.Font("Segoe UI", 8F);
            lblMeasurementPendingProvider.ForeColor = System.Drawing.Color.FromArgb(203, 132, 34);
            lblMeasurementPendingProvider.Text = "Fornecedor {0}%".i18n("0");
            lblMeasurementPendingProvider.Name = "lblMeasurementPendingProvider";
            // 
            // pnlReadjustmentExpiredBreakdown (em pnlKpiReadjustmentExpired)
            // 
            pnlReadjustmentExpiredBreakdown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlReadjustmentExpiredBreakdown.Location = new System.Drawing.Point(12, 110);
            pnlReadjustmentExpiredBreakdown.Size = new System.Drawing.Size(162, 28);
            pnlReadjustmentExpiredBreakdown.Controls.Add(tblReadjustmentExpiredProportion);
            pnlReadjustmentExpiredBreakdown.Controls.Add(lblReadjustmentExpiredCustomer);
            pnlReadjustmentExpiredBreakdown.Controls.Add(lblReadjustmentExpiredProvider);
            pnlReadjustmentExpiredBreakdown.Name = "pnlReadjustmentExpiredBreakdown";
            // 
            // tblReadjustmentExpiredProportion
            // 
            tblReadjustmentExpiredProportion.Dock = System.Windows.Forms.DockStyle.Top;
            tblReadjustmentExpiredProportion.Height = 5;
            tblReadjustmentExpiredProportion.Margin = new System.Windows.Forms.Padding(0);
            tblReadjustmentExpiredProportion.ColumnCount = 2;
            tblReadjustmentExpiredProportion.RowCount = 1;
            tblReadjustmentExpiredProportion.Visible = false;
            tblReadjustmentExpiredProportion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            tblReadjustmentExpiredProportion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            tblReadjustmentExpiredProportion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tblReadjustmentExpiredProportion.Controls.Add(pnlReadjustmentExpiredCustomer, 0, 0);
            tblReadjustmentExpiredProportion.Controls.Add(pnlReadjustmentExpiredProvider, 1, 0);
            tblReadjustmentExpiredProportion.Name = "tblReadjustmentExpiredProportion";
            // 
            // pnlReadjustmentExpiredCustomer
            // 
            pnlReadjustmentExpiredCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlReadjustmentExpiredCustomer.Margin = new System.Windows.Forms.Padding(0);
            pnlReadjustmentExpiredCustomer.BackColor = System.Drawing.Color.FromArgb(45, 120, 220);
            pnlReadjustmentExpiredCustomer.Name = "pnlReadjustmentExpiredCustomer";
            // 
            // pnlReadjustmentExpiredProvider
            // 
            pnlReadjustmentExpiredProvider.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlReadjustmentExpiredProvider.Margin = new System.Windows.Forms.Padding(0);
            pnlReadjustmentExpiredProvider.BackColor = System.Drawing.Color.FromArgb(203, 132, 34);
            pnlReadjustmentExpiredProvider.Name = "pnlReadjustmentExpiredProvider";
            // 
            // lblReadjustmentExpiredCustomer (em pnlReadjustmentExpiredBreakdown)
            // 
            lblReadjustmentExpiredCustomer.AutoSize = false;
            lblReadjustmentExpiredCustomer.AutoEllipsis = true;
            lblReadjustmentExpiredCustomer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblReadjustmentExpiredCustomer.Location = new System.Drawing.Point(0, 8);
            lblReadjustmentExpiredCustomer.Size = new System.Drawing.Size(70, 20);
            lblReadjustmentExpiredCustomer.Font = new System.Drawing.Font("Segoe UI", 8F);
            lblReadjustmentExpiredCustomer.ForeColor = System.Drawing.Color.FromArgb(45, 120, 220);
            lblReadjustmentExpiredCustomer.Text = "Cliente {0}%".i18n(0);
            lblReadjustmentExpiredCustomer.Name = "lblReadjustmentExpiredCustomer";
            // 
            // lblReadjustmentExpiredProvider (em pnlReadjustmentExpiredBreakdown)
            // 
            lblReadjustmentExpiredProvider.AutoSize = false;
            lblReadjustmentExpiredProvider.AutoEllipsis = true;
            lblReadjustmentExpiredProvider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblReadjustmentExpiredProvider.Location = new System.Drawing.Point(70, 8);
            lblReadjustmentExpiredProvider.Size = new System.Drawing.Size(90, 20);
            lblReadjustmentExpiredProvider.Font = new System.Drawing.Font("Segoe UI", 8F);
            lblReadjustmentExpiredProvider.ForeColor = System.Drawing.Color.FromArgb(203, 132, 34);
            lblReadjustmentExpiredProvider.Text = "Fornecedor {0}%".i18n(0);
            lblReadjustmentExpiredProvider.Name = "lblReadjustmentExpiredProvider";
            // 
            // pnlContractsExpiredBreakdown (em pnlKpiContractsExpired)
            // 
            pnlContractsExpiredBreakdown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlContractsExpiredBreakdown.Location = new System.Drawing.Point(12, 110);
            pnlContractsExpiredBreakdown.Size = new System.Drawing.Size(174, 28);
            pnlContractsExpiredBreakdown.Controls.Add(tblContractsExpiredProportion);
            pnlContractsExpiredBreakdown.Controls.Add(lblContractsExpiredCustomer);
            pnlContractsExpiredBreakdown.Controls.Add(lblContractsExpiredProvider);
            pnlContractsExpiredBreakdown.Name = "pnlContractsExpiredBreakdown";
            // 
            // tblContractsExpiredProportion
            // 
            tblContractsExpiredProportion.Dock = System.Windows.Forms.DockStyle.Top;
            tblContractsExpiredProportion.Height = 5;
            tblContractsExpiredProportion.Margin = new System.Windows.Forms.Padding(0);
            tblContractsExpiredProportion.ColumnCount = 2;
            tblContractsExpiredProportion.RowCount = 1;
            tblContractsExpiredProportion.Visible = false;
            tblContractsExpiredProportion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            tblContractsExpiredProportion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
            tblContractsExpiredProportion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tblContractsExpiredProportion.Controls.Add(pnlContractsExpiredCustomer, 0, 0);
            tblContractsExpiredProportion.Controls.Add(pnlContractsExpiredProvider, 1, 0);
            tblContractsExpiredProportion.Name = "tblContractsExpiredProportion";
            // 
            // pnlContractsExpiredCustomer
            // 
            pnlContractsExpiredCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlContractsExpiredCustomer.Margin = new System.Windows.Forms.Padding(0);
            pnlContractsExpiredCustomer.BackColor = System.Drawing.Color.FromArgb(45, 120, 220);
            pnlContractsExpiredCustomer.Name = "pnlContractsExpiredCustomer";
            // 
            // pnlContractsExpiredProvider
            // 
            pnlContractsExpiredProvider.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlContractsExpiredProvider.Margin = new System.Windows.Forms.Padding(0);
            pnlContractsExpiredProvider.BackColor = System.Drawing.Color.FromArgb(203, 132, 34);
            pnlContractsExpiredProvider.Name = "pnlContractsExpiredProvider";
            // 
            // lblContractsExpiredCustomer (em pnlContractsExpiredBreakdown)
            // 
            lblContractsExpiredCustomer.AutoSize = false;
            lblContractsExpiredCustomer.AutoEllipsis = true;
            lblContractsExpiredCustomer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblContractsExpiredCustomer.Location = new System.Drawing.Point(0, 8);
            lblContractsExpiredCustomer.Size = new System.Drawing.Size(70, 20);
            lblContractsExpiredCustomer.Font = new System.Drawing.Font("Segoe UI", 8F);
            lblContractsExpiredCustomer.ForeColor = System.Drawing.Color.FromArgb(45, 120, 220);
            lblContractsExpiredCustomer.Text = "Cliente {0}%".i18n(0);
            lblContractsExpiredCustomer.Name = "lblContractsExpiredCustomer";
            // 
            // lblContractsExpiredProvider (em pnlContractsExpiredBreakdown)
            // 
            lblContractsExpiredProvider.AutoSize = false;
            lblContractsExpiredProvider.AutoEllipsis = true;
            lblContractsExpiredProvider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblContractsExpiredProvider.Location = new System.Drawing.Point(80, 8);
            lblContractsExpiredProvider.Size = new System.Drawing.Size(90, 20);
            lblContractsExpiredProvider.Font = new System.Drawing.Font("Segoe UI", 8F);
            lblContractsExpiredProvider.ForeColor = System.Drawing.Color.FromArgb(203, 132, 34);
            lblContractsExpiredProvider.Text = "Fornecedor {0}%".i18n(0);
            lblContractsExpiredProvider.Name = "lblContractsExpiredProvider";
            // 
            // pnlOverview e pnlFinancialPeriod
            // 
            pnlOverview.TabIndex = 3;
            pnlFinancialPeriod.TabIndex = 4;
            // 
            // pnlRisks
            // 
            pnlRisks.TabIndex = 7;
            // 
            // lblKpiContractsExpiredTitle
            // 
            lblKpiContractsExpiredTitle.Text = "Contratos a vencer".i18n();
            // 
            // lblKpiContractsExpiredValue
            // 
            lblKpiContractsExpiredValue.Text = string.Empty;
            // 
            // lblKpiContractsExpiredDetail
            // 
            lblKpiContractsExpiredDetail.Text = string.Empty;
            
            base.Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1100, 850);
            MinimumSize = new System.Drawing.Size(1100, 700);
            Controls.Add(pnlFooter);
            Controls.Add(pnlContent);
            IconOptions.ShowIcon = false;
            Margin = new System.Windows.Forms.Padding(5);
            Name = "ManagedContractsForm";
            pnlContent.ResumeLayout(false);
            pnlContent.PerformLayout();
            pnlFilters.ResumeLayout(false);
            pnlFilters.PerformLayout();
            pnlKpis.ResumeLayout(false);
            pnlKpiClient.ResumeLayout(false);
            pnlKpiClient.PerformLayout();
            pnlKpiSupplier.ResumeLayout(false);
            pnlKpiSupplier.PerformLayout();
            pnlKpiMeasurementPending.ResumeLayout(false);
            pnlKpiMeasurementPending.PerformLayout();
            pnlKpiWithholdingOpen.ResumeLayout(false);
            pnlKpiWithholdingOpen.PerformLayout();
            pnlKpiReadjustmentExpired.ResumeLayout(false);
            pnlKpiReadjustmentExpired.PerformLayout();
            pnlKpiContractsExpired.ResumeLayout(false);
            pnlKpiContractsExpired.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)chartControl1).EndInit();
            pnlPendingQueue.ResumeLayout(false);
            pnlPendingQueue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)grdPendingContracts).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewPendingContracts).EndInit();
            pnlOverview.ResumeLayout(false);
            pnlKpiActiveContracts.ResumeLayout(false);
            pnlKpiActiveBalance.ResumeLayout(false);
            pnlFinancialPeriod.ResumeLayout(false);
            pnlFinancialDates.ResumeLayout(false);
            pnlFinancialPeriodFilters.ResumeLayout(false);
            pnlRisks.ResumeLayout(false);
            pnlActiveContractsBreakdown.ResumeLayout(false);
            tblActiveContractsProportion.ResumeLayout(false);
            pnlActiveContractsCustomer.ResumeLayout(false);
            pnlActiveContractsProvider.ResumeLayout(false);
            pnlActiveBalanceBreakdown.ResumeLayout(false);
            tblActiveBalanceProportion.ResumeLayout(false);
            pnlActiveBalanceCustomer.ResumeLayout(false);
            pnlActiveBalanceProvider.ResumeLayout(false);
            pnlMeasurementPendingBreakdown.ResumeLayout(false);
            tblMeasurementPendingProportion.ResumeLayout(false);
            pnlMeasurementPendingCustomer.ResumeLayout(false);
            pnlMeasurementPendingProvider.ResumeLayout(false);
            pnlReadjustmentExpiredBreakdown.ResumeLayout(false);
            tblReadjustmentExpiredProportion.ResumeLayout(false);
            pnlReadjustmentExpiredCustomer.ResumeLayout(false);
            pnlReadjustmentExpiredProvider.ResumeLayout(false);
            pnlContractsExpiredBreakdown.ResumeLayout(false);
            tblContractsExpiredProportion.ResumeLayout(false);
            pnlContractsExpiredCustomer.ResumeLayout(false);
            pnlContractsExpiredProvider.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Resized together with pnlRisks by ResizeKpiSection, according to how tall the legends in
        /// its cards become.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel pnlOverview;
        private System.Windows.Forms.Panel pnlKpiActiveContracts;
        private System.Windows.Forms.Label lblKpiActiveContractsTitle;
        private System.Windows.Forms.Label lblKpiActiveContractsValue;
        private System.Windows.Forms.Label lblKpiActiveContractsDetail;
        private System.Windows.Forms.Panel pnlKpiActiveBalance;
        private System.Windows.Forms.Label lblKpiActiveBalanceTitle;
        private System.Windows.Forms.Label lblKpiActiveBalanceValue;
        private System.Windows.Forms.Label lblKpiActiveBalanceDetail;
        /// <summary>
        /// Its SizeChanged event drives ResizeFinancialPeriodControls, which can also change its
        /// Height and shift the sections below it.
        /// </summary>
        private System.Windows.Forms.Panel pnlFinancialPeriod;
        private System.Windows.Forms.FlowLayoutPanel pnlFinancialPeriodFilters;
        private System.Windows.Forms.TableLayoutPanel pnlFinancialDates;
        private System.Windows.Forms.Label lblFinancialTitle;
        /// <summary>
        /// The order of its items defines the meaning of the period index constants, and its
        /// SelectedIndexChanged event runs FinancialPeriodLayoutChanged.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbFinancialPeriod;
        private System.Windows.Forms.DateTimePicker dtFinancialBegin;
        private System.Windows.Forms.DateTimePicker dtFinancialEnd;
        private System.Windows.Forms.Label lblPeriodUntil;
        private System.Windows.Forms.Button btnApplyFinancialPeriod;
        private System.Windows.Forms.Label lblRisksTitle;
        private System.Windows.Forms.TableLayoutPanel pnlRisks;
        private System.Windows.Forms.Panel pnlActiveContractsBreakdown;
        /// <summary>
        /// The only proportion bar weighted by raw counts. The other bars use clamped percentages.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tblActiveContractsProportion;
        private System.Windows.Forms.Panel pnlActiveContractsCustomer;
        private System.Windows.Forms.Panel pnlActiveContractsProvider;
        private System.Windows.Forms.Label lblActiveContractsCustomer;
        private System.Windows.Forms.Label lblActiveContractsProvider;
        private System.Windows.Forms.Panel pnlActiveBalanceBreakdown;
        private System.Windows.Forms.TableLayoutPanel tblActiveBalanceProportion;
        private System.Windows.Forms.Panel pnlActiveBalanceCustomer;
        private System.Windows.Forms.Panel pnlActiveBalanceProvider;
        private System.Windows.Forms.Label lblActiveBalanceCustomer;
        private System.Windows.Forms.Label lblActiveBalanceProvider;
        private System.Windows.Forms.Panel pnlMeasurementPendingBreakdown;
        private System.Windows.Forms.TableLayoutPanel tblMeasurementPendingProportion;
        private System.Windows.Forms.Panel pnlMeasurementPendingCustomer;
        private System.Windows.Forms.Panel pnlMeasurementPendingProvider;
        private System.Windows.Forms.Label lblMeasurementPendingCustomer;
        private System.Windows.Forms.Label lblMeasurementPendingProvider;
        private System.Windows.Forms.Panel pnlReadjustmentExpiredBreakdown;
        private System.Windows.Forms.TableLayoutPanel tblReadjustmentExpiredProportion;
        private System.Windows.Forms.Panel pnlReadjustmentExpiredCustomer;
        private System.Windows.Forms.Panel pnlReadjustmentExpiredProvider;
        private System.Windows.Forms.Label lblReadjustmentExpiredCustomer;
        private System.Windows.Forms.Label lblReadjustmentExpiredProvider;
        private System.Windows.Forms.Panel pnlContractsExpiredBreakdown;
        private System.Windows.Forms.TableLayoutPanel tblContractsExpiredProportion;
        private System.Windows.Forms.Panel pnlContractsExpiredCustomer;
        private System.Windows.Forms.Panel pnlContractsExpiredProvider;
        private System.Windows.Forms.Label lblContractsExpiredCustomer;
        private System.Windows.Forms.Label lblContractsExpiredProvider;
        /// <summary>
        /// Every manual vertical shift in this class walks the direct children of this panel.
        /// </summary>
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblSubtitle;
        private System.Windows.Forms.Panel pnlFilters;
        private System.Windows.Forms.Label lblBranch;
        private System.Windows.Forms.ComboBox cmbBranch;
        private System.Windows.Forms.Label lblContractType;
        private System.Windows.Forms.ComboBox cmbContractType;
        private System.Windows.Forms.Label lblItemType;
        private System.Windows.Forms.ComboBox cmbItemType;
        private System.Windows.Forms.TableLayoutPanel pnlKpis;
        private System.Windows.Forms.Panel pnlKpiClient;
        private System.Windows.Forms.Label lblKpiClientTitle;
        private System.Windows.Forms.Label lblKpiClientValue;
        private System.Windows.Forms.Label lblKpiClientDetail;
        private System.Windows.Forms.Panel pnlKpiSupplier;
        private System.Windows.Forms.Label lblKpiSupplierTitle;
        private System.Windows.Forms.Label lblKpiSupplierValue;
        private System.Windows.Forms.Label lblKpiSupplierDetail;
        private System.Windows.Forms.Panel pnlKpiMeasurementPending;
        private System.Windows.Forms.Label lblKpiMeasurementPendingTitle;
        private System.Windows.Forms.Label lblKpiMeasurementPendingValue;
        private System.Windows.Forms.Label lblKpiMeasurementPendingDetail;
        private System.Windows.Forms.Panel pnlKpiWithholdingOpen;
        private System.Windows.Forms.Label lblKpiWithholdingOpenTitle;
        private System.Windows.Forms.Label lblKpiWithholdingOpenValue;
        private System.Windows.Forms.Label lblKpiWithholdingOpenDetail;
        private System.Windows.Forms.Panel pnlKpiReadjustmentExpired;
        private System.Windows.Forms.Label lblKpiReadjustmentExpiredTitle;
        private System.Windows.Forms.Label lblKpiReadjustmentExpiredValue;
        private System.Windows.Forms.Label lblKpiReadjustmentExpiredDetail;
        private System.Windows.Forms.Panel pnlKpiContractsExpired;
        private System.Windows.Forms.Label lblKpiContractsExpiredTitle;
        private System.Windows.Forms.Label lblKpiContractsExpiredValue;
        private System.Windows.Forms.Label lblKpiContractsExpiredDetail;
        private System.Windows.Forms.Panel pnlPendingQueue;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Label lblPendingQueueTitle;
        private DevExpress.XtraGrid.GridControl grdPendingContracts;
        /// <summary>
        /// Its columns are rebuilt in FormatControls and bound to the PendingContractQueueItem list
        /// set in FillControls.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView viewPendingContracts;
        /// <summary>
        /// Its series are replaced on each load by ConfigureCashFlowChart; its title is set only in
        /// InitializeComponent.
        /// </summary>
        private DevExpress.XtraCharts.ChartControl chartControl1;
        private Obberel.UI.Button cmdOk;
        private System.ComponentModel.IContainer components = null;

#endregion
    }
}
