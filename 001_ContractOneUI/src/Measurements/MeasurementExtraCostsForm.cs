/*
 * Shows a caller-supplied list of measurement extra costs in an editable grid and closes with an
 * OK result when the button is pressed. The constructor first builds the controls, then sets the
 * localized text, then formats the grid's columns, and only then binds the list. Formatting
 * attaches lookups for unit, usage, project and the five cost-centre code columns, limits which
 * columns appear and locks the item code. The grid works on the caller's list itself, not a copy,
 * so edits land in the same objects the caller passed in.
 */
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.UnitMeasures;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI.B1.Projects;
using Obberel.DI.B1.Usages;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;

namespace ContractOne.UI.Measurements
{
    public class MeasurementExtraCostsForm : Obberel.UI.Form, IFormLanguage
    {
        #region Fields

        private DimensionService _dimensionService;
        /// <summary>
        /// Built from _dimensionService; it supplies the five cost-centre lookup parameters and
        /// relabels and hides the dimension columns.
        /// </summary>
        private CenterConstHelper _centerConstHelper;

        private Obberel.UI.DataGrid gridCost;
        private GridView viewCost;
        private Button cmdOK;
        private System.ComponentModel.IContainer components = null;
       

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first, because viewCost and cmdOK are created there and
        /// every later step uses them.
        /// </summary>
        public MeasurementExtraCostsForm(List<MeasurementExtraCost> extraCosts)
        {
            InitializeComponent();

            // The database handle and company database name are used only by the grid formatting
            // below.
            var dbcontractOne = new DBContractOne();
            var companyDb = Program.GetCompanyDb();

            _dimensionService = new DimensionService();
            _centerConstHelper = new CenterConstHelper(_dimensionService);


            SetAllText();
            FormatGridExtraCost(dbcontractOne, companyDb);
            FillGrid(extraCosts);
        }

        #endregion

        #region Private Methods

        private void FormatGridExtraCost(DBContractOne db, string companyDb)
        {
            var measureUnitDictionary = new UnitMeasurementService().GetUnits();
            var measureUnitField = MeasurementExtraCost.FieldsName.MeasureUnitId;
            // Pairs the unit column's field name with the id-to-name dictionary, so the column can
            // show unit names instead of raw ids.
            var freq1 = new KeyValuePair<string, Dictionary<object, string>>(measureUnitField, measureUnitDictionary);
            // The usage and project lookups follow one pattern: the extra-cost field, the lookup
            // type's key field and the fields listed in brackets.
            var usageParam = GridViewExtension.CreateFormatGridParam<Usage>(companyDb,
                                                                            MeasurementExtraCost.FieldsName.UsageId,
                                                                            Usage.FieldsName.ID,
                                                                            [Usage.FieldsName.Usage]);
            var projectParamDic = GridViewExtension.CreateFormatGridParam<ProjectCode>(companyDb,
                                                                                   MeasurementExtraCost.FieldsName.PrjCode,
                                                                                   ProjectCode.FieldsName.PrjCode, 
                                                                                   [ProjectCode.FieldsName.PrjName]);

            // All eight lookup parameters go in one call: unit, usage, project, then the five
            // cost-centre code columns.
            GridViewExtension.FormatGrid<MeasurementExtraCost>(viewCost, db, [freq1, usageParam, projectParamDic, _centerConstHelper.ocrCode, _centerConstHelper.ocrCode2, _centerConstHelper.ocrCode3, _centerConstHelper.ocrCode4, _centerConstHelper.ocrCode5]);

            var fieldsVisble = new List<string>()
            {
                MeasurementExtraCost.FieldsName.UndertakingCode,
                MeasurementExtraCost.FieldsName.UndertakingName,
                MeasurementExtraCost.FieldsName.ProductCode,
                MeasurementExtraCost.FieldsName.ProductName,
                MeasurementExtraCost.FieldsName.ItemCode,
                MeasurementExtraCost.FieldsName.ItemName,
                MeasurementExtraCost.FieldsName.MeasureUnitId,
                MeasurementExtraCost.FieldsName.DueDate,
                MeasurementExtraCost.FieldsName.ReferenceDateInitial,
                MeasurementExtraCost.FieldsName.ReferenceDateFinal,
                MeasurementExtraCost.FieldsName.DateBilling,
                MeasurementExtraCost.FieldsName.Quantity,
                MeasurementExtraCost.FieldsName.PriceUnit,
                MeasurementExtraCost.FieldsName.LineTotal,
                MeasurementExtraCost.FieldsName.UsageId,
                MeasurementExtraCost.FieldsName.PrjCode
            };

            // Dimension columns are relabelled before the visibility pass, which leaves their
            // captions as set here.
            _centerConstHelper.ChageLabelsDimensionsCode(viewCost);

            // Any column left out of this list ends up hidden; the cost-centre code columns are
            // then shown for the dimensions the company has active.
            GridViewExtension.SetVisbleOnly(viewCost, fieldsVisble);
            _centerConstHelper.ChangeVisibilityDimensionsCode(viewCost);
            // Gives the item code cell a link button that opens the item record.
            GridViewExtension.SetLinkedButton(viewCost.Columns[MeasurementExtraCost.FieldsName.ItemCode], Obberel.UI.BoLinkedObject.loItems);

            var fieldsReadOnly = new List<string>()
            {
                MeasurementExtraCost.FieldsName.ItemCode
            };

            // Only ItemCode is forced read-only; every other visible column keeps whatever editing
            // state FormatGrid left.
            GridViewFormatHelper.SetReadOnlyColumns(viewCost, fieldsReadOnly, true);

            // Fits column widths to the headers, before any rows exist.
            viewCost.BestFitColumns();
        }

        private void FillGrid(List<MeasurementExtraCost> extraCosts)
        {
            // Assigning the list binds it directly; an empty list shows an empty grid.
            gridCost.DataSource = extraCosts;

            // Fits widths again, now that cell contents are present.
            viewCost.BestFitColumns();
        }

        /// <summary>
        /// Any exception while closing is shown to the user instead of escaping the click handler.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        #endregion

        #region Language
        /// <summary>
        /// Sets localized text only on the form and the OK button; grid captions come from the
        /// formatting step.
        /// </summary>
        public void SetAllText()
        {
            LanguageExtensionUI.SetText(this);

            LanguageExtensionUI.SetText(this.cmdOK);
        }
        #endregion

        #region Auto Generated Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid and view stay inside BeginInit/EndInit while their properties are set;
        /// ColumnAutoWidth is off, so widths from BestFitColumns are kept and wide rows scroll
        /// horizontally.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridCost = new Obberel.UI.DataGrid();
            this.viewCost = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdOK = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewCost)).BeginInit();
            SuspendLayout();
            // 
            // gridCost
            // 
            this.gridCost.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gridCost.DontSavePosition = false;
            this.gridCost.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridCost.Location = new System.Drawing.Point(6, 3);
            this.gridCost.MainView = this.viewCost;
            this.gridCost.Name = "gridCost";
            this.gridCost.Size = new System.Drawing.Size(787, 398);
            this.gridCost.TabIndex = 0;
            this.gridCost.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]{viewCost});
            // 
            // viewCost
            // 
            this.viewCost.GridControl = this.gridCost;
            this.viewCost.Name = "viewCost";
            this.viewCost.OptionsView.ColumnAutoWidth = false;
            this.viewCost.OptionsView.ShowDetailButtons = false;
            this.viewCost.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOK
            // 
            cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOK.Location = new System.Drawing.Point(6, 415);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(75, 23);
            cmdOK.TabIndex = 4;
            cmdOK.Text = "OK";
            cmdOK.Click += cmdOK_Click;
            
            // 
            // MeasurementExtraCostsForm
            // 
            Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(cmdOK);
            this.Controls.Add(this.gridCost);
            this.Name = "MeasurementExtraCostsForm";
            this.Text = "Cobranças Extras";
            ((System.ComponentModel.ISupportInitialize)(this.gridCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewCost)).EndInit();
            ResumeLayout(false);
        }
        #endregion

    }
}
