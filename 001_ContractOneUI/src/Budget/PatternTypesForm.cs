/*
 * Shows every PatternType record in an editable grid where only the Name column can be changed,
 * and lets the user either pick and close or save edits. The form starts in Find mode, and any
 * cell edit or list change switches it to Edit mode. The OK button reads that mode: in Find mode
 * it closes with an OK result, and in Edit mode it saves all grid lines and returns to Find mode.
 * Exceptions from either button are shown to the user and leave the form open.
 */
using ContractOne.DI.Budget;
using ContractOne.DI.Factory;
using DevExpress.XtraGrid.Views.Base;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;

namespace ContractOne.UI.Budget
{
    public class PatternTypesForm : Obberel.UI.Form
    {
        private System.ComponentModel.IContainer components = null;

        public PatternTypesForm()
        {
            InitializeComponent();
            InitializeForm();
        }

        private void InitializeForm()
        {
            var proxy = new DBContractOne();
            // Loads all PatternType rows into the grid through the wrapper, which then owns the
            // edited line list that cmdOK_Click later saves.
            gridEditClass = new GridViewEditable<PatternType>(viewUnit, DBContractOne.GetAll<PatternType>());
            // Leaves every column but Name read-only, so users can rename records but not change
            // their other fields.
            viewUnit.SetEditable(new List<string>() { PatternType.FieldsName.Name }, true);
            viewUnit.CellValueChanged += OnChanged;
            gridEditClass.OnChangeList += OnListChanged;
            // Starting in Find mode means a first OK press closes the dialog until something is
            // edited.
            UpdateFormMode(cmdOK, Obberel.UI.BoFormMode.Find);
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // OK does two jobs: it closes the dialog only when nothing is pending, and saves
                // when edits exist.
                if(FormMode == Obberel.UI.BoFormMode.Find)
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                }
                else
                {
                    // If saving throws, the mode stays Edit and the catch shows the error, so the
                    // user can press OK to retry.
                    DBContractOne.SaveLines(gridEditClass.Lines);
                    ShowSucessfullMessage("Operação realizada com sucesso.");
                    // Going back to Find after a save makes the next OK press close the form.
                    UpdateFormMode(cmdOK, Obberel.UI.BoFormMode.Find);
                }


            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Any cell change moves the form into Edit mode, so the next OK saves instead of closing.
        /// </summary>
        private void OnChanged(object? s, CellValueChangedEventArgs e) => UpdateFormMode(cmdOK, Obberel.UI.BoFormMode.Edit);

        /// <summary>
        /// Rows added to or removed from the list also count as edits and switch OK to saving.
        /// </summary>
        private void OnListChanged(object? s, EventArgs e) => UpdateFormMode(cmdOK, Obberel.UI.BoFormMode.Edit);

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
            grdUnit = new Obberel.UI.DataGrid();
            viewUnit = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdCancel = new Obberel.UI.Button();
            cmdOK = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)grdUnit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewUnit).BeginInit();
            SuspendLayout();
            // 
            // grdUnit
            // 
            grdUnit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grdUnit.DontSavePosition = false;
            grdUnit.Font = new System.Drawing.Font("Tahoma", 7.25F);
            grdUnit.Location = new System.Drawing.Point(8, 6);
            grdUnit.MainView = viewUnit;
            grdUnit.Name = "grdUnit";
            grdUnit.Size = new System.Drawing.Size(609, 237);
            grdUnit.TabIndex = 11;
            grdUnit.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewUnit });
            // 
            // viewUnit
            // 
            viewUnit.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewUnit.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            viewUnit.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewUnit.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            viewUnit.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewUnit.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            viewUnit.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewUnit.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            viewUnit.GridControl = grdUnit;
            viewUnit.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            viewUnit.Name = "viewUnit";
            viewUnit.OptionsCustomization.AllowGroup = false;
            viewUnit.OptionsSelection.MultiSelect = true;
            viewUnit.OptionsView.ColumnAutoWidth = false;
            viewUnit.OptionsView.ShowGroupPanel = false;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(90, 252);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 9;
            cmdCancel.Text = "&Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // cmdOK
            // 
            cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            cmdOK.DialogResult = System.Windows.Forms.DialogResult.None;
            cmdOK.Location = new System.Drawing.Point(9, 252);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(75, 23);
            cmdOK.TabIndex = 10;
            cmdOK.Text = "&OK";
            cmdOK.Click += cmdOK_Click;
            // 
            // PatternTypesForm
            // 
            Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(624, 279);
            Controls.Add(grdUnit);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOK);
            Name = "PatternTypesForm";
            Text = "Tipos de padrão";
            ((System.ComponentModel.ISupportInitialize)grdUnit).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewUnit).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Obberel.UI.DataGrid grdUnit;
        private DevExpress.XtraGrid.Views.Grid.GridView viewUnit;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.Button cmdOK;
        /// <summary>
        /// Stays null until InitializeForm runs from the constructor, so handlers can use it once
        /// construction ends.
        /// </summary>
        private GridViewEditable<PatternType>? gridEditClass = null;
    }
}
