/*
 * Shows, read-only, how a measurement line's product expression is built: the expression text with
 * its field names highlighted, a grid of the fields behind it, and, where the line has a
 * negotiation, a tab of the owner measurement's values. The constructor loads the line's
 * expression fields and owner, then formats the grid, the rich edit and the combo before filling
 * them, so each control is set up before it gets data. The owner tab is filled through the _binds
 * map from view-model field names to controls. OK closes the form with DialogResult.OK.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.ViewModels;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings.DocumentExpressions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers.SyntaxHighlight;
using ContractOne.UI.Helpers;
using ContractOne.UI.Extensions;
using Obberel.DI;
using Obberel.DI.Interfaces;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraRichEdit.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static ContractOne.DI.Contracts.Measurements.ViewModels.MsrOwnerViewModel;

namespace ContractOne.UI.Measurements
{
    public partial class MeasurementLineExpressionForm : Obberel.UI.Form,IFormLanguage
    {
        /// <summary>
        /// Built in FormatRichEdit from the field descriptions read at construction; later changes
        /// to the fields do not change what is highlighted.
        /// </summary>
        private ISyntaxHighlightService _syntaxHighlightService;
        /// <summary>
        /// The same list object as the line's ExpressionFields, which is also the grid's
        /// DataSource.
        /// </summary>
        readonly List<MeasurementLineExpressionField> _expressionFields;
        readonly MeasurementLine _msrLine;
        /// <summary>
        /// Keyed by view-model field name; FillControls writes each matching value into its
        /// control. Add throws on a repeated key, so SetBinds may run only once.
        /// </summary>
        readonly Dictionary<String, Control> _binds = new Dictionary<string, Control>();

        public MeasurementLineExpressionForm(MeasurementLine line)
        {
            InitializeComponent();
            DBContractOne dbContractOne = new DBContractOne();
            _msrLine = line;
            // a saved line's fields are stored; the calculation's own list is kept only by a line not yet saved
            if (line.Id != 0 && line.ExpressionFields.Count == 0) line.FillExpressionFields();
            // Must be assigned before FormatRichEdit, which reads the descriptions from this list.
            _expressionFields = line.ExpressionFields;
            line.FillMeasurementOwner();
            SetAllText();
            FormatGridExpField(dbContractOne);
            FormatRichEdit();
            SetBinds();
            // Loads the combo's choices before FillControls sets its value, so the value can show
            // its description.
            FormatControls(dbContractOne);
            FillGrid();
            FillRichEdit();
            FillControls();
            lnkMeasurement.Click += LnkMeasurement_Click;
        }

        void SetBinds()
        {
            _binds.Add(FieldsName.MeasurementToOwnerId, txtMsrId);
            _binds.Add(FieldsName.PartnerName, txtMsrDesc);
            _binds.Add(FieldsName.NegotiationType, cbNegotiationType);
            _binds.Add(FieldsName.BaseValue, txtBaseValue);
            _binds.Add(FieldsName.NegotiatedValue, txtNegotiatedValue);
            _binds.Add(FieldsName.DocTotalToOwner, txtDocTotalToOwner);
        }

        void FormatControls(DBContractOne db)
        {
            ComboBoxExtentionAdapter.FillValuesBy<ExpParamNegotiationType, ExpParamNegotiationTypeEnum>(cbNegotiationType, db);
        }

        void LnkMeasurement_Click(object sender, EventArgs e)
        {
            try
            {
                // An id of 0 means no linked measurement, so nothing opens.
                int parentId = txtMsrId.EditValue.To<int>();
                Measurement measurement;

                if (parentId == 0m) return;
                measurement = DBContractOne.GetByKey<Measurement>(parentId, ContractOne.Common.Localizations.LanguageExtension.i18n("medição"));

                // A missing measurement is ignored silently; a found one opens in view mode as a
                // separate, non-modal window.
                if (measurement is null) return;
                new MeasurementForm(measurement, BoFormMode.fm_VIEW_MODE).Show();
            }
            catch (Exception error)
            {
                // Errors are reported without a message box, so a failed lookup does not interrupt
                // the user.
                ShowMessageError(error, showMessageBox: false);
            }
        }

        void FormatGridExpField(Obberel.DI.DataBaseAdapter db)
        {
            // Builds a lookup so the SourceId column shows the source's description rather than
            // its ID.
            var formats = GridViewExtensionAdapter.CreateFormatGridParam<DocumentExpressionLineSource>
                            (db, MeasurementLineExpressionField.FieldsName.SourceId, TableAdapterDomain<DocumentExpressionLineSourceEnum>.FieldsName.ID, TableAdapterDomain<DocumentExpressionLineSourceEnum>.FieldsName.Description);

            viewExpressionField.FormatGrid<MeasurementLineExpressionField>(db, formats);

            // Only the description, value and source columns stay visible.
            List<string> visibleFields = new List<string>()
            {
                MeasurementLineExpressionField.FieldsName.DocFieldDescription,
                 MeasurementLineExpressionField.FieldsName.DocValue,
                 MeasurementLineExpressionField.FieldsName.SourceId,
            };
            viewExpressionField.SetVisbleOnly(visibleFields);

            // DocValue is shown with four decimals, so 2.5 appears as 2.5000.
            GridViewFormatHelper.FormatNumericColumn(viewExpressionField, "n4", MeasurementLineExpressionField.FieldsName.DocValue);

        }

        void FormatRichEdit()
        {
            // These descriptions become the words the highlight service marks in the expression
            // text.
            string[] sourceWords = _expressionFields.Select(c => c.DocFieldDescription).ToArray();

            _syntaxHighlightService = new
                ContractOne.UI.FormHelpers.SyntaxHighlight.SyntaxHighlightService(richEditExpresion.Document, sourceWords);

            richEditExpresion.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Draft;
            richEditExpresion.ReplaceService<ISyntaxHighlightService>(_syntaxHighlightService);
            // The expression is shown only; it cannot be edited here.
            richEditExpresion.ReadOnly = true;
        }

        void FillGrid()
        {
            gridExpressionField.DataSource = _expressionFields;
            viewExpressionField.BestFitColumns();
        }
        void FillRichEdit()
        {
            richEditExpresion.Text = _msrLine.ProductExpression;
        }

        void FillControls()
        {
            bool enableTab = _msrLine.MeasurementNegotiation != null;
            tabPageMsrOwner.PageVisible = enableTab;

            // Without a negotiation the tab stays hidden and the owner query is skipped.
            if (!enableTab) return;

            MeasurementQuerys measurementQuerys = new MeasurementQuerys();
            // The owner's values are fetched by the negotiation's MeasurementLineId, not by this
            // line's own id.
            var msrOwner = measurementQuerys.GetMsrOwnerViewModels(_msrLine.MeasurementNegotiation.MeasurementLineId);
            _binds.FillControls(msrOwner);
        }

        void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception error)
            {
                ShowMessageError(error, showMessageBox: false);
            }
        }

        /// <summary>
        /// Applies localized text to the form title, the labels, both tab pages and the OK button.
        /// </summary>
        public  void SetAllText()
        {
            this.SetText();
            this.staticText5.SetText();
            this.staticText1.SetText();
            this.staticText2.SetText();
            this.staticText3.SetText();
            this.staticText4.SetText();
            this.tabPageMsrOwner.SetText();
            this.tabPageExpressions.SetText();
            this.cmdOk.SetText();
        }
    }
}
