using ContractOne.DI.Budget;
using ContractOne.DI.Factory;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Budget
{
    /// <summary>
    /// Dialog that shows one row per level for a budget and returns the chosen fore and back
    /// colours in Colors; it does not save them.
    /// </summary>
    public class BudgetColorForm : Obberel.UI.Form
    {
        private System.ComponentModel.IContainer components = null;
        private GridViewEditable<BudgetColor> _seqEdit;
        private int _budgetId = 0;

        /// <summary>
        /// Null until OK succeeds; read it only when the dialog result is OK.
        /// </summary>
        public List<BudgetColor> Colors { get; set; }
        public BudgetColorForm(int budgetId)
        {
            InitializeComponent();
            _budgetId = budgetId;
            // Must run before FillControls, which assigns rows to the grid helper created here.
            FormatSeq();
            FillControls();
        }

        private void FormatSeq()
        {
            //Color
            _seqEdit = new GridViewEditable<BudgetColor>(seqView, new List<BudgetColor>(), new KeyValuePair<string, Dictionary<object,string>>[] { });
            // The grid is read-only as a whole; SetEditable below reopens only the two colour
            // columns.
            _seqEdit.ReadOnly = true;
            seqView.SetVisbleOnly(new List<string>()
            { BudgetColor.FieldsName.LevelId, BudgetColor.FieldsName.ForeColor,BudgetColor.FieldsName.BackColor});

            seqView.SetEditable(
                new List<string>() { BudgetColor.FieldsName.ForeColor, BudgetColor.FieldsName.BackColor }, true);

            // One editor instance serves both colour columns; StoreColorAsInteger keeps values as
            // integers rather than Color objects.
            var seqColorEdit = new RepositoryItemColorEdit() { StoreColorAsInteger=true, ShowColorDialog=true, TextEditStyle= DevExpress.XtraEditors.Controls.TextEditStyles.Standard, ColorText=DevExpress.XtraEditors.Controls.ColorText.Native };

            seqView.Columns[BudgetColor.FieldsName.BackColor].ColumnEdit = seqColorEdit;
            seqView.Columns[BudgetColor.FieldsName.ForeColor].ColumnEdit = seqColorEdit;

        }

        private void FillControls()
        {
            var colorsOfBudget = DBContractOne.GetAll<BudgetColor>(new KeyValuePair<string, dynamic>(BudgetColor.FieldsName.BudgetId, _budgetId));
            var levels = DBContractOne.GetAll<BudgetColorLevel>();
            // Adds a blank row for every level the budget has no colour for yet, so each level
            // appears exactly once; for example, 2 saved colours and 5 levels give 3 new rows.
            foreach (var item in levels.Where(c => !colorsOfBudget.Any(m => c.ID == m.LevelEnum)))
            {
                colorsOfBudget.Add(new BudgetColor { LevelEnum = item.ID });
            }
            _seqEdit.Lines = colorsOfBudget;
            _seqEdit.FillAll();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
               Colors = new List<BudgetColor>();
                foreach (var item in _seqEdit.Lines)
                {
                    // Copies each row into a new object so the caller gets its own list, separate
                    // from the rows bound to the grid.
                    var color = DBContractOne.CreateObject<BudgetColor>();
                    color.LevelId = item.LevelId;
                    color.BackColor = item.BackColor;
                    color.ForeColor = item.ForeColor;
                    // Keeps the existing Id, so the caller can tell stored colours from new rows
                    // added in FillControls.
                    color.Id = item.Id;
                    Colors.Add(color);
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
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
                ShowMessageError(ex, false);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            cmdCancel = new Obberel.UI.Button();
            cmdOk = new Obberel.UI.Button();
            staticText15 = new Obberel.UI.StaticText();
            gridSeq = new Obberel.UI.DataGrid();
            seqView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)gridSeq).BeginInit();
            ((System.ComponentModel.ISupportInitialize)seqView).BeginInit();
            SuspendLayout();
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdCancel.Location = new System.Drawing.Point(93, 224);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 213;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(11, 224);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 214;
            cmdOk.Text = "Ok";
            cmdOk.Click += cmdOk_Click;
            // 
            // staticText15
            // 
            staticText15.LinkedTo = null;
            staticText15.Location = new System.Drawing.Point(11, 3);
            staticText15.Name = "staticText15";
            staticText15.Size = new System.Drawing.Size(116, 13);
            staticText15.TabIndex = 212;
            staticText15.Text = "Configuração de níveis";
            // 
            // gridSeq
            // 
            gridSeq.DontSavePosition = false;
            gridSeq.Font = new System.Drawing.Font("Tahoma", 7.25F);
            gridSeq.Location = new System.Drawing.Point(11, 20);
            gridSeq.MainView = seqView;
            gridSeq.Name = "gridSeq";
            gridSeq.Size = new System.Drawing.Size(460, 200);
            gridSeq.TabIndex = 211;
            gridSeq.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { seqView });
            // 
            // seqView
            // 
            seqView.GridControl = gridSeq;
            seqView.Name = "seqView";
            // 
            // BudgetColorForm
            // 
            Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(484, 254);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            Controls.Add(staticText15);
            Controls.Add(gridSeq);
            Name = "BudgetColorForm";
            Text = "Configuração de cores";
            ((System.ComponentModel.ISupportInitialize)gridSeq).EndInit();
            ((System.ComponentModel.ISupportInitialize)seqView).EndInit();
            ResumeLayout(false);
        }

        #endregion
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOk;
        private Obberel.UI.StaticText staticText15;
        private Obberel.UI.DataGrid gridSeq;
        private DevExpress.XtraGrid.Views.Grid.GridView seqView;
    }
}
