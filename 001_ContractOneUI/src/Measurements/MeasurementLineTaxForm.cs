/*
 * Lets the user view and edit the withholding taxes of one measurement line in a grid, add a tax
 * by picking a code from a lookup of active withholding taxes, and remove a tax. The constructor
 * builds the grid through FormatTax, which creates the editable wrapper and wires the editor,
 * value-change, lookup and Remove handlers, and then loads a copy of the passed collection. Each
 * edit, pick or erase of a saved row marks the measurement modified through
 * ModifyStateMeasurement. OK rejects duplicate codes among rows not marked Erase, and any close of
 * the form writes additions and removals back to the passed collection.
 */
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using Obberel.DI.B1;
using Obberel.DI.B1.WithholdingTaxes;
using Obberel.UI.Helpers;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.UI.Helpers.Extentions;
using ContractOne.DI.Factory;

namespace ContractOne.UI.Measurements
{
    public partial class MeasurementLineTaxForm : Obberel.UI.Form, IFormLanguage
    {
        private Measurement _measurement;
        private ObservableCollection<MeasurementLineTax> _lineTaxes;
        private Obberel.UI.Helpers.GridViewEditable<MeasurementLineTax> gridEditTax;

        /// <summary>
        /// FormatTax must run before Lines is set, because it creates gridEditTax and the context
        /// menu used below.
        /// </summary>
        public MeasurementLineTaxForm(ObservableCollection<MeasurementLineTax> pLines, CompanySource pCompanySource, Measurement currMeasurement)
        {
            InitializeComponent();
            Setting.GetSetting();
            SelectedCompany = pCompanySource;
            FormatTax();
            SetAllText();
            // The grid edits a list of its own; its additions and removals go back to the line's
            // taxes when the form closes, as the measurement already saw them.
            _lineTaxes = pLines;
            gridEditTax.Lines = pLines.ToList();
            gridEditTax.FillAll();
            viewTax.BestFitColumns();
            _measurement = currMeasurement;
            // When the measurement refuses tax changes, every cell becomes read-only and Items[0]
            // is disabled; that is the Remove entry, the only item FormatTax puts in the new menu.
            if (!currMeasurement.AllowChangeForTaxes()) {
                viewTax.SetAllEditable(false);
                viewTax.GridControl.ContextMenuStrip.Items[0].Enabled = false;
            }
        }

        private CompanySource SelectedCompany { get; set; }

        /// <summary>
        /// Hides the Id, MeasurementLineId and Category columns, opens the tax columns to editing,
        /// formats the numeric ones with "f", and replaces any existing context menu with one
        /// holding only Remove.
        /// </summary>
        private void FormatTax()
        {
            gridEditTax = new GridViewEditable<MeasurementLineTax>(viewTax, []);
            viewTax.SetVisible([MeasurementLineTax.FieldsName.Id, MeasurementLineTax.FieldsName.MeasurementLineId, MeasurementLineTax.FieldsName.Category], false);
            viewTax.SetEditable([MeasurementLineTax.FieldsName.WtCode, MeasurementLineTax.FieldsName.WtName, MeasurementLineTax.FieldsName.PrctBsAmnt, MeasurementLineTax.FieldsName.Rate, MeasurementLineTax.FieldsName.TaxSum, MeasurementLineTax.FieldsName.TaxBase, MeasurementLineTax.FieldsName.TaxCalcBase], true);
            GridViewFormatHelper.FormatNumericColumn(viewTax, "f", MeasurementLineTax.FieldsName.TaxSum, MeasurementLineTax.FieldsName.PrctBsAmnt, MeasurementLineTax.FieldsName.Rate, MeasurementLineTax.FieldsName.TaxBase, MeasurementLineTax.FieldsName.TaxCalcBase);
            FormatChooseTax();
            viewTax.OptionsView.ColumnAutoWidth = false;
            viewTax.OptionsCustomization.AllowColumnMoving = true;
            viewTax.GridControl.ContextMenuStrip = new ContextMenuStrip();
            viewTax.GridControl.ContextMenuStrip.Items.Add(LanguageExtension.i18n("Remover"), ContractOne.UI.Properties.Resources.form_list_cancel, gridEditTax_OnRemoveList);
            viewTax.SetColors();
            viewTax.CellValueChanged += viewTax_CellValueChanged;
            viewTax.ShowingEditor += viewTax_ShowingEditor;
        }

        /// <summary>
        /// Cancels the editor for every column of the selected row when a SettingTaxPartner matches
        /// the measurement's company, the row's WtCode and NotEnabledTaxBase = true; the lookup
        /// runs against the database each time an editor opens.
        /// </summary>
        private void viewTax_ShowingEditor(object sender, CancelEventArgs e)
        {
            var currentSelected = viewTax.GetSelected<MeasurementLineTax>();
            if (currentSelected == null) return;
            var lsTax = DBContractOne.GetAll<SettingTaxPartner>(
                new System.Collections.Generic.KeyValuePair<string, object>(SettingTaxPartner.FieldsName.CompanySourceId, _measurement.CompanyId),
                new System.Collections.Generic.KeyValuePair<string, object>(SettingTaxPartner.FieldsName.WtCode, currentSelected.WtCode),
                new System.Collections.Generic.KeyValuePair<string, object>(SettingTaxPartner.FieldsName.NotEnabledTaxBase, true)
                );

            e.Cancel = lsTax.Any();
        }

        /// <summary>
        /// Every edited cell marks the measurement modified, but only PrctBsAmnt, TaxBase and
        /// TaxCalcBase trigger revalidation of the row.
        /// </summary>
        private void viewTax_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            ModifyStateMeasurement();
            if (e.Column.FieldName != MeasurementLineTax.FieldsName.PrctBsAmnt && 
                e.Column.FieldName != MeasurementLineTax.FieldsName.TaxBase &&
                e.Column.FieldName != MeasurementLineTax.FieldsName.TaxCalcBase ) return;

            MeasurementLineTax selected = viewTax.GetSelected<MeasurementLineTax>();
            
            if (selected is null) return;

            // Editing TaxBase overwrites TaxCalcBase, so entering 1000 in TaxBase sets TaxCalcBase
            // to 1000 before ValidFields; editing TaxCalcBase alone leaves TaxBase as it was.
            if(e.Column.FieldName == MeasurementLineTax.FieldsName.TaxBase)
                selected.TaxCalcBase = selected.TaxBase;

            selected.ValidFields();
        }

        /// <summary>
        /// With no row selected the exception only surfaces as a message through the catch.
        /// </summary>
        private void gridEditTax_OnRemoveList(object sender, System.EventArgs e)
        {
            try
            {
                MeasurementLineTax selectedRow = viewTax.GetSelected<MeasurementLineTax>();

                if (selectedRow is null) throw new System.Exception(LanguageExtension.i18n("Por favor, selecione um imposto"));

                // A row still in Insert state is dropped from the grid list, while a saved row
                // stays in the list marked Erase; only the saved case marks the measurement
                // modified here.
                if (selectedRow.StateRecord == Obberel.DI.eState.Insert) gridEditTax.Lines.Remove(selectedRow);
                else { selectedRow.StateRecord = Obberel.DI.eState.Erase; ModifyStateMeasurement(); }

                _measurement.RemoveTax(selectedRow);
                gridEditTax.FillAll();

            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Builds a query over WithholdingTax limited to Inactive = No and binds it as a lookup on
        /// the WtCode and WtName columns, listing code, name and rate. The single item instance is
        /// reused by every pick.
        /// </summary>
        private void FormatChooseTax()
        {
            var item = new WithholdingTax(Program.GetCompanyDb());
            Obberel.DI.TableQuery queryItem = new Obberel.DI.TableQuery(item, false);
            queryItem.Where.Add(new Obberel.DI.QueryParam(item.Collumns[WithholdingTax.FieldsName.Inactive], YesNoClass.ToYesNoString(eYesNo.No)));

            var chooseFromList = new ChooseFromListHelper(
                viewTax.Columns[MeasurementLineTax.FieldsName.WtCode],
                viewTax.Columns[MeasurementLineTax.FieldsName.WtName], queryItem,
                WithholdingTax.FieldsName.WTCode, WithholdingTax.FieldsName.WTName, LanguageExtension.i18n("Procurando Impostos Retidos na Fonte"));
            chooseFromList.VisbleColumns.Add(WithholdingTax.FieldsName.WTCode);
            chooseFromList.VisbleColumns.Add(WithholdingTax.FieldsName.WTName);
            chooseFromList.VisbleColumns.Add(WithholdingTax.FieldsName.Rate);
            // Before each lookup the query's database is taken from the current connection rather
            // than the one item was created with.
            chooseFromList.BeforeTryGetRecord += (s, e) =>
            {
                try
                {
                    string dbCompany = Obberel.DI.Connection.Instance.ConnectionParameter.CompanyDb;
                    SetDatabaseName(queryItem, dbCompany);
                }
                catch (System.Exception ex)
                {
                    ShowMessageError(ex, false);
                }
            };

            // After a pick, the full withholding tax is loaded by code into item, rejected if an
            // active row already uses it, copied onto the selected row and added to the list if
            // the row is not in it yet; its TaxSum is then recomputed and the grid refilled.
            chooseFromList.AfterTryGetRecord += (s, e) =>
            {
                try
                {
                    var measurementLine = viewTax.GetSelected<MeasurementLineTax>();

                    if (measurementLine is null) return;

                    item.WTCode = e.Record[WithholdingTax.FieldsName.WTCode].ToString();
                    item.GetByKey();

                    if(ExistsTaxOnList(item)) throw new System.Exception(LanguageExtension.i18n("Já existe imposto com o código [{0}] - [{1}]", item.WTCode, item.WTName));

                    measurementLine.SetWithholdingTax(item);
                    // Called after the row's code changes, so a measurement tax left without any
                    // line tax using the old code can be dropped.
                    _measurement.RemoveMeasurementTaxIfNotHaveInMeasurementLineTax();
                    if (!gridEditTax.Lines.Contains(measurementLine))  gridEditTax.Lines.Add(measurementLine);
                    measurementLine.RefreshTaxSum();
                    ModifyStateMeasurement();
                    gridEditTax.FillAll();
                    viewTax.BestFitColumns();
                }
                catch (System.Exception ex)
                {
                    ShowMessageError(ex, false);
                }
            };
        }

        /// <summary>
        /// Rows marked Erase are ignored, so the code of a removed saved tax can be picked again.
        /// </summary>
        private bool ExistsTaxOnList(WithholdingTax item)
        {
            return gridEditTax.Lines.ToList().Exists(c => c.WtCode == item.WTCode && c.StateRecord != Obberel.DI.eState.Erase);
        }

        private void SetDatabaseName(Obberel.DI.TableQuery pTableQuery, string pDBName)
        {
            pTableQuery.DbName = pDBName;
        }

        /// <summary>
        /// If duplicates are found the exception is shown and the form stays open with DialogResult
        /// unchanged.
        /// </summary>
        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                ValidIfExistDuplicateTax();
                DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (System.Exception ex)
            {
                base.ShowMessageError(ex, false);
            }
        }

        private void ModifyStateMeasurement() => _measurement.SetModifyState();

        /// <summary>
        /// Runs on every close, OK or not. Both sides use ToList so _lineTaxes is not changed while
        /// enumerated. Example: passed [A, B] and grid [A, C] leave [A, C]; rows marked Erase
        /// remain in both lists, so they return with that state.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            foreach (var tax in _lineTaxes.Except(gridEditTax.Lines).ToList()) _lineTaxes.Remove(tax);
            foreach (var tax in gridEditTax.Lines.Except(_lineTaxes).ToList()) _lineTaxes.Add(tax);
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Groups rows not marked Erase by WtCode and throws on the first group with more than one
        /// row, naming that group's first row; two X rows where one is marked Erase pass.
        /// </summary>
        private void ValidIfExistDuplicateTax()
        {
            var data = gridEditTax.Lines;
            foreach (var item in data.Where(c => !Obberel.DI.eState.Erase.Equals(c.StateRecord)).GroupBy(c => c.WtCode))
            {
                if (item.Count() > 1)
                {
                    var currData = item.FirstOrDefault();
                    throw new System.Exception(LanguageExtension.i18n("Existe mais de um imposto com o código [{0}] - [{1}]", currData.WtCode, currData.WtName));
                }
            }
        }

        /// <summary>
        /// Applies the localized texts to the form, the grid's group panel and the OK button.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            this.viewTax.SetGroupPanelText();
            this.cmdOk.SetText();
        }
    }
}
