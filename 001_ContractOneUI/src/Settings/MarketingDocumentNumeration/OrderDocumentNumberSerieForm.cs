/*
 * Shows order document number series for one chosen company in an editable grid and saves edits
 * through an injected service. The constructor loads every series row into _docNumberSeries, and
 * FillGrid puts that company's rows into the grid wrapper _gridEdit. Company, usage and series
 * lookups write their picks into the selected row. Any edit moves the form to Update mode, where
 * the button reads "Atualizar". Clicking it in Update mode saves the whole list and returns to
 * Add_edit mode. Clicking it in Add_edit mode closes the form with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.UI.ExtentionsUI;
using Obberel.UI;
using Obberel.UI.Helpers;
using ContractOne.DI.Factory;
using Obberel.DI.B1.Documents;
using Obberel.DI.B1.Usages;
using DevExpress.XtraEditors.Repository;
using Obberel.UI.Helpers.Extentions;
using Obberel.DI;
using Obberel.Framework;
using DevExpress.XtraGrid.Columns;
using ContractOne.DI.Settings;
using ContractOne.Common;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ContractOne.DI.Settings.TaxModelUsers;
using ContractOne.DI.Settings.DocumentNumberSeries;
using ContractOne.UI.Extensions;
using ContractOne.Common.Localizations;
using ContractOne.DependencyInjection;
using ContractOne.Common.Verifications;

namespace ContractOne.UI.Settings.MarketingDocumentNumeration
{
    public partial class OrderDocumentNumberSerieForm : Obberel.UI.Form
    {
        private readonly IOrderDocumentNumberSerieService _orderDocumentNumberSerieService;
        private GridViewEditable<OrderDocumentNumberSerie> _gridEdit;
        /// <summary>
        /// Holds the rows for every company, including rows marked for removal. The grid shows a
        /// filtered list built from it, so both lists share the same row objects.
        /// </summary>
        private List<OrderDocumentNumberSerie> _docNumberSeries;
        private Panel panel3;
        private EditTextButton txtCompanyName;
        private EditText txtCompanyId;
        private StaticText lblCompanySource;
        private Panel panel2;
        private Obberel.UI.DataGrid grdDocNumberSerie;
        private GridView viewDocNumberSerie;
        private Panel panel1;
        private Obberel.UI.Button cmdOk;

        public OrderDocumentNumberSerieForm()
        {
            InitializeComponent();
            _orderDocumentNumberSerieService = AppContractOneKernel.Resolve<IOrderDocumentNumberSerieService>(this);

            var db = new DBContractOne();
            var companyDb = Program.GetCompanyDb();
            // Loaded before InitializeForm because the FillGrid call inside it filters this list.
            _docNumberSeries = DBContractOne.GetAll<OrderDocumentNumberSerie>();
            InitializeForm(db, companyDb);
        }

        /// <summary>
        /// The order matters: FormatGrid creates _gridEdit, which SetEvents and FillGrid both use.
        /// The form then starts in Add_edit mode, so the button closes the dialog until something
        /// changes.
        /// </summary>
        private void InitializeForm(DBContractOne db, string companyDb)
        {
            FormatGrid(db);
            FormatControls(companyDb);
            FillGrid();
            SetEvents();
            SetAllText();
            base.UpdateFormMode(cmdOk, BoFormMode.Add_edit);
            SetTextButtonTranslation(cmdOk, BoFormMode.Add_edit);
        }

        #region Events
        private void SetEvents()
        {
            viewDocNumberSerie.CellValueChanged += ViewModelInvoice_CellValueChanged;
            // Any list change from the grid wrapper moves the form to Update mode, so the next
            // click saves instead of closing.
            _gridEdit.OnChangeList += new EventHandler((s, e) =>
            {
                base.UpdateFormMode(cmdOk, BoFormMode.Update);
                SetTextButtonTranslation(cmdOk, BoFormMode.Update);
            });

            _gridEdit.OnAddList += new EventHandler<GridViewEditableEventArgs>(_gridEdit_OnAddList);
            _gridEdit.OnRemoveList += new EventHandler<GridViewEditableEventArgs>(_gridEdit_OnRemoveList);
        }

        private void ViewModelInvoice_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                // The row is read as PurchaseTaxModelUser; if GetSelected yields null the method
                // returns, leaving the mode unchanged.
                var selected = viewDocNumberSerie.GetSelected<PurchaseTaxModelUser>();
                if (selected == null) return;

                selected.SetModifyState();
                base.UpdateFormMode(cmdOk, BoFormMode.Update);
                SetTextButtonTranslation(cmdOk, BoFormMode.Update);
            }
            catch (Exception exception)
            {
                base.ShowMessageError(exception);
            }
        }

        /// <summary>
        /// Stamps a row the grid wrapper adds with the current company and records it in the master
        /// list. GetSelectedCompanyID throws when no company is chosen, and the catch then cancels
        /// the add and shows the message.
        /// </summary>
        private void _gridEdit_OnAddList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                int selected = GetSelectedCompanyID();
                OrderDocumentNumberSerie item = e.item as OrderDocumentNumberSerie;
                if (item == null)
                    e.Cancel = true;
                item.CompanyId = selected;

                // The Contains check keeps a row from being added twice to the master list.
                if (!_docNumberSeries.Contains(item))
                    _docNumberSeries.Add(item);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                base.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// A row still in Add state has never been saved, so it is simply dropped from the master
        /// list. Any other row is flagged Remove so Save can process it, and FillGrid then leaves
        /// it out of the grid.
        /// </summary>
        private void _gridEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var item = e.item as OrderDocumentNumberSerie;
                if (item == null)
                    e.Cancel = true;

                if (Verify.IsEqualStateRecord(item, eState.Add))
                    _docNumberSeries.Remove(item);
                else
                    item.StateRecord = eState.Remove;
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                base.ShowMessageError(ex);
            }
        }

        private void CboCompanySource_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                FillGrid();
            }
            catch (Exception ex)
            {
                base.ShowMessageError(ex);
            }
        }
        #endregion Events

        #region Format and Fill Controls
        private void FormatGrid(DBContractOne db)
        {
            _gridEdit = new GridViewEditable<OrderDocumentNumberSerie>(viewDocNumberSerie, new List<OrderDocumentNumberSerie>());
            SetFieldsEditableAndVisible(db);
        }

        private void SetFieldsEditableAndVisible(DBContractOne db)
        {

            var fieldsVisble = new List<string>
                {
                    OrderDocumentNumberSerie.FieldsName.UsageId,
                    OrderDocumentNumberSerie.FieldsName.UsageName,
                    OrderDocumentNumberSerie.FieldsName.Series,
                    OrderDocumentNumberSerie.FieldsName.SeriesName,
                };

            viewDocNumberSerie.SetVisbleOnly(fieldsVisble);
            viewDocNumberSerie.SetEditableOnly(fieldsVisble);
        }

        private void FormatControls(string companyDb)
        {
            FormatCompany();
            FormatUsage(companyDb);
            FormatDocumentNumberSerie(companyDb);
        }

        /// <summary>
        /// Binds the company id and name boxes to a lookup on CompanySource. Picking a company
        /// reloads the grid with that company's rows.
        /// </summary>
        private void FormatCompany()
        {
            var company = DBContractOne.CreateObject<CompanySource>();
            var query = new TableQuery(company, false);

            var choose = new ChooseFromListHelper(txtCompanyId, txtCompanyName, query,
                CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName, "Empresas".i18n());
            choose.VisbleColumns.Add(CompanySource.FieldsName.Id);
            choose.VisbleColumns.Add(CompanySource.FieldsName.CompanyName);
            choose.AfterTryGetRecord += Choose_AfterTryGetRecord;
        }

        private void Choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                // If the record's id cannot be converted, the exception cancels the pick and the
                // grid keeps its current rows.
                var _id = e.Record[CompanySource.FieldsName.Id].To<int>();
                FillGrid(_id);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                base.ShowMessageError(ex);
            }
        }

        private void FormatUsage(string companyDb)
        {
            var usage = new Usage(companyDb);
            var query = new TableQuery(new Usage(companyDb), false);

            var choose = new ChooseFromListHelper(viewDocNumberSerie.Columns[OrderDocumentNumberSerie.FieldsName.UsageId],
                viewDocNumberSerie.Columns[OrderDocumentNumberSerie.FieldsName.UsageName],
                query, Usage.FieldsName.ID, Usage.FieldsName.Usage, "Utilizações".i18n());

            choose.VisbleColumns.Add(Usage.FieldsName.ID);
            choose.VisbleColumns.Add(Usage.FieldsName.Usage);

            choose.BeforeTryGetRecord += ChooseUsage_BeforeTryGetRecord;
            choose.AfterTryGetRecord += ChooseUsage_AfterTryGetRecord;
        }
        /// <summary>
        /// Neither value is used afterwards. The only effect is that GetSelectedCompanyID throws
        /// when no company is chosen, which cancels the usage lookup.
        /// </summary>
        private void ChooseUsage_BeforeTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var selected = viewDocNumberSerie.GetSelected<OrderDocumentNumberSerie>();
                var companyId = GetSelectedCompanyID();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                base.ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Copies the picked usage id and name into the focused row and tags the row with the
        /// current company. It marks the row modified and adds it to both lists if it is missing. A
        /// missing company throws before anything is written.
        /// </summary>
        private void ChooseUsage_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var selected = viewDocNumberSerie.GetSelected<OrderDocumentNumberSerie>();
                var companyId = GetSelectedCompanyID();
                if (selected == null) return;

                selected.UsageId = e.Record[Usage.FieldsName.ID].To<int>();
                selected.UsageName = e.Record[Usage.FieldsName.Usage].To<string>();
                selected.CompanyId = companyId;
                selected.SetModifyState();
                if (!_docNumberSeries.Contains(selected))
                    _docNumberSeries.Add(selected);

                if (!_gridEdit.Lines.Contains(selected))
                    _gridEdit.Lines.Add(selected);

                base.UpdateFormMode(cmdOk, BoFormMode.Update);
                SetTextButtonTranslation(cmdOk, BoFormMode.Update);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                base.ShowMessageError(ex);
            }
        }

        private void FormatDocumentNumberSerie(string companyDb)
        {
            var notaFiscalSeq = new DocumentNumberSerie(companyDb);

            var choose = new ChooseFromListHelper(viewDocNumberSerie.Columns[OrderDocumentNumberSerie.FieldsName.Series],
                viewDocNumberSerie.Columns[OrderDocumentNumberSerie.FieldsName.SeriesName],
                new TableQuery(notaFiscalSeq, false),
                DocumentNumberSerie.FieldsName.Series, DocumentNumberSerie.FieldsName.SeriesName, "Sequências".i18n());

            choose.VisbleColumns.Add(DocumentNumberSerie.FieldsName.Series);
            choose.VisbleColumns.Add(DocumentNumberSerie.FieldsName.SeriesName);

            // Rebuilds the series query each time the lookup opens, so it follows the company
            // chosen at that moment. Any exception cancels the lookup and is shown, including one
            // from getting the company or from ValidMultiBranch.
            choose.BeforeTryGetRecord += new ChooseFromListHandler((sender, e) =>
            {
                try
                {
                    var cmpId = GetSelectedCompanyID();
                    var cmp = DBContractOne.GetByKey<CompanySource>(cmpId, "Empresa".i18n());
                    Setting.ValidMultiBranch(cmp);
                    var _query = new TableQuery(notaFiscalSeq, false);
                    var field = new TableAdapterField("BPLId", (string)null, System.Data.DbType.Int32);
                    // The first condition matches series whose BPLId equals the company's
                    // BusinessPlaceId. The two conditions after it are joined with Or and add
                    // series whose BPLId is null.
                    _query.Where.Add(new QueryParam(field, cmp.BusinessPlaceId));
                    _query.Where.Add(new QueryParam(field, eCondition.IsNull, 0) { Relationship = eRelationship.Or });
                    _query.Where.Add(new QueryParam(field, eCondition.Null) { Relationship = eRelationship.Or });
                    (sender as ChooseFromListHelper).Query = _query;
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    base.ShowMessageError(ex);
                }
            });

            choose.AfterTryGetRecord += ChooseSeq_AfterTryGetRecord;
        }

        /// <summary>
        /// Same flow as the usage pick, but it fills Series (converted to short) and SeriesName.
        /// </summary>
        private void ChooseSeq_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var selected = viewDocNumberSerie.GetSelected<OrderDocumentNumberSerie>();
                var companyId = GetSelectedCompanyID();
                if (selected == null) return;

                selected.Series = e.Record[DocumentNumberSerie.FieldsName.Series].To<short>();
                selected.SeriesName = e.Record[DocumentNumberSerie.FieldsName.SeriesName].To<string>();
                selected.CompanyId = companyId;

                selected.SetModifyState();
                if (!_docNumberSeries.Contains(selected))
                    _docNumberSeries.Add(selected);

                if (!_gridEdit.Lines.Contains(selected))
                    _gridEdit.Lines.Add(selected);

                base.UpdateFormMode(cmdOk, BoFormMode.Update);
                SetTextButtonTranslation(cmdOk, BoFormMode.Update);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                base.ShowMessageError(ex);
            }
        }
        #endregion Format and Fill Controls

        #region Others
        /// <summary>
        /// Passes false so that no exception is raised when no company is chosen, as happens when
        /// the form first opens. Company id 0 is then used as the filter.
        /// </summary>
        private void FillGrid()
        {
            FillGrid(GetSelectedCompanyID(false));
        }

        /// <summary>
        /// Builds a fresh list of the master list's rows for one company, skipping rows flagged
        /// Remove. For example, with id 3 only rows whose CompanyId is 3 and whose state is not
        /// Remove are shown. Because ToList makes a new list, adding to or removing from the grid
        /// lines does not change _docNumberSeries; the event handlers keep both lists in step by
        /// hand.
        /// </summary>
        private void FillGrid(int cmpSourceId)
        {
            _gridEdit.Lines.Clear();
            _gridEdit.Lines = _docNumberSeries
                .Where(c => c.CompanyId == cmpSourceId && !c.StateRecord.Equals(eState.Remove))
                .ToList();
            _gridEdit.FillAll();
            viewDocNumberSerie.BestFitColumns();
        }

        /// <summary>
        /// With valid set to true, it throws when the id box is empty or its value converts to 0.
        /// Otherwise it returns the converted value, or 0 when EditValue is null.
        /// </summary>
        private int GetSelectedCompanyID(bool valid = true)
        {
            if ((valid && (string.IsNullOrEmpty(txtCompanyId.Text) ||
                (txtCompanyId.EditValue != null &&
                txtCompanyId.EditValue.To<int>() == 0))))
                throw new Exception("Nenhuma empresa selecionada".i18n());

            return txtCompanyId.EditValue == null ? 0 : txtCompanyId.EditValue.To<int>();
        }

        /// <summary>
        /// In Add_edit mode nothing is pending, so the button acts as OK and closes the dialog. In
        /// Update mode the whole master list goes to the service, covering all companies and
        /// Remove-flagged rows, and the form then returns to Add_edit mode. If the service throws,
        /// the mode stays Update and cmdOk_Click shows the error.
        /// </summary>
        private void Save()
        {
            if (BoFormMode.Add_edit.Equals(base.FormMode))
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                _orderDocumentNumberSerieService.Save(_docNumberSeries);
                base.ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
                base.UpdateFormMode(cmdOk, BoFormMode.Add_edit);
                SetTextButtonTranslation(cmdOk, BoFormMode.Add_edit);
            }
        }
        #endregion Others

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception exception)
            {
                base.ShowMessageError(exception);
            }
        }

        public void SetAllText()
        {
            this.SetText();

            cmdOk.SetText();
            viewDocNumberSerie.SetGroupPanelText();

            lblCompanySource.SetText();

            viewDocNumberSerie.LocalizePopUpMenu();
        }
        /// <summary>
        /// Only Add_edit and Update set the text; any other mode leaves the button caption
        /// unchanged. The ampersand makes the next letter the button's keyboard accelerator.
        /// </summary>
        public void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoAutoFormMode)
        {
            switch (pBoAutoFormMode)
            {
                case BoFormMode.Add_edit:
                    pButton.Text = "&OK".i18n();
                    break;

                case BoFormMode.Update:
                    pButton.Text = "&Atualizar".i18n();
                    break;
            }
        }
    }
}
