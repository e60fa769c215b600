/*
 * Shows every unit of measure not marked deleted in an editable grid and saves the edited rows
 * back to the database. The constructor checks permission, then FormatGrid builds the grid wrapper
 * and its lookup column, and then FillGrid loads the rows. That order matters because FillGrid
 * writes into the wrapper that FormatGrid creates. A cell edit or a list change switches the form
 * to Update mode, so the OK button saves instead of closing. After a save the form goes back to
 * Find mode and reloads the grid.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.UnitMeasures;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using Obberel.DI.B1.UserPermissions;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Settings
{
    public class UnitMeasureForm : Form, IFormLanguage
    {
        private Button cmdOK;
        private DataGrid grdUnit;
        private DevExpress.XtraGrid.Views.Grid.GridView viewUnit;
        private Button cmdCancel;

        /// <summary>
        /// Wraps viewUnit and holds the row list. It is null until FormatGrid runs, so FillGrid and
        /// the remove handler rely on FormatGrid having been called first.
        /// </summary>
        GridViewEditable<UnitMeasure> gridEditClass = null;
        private IContainer components = null;

        public UnitMeasureForm()
        {
            // Runs before InitializeComponent, so the permission check comes before any control is
            // built or any data is read.
            Permission.HasPermission(Security.UnitMeasure, PermissionType.ReadOnly, true);
            InitializeComponent();
            InitializeForm();
            SetAllText();
        }
        private void InitializeForm()
        {
            FormatGrid();
            FillGrid();
        }

        private void FillGrid()
        {
            // Reloads the rows, leaves out records in the delete state, and replaces the wrapper's
            // list; FillAll then pushes that list into the view. It is called again after each
            // save, so rows removed in the grid drop out.
            gridEditClass.Lines = DBContractOne
                .GetAll<UnitMeasure>()
                .Where(c => c.StateRecord != Obberel.DI.eState.delete).ToList();
            gridEditClass.FillAll();
        }

        private void FormatGrid()
        {
            //Column Unidade
            DBContractOne db = new DBContractOne();
            var fieldDisplayType = UnitMeasure.FieldsName.TypeId;
            var fieldValueMember =  Obberel.DI.TableAdapterDomain<UnitTypeEnum>.FieldsName.ID;
            var fieldDisplayMembers = new string[] { Obberel.DI.TableAdapterDomain<UnitTypeEnum>.FieldsName.Description };
            var typeDescription = GridViewExtensionAdapter.CreateFormatGridParam<UnitType>(db,
                                                                                 fieldDisplayType,
                                                                                 fieldValueMember,
                                                                                 fieldDisplayMembers);
            // The wrapper starts with the list straight from GetAll; FillGrid replaces it right
            // afterwards with the filtered list.
            gridEditClass = new GridViewEditable<UnitMeasure>(viewUnit, DBContractOne.GetAll<UnitMeasure>(), typeDescription);
            // Only these six columns are listed as editable.
            viewUnit.SetEditable(new List<string>
                                 {
                                     UnitMeasure.FieldsName.Name,
                                     UnitMeasure.FieldsName.Symbol,
                                     UnitMeasure.FieldsName.TypeId,
                                     UnitMeasure.FieldsName.TypeValue,
                                     UnitMeasure.FieldsName.DecForQuantity,
                                     UnitMeasure.FieldsName.DecForValue
                                 },
                                 true);
            // Editing any cell switches to Update mode and relabels OK, so the next OK click saves
            // rather than closes.
            viewUnit.CellValueChanged += (s, e) =>
            {
                UpdateFormMode(cmdOK, Obberel.UI.BoFormMode.Update);
                SetTextButtonTranslation(cmdOK, Obberel.UI.BoFormMode.Update);
            };
            // Adding or removing rows through the wrapper has the same effect as a cell edit.
            gridEditClass.OnChangeList += (s, e) =>
            {
                UpdateFormMode(cmdOK, Obberel.UI.BoFormMode.Update);
                SetTextButtonTranslation(cmdOK, Obberel.UI.BoFormMode.Update);
            };
            // Editing Symbol is cancelled for a row in the retrieved or update state; rows in any
            // other state, such as new ones, can change it. Cancel stays unset for other columns
            // and when no row is selected. The grid is refreshed every time an editor is about to
            // show.
            viewUnit.ShowingEditor += (s, e) =>
            {
                var focus = viewUnit.FocusedColumn;
                if (UnitMeasure.FieldsName.Symbol.Equals(focus.FieldName))
                {
                    var item = viewUnit.GetSelected<UnitMeasure>();
                    e.Cancel = item != null && (item.StateRecord == Obberel.DI.eState.retrieved ||
                                item.StateRecord == Obberel.DI.eState.update);
                }
                grdUnit.Refresh();
            };
            gridEditClass.OnRemoveList += GridEditClass_OnRemoveList;
            // The form opens in Find mode with the OK label until something is edited.
            UpdateFormMode(cmdOK, Obberel.UI.BoFormMode.Find);
            SetTextButtonTranslation(cmdOK, Obberel.UI.BoFormMode.Find);
        }

        /// <summary>
        /// Vetoes removal when the selected unit's symbol is in use, unless its record is in the
        /// find state. With no selected row it returns without setting Cancel. If an exception
        /// occurs, it is shown and Cancel is left as it was.
        /// </summary>
        private void GridEditClass_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                var item = viewUnit.GetSelected<UnitMeasure>();
                var unitMeasurementService = new UnitMeasurementService();
                if (item == null)
                    return;
                if (unitMeasurementService.UnitIsBeingUsed(item.Symbol))
                {
                    if (item.StateRecord != Obberel.DI.eState.find)
                    {
                        ShowMessageError(new Exception(i18n("A unidade de medida [{0}] não pode ser removida! Pois já está sendo utilizada!", item.Symbol)));
                        e.Cancel = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // In Find mode nothing has changed, so OK only closes with an OK result. Otherwise
                // it saves the wrapper's lines, then resets to Find mode and reloads.
                if (FormMode == Obberel.UI.BoFormMode.Find)
                {      
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                } 
                else 
                {
                    DBContractOne.SaveLines(gridEditClass.Lines);
                    ShowSucessfullMessage(i18n("Operação realizada com sucesso."));
                    UpdateFormMode(cmdOK, Obberel.UI.BoFormMode.Find);
                    SetTextButtonTranslation(cmdOK, Obberel.UI.BoFormMode.Find);
                    FillGrid();
                }
            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        public void SetAllText()
        {
            this.SetText();

            viewUnit.SetGroupPanelText();
            cmdCancel.SetText();
            viewUnit.LocalizePopUpMenu();
        }

        public void SetTextButtonTranslation(Button pButton, Obberel.UI.BoFormMode pBoFormMode)
        {
            // Modes other than Find and Update leave the button text unchanged.
            switch (pBoFormMode)
            {
                case Obberel.UI.BoFormMode.Find:
                    pButton.Text = i18n("&OK");
                    break;
                case Obberel.UI.BoFormMode.Update:
                    pButton.Text = i18n("&Atualizar");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when called through Dispose, not from a
            // finalizer.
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
            this.cmdOK = new Obberel.UI.Button();
            this.grdUnit = new Obberel.UI.DataGrid();
            this.viewUnit = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmdCancel = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUnit)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdOK.Location = new System.Drawing.Point(6, 349);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "&OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // grdUnit
            // 
            this.grdUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdUnit.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.grdUnit.Location = new System.Drawing.Point(6, 6);
            this.grdUnit.MainView = this.viewUnit;
            this.grdUnit.Name = "grdUnit";
            this.grdUnit.Size = new System.Drawing.Size(609, 337);
            this.grdUnit.TabIndex = 5;
            this.grdUnit.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewUnit});
            // 
            // viewUnit
            // 
            this.viewUnit.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewUnit.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.viewUnit.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewUnit.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.viewUnit.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewUnit.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.viewUnit.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            this.viewUnit.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.viewUnit.GridControl = this.grdUnit;
            this.viewUnit.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            this.viewUnit.Name = "viewUnit";
            this.viewUnit.OptionsCustomization.AllowGroup = false;
            this.viewUnit.OptionsSelection.MultiSelect = true;
            this.viewUnit.OptionsView.ColumnAutoWidth = false;
            this.viewUnit.OptionsView.ShowGroupPanel = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(87, 349);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "&Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // UnitMeasureForm
            // 
            this.AcceptButton = this.cmdOK;
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(631, 384);
            this.Controls.Add(this.grdUnit);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.KeyPreview = true;
            this.Name = "UnitMeasureForm";
            this.Text = "Unidades de Medida";
            ((System.ComponentModel.ISupportInitialize)(this.grdUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewUnit)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
