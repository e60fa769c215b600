/*
 * Shows distribution events in a filterable master grid, with the lines of the focused event in a
 * detail grid, and runs release, cancel, remove and new-event actions from a side navigation bar.
 * The constructor checks permission, resolves two services, formats both grids and the filter
 * controls, wires the handlers and localizes the captions, in that order. GetFilters turns the
 * filter panel into an IDistributionEventFilters, and every search, status shortcut and
 * post-action refresh goes through FillGrid. Focus changes in the event grid feed
 * FillGridDistRelease, which rebinds the line grid. Each handler catches its own exceptions and
 * shows them as an error message, so no user action leaves the form.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.DistributionInvestors.DistributionEvents;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings;
using ContractOne.UI.DistributionInvestors.ReleaseTypes;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ContractOne.DependencyInjection;
using ContractOne.UI.ExtentionsUI;
using UserPermissions = Obberel.DI.B1.UserPermissions;

namespace ContractOne.UI.DistributionInvestors.DistributionEvents
{
    /// <summary>
    /// The form is built in code rather than by a designer partial, so InitializeComponent, Dispose
    /// and the control fields all live in this class.
    /// </summary>
    public class DistributionEventFormList : Obberel.UI.Form
    {
        /// <summary>
        /// Wires linked-button navigation for the contract link, the undertaking columns and the
        /// contract column of the line grid; it must exist before FormatControls runs, because the
        /// grid formatting uses it.
        /// </summary>
        private readonly LinkedButtonHelper _lnkButtonHelper;
        /// <summary>
        /// Service behind loading, releasing, removing and cancelling events; every mutating
        /// handler calls it and then reloads the grids.
        /// </summary>
        private readonly IDistributionEventService _distributionEventService;
        /// <summary>
        /// Used only by FormatContract, to get the query that feeds the contract picker.
        /// </summary>
        private readonly IDistributionCalculationService _distributionCalculationService;

        /// <summary>
        /// Last mouse-up arguments from the navigation bar, stored by
        /// NavBarControlBillCalc_MouseUp.
        /// </summary>
        private MouseEventArgs CurrentMouseEventArgs { get; set; }

        public DistributionEventFormList()
        {
            // Controls must exist before the try block, because every step inside it touches them.
            InitializeComponent();

            // A failure anywhere in setup only writes its message to the status bar, so the form
            // can still open with later steps such as event wiring or captions not done.
            try
            {
                // Runs before any service is resolved; the return value is not checked here, so
                // any effect on access depends on what the call itself does.
                Obberel.UI.Permissions.Permission.HasPermission(Security.DistributionInvestorEvent);

                // Created before FormatControls, because FormatGridDistributionEvent and
                // FormatEventLineGrid call into it; reordering these lines would raise a null
                // reference there.
                _lnkButtonHelper = new LinkedButtonHelper();

                // This db instance is passed only to the grid formatting, where it builds the
                // lookup parameters for the status, origin and release type columns.
                DBContractOne db = new DBContractOne();
                _distributionEventService = AppContractOneKernel.Resolve<IDistributionEventService>(this);
                // Must be resolved before FormatControls, because FormatContract asks this service
                // for the contract query.
                _distributionCalculationService = AppContractOneKernel.Resolve<IDistributionCalculationService>(this);

                FormatControls(db);
                // Handlers are attached only after the grids are formatted, so filling the combos
                // and grids during setup fires none of them.
                SignEvents();
                SetAllText();
            }
            catch (Exception exception)
            {
                Obberel.UI.Application.GetInstance().SetTextOnStatusBar(exception.Message);
            }
        }

        /// <summary>
        /// Formats the grids first, then the filter editors. It builds the context menu for the
        /// group that is active at start, since ActiveGroupChanged only covers later switches, and
        /// hides the tab header because the tab control holds a single page.
        /// </summary>
        private void FormatControls(DBContractOne db)
        {
            FormatGrids(db);

            FormatControls();
            CreateContextMenusByNavBarGroup(navBarControlEvent.ActiveGroup);
            tabControlEvent.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
        }

        /// <summary>
        /// Search, clear, filter toggle and the Opened shortcut share one handler between the
        /// maintenance and processing groups, so both groups behave the same for these items.
        /// </summary>
        private void SignEvents()
        {
            _lnkButtonHelper.SetContract(lnkContract, txtContractId);
            lnkReleasedType.Click += lnkReleasedType_Click;

            navBarItemManutSearch.LinkClicked += NavBarItemSearch_LinkClicked;
            navBarItemProcessSearch.LinkClicked += NavBarItemSearch_LinkClicked;

            navBarItemManutCleanFilter.LinkClicked += NavBarItemCleanFilter_LinkClicked;
            navBarItemProcessCleanFilter.LinkClicked += NavBarItemCleanFilter_LinkClicked;

            navBarItemManutFilter.LinkClicked += NavBarItemFilter_LinkClicked;
            navBarItemProcessFilter.LinkClicked += NavBarItemFilter_LinkClicked;

            navBarItemManutOpened.LinkClicked += NavBarItemOpened_LinkClicked;
            navBarItemManutNew.LinkClicked += NavBarItemDistManutNew_LinkClicked;
            navBarItemManutCancel.LinkClicked += NavBarItemDistManutCancel_LinkClicked;
            navBarItemManutRemove.LinkClicked += NavBarItemDistManutRemove_LinkClicked;

            navBarItemProcessOpened.LinkClicked += NavBarItemOpened_LinkClicked;
            navBarItemProcessReleased.LinkClicked += NavBarItemReleased_LinkClicked;
            navBarItemProcessInCalculation.LinkClicked += NavBarItemInCalculation_LinkClicked;
            navBarItemDistProcessAccurate.LinkClicked += NavBarItemAccurate_LinkClicked;
            navBarItemProcessRelease.LinkClicked += NavBarItemRelease_LinkClicked;

            // The handler attached here has an empty try body.
            tabControlEvent.SelectedPageChanged += TabControlBillingCalc_SelectedPageChanged;
            navBarControlEvent.ActiveGroupChanged += NavBarControlBillCalc_ActiveGroupChanged;
            // Only records the mouse arguments; context menus are rebuilt by ActiveGroupChanged,
            // not by this event.
            navBarControlEvent.MouseUp += NavBarControlBillCalc_MouseUp;
        }

        /// <summary>
        /// Releases the checked events after a permission check and a confirmation. It then reloads
        /// the event grid with the current filters and rebinds the line grid to whichever event is
        /// focused after the reload.
        /// </summary>
        private void NavBarItemRelease_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                Obberel.UI.Permissions.Permission.HasPermission(Security.DistributionInvestorEventRelease, UserPermissions.PermissionType.Update);
                List<DistributionEvent> events = GetDistributionEventsSelected();

                // An empty selection becomes an exception so that the shared catch shows the
                // localized message like any other error.
                if (!events.Any()) throw new Exception(LanguageExtension.i18n("Nenhum evento foi selecionado para liberação."));
                // A declined confirmation returns quietly, with no refresh and no message.
                if (!this.ConfirmQuertion(LanguageExtension.i18n("Deseja liberar os Eventos de distribuição selecionados?"), LanguageExtension.i18n("Liberação"))) return;

                _distributionEventService.ReleaseDistributionEvents(events);

                // Reloads with the filter panel's current values; any status set earlier through a
                // shortcut item is not kept.
                FillGrid();
                FillGridDistRelease(GetDistributionEventSelected());
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex); return;
            }
        }

        /// <summary>
        /// Removes the checked events after a permission check and a confirmation, then refreshes
        /// both grids the same way the release handler does.
        /// </summary>
        private void NavBarItemDistManutRemove_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                Obberel.UI.Permissions.Permission.HasPermission(Security.DistributionInvestorEventDelete, UserPermissions.PermissionType.Update);

                List<DistributionEvent> events = GetDistributionEventsSelected();

                if (!events.Any())
                {
                    throw new Exception(LanguageExtension.i18n("Nenhum registro selecionado para remoção."));
                }

                if (!this.ConfirmQuertion(LanguageExtension.i18n("Deseja remover os eventos de distribuição selecionados?"))) return;

                _distributionEventService.RemoveDistributionEvents(events);
                
                FillGrid();
                FillGridDistRelease(GetDistributionEventSelected());
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex); return;
            }
        }

        /// <summary>
        /// Returns the rows ticked through the checkbox column of the event grid, which the
        /// designer sets to CheckBoxRowSelect multi-select; this is distinct from the single
        /// focused row that GetDistributionEventSelected returns.
        /// </summary>
        private List<DistributionEvent> GetDistributionEventsSelected()
        {
            List<DistributionEvent> events = viewDistribEvent.GetRowsSelected<DistributionEvent>();
            return events;
        }

        /// <summary>
        /// Cancels the checked lines of the focused event. The event grid reloads only when the
        /// service returns true, but the line grid is always rebound, so lines whose state changed
        /// still show even if the events were not reloaded.
        /// </summary>
        private void NavBarItemDistManutCancel_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                Obberel.UI.Permissions.Permission.HasPermission(Security.DistributionInvestorEventCancel, UserPermissions.PermissionType.Update);

                List<DistributionEventLine> eventLines = GetSelectedsEventLines();

                if (!eventLines.Any())
                {
                    throw new Exception(LanguageExtension.i18n("Nenhuma Parcela do evento foi selecionada para o cancelamento."));
                }

                // The message carries a {0} placeholder filled with Environment.NewLine, which
                // splits the question over two lines.
                if (!this.ConfirmQuertion(LanguageExtension.i18n("Deseja cancelar as parcelas selecionadas?{0}Parcelas canceladas não poderão ser recuperadas?", Environment.NewLine), LanguageExtension.i18n("Cancelamento"))) return;

                bool success = _distributionEventService.CancelDistributionEventLine(eventLines);
                
                if (success)
                {
                    FillGrid();
                }

                FillGridDistRelease(GetDistributionEventSelected());
            }
            catch (Exception exception)
            {
                this.ShowMessageError(exception); return;
            }
        }

        /// <summary>
        /// Returns the focused row of the event grid, which drives the line grid; callers pass the
        /// result straight to FillGridDistRelease, which accepts null.
        /// </summary>
        private DistributionEvent GetDistributionEventSelected()
        {
            DistributionEvent distribEvent = viewDistribEvent.GetSelected<DistributionEvent>();
            return distribEvent;
        }

        /// <summary>
        /// Returns the lines ticked in the detail grid; the checkbox column comes from
        /// MultiSelecaoComCheckoBox in FormatEventLineGrid.
        /// </summary>
        private List<DistributionEventLine> GetSelectedsEventLines()
        {
            List<DistributionEventLine> events = viewDistEventLine.GetRowsSelected<DistributionEventLine>();
            return events;
        }

        /// <summary>
        /// Opens the parameter dialog modally and continues only when it returns OK. It then
        /// reloads the event grid, narrowed to the reference month for any origin other than
        /// Individual, and shows a success message.
        /// </summary>
        private void NavBarItemDistManutNew_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                Obberel.UI.Permissions.Permission.HasPermission(Security.DistributionInvestorEventAdd, UserPermissions.PermissionType.Update);

                IDistributionEventParameter parameters;
                // The dialog is disposed when the using block ends, so its
                // DistributionEventParameter is copied out first; only that reference is used
                // afterwards.
                using (DistributionEventParamForm windowsDin = new DistributionEventParamForm())
                {
                    if (windowsDin.ShowDialog(this) != DialogResult.OK) return;

                    parameters = windowsDin.DistributionEventParameter;
                }
                IDistributionEventFilters filters = GetFilters();

                // For a non-individual origin both date bounds are built from the last day of the
                // reference month. For a reference date of 15 March, both come from 31 March, with
                // FirstHour giving the lower bound and LastHour the upper, and they replace
                // whatever dates the panel held.
                if (parameters.Origin != DistributionEventOriginEnum.Individual)
                {
                    filters.RefDateStart = parameters.ReferenceDate.LastDayOfMonth().FirstHour();
                    filters.RefDateEnd = parameters.ReferenceDate.LastDayOfMonth().LastHour();
                }

                FillGrid(filters);				  
                this.ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex); return;
            }
        }

        /// <summary>
        /// Each status shortcut below (Accurate, InCalculation, Released, Opened) keeps every other
        /// panel filter and overrides only Status with the enum's int value.
        /// </summary>
        private void NavBarItemAccurate_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                IDistributionEventFilters filters = GetFilters();

                filters.Status = DistributionEventStatusEnum.Accurate.To<int>();

                FillGrid(filters);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex); return;
            }
        }

        private void NavBarItemInCalculation_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                IDistributionEventFilters filters = GetFilters();

                filters.Status = DistributionEventStatusEnum.InCalculation.To<int>();

                FillGrid(filters);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex); return;
            }
        }

        private void NavBarItemReleased_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                IDistributionEventFilters filters = GetFilters();

                filters.Status = DistributionEventStatusEnum.Released.To<int>();

                FillGrid(filters);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex); return;
            }
        }

        private void NavBarItemOpened_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                IDistributionEventFilters filters = GetFilters();

                filters.Status = DistributionEventStatusEnum.Opened.To<int>();

                FillGrid(filters);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex); return;
            }
        }

        /// <summary>
        /// The context menu of the event grid depends on the active navigation group, so it is
        /// rebuilt every time the group switches.
        /// </summary>
        private void NavBarControlBillCalc_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
        {
            try
            {
                CreateContextMenusByNavBarGroup(e.Group);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex); return;
            }
        }

        private void TabControlBillingCalc_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex); 
                return;
            }
        }

        /// <summary>
        /// Runs a search with the panel's filters; the finally block resets the cursor to the
        /// default even when the search fails.
        /// </summary>
        private void NavBarItemSearch_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                FillGrid();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex); return;
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// With no argument, the filters are read from the panel. The service result is bound to
        /// the event grid, and the columns are then best-fitted to the new data.
        /// </summary>
        private void FillGrid(IDistributionEventFilters filters = null)
        {
            filters = filters ?? GetFilters();
            List<DistributionEvent> distributionEvents = _distributionEventService.GetDistributionEventsBy(filters);

            // Binding an empty list first means the DataSource value changes even if the service
            // hands back the same list instance as before, so the view re-reads the rows.
            viewDistribEvent.GridControl.DataSource = new List<DistributionEvent>();
            viewDistribEvent.GridControl.DataSource = distributionEvents;
            viewDistribEvent.BestFitColumns();
        }

        /// <summary>
        /// Shows or hides the filter panel through the split container; nothing is searched or
        /// cleared.
        /// </summary>
        private void NavBarItemFilter_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                SetSplitContainerFilterAllowCollap();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex); return;
            }
        }

        private void NavBarItemCleanFilter_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                CleanFilters();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex); return;
            }
        }

        private void NavBarControlBillCalc_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                CurrentMouseEventArgs = e;
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex); return;
            }
        }

        /// <summary>
        /// The event grid is formatted before the line grid. Both use the same db and each
        /// registers its own draw handler.
        /// </summary>
        private void FormatGrids(DBContractOne db)
        {
            FormatGridDistributionEvent(db);
            FormatEventLineGrid(db);
        }

        /// <summary>
        /// Sets up the event grid: lookup columns for status, origin and release type, a
        /// code-and-name combo for undertakings, linked buttons, and the focus and draw handlers.
        /// </summary>
        private void FormatGridDistributionEvent(DBContractOne db)
        {
            var statusGridParam = viewDistribEvent.CreateFormatGridParam<DistributionEventStatus>(db, DistributionEvent.FieldsName.Status, DistributionEventStatus.FieldsName.ID, DistributionEventStatus.FieldsName.Description);
            var originGridParam = viewDistribEvent.CreateFormatGridParam<DistributionEventOrigin>(db, DistributionEvent.FieldsName.Origin, DistributionEventOrigin.FieldsName.ID, DistributionEventOrigin.FieldsName.Description);
            var releaseTypeIdParam = viewDistribEvent.CreateFormatGridParam<DistributionReleaseType>(db, DistributionEvent.FieldsName.DistributionReleaseTypeId, DistributionReleaseType.FieldsName.Id, new string[] { DistributionReleaseType.FieldsName.Name });

            // Columns come from a blank DistributionEvent created by DBContractOne, so the grid
            // layout follows the entity's column dictionary, not the bound data.
            var calculationsDictCols = DBContractOne.CreateObject<DistributionEvent>().Collumns;
            viewDistribEvent.FormatGrid(calculationsDictCols, statusGridParam, originGridParam, releaseTypeIdParam);

            GridColumn columnUndertakingId = viewDistribEvent.Columns[DistributionEvent.FieldsName.UndertakingId];
            List<Undertaking> underts = DBContractOne.GetAll<Undertaking>();
            // Each undertaking becomes an Id key with the text "Code - Name"; for example, Id 7,
            // code U07 and name Tower show as "U07 - Tower". ToDictionary throws if two
            // undertakings share an Id, which would abort formatting.
            List<KeyValuePair<int, string>> forUndrts = underts.ToDictionary(u => u.Id, u => u.Code + " - " + u.Name).ToList();
            columnUndertakingId.ComoCombo("Key", "Value", forUndrts);
            _lnkButtonHelper.SetUndertaking(viewDistribEvent, DistributionEvent.FieldsName.UndertakingId);

            // Each linked button leads somewhere different: TransId opens the journal entry, the
            // release type column opens DistributionReleaseTypeForm, and ShortName opens an
            // account or a business partner.
            viewDistribEvent.Columns[DistributionEvent.FieldsName.TransId].SetLinkedButton(BoLinkedObject.ERP_JournalEntry);
            viewDistribEvent.Columns[DistributionEvent.FieldsName.DistributionReleaseTypeId].SetLinkedButton(SetLinkedReleasedType);
            viewDistribEvent.Columns[DistributionEvent.FieldsName.ShortName].SetLinkedButton(ShowAccountOrBusenessPartner);
            // Focus changes keep the line grid in step with the event grid, which is how the
            // master-detail link is kept.
            viewDistribEvent.FocusedRowChanged += ViewDistribCalcOnFocusedRowChanged;
            viewDistribEvent.CustomDrawCell += ViewDistribEventOnCustomDrawCell;
        }

        /// <summary>
        /// Chooses what ShortName opens from the text alone. A value with a dot, such as 1.01.02,
        /// opens the chart of accounts entry; a value without one, such as C0001, opens the
        /// business partner.
        /// </summary>
        private void ShowAccountOrBusenessPartner(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                ButtonEdit buttonEdit = sender as ButtonEdit;
                if (buttonEdit == null) return;

                string value = buttonEdit.EditValue?.ToString();
                // A null or empty cell value returns with nothing opened.
                if (string.IsNullOrEmpty(value)) return;

                bool isAccount = value.Contains('.');
                LinkedButtonEventArgs args = new LinkedButtonEventArgs();
                if (isAccount)
                {
                    args.LinkedObjectType = BoLinkedObject.ERP_Account_ChartOfAccounts;
                    args.Values = new List<object>() { value };
                }
                else
                {
                    args.LinkedObjectType = BoLinkedObject.ERP_Business_Partners;
                    args.Values = new List<object>() { value };
                }
                
                Obberel.UI.Application.GetInstance().PeformLinkedButton(this, args);
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex); return;
            }
        }

        /// <summary>
        /// Paints every cell of an event row in Error status OrangeRed and every other row white,
        /// so error rows stand out across the whole row.
        /// </summary>
        private void ViewDistribEventOnCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            try
            {
                // Row handles that are not valid data rows, such as the new-item row, are skipped
                // before GetRow is called.
                if (!viewDistribEvent.IsValidRowHandle(e.RowHandle)) return;
                DistributionEvent distributionEvent = viewDistribEvent.GetRow(e.RowHandle) as DistributionEvent;
                if (distributionEvent == null) return;

                if (distributionEvent.StatusEnum == DistributionEventStatusEnum.Error)
                {
                    e.Appearance.BackColor = Color.OrangeRed;
                    return;
                }

                e.Appearance.BackColor = Color.White;
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex); 
            }
            
        }

        /// <summary>
        /// Sets up the line grid with the same lookup columns as the event grid, adds checkbox
        /// multi-select for cancelling, limits the visible and editable columns to one list, and
        /// links the contract and undertaking columns.
        /// </summary>
        private void FormatEventLineGrid(DBContractOne db)
        {
            var lineStatusGridParam = viewDistEventLine.CreateFormatGridParam<DistributionEventStatus>(db, DistributionEventLine.FieldsName.LineStatus, DistributionEventStatus.FieldsName.ID, DistributionEventStatus.FieldsName.Description);
            var lineOriginGridParam = viewDistEventLine.CreateFormatGridParam<DistributionEventOrigin>(db, DistributionEventLine.FieldsName.LineOrigin, DistributionEventOrigin.FieldsName.ID, DistributionEventOrigin.FieldsName.Description);
            var releaseTypeIdParam = viewDistEventLine.CreateFormatGridParam<DistributionReleaseType>(db, DistributionEventLine.FieldsName.DistributionReleaseTypeId, DistributionReleaseType.FieldsName.Id, new string[] { DistributionReleaseType.FieldsName.Name });

            var calculationsDictCols = DBContractOne.CreateObject<DistributionEventLine>().Collumns;
            viewDistEventLine.FormatGrid(calculationsDictCols, lineStatusGridParam, lineOriginGridParam, releaseTypeIdParam);

            viewDistEventLine.MultiSelecaoComCheckoBox();

            // This list decides both which columns show and which can be edited, so adding a field
            // here makes it visible and editable at once.
            List<string> fieldToShow = new List<string>
            {
                DistributionEventLine.FieldsName.DistributionReleaseTypeId,
                DistributionEventLine.FieldsName.LineStatus,
                DistributionEventLine.FieldsName.LineOrigin,
                DistributionEventLine.FieldsName.ContractId,
                DistributionEventLine.FieldsName.ContractLineId,
                DistributionEventLine.FieldsName.UndertakingId,
                DistributionEventLine.FieldsName.Installment,
                DistributionEventLine.FieldsName.ReferenceDate,
                DistributionEventLine.FieldsName.LineValue,
                DistributionEventLine.FieldsName.LineDate,
                DistributionEventLine.FieldsName.LineUser,
                DistributionEventLine.FieldsName.LineObservation,
            };

            viewDistEventLine.SetVisbleOnly(fieldToShow);
            viewDistEventLine.SetEditable(fieldToShow);

            // This builds the same "Code - Name" undertaking list as the event grid, with a second
            // query, and the same duplicate-Id rule applies.
            GridColumn columnUndertakingId = viewDistEventLine.Columns[DistributionEventLine.FieldsName.UndertakingId];
            List<Undertaking> underts = DBContractOne.GetAll<Undertaking>();
            List<KeyValuePair<int, string>> forUndrts = underts.ToDictionary(u => u.Id, u => u.Code + " - " + u.Name).ToList();
            columnUndertakingId.ComoCombo("Key", "Value", forUndrts);
            
            _lnkButtonHelper.SetContract(viewDistEventLine, DistributionEventLine.FieldsName.ContractId);
            _lnkButtonHelper.SetUndertaking(viewDistEventLine, DistributionEventLine.FieldsName.UndertakingId);
            viewDistEventLine.Columns[DistributionEventLine.FieldsName.DistributionReleaseTypeId].SetLinkedButton(SetLinkedReleasedType);

            viewDistEventLine.CustomDrawCell += ViewDistEventLineOnCustomDrawCell;
        }

        /// <summary>
        /// Uses the same colouring rule as the event grid, but tests the line's own LineStatusEnum,
        /// so a single line in error is flagged even when its event is not.
        /// </summary>
        private void ViewDistEventLineOnCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            try
            {
                if (!viewDistEventLine.IsValidRowHandle(e.RowHandle)) return;
                DistributionEventLine distributionEventLine = viewDistEventLine.GetRow(e.RowHandle) as DistributionEventLine;
                if (distributionEventLine == null) return;

                if (distributionEventLine.LineStatusEnum == DistributionEventStatusEnum.Error)
                {
                    e.Appearance.BackColor = Color.OrangeRed;
                    return;
                }

                e.Appearance.BackColor = Color.White;
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex); 
            }
            
        }

        /// <summary>
        /// Handles the release type linked button in both grids: it converts the cell's edit value
        /// to an int and opens that release type. The cursor shows wait while it runs and returns
        /// to the default in finally, even on error.
        /// </summary>
        private void SetLinkedReleasedType(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                ButtonEdit buttonEdit = (ButtonEdit)sender;
                if (buttonEdit == null) return;

                ShowReleasedType(buttonEdit.EditValue.To<int>());
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// When the focused handle has no DistributionEvent, such as after a reload that returns no
        /// rows, a blank entity is bound instead, so the line grid shows that entity's lines and
        /// not the last event's.
        /// </summary>
        private void ViewDistribCalcOnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            DistributionEvent distributionEvent = viewDistribEvent.GetRow(e.FocusedRowHandle) as DistributionEvent;
            if (distributionEvent == null)
            {
                DistributionEvent calculation = DBContractOne.CreateObject<DistributionEvent>();
                FillGridDistRelease(calculation);
                return;
            }
            FillGridDistRelease(distributionEvent);
        }
        
        /// <summary>
        /// A null event or a null line list binds an empty list, so the line grid never keeps stale
        /// rows from an earlier event.
        /// </summary>
        private void FillGridDistRelease(DistributionEvent distributionEvent) 
        {
            viewDistEventLine.GridControl.DataSource = distributionEvent?.DistributionEventLines ?? new List<DistributionEventLine>();
            viewDistEventLine.BestFitColumns();
        }

        /// <summary>
        /// Fills the four filter editors. Contract and release type get choose-from-list pickers;
        /// status and origin get combos loaded from their lookup tables.
        /// </summary>
        private void FormatControls()
        {
            FormatContract();
            FormatReleasedType();
            FormatEventOrigin();
            FormatEventStatus();
        }

        /// <summary>
        /// Every status row becomes a combo entry keyed by its ID as an int; GetFilters later reads
        /// the chosen key back as the status filter.
        /// </summary>
        private void FormatEventStatus()
        {
            List<DistributionEventStatus> status = DBContractOne.GetAll<DistributionEventStatus>();

            status.ForEach(t =>
            {
                cbEventStatus.ValidValues.Add(t.ID.To<int>(), t.Description);
            });
        }

        /// <summary>
        /// Loads origins the same way as statuses; the selected key becomes the origin filter.
        /// </summary>
        private void FormatEventOrigin()
        {
            List<DistributionEventOrigin> origins = DBContractOne.GetAll<DistributionEventOrigin>();

            origins.ForEach(t =>
            {
                cbEventOrigin.ValidValues.Add(t.ID.To<int>(), t.Description);
            });
        }

        /// <summary>
        /// Builds a picker over release types whose Inactive column equals the int form of false,
        /// so only active types can be chosen. The picker fills the id box and shows the name
        /// beside it.
        /// </summary>
        private void FormatReleasedType()
        {
            DistributionReleaseType distributionReleaseType = DBContractOne.CreateObject<DistributionReleaseType>();

            TableQuery queryRt = new TableQuery(distributionReleaseType, true, "RT");
            queryRt.Where.Add(new QueryParam(distributionReleaseType.Collumns[DistributionReleaseType.FieldsName.Inactive], false.To<int>()));

            ChooseFromListHelper chooseFromListHelperRt = new ChooseFromListHelper(txtReleasedType, txtReleasedTypeName, queryRt, DistributionReleaseType.FieldsName.Id, DistributionReleaseType.FieldsName.Name, LanguageExtension.i18n("Tipos de Lançamento"));
            chooseFromListHelperRt.VisbleColumns.Add(DistributionReleaseType.FieldsName.Id);
            chooseFromListHelperRt.VisbleColumns.Add(DistributionReleaseType.FieldsName.Name);

        }

        /// <summary>
        /// The contract picker runs the query supplied by the calculation service and lists seven
        /// contract columns, from Id through DateConclusion.
        /// </summary>
        private void FormatContract()
        {
            TableQuery queryCtt = _distributionCalculationService.GetContractQueryByDistributionCalculation();
            ChooseFromListHelper chooseFromListHelperCtt = new ChooseFromListHelper(txtContractId, txtBtnContract, queryCtt, ContractOne.DI.Contracts.Contract.FieldsName.Id, ContractOne.DI.Contracts.Contract.FieldsName.CardName, LanguageExtension.i18n("Contratos"));

            chooseFromListHelperCtt.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.Id);
            chooseFromListHelperCtt.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.AlternateNumber);
            chooseFromListHelperCtt.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.CardCode);
            chooseFromListHelperCtt.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.CardName);
            chooseFromListHelperCtt.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.DateStart);
            chooseFromListHelperCtt.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.DateEnd);
            chooseFromListHelperCtt.VisbleColumns.Add(ContractOne.DI.Contracts.Contract.FieldsName.DateConclusion);
        }

        /// <summary>
        /// Empties the contract and release type boxes and the date texts, and selects None in both
        /// combos. Because GetFilters tests the date Text for emptiness, the next search runs with
        /// no date bounds.
        /// </summary>
        private void CleanFilters()
        {
            txtContractId.EditValue = txtBtnContract.EditValue = txtReleasedType.EditValue = txtReleasedTypeName.EditValue = string.Empty;

            cbEventStatus.Select(DistributionEventStatusEnum.None.To<int>());
            cbEventOrigin.Select(DistributionEventOriginEnum.None.To<int>());
            txtEndReferenceDate.Text = txtStartReferenceDate.Text = string.Empty;
        }

        /// <summary>
        /// Builds the filters from the panel. Each date bound is set only when its box has text, so
        /// an empty box means no bound at that end.
        /// </summary>
        private IDistributionEventFilters GetFilters()
        {
            DateTime? startReferenceDate = null;
            DateTime? endReferenceDate = null;

            if (!string.IsNullOrEmpty(txtStartReferenceDate.Text))
            {
                // The start date goes through FirstHour and the end date through LastHour, so a
                // one-day range such as 10/03 to 10/03 covers the whole of that day.
                startReferenceDate = txtStartReferenceDate.EditValue.To<DateTime>().FirstHour();
            }

            if (!string.IsNullOrEmpty(txtEndReferenceDate.Text))
            {
                endReferenceDate = txtEndReferenceDate.EditValue.To<DateTime>().LastHour();
            }

            // With nothing selected in a combo, the string "0" is used, which converts to status
            // or origin 0 in the filter.
            object status = cbEventStatus.Selected?.Value ?? decimal.Zero.To<string>();
            object origin = cbEventOrigin.Selected?.Value ?? decimal.Zero.To<string>();

            DistributionEventFilters filters = new DistributionEventFilters()
            {
                RefDateStart = startReferenceDate,
                RefDateEnd = endReferenceDate,
                Status = status.To<int>(),
                ContractId = txtContractId.EditValue.To<int>(),
                ReleaseTypeId = txtReleasedType.EditValue.To<int>(),
                Origin = origin.To<int>()
            };

            return filters;
        }

        /// <summary>
        /// A fresh helper builds the event grid's context menu for the given group each time;
        /// nothing is cached between calls.
        /// </summary>
        private void CreateContextMenusByNavBarGroup(NavBarGroup navBarGroup)
        {
            ContextMenuHelper helper = new ContextMenuHelper();
            helper.CreateContextMenuByNavGroup(grdDistribEvent, viewDistribEvent, navBarGroup);
        }

        /// <summary>
        /// The designer sets Panel1, the filter group box, as the collapse panel, so toggling hides
        /// or shows only the filters.
        /// </summary>
        private void SetSplitContainerFilterAllowCollap()
        {
            spliContainerFilterAllow.Collapsed = !spliContainerFilterAllow.Collapsed;
        }

        /// <summary>
        /// Closes the form with DialogResult OK; the button is wired in InitializeComponent rather
        /// than in SignEvents.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex); return;
            }
        }

        /// <summary>
        /// Opens the release type whose id is typed in the filter box; an empty box returns without
        /// opening anything, and the cursor is still reset in finally.
        /// </summary>
        private void lnkReleasedType_Click(object sender, EventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                if (string.IsNullOrEmpty(txtReleasedType.Text)) return;

                ShowReleasedType(txtReleasedType.Text.To<int>());
            }
            catch (Exception ex)
            {
                this.ShowMessageError(ex); return;
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Loads the release type by key and opens its form non-modally, so the list stays usable
        /// while it is open.
        /// </summary>
        private void ShowReleasedType(int releasedTypeId)
        {
            DistributionReleaseType distributionReleaseType = DBContractOne.GetByKey<DistributionReleaseType>(releasedTypeId);
            new DistributionReleaseTypeForm(distributionReleaseType).Show();
        }

        /// <summary>
        /// Localizes the captions of the form, the labels, the tab page, both navigation groups and
        /// their items. It also covers the Provisionar and Provisionado groups and the bar buttons,
        /// which are built in InitializeComponent but are not part of the navigation control.
        /// </summary>
        private void SetAllText()
        {
            this.SetText();
            groupBox1.SetText();
            staticText15.SetText();
            staticText1.SetText();

            staticText2.SetText();
            staticText3.SetText();
            staticText4.SetText();
            lblEndDate.SetText();
            tabPageEvent.SetText();
            navBarControlEvent.SetText();

            navBarGroupProcess.SetCaption();
            navBarItemProcessSearch.SetCaption();
            navBarItemProcessCleanFilter.SetCaption();
            navBarItemProcessFilter.SetCaption();
            navBarItemProcessOpened.SetCaption();
            navBarItemProcessReleased.SetCaption();
            navBarItemProcessInCalculation.SetCaption();
            navBarItemDistProcessAccurate.SetCaption();
            navBarItemProcessRelease.SetCaption();

            navBarGroupManut.SetCaption();
            navBarItemManutSearch.SetCaption();
            navBarItemManutCleanFilter.SetCaption();
            navBarItemManutFilter.SetCaption();
            navBarItemManutOpened.SetCaption();
            navBarItemManutNew.SetCaption();
            navBarItemManutCancel.SetCaption();
            navBarItemManutRemove.SetCaption();


            navBarGroupMsrApp.SetCaption();
            barButtonItemAllowBill.SetCaption();
            barButtonItemAllowBillGroup.SetCaption();
            barButtonItemBill.SetCaption();
            barButtonItemCancelMsrApp.SetCaption();
            barButtonItemCancelBill.SetCaption();
            barButtonItemAllowPartial.SetCaption();
            navBarGroupBilling.SetCaption();
            cmdOk.SetText();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container, which owns the bar manager and popup menu, before the
        /// base form disposes the controls.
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
        /// Builds the layout. A collapsible filter box sits on top, with the navigation pane on the
        /// left and one tab on the right holding the event grid above the line grid, and the OK
        /// button at the bottom. The Processamento group starts active, and the event grid uses
        /// checkbox row selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DistributionEventFormList));
            this.spliContainerFilterAllow = new Obberel.UI.SpliContainer();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.cbEventOrigin = new Obberel.UI.ComboBox();
            this.cbEventStatus = new Obberel.UI.ComboBox();
            this.staticText4 = new Obberel.UI.StaticText();
            this.txtStartReferenceDate = new Obberel.UI.EditDateTime();
            this.staticText2 = new Obberel.UI.StaticText();
            this.staticText3 = new Obberel.UI.StaticText();
            this.txtEndReferenceDate = new Obberel.UI.EditDateTime();
            this.lblEndDate = new Obberel.UI.StaticText();
            this.lnkReleasedType = new Obberel.UI.LinkedButton();
            this.txtReleasedType = new Obberel.UI.EditText();
            this.staticText1 = new Obberel.UI.StaticText();
            this.txtReleasedTypeName = new Obberel.UI.EditTextButton();
            this.lnkContract = new Obberel.UI.LinkedButton();
            this.txtContractId = new Obberel.UI.EditText();
            this.staticText15 = new Obberel.UI.StaticText();
            this.txtBtnContract = new Obberel.UI.EditTextButton();
            this.spliContainer4 = new Obberel.UI.SpliContainer();
            this.spliContainer5 = new Obberel.UI.SpliContainer();
            this.navBarControlEvent = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroupProcess = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemProcessSearch = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemProcessCleanFilter = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemProcessFilter = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemProcessOpened = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemProcessReleased = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemProcessInCalculation = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemDistProcessAccurate = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem2 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemProcessRelease = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupManut = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemManutSearch = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemManutCleanFilter = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemManutFilter = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemManutOpened = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarSeparatorItem1 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarItemManutNew = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemManutCancel = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemManutRemove = new DevExpress.XtraNavBar.NavBarItem();
            this.tabControlEvent = new Obberel.UI.TabControl();
            this.tabPageEvent = new DevExpress.XtraTab.XtraTabPage();
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.grdDistribEvent = new Obberel.UI.DataGrid();
            this.viewDistribEvent = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grdDistEventLine = new Obberel.UI.DataGrid();
            this.viewDistEventLine = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdOk = new Obberel.UI.Button();
            this.navBarGroupMsrApp = new DevExpress.XtraNavBar.NavBarGroup();
            this.barManagerBillOpt = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItemAllowBill = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAllowBillGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemBill = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCancelMsrApp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCancelBill = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAllowPartial = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.popupMenuBillOpt = new DevExpress.XtraBars.PopupMenu(this.components);
            this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView8 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView9 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView10 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView11 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView12 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView13 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView14 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView15 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView16 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView17 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView18 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView19 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.navBarGroupBilling = new DevExpress.XtraNavBar.NavBarGroup();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerFilterAllow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerFilterAllow.Panel1)).BeginInit();
            this.spliContainerFilterAllow.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerFilterAllow.Panel2)).BeginInit();
            this.spliContainerFilterAllow.Panel2.SuspendLayout();
            this.spliContainerFilterAllow.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEventOrigin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEventStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartReferenceDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartReferenceDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndReferenceDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndReferenceDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReleasedType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReleasedTypeName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnContract.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4.Panel1)).BeginInit();
            this.spliContainer4.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4.Panel2)).BeginInit();
            this.spliContainer4.Panel2.SuspendLayout();
            this.spliContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer5.Panel1)).BeginInit();
            this.spliContainer5.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer5.Panel2)).BeginInit();
            this.spliContainer5.Panel2.SuspendLayout();
            this.spliContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControlEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlEvent)).BeginInit();
            this.tabControlEvent.SuspendLayout();
            this.tabPageEvent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDistribEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDistribEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDistEventLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDistEventLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerBillOpt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuBillOpt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView19)).BeginInit();
            this.SuspendLayout();
            // 
            // spliContainerFilterAllow
            // 
            this.spliContainerFilterAllow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliContainerFilterAllow.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainerFilterAllow.Horizontal = false;
            this.spliContainerFilterAllow.Location = new System.Drawing.Point(5, 0);
            this.spliContainerFilterAllow.Name = "spliContainerFilterAllow";
            this.spliContainerFilterAllow.Panel1.Controls.Add(this.groupBox1);
            this.spliContainerFilterAllow.Panel1.Text = "Panel1";
            this.spliContainerFilterAllow.Panel2.Controls.Add(this.spliContainer4);
            this.spliContainerFilterAllow.Panel2.Text = "Panel2";
            this.spliContainerFilterAllow.Size = new System.Drawing.Size(1004, 572);
            this.spliContainerFilterAllow.SplitterPosition = 134;
            this.spliContainerFilterAllow.TabIndex = 1;
            this.spliContainerFilterAllow.Text = "spliContainer1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbEventOrigin);
            this.groupBox1.Controls.Add(this.cbEventStatus);
            this.groupBox1.Controls.Add(this.staticText4);
            this.groupBox1.Controls.Add(this.staticText2);
            this.groupBox1.Controls.Add(this.staticText3);
            this.groupBox1.Controls.Add(this.txtEndReferenceDate);
            this.groupBox1.Controls.Add(this.lblEndDate);
            this.groupBox1.Controls.Add(this.txtStartReferenceDate);
            this.groupBox1.Controls.Add(this.lnkReleasedType);
            this.groupBox1.Controls.Add(this.staticText1);
            this.groupBox1.Controls.Add(this.txtReleasedType);
            this.groupBox1.Controls.Add(this.txtReleasedTypeName);
            this.groupBox1.Controls.Add(this.lnkContract);
            this.groupBox1.Controls.Add(this.staticText15);
            this.groupBox1.Controls.Add(this.txtContractId);
            this.groupBox1.Controls.Add(this.txtBtnContract);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBox1.ForeColor = System.Drawing.Color.DimGray;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1004, 134);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtros";
            // 
            // cbEventOrigin
            // 
            this.cbEventOrigin.DataSourceInformation = null;
            this.cbEventOrigin.Location = new System.Drawing.Point(138, 62);
            this.cbEventOrigin.Name = "cbEventOrigin";
            this.cbEventOrigin.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cbEventOrigin.Properties.Appearance.Options.UseFont = true;
            this.cbEventOrigin.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cbEventOrigin.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbEventOrigin.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbEventOrigin.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.cbEventOrigin.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cbEventOrigin.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cbEventOrigin.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cbEventOrigin.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cbEventOrigin.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cbEventOrigin.Properties.AutoHeight = false;
            this.cbEventOrigin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbEventOrigin.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEventOrigin.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.cbEventOrigin.Size = new System.Drawing.Size(199, 17);
            this.cbEventOrigin.TabIndex = 188;
            this.cbEventOrigin.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // cbEventStatus
            // 
            this.cbEventStatus.DataSourceInformation = null;
            this.cbEventStatus.Location = new System.Drawing.Point(138, 82);
            this.cbEventStatus.Name = "cbEventStatus";
            this.cbEventStatus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.cbEventStatus.Properties.Appearance.Options.UseFont = true;
            this.cbEventStatus.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cbEventStatus.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.cbEventStatus.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbEventStatus.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.cbEventStatus.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.cbEventStatus.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.cbEventStatus.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.cbEventStatus.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cbEventStatus.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.cbEventStatus.Properties.AutoHeight = false;
            this.cbEventStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbEventStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEventStatus.ShowTextCombo = Obberel.UI.eShowTextCombo.Description;
            this.cbEventStatus.Size = new System.Drawing.Size(199, 17);
            this.cbEventStatus.TabIndex = 188;
            this.cbEventStatus.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // staticText4
            // 
            this.staticText4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.staticText4.LinkedTo = this.txtStartReferenceDate;
            this.staticText4.Location = new System.Drawing.Point(7, 102);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(131, 20);
            this.staticText4.TabIndex = 187;
            this.staticText4.Text = "Período Referência";
            // 
            // txtStartReferenceDate
            // 
            this.txtStartReferenceDate.DataSourceInformation = null;
            this.txtStartReferenceDate.EditValue = null;
            this.txtStartReferenceDate.Location = new System.Drawing.Point(138, 102);
            this.txtStartReferenceDate.Name = "txtStartReferenceDate";
            this.txtStartReferenceDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtStartReferenceDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartReferenceDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtStartReferenceDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartReferenceDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtStartReferenceDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartReferenceDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtStartReferenceDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtStartReferenceDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtStartReferenceDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtStartReferenceDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtStartReferenceDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtStartReferenceDate.Properties.Mask.ShowPlaceHolders = false;
            this.txtStartReferenceDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtStartReferenceDate.Size = new System.Drawing.Size(78, 20);
            this.txtStartReferenceDate.TabIndex = 17;
            // 
            // staticText2
            // 
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.staticText2.LinkedTo = this.cbEventOrigin;
            this.staticText2.Location = new System.Drawing.Point(7, 62);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(131, 17);
            this.staticText2.TabIndex = 187;
            this.staticText2.Text = "Origem";
            // 
            // staticText3
            // 
            this.staticText3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.staticText3.LinkedTo = this.cbEventStatus;
            this.staticText3.Location = new System.Drawing.Point(7, 82);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(131, 17);
            this.staticText3.TabIndex = 187;
            this.staticText3.Text = "Status";
            // 
            // txtEndReferenceDate
            // 
            this.txtEndReferenceDate.DataSourceInformation = null;
            this.txtEndReferenceDate.EditValue = null;
            this.txtEndReferenceDate.Location = new System.Drawing.Point(259, 102);
            this.txtEndReferenceDate.Name = "txtEndReferenceDate";
            this.txtEndReferenceDate.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEndReferenceDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndReferenceDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtEndReferenceDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndReferenceDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtEndReferenceDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndReferenceDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtEndReferenceDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEndReferenceDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtEndReferenceDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtEndReferenceDate.Properties.Mask.EditMask = "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]";
            this.txtEndReferenceDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtEndReferenceDate.Properties.Mask.ShowPlaceHolders = false;
            this.txtEndReferenceDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtEndReferenceDate.Size = new System.Drawing.Size(78, 20);
            this.txtEndReferenceDate.TabIndex = 18;
            // 
            // lblEndDate
            // 
            this.lblEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblEndDate.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.lblEndDate.LinkedTo = this.txtEndReferenceDate;
            this.lblEndDate.Location = new System.Drawing.Point(219, 102);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(40, 20);
            this.lblEndDate.TabIndex = 176;
            this.lblEndDate.Text = "até";
            // 
            // lnkReleasedType
            // 
            this.lnkReleasedType.LinkedTo = this.txtReleasedType;
            this.lnkReleasedType.Location = new System.Drawing.Point(117, 41);
            this.lnkReleasedType.Name = "lnkReleasedType";
            this.lnkReleasedType.Size = new System.Drawing.Size(20, 14);
            this.lnkReleasedType.TabIndex = 164;
            this.lnkReleasedType.Text = "linkedButton2";
            // 
            // txtReleasedType
            // 
            this.txtReleasedType.DataSourceInformation = null;
            this.txtReleasedType.DataType = Obberel.UI.BoDataType.dt_LONG_NUMBER;
            this.txtReleasedType.Location = new System.Drawing.Point(138, 41);
            this.txtReleasedType.Name = "txtReleasedType";
            this.txtReleasedType.Properties.AllowMouseWheel = false;
            this.txtReleasedType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtReleasedType.Properties.Appearance.Options.UseFont = true;
            this.txtReleasedType.Properties.Appearance.Options.UseTextOptions = true;
            this.txtReleasedType.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtReleasedType.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtReleasedType.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtReleasedType.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtReleasedType.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtReleasedType.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtReleasedType.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtReleasedType.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtReleasedType.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtReleasedType.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtReleasedType.Properties.AutoHeight = false;
            this.txtReleasedType.Properties.DisplayFormat.FormatString = "f0";
            this.txtReleasedType.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtReleasedType.Properties.EditFormat.FormatString = "f0";
            this.txtReleasedType.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtReleasedType.Properties.Mask.EditMask = "f0";
            this.txtReleasedType.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtReleasedType.Size = new System.Drawing.Size(78, 17);
            this.txtReleasedType.TabIndex = 10;
            // 
            // staticText1
            // 
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.staticText1.LinkedTo = this.txtReleasedType;
            this.staticText1.Location = new System.Drawing.Point(7, 41);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(131, 17);
            this.staticText1.TabIndex = 162;
            this.staticText1.Text = "Tipo Lançamento";
            // 
            // txtReleasedTypeName
            // 
            this.txtReleasedTypeName.DataSourceInformation = null;
            this.txtReleasedTypeName.Location = new System.Drawing.Point(217, 41);
            this.txtReleasedTypeName.Name = "txtReleasedTypeName";
            this.txtReleasedTypeName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtReleasedTypeName.Properties.Appearance.Options.UseFont = true;
            this.txtReleasedTypeName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtReleasedTypeName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtReleasedTypeName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtReleasedTypeName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtReleasedTypeName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtReleasedTypeName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtReleasedTypeName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtReleasedTypeName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtReleasedTypeName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtReleasedTypeName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtReleasedTypeName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtReleasedTypeName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtReleasedTypeName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtReleasedTypeName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtReleasedTypeName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtReleasedTypeName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtReleasedTypeName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtReleasedTypeName.Properties.AutoHeight = false;
            this.txtReleasedTypeName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtReleasedTypeName.Properties.DisplayFormat.FormatString = "f0";
            this.txtReleasedTypeName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtReleasedTypeName.Properties.EditFormat.FormatString = "f0";
            this.txtReleasedTypeName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtReleasedTypeName.Size = new System.Drawing.Size(274, 17);
            this.txtReleasedTypeName.TabIndex = 11;
            // 
            // lnkContract
            // 
            this.lnkContract.LinkedTo = this.txtContractId;
            this.lnkContract.Location = new System.Drawing.Point(117, 22);
            this.lnkContract.Name = "lnkContract";
            this.lnkContract.Size = new System.Drawing.Size(20, 14);
            this.lnkContract.TabIndex = 157;
            this.lnkContract.Text = "linkedButton2";
            // 
            // txtContractId
            // 
            this.txtContractId.DataSourceInformation = null;
            this.txtContractId.DataType = Obberel.UI.BoDataType.dt_LONG_NUMBER;
            this.txtContractId.Location = new System.Drawing.Point(138, 21);
            this.txtContractId.Name = "txtContractId";
            this.txtContractId.Properties.AllowMouseWheel = false;
            this.txtContractId.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtContractId.Properties.Appearance.Options.UseFont = true;
            this.txtContractId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtContractId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtContractId.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtContractId.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtContractId.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtContractId.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtContractId.Properties.AutoHeight = false;
            this.txtContractId.Properties.DisplayFormat.FormatString = "f0";
            this.txtContractId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.EditFormat.FormatString = "f0";
            this.txtContractId.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtContractId.Properties.Mask.EditMask = "f0";
            this.txtContractId.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtContractId.Size = new System.Drawing.Size(78, 17);
            this.txtContractId.TabIndex = 1;
            // 
            // staticText15
            // 
            this.staticText15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.staticText15.ForeColor = System.Drawing.Color.DimGray;
            this.staticText15.LinkedTo = this.txtContractId;
            this.staticText15.Location = new System.Drawing.Point(7, 21);
            this.staticText15.Name = "staticText15";
            this.staticText15.Size = new System.Drawing.Size(131, 17);
            this.staticText15.TabIndex = 156;
            this.staticText15.Text = "Contrato";
            // 
            // txtBtnContract
            // 
            this.txtBtnContract.DataSourceInformation = null;
            this.txtBtnContract.Location = new System.Drawing.Point(217, 21);
            this.txtBtnContract.Name = "txtBtnContract";
            this.txtBtnContract.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtBtnContract.Properties.Appearance.Options.UseFont = true;
            this.txtBtnContract.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBtnContract.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnContract.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtBtnContract.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtBtnContract.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBtnContract.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBtnContract.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnContract.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(255, 243, 156);
            this.txtBtnContract.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtBtnContract.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtBtnContract.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBtnContract.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnContract.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(217, 229, 242);
            this.txtBtnContract.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtBtnContract.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtBtnContract.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBtnContract.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBtnContract.Properties.AutoHeight = false;
            this.txtBtnContract.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBtnContract.Properties.DisplayFormat.FormatString = "f0";
            this.txtBtnContract.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnContract.Properties.EditFormat.FormatString = "f0";
            this.txtBtnContract.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtBtnContract.Size = new System.Drawing.Size(274, 17);
            this.txtBtnContract.TabIndex = 15;
            // 
            // spliContainer4
            // 
            this.spliContainer4.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer4.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainer4.Horizontal = false;
            this.spliContainer4.Location = new System.Drawing.Point(0, 0);
            this.spliContainer4.Name = "spliContainer4";
            this.spliContainer4.Panel1.Controls.Add(this.spliContainer5);
            this.spliContainer4.Panel1.Text = "Panel1";
            this.spliContainer4.Panel2.Controls.Add(this.cmdOk);
            this.spliContainer4.Panel2.Text = "Panel2";
            this.spliContainer4.Size = new System.Drawing.Size(1004, 432);
            this.spliContainer4.SplitterPosition = 40;
            this.spliContainer4.TabIndex = 22;
            this.spliContainer4.Text = "spliContainer4";
            // 
            // spliContainer5
            // 
            this.spliContainer5.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer5.Location = new System.Drawing.Point(0, 0);
            this.spliContainer5.Name = "spliContainer5";
            this.spliContainer5.Panel1.Controls.Add(this.navBarControlEvent);
            this.spliContainer5.Panel1.Text = "Panel1";
            this.spliContainer5.Panel2.Controls.Add(this.tabControlEvent);
            this.spliContainer5.Panel2.Text = "Panel2";
            this.spliContainer5.Size = new System.Drawing.Size(1004, 386);
            this.spliContainer5.SplitterPosition = 148;
            this.spliContainer5.TabIndex = 22;
            this.spliContainer5.Text = "spliContainer5";
            // 
            // navBarControlEvent
            // 
            this.navBarControlEvent.ActiveGroup = this.navBarGroupProcess;
            this.navBarControlEvent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.navBarControlEvent.ContentButtonHint = null;
            this.navBarControlEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControlEvent.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroupManut,
            this.navBarGroupProcess});
            this.navBarControlEvent.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItemManutSearch,
            this.navBarItemManutFilter,
            this.navBarItemManutCleanFilter,
            this.navBarItemManutNew,
            this.navBarItemManutCancel,
            this.navBarItemManutRemove,
            this.navBarSeparatorItem1,
            this.navBarItemManutOpened,
            this.navBarItemProcessRelease,
            this.navBarSeparatorItem2,
            this.navBarItemProcessSearch,
            this.navBarItemProcessCleanFilter,
            this.navBarItemProcessFilter,
            this.navBarItemProcessOpened,
            this.navBarItemProcessReleased,
            this.navBarItemDistProcessAccurate,
            this.navBarItemProcessInCalculation});
            this.navBarControlEvent.Location = new System.Drawing.Point(0, 0);
            this.navBarControlEvent.Name = "navBarControlEvent";
            this.navBarControlEvent.OptionsNavPane.ExpandedWidth = 148;
            this.navBarControlEvent.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarControlEvent.Size = new System.Drawing.Size(148, 386);
            this.navBarControlEvent.StoreDefaultPaintStyleName = true;
            this.navBarControlEvent.TabIndex = 2;
            this.navBarControlEvent.Text = "Contrato";
            // 
            // navBarGroupProcess
            // 
            this.navBarGroupProcess.Caption = "Processamento";
            this.navBarGroupProcess.Expanded = true;
            this.navBarGroupProcess.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemProcessSearch),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemProcessCleanFilter),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemProcessFilter),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemProcessOpened),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemProcessReleased),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemProcessInCalculation),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemDistProcessAccurate),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem2),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemProcessRelease)});
            this.navBarGroupProcess.Name = "navBarGroupProcess";
            // 
            // navBarItemProcessSearch
            // 
            this.navBarItemProcessSearch.Caption = "Pesquisar";
            this.navBarItemProcessSearch.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemProcessSearch.ImageOptions.LargeImage")));
            this.navBarItemProcessSearch.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemProcessSearch.ImageOptions.SmallImage")));
            this.navBarItemProcessSearch.Name = "navBarItemProcessSearch";
            // 
            // navBarItemProcessCleanFilter
            // 
            this.navBarItemProcessCleanFilter.Caption = "Limpar Filtros";
            this.navBarItemProcessCleanFilter.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemProcessCleanFilter.ImageOptions.LargeImage")));
            this.navBarItemProcessCleanFilter.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemProcessCleanFilter.ImageOptions.SmallImage")));
            this.navBarItemProcessCleanFilter.Name = "navBarItemProcessCleanFilter";
            // 
            // navBarItemProcessFilter
            // 
            this.navBarItemProcessFilter.Caption = "Filtros";
            this.navBarItemProcessFilter.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemProcessFilter.ImageOptions.LargeImage")));
            this.navBarItemProcessFilter.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemProcessFilter.ImageOptions.SmallImage")));
            this.navBarItemProcessFilter.Name = "navBarItemProcessFilter";
            // 
            // navBarItemProcessOpened
            // 
            this.navBarItemProcessOpened.Caption = "Em Aberto";
            this.navBarItemProcessOpened.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemProcessOpened.ImageOptions.LargeImage")));
            this.navBarItemProcessOpened.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemProcessOpened.ImageOptions.SmallImage")));
            this.navBarItemProcessOpened.Name = "navBarItemProcessOpened";
            // 
            // navBarItemProcessReleased
            // 
            this.navBarItemProcessReleased.Caption = "Liberado";
            this.navBarItemProcessReleased.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemProcessReleased.ImageOptions.LargeImage")));
            this.navBarItemProcessReleased.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemProcessReleased.ImageOptions.SmallImage")));
            this.navBarItemProcessReleased.Name = "navBarItemProcessReleased";
            // 
            // navBarItemProcessInCalculation
            // 
            this.navBarItemProcessInCalculation.Caption = "Em Apuração";
            this.navBarItemProcessInCalculation.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemProcessInCalculation.ImageOptions.LargeImage")));
            this.navBarItemProcessInCalculation.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemProcessInCalculation.ImageOptions.SmallImage")));
            this.navBarItemProcessInCalculation.Name = "navBarItemProcessInCalculation";
            // 
            // navBarItemDistProcessAccurate
            // 
            this.navBarItemDistProcessAccurate.Caption = "Apurado";
            this.navBarItemDistProcessAccurate.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistProcessAccurate.ImageOptions.LargeImage")));
            this.navBarItemDistProcessAccurate.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemDistProcessAccurate.ImageOptions.SmallImage")));
            this.navBarItemDistProcessAccurate.Name = "navBarItemDistProcessAccurate";
            // 
            // navBarSeparatorItem2
            // 
            this.navBarSeparatorItem2.CanDrag = false;
            this.navBarSeparatorItem2.Enabled = false;
            this.navBarSeparatorItem2.Hint = null;
            this.navBarSeparatorItem2.Name = "navBarSeparatorItem2";
            // 
            // navBarItemProcessRelease
            // 
            this.navBarItemProcessRelease.Caption = "Liberar";
            this.navBarItemProcessRelease.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemProcessRelease.ImageOptions.LargeImage")));
            this.navBarItemProcessRelease.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemProcessRelease.ImageOptions.SmallImage")));
            this.navBarItemProcessRelease.Name = "navBarItemProcessRelease";
            // 
            // navBarGroupManut
            // 
            this.navBarGroupManut.Caption = "Manutenção";
            this.navBarGroupManut.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemManutSearch),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemManutCleanFilter),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemManutFilter),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemManutOpened),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemManutNew),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemManutCancel),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemManutRemove)});
            this.navBarGroupManut.Name = "navBarGroupManut";
            // 
            // navBarItemManutSearch
            // 
            this.navBarItemManutSearch.Caption = "Pesquisar";
            this.navBarItemManutSearch.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemManutSearch.ImageOptions.LargeImage")));
            this.navBarItemManutSearch.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemManutSearch.ImageOptions.SmallImage")));
            this.navBarItemManutSearch.Name = "navBarItemManutSearch";
            // 
            // navBarItemManutCleanFilter
            // 
            this.navBarItemManutCleanFilter.Caption = "Limpar Filtros";
            this.navBarItemManutCleanFilter.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemManutCleanFilter.ImageOptions.LargeImage")));
            this.navBarItemManutCleanFilter.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemManutCleanFilter.ImageOptions.SmallImage")));
            this.navBarItemManutCleanFilter.Name = "navBarItemManutCleanFilter";
            // 
            // navBarItemManutFilter
            // 
            this.navBarItemManutFilter.Caption = "Filtros";
            this.navBarItemManutFilter.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemManutFilter.ImageOptions.LargeImage")));
            this.navBarItemManutFilter.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemManutFilter.ImageOptions.SmallImage")));
            this.navBarItemManutFilter.Name = "navBarItemManutFilter";
            // 
            // navBarItemManutOpened
            // 
            this.navBarItemManutOpened.Caption = "Em Aberto";
            this.navBarItemManutOpened.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemManutOpened.ImageOptions.LargeImage")));
            this.navBarItemManutOpened.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemManutOpened.ImageOptions.SmallImage")));
            this.navBarItemManutOpened.Name = "navBarItemManutOpened";
            // 
            // navBarSeparatorItem1
            // 
            this.navBarSeparatorItem1.CanDrag = false;
            this.navBarSeparatorItem1.Enabled = false;
            this.navBarSeparatorItem1.Hint = null;
            this.navBarSeparatorItem1.Name = "navBarSeparatorItem1";
            // 
            // navBarItemManutNew
            // 
            this.navBarItemManutNew.Caption = "Novo";
            this.navBarItemManutNew.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemManutNew.ImageOptions.LargeImage")));
            this.navBarItemManutNew.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemManutNew.ImageOptions.SmallImage")));
            this.navBarItemManutNew.Name = "navBarItemManutNew";
            // 
            // navBarItemManutCancel
            // 
            this.navBarItemManutCancel.Caption = "Cancelar";
            this.navBarItemManutCancel.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemManutCancel.ImageOptions.LargeImage")));
            this.navBarItemManutCancel.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemManutCancel.ImageOptions.SmallImage")));
            this.navBarItemManutCancel.Name = "navBarItemManutCancel";
            // 
            // navBarItemManutRemove
            // 
            this.navBarItemManutRemove.Caption = "Remover";
            this.navBarItemManutRemove.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItemManutRemove.ImageOptions.LargeImage")));
            this.navBarItemManutRemove.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemManutRemove.ImageOptions.SmallImage")));
            this.navBarItemManutRemove.Name = "navBarItemManutRemove";
            // 
            // tabControlEvent
            // 
            this.tabControlEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlEvent.Location = new System.Drawing.Point(0, 0);
            this.tabControlEvent.Name = "tabControlEvent";
            this.tabControlEvent.SelectedTabPage = this.tabPageEvent;
            this.tabControlEvent.Size = new System.Drawing.Size(850, 386);
            this.tabControlEvent.TabIndex = 21;
            this.tabControlEvent.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageEvent});
            // 
            // tabPageEvent
            // 
            this.tabPageEvent.Controls.Add(this.spliContainer1);
            this.tabPageEvent.Name = "tabPageEvent";
            this.tabPageEvent.Size = new System.Drawing.Size(843, 359);
            this.tabPageEvent.Text = "Eventos";
            // 
            // spliContainer1
            // 
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.spliContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spliContainer1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spliContainer1.Horizontal = false;
            this.spliContainer1.Location = new System.Drawing.Point(0, 0);
            this.spliContainer1.Name = "spliContainer1";
            this.spliContainer1.Panel1.Controls.Add(this.grdDistribEvent);
            this.spliContainer1.Panel1.Text = "Panel1";
            this.spliContainer1.Panel2.Controls.Add(this.grdDistEventLine);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new System.Drawing.Size(843, 359);
            this.spliContainer1.SplitterPosition = 178;
            this.spliContainer1.TabIndex = 0;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // grdDistribEvent
            // 
            this.grdDistribEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDistribEvent.DontSavePosition = false;
            this.grdDistribEvent.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdDistribEvent.Location = new System.Drawing.Point(0, 0);
            this.grdDistribEvent.MainView = this.viewDistribEvent;
            this.grdDistribEvent.Name = "grdDistribEvent";
            this.grdDistribEvent.Size = new System.Drawing.Size(843, 175);
            this.grdDistribEvent.TabIndex = 1;
            this.grdDistribEvent.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDistribEvent});
            // 
            // viewDistribEvent
            // 
            this.viewDistribEvent.GridControl = this.grdDistribEvent;
            this.viewDistribEvent.Name = "viewDistribEvent";
            this.viewDistribEvent.OptionsSelection.MultiSelect = true;
            this.viewDistribEvent.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.viewDistribEvent.OptionsView.ColumnAutoWidth = false;
            this.viewDistribEvent.OptionsView.ShowDetailButtons = false;
            this.viewDistribEvent.OptionsView.ShowGroupPanel = false;
            // 
            // grdDistEventLine
            // 
            this.grdDistEventLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDistEventLine.DontSavePosition = false;
            this.grdDistEventLine.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdDistEventLine.Location = new System.Drawing.Point(0, 0);
            this.grdDistEventLine.MainView = this.viewDistEventLine;
            this.grdDistEventLine.Name = "grdDistEventLine";
            this.grdDistEventLine.Size = new System.Drawing.Size(843, 178);
            this.grdDistEventLine.TabIndex = 1;
            this.grdDistEventLine.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDistEventLine});
            // 
            // viewDistEventLine
            // 
            this.viewDistEventLine.GridControl = this.grdDistEventLine;
            this.viewDistEventLine.Name = "viewDistEventLine";
            this.viewDistEventLine.OptionsView.ColumnAutoWidth = false;
            this.viewDistEventLine.OptionsView.ShowDetailButtons = false;
            this.viewDistEventLine.OptionsView.ShowFooter = true;
            this.viewDistEventLine.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(0, 6);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 18;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // navBarGroupMsrApp
            // 
            this.navBarGroupMsrApp.Caption = "Provisionar";
            this.navBarGroupMsrApp.Expanded = true;
            this.navBarGroupMsrApp.Name = "navBarGroupMsrApp";
            // 
            // barManagerBillOpt
            // 
            this.barManagerBillOpt.DockControls.Add(this.barDockControlTop);
            this.barManagerBillOpt.DockControls.Add(this.barDockControlBottom);
            this.barManagerBillOpt.DockControls.Add(this.barDockControlLeft);
            this.barManagerBillOpt.DockControls.Add(this.barDockControl1);
            this.barManagerBillOpt.Form = this;
            this.barManagerBillOpt.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemAllowBill,
            this.barButtonItemAllowBillGroup,
            this.barButtonItemBill,
            this.barButtonItemCancelMsrApp,
            this.barButtonItemCancelBill,
            this.barButtonItemAllowPartial});
            this.barManagerBillOpt.MaxItemId = 6;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManagerBillOpt;
            this.barDockControlTop.Size = new System.Drawing.Size(1014, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 572);
            this.barDockControlBottom.Manager = this.barManagerBillOpt;
            this.barDockControlBottom.Size = new System.Drawing.Size(1014, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManagerBillOpt;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 572);
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl1.Location = new System.Drawing.Point(1014, 0);
            this.barDockControl1.Manager = this.barManagerBillOpt;
            this.barDockControl1.Size = new System.Drawing.Size(0, 572);
            // 
            // barButtonItemAllowBill
            // 
            this.barButtonItemAllowBill.Caption = " Liberar";
            this.barButtonItemAllowBill.Id = 0;
            this.barButtonItemAllowBill.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemAllowBill.ImageOptions.Image")));
            this.barButtonItemAllowBill.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemAllowBill.ImageOptions.LargeImage")));
            this.barButtonItemAllowBill.Name = "barButtonItemAllowBill";
            // 
            // barButtonItemAllowBillGroup
            // 
            this.barButtonItemAllowBillGroup.Caption = " Liberar Agrupado";
            this.barButtonItemAllowBillGroup.Id = 1;
            this.barButtonItemAllowBillGroup.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemAllowBillGroup.ImageOptions.Image")));
            this.barButtonItemAllowBillGroup.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemAllowBillGroup.ImageOptions.LargeImage")));
            this.barButtonItemAllowBillGroup.Name = "barButtonItemAllowBillGroup";
            // 
            // barButtonItemBill
            // 
            this.barButtonItemBill.Caption = " Faturar";
            this.barButtonItemBill.Id = 2;
            this.barButtonItemBill.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemBill.ImageOptions.Image")));
            this.barButtonItemBill.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemBill.ImageOptions.LargeImage")));
            this.barButtonItemBill.Name = "barButtonItemBill";
            // 
            // barButtonItemCancelMsrApp
            // 
            this.barButtonItemCancelMsrApp.Caption = " Cancelar";
            this.barButtonItemCancelMsrApp.Id = 3;
            this.barButtonItemCancelMsrApp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemCancelMsrApp.ImageOptions.Image")));
            this.barButtonItemCancelMsrApp.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemCancelMsrApp.ImageOptions.LargeImage")));
            this.barButtonItemCancelMsrApp.Name = "barButtonItemCancelMsrApp";
            // 
            // barButtonItemCancelBill
            // 
            this.barButtonItemCancelBill.Caption = " Cancelar";
            this.barButtonItemCancelBill.Id = 4;
            this.barButtonItemCancelBill.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemCancelBill.ImageOptions.Image")));
            this.barButtonItemCancelBill.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemCancelBill.ImageOptions.LargeImage")));
            this.barButtonItemCancelBill.Name = "barButtonItemCancelBill";
            // 
            // barButtonItemAllowPartial
            // 
            this.barButtonItemAllowPartial.Caption = " Liberar";
            this.barButtonItemAllowPartial.Id = 5;
            this.barButtonItemAllowPartial.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItemAllowPartial.ImageOptions.Image")));
            this.barButtonItemAllowPartial.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItemAllowPartial.ImageOptions.LargeImage")));
            this.barButtonItemAllowPartial.Name = "barButtonItemAllowPartial";
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1014, 0);
            this.barDockControlRight.Manager = null;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 572);
            // 
            // popupMenuBillOpt
            // 
            this.popupMenuBillOpt.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItemAllowBill, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItemAllowBillGroup, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAllowPartial),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemBill),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCancelMsrApp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCancelBill)});
            this.popupMenuBillOpt.Manager = this.barManagerBillOpt;
            this.popupMenuBillOpt.Name = "popupMenuBillOpt";
            // 
            // gridView6
            // 
            this.gridView6.Name = "gridView6";
            // 
            // gridView7
            // 
            this.gridView7.Name = "gridView7";
            // 
            // gridView8
            // 
            this.gridView8.Name = "gridView8";
            // 
            // gridView9
            // 
            this.gridView9.Name = "gridView9";
            // 
            // gridView10
            // 
            this.gridView10.Name = "gridView10";
            // 
            // gridView11
            // 
            this.gridView11.Name = "gridView11";
            // 
            // gridView12
            // 
            this.gridView12.Name = "gridView12";
            // 
            // gridView13
            // 
            this.gridView13.Name = "gridView13";
            // 
            // gridView14
            // 
            this.gridView14.Name = "gridView14";
            // 
            // gridView15
            // 
            this.gridView15.Name = "gridView15";
            // 
            // gridView16
            // 
            this.gridView16.Name = "gridView16";
            // 
            // gridView17
            // 
            this.gridView17.Name = "gridView17";
            // 
            // gridView18
            // 
            this.gridView18.Name = "gridView18";
            // 
            // gridView19
            // 
            this.gridView19.Name = "gridView19";
            // 
            // navBarGroupBilling
            // 
            this.navBarGroupBilling.Caption = "Provisionado";
            this.navBarGroupBilling.Expanded = true;
            this.navBarGroupBilling.Name = "navBarGroupBilling";
            // 
            // DistributionEventFormList
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 572);
            this.Controls.Add(this.spliContainerFilterAllow);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControl1);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.ShowIcon = false;
            this.Name = "DistributionEventFormList";
            this.Text = "Eventos para Distribuição";
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerFilterAllow.Panel1)).EndInit();
            this.spliContainerFilterAllow.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerFilterAllow.Panel2)).EndInit();
            this.spliContainerFilterAllow.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainerFilterAllow)).EndInit();
            this.spliContainerFilterAllow.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbEventOrigin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEventStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartReferenceDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartReferenceDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndReferenceDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndReferenceDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReleasedType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReleasedTypeName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContractId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBtnContract.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4.Panel1)).EndInit();
            this.spliContainer4.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4.Panel2)).EndInit();
            this.spliContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer4)).EndInit();
            this.spliContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer5.Panel1)).EndInit();
            this.spliContainer5.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer5.Panel2)).EndInit();
            this.spliContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer5)).EndInit();
            this.spliContainer5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControlEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlEvent)).EndInit();
            this.tabControlEvent.ResumeLayout(false);
            this.tabPageEvent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDistribEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDistribEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDistEventLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDistEventLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerBillOpt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuBillOpt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView19)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Split container whose top panel holds the filter group box and whose bottom panel holds
        /// everything else; its Collapsed flag is toggled by the filter items.
        /// </summary>
        private Obberel.UI.SpliContainer spliContainerFilterAllow;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.EditDateTime txtEndReferenceDate;
        private Obberel.UI.StaticText lblEndDate;
        private Obberel.UI.EditDateTime txtStartReferenceDate;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.LinkedButton lnkContract;
        private Obberel.UI.StaticText staticText15;
        private Obberel.UI.SpliContainer spliContainer4;
        private Obberel.UI.SpliContainer spliContainer5;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupMsrApp;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupBilling;
        private Obberel.UI.Button cmdOk;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarManager barManagerBillOpt;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAllowBill;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAllowBillGroup;
        private DevExpress.XtraBars.BarButtonItem barButtonItemBill;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCancelMsrApp;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCancelBill;
        private DevExpress.XtraBars.PopupMenu popupMenuBillOpt;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAllowPartial;
        private Obberel.UI.StaticText staticText3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView8;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView9;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView10;
        private Obberel.UI.EditTextButton txtBtnContract;
        private Obberel.UI.EditText txtContractId;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView19;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView18;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView17;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView16;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView15;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView14;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView13;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView12;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView11;
        private Obberel.UI.SpliContainer spliContainer1;
        private DevExpress.XtraTab.XtraTabPage tabPageEvent;
        private Obberel.UI.TabControl tabControlEvent;
        private Obberel.UI.StaticText staticText4;
        /// <summary>
        /// Master grid of distribution events; FillGrid rebinds it and its view drives the line
        /// grid through focus changes.
        /// </summary>
        private Obberel.UI.DataGrid grdDistribEvent;
        private DevExpress.XtraGrid.Views.Grid.GridView viewDistribEvent;
        private DevExpress.XtraNavBar.NavBarControl navBarControlEvent;
        private DevExpress.XtraNavBar.NavBarItem navBarItemManutFilter;
        private DevExpress.XtraNavBar.NavBarItem navBarItemManutSearch;
        private DevExpress.XtraNavBar.NavBarItem navBarItemManutNew;
        private DevExpress.XtraNavBar.NavBarItem navBarItemManutCancel;
        private DevExpress.XtraNavBar.NavBarItem navBarItemManutRemove;
        private DevExpress.XtraNavBar.NavBarItem navBarItemManutCleanFilter;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem1;
        private DevExpress.XtraNavBar.NavBarItem navBarItemManutOpened;
        private DevExpress.XtraNavBar.NavBarSeparatorItem navBarSeparatorItem2;
        private DevExpress.XtraNavBar.NavBarItem navBarItemProcessRelease;
        private DevExpress.XtraNavBar.NavBarItem navBarItemProcessSearch;
        private DevExpress.XtraNavBar.NavBarItem navBarItemProcessCleanFilter;
        private DevExpress.XtraNavBar.NavBarItem navBarItemProcessFilter;
        private DevExpress.XtraNavBar.NavBarItem navBarItemProcessOpened;
        private DevExpress.XtraNavBar.NavBarItem navBarItemProcessReleased;
        private DevExpress.XtraNavBar.NavBarItem navBarItemProcessInCalculation;
        private DevExpress.XtraNavBar.NavBarItem navBarItemDistProcessAccurate;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupManut;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupProcess;
        private Obberel.UI.DataGrid grdDistEventLine;
        /// <summary>
        /// Detail view of the focused event's lines; FillGridDistRelease rebinds it, and its
        /// checked rows are what the cancel action sends to the service.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView viewDistEventLine;
        private Obberel.UI.StaticText staticText2;
        /// <summary>
        /// Numeric release type id filled by the picker; GetFilters reads its EditValue as
        /// ReleaseTypeId, and the link button opens the type named by its Text.
        /// </summary>
        private Obberel.UI.EditText txtReleasedType;
        /// <summary>
        /// Origin filter combo, filled by FormatEventOrigin and reset to None by CleanFilters.
        /// </summary>
        private Obberel.UI.ComboBox cbEventOrigin;
        /// <summary>
        /// Status filter combo, filled by FormatEventStatus and reset to None by CleanFilters.
        /// </summary>
        private Obberel.UI.ComboBox cbEventStatus;
        private Obberel.UI.EditTextButton txtReleasedTypeName;
        private Obberel.UI.LinkedButton lnkReleasedType;
    }
}
