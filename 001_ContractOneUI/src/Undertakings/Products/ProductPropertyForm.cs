/*
 * Shows every ProductProperty record in an editable grid where only Description can be changed,
 * and saves the changed rows when the user confirms. The constructor builds the controls, then
 * FormatGrid wraps the view in a GridViewEditable and hooks its events, then SetAllText localizes
 * the captions. The OK button also serves as the save button. Any cell edit or list change
 * switches the form to Update mode and relabels the button; a click in Update mode saves and
 * returns to Add mode, while a click in Add mode closes the dialog with OK. Removing a row is
 * vetoed while products still refer to the selected property.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings.Products;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Button = Obberel.UI.Button;
using DataGrid = Obberel.UI.DataGrid;
using Form = Obberel.UI.Form;


namespace ContractOne.UI.Undertakings.Products
{
    public class ProductPropertyForm : Form
    {
        #region Propriedades
        /// <summary>
        /// Used only by Remove, to look up records that refer to the selected property before a row
        /// may go.
        /// </summary>
        IUndertakingProductService _productService;
        #endregion

        #region Construtor
        public ProductPropertyForm()
        {
            InitializeComponent();
            _productService = new UndertakingProductService();
            FormatGrid();
            SetAllText();
        }
        #endregion

        #region Private Methods
        private void FormatGrid()
        {
            // Loads all stored properties once; Save does not reload them, so the grid keeps its
            // in-memory rows after saving.
            var datasource = DBContractOne.GetAll<ProductProperty>();
            gridEdit = new GridViewEditable<ProductProperty>(viewPropertyType, datasource);
            // Called after gridEdit is created, so the editable-column rule is set on the view the
            // wrapper now drives.
            SetFieldsEditable();
            // A cell edit and a list change both lead here, and either puts the form in Update
            // mode, so the next OK click saves instead of closing.
            viewPropertyType.CellValueChanged += (s, e) =>
            {
                UpdateFormMode(cmdOk, BoFormMode.Update);
                SetTextButtonTranslation(cmdOk, BoFormMode.Update);
            };
            gridEdit.OnChangeList += (s, e) =>
            {
                UpdateFormMode(cmdOk, BoFormMode.Update);
                SetTextButtonTranslation(cmdOk, BoFormMode.Update);
            };
            gridEdit.OnRemoveList += GridEdit_OnRemoveList;
            // Starts in Add mode with the OK caption, so a click before any edit just closes the
            // dialog.
            UpdateFormMode(cmdOk, BoFormMode.Add);
            SetTextButtonTranslation(cmdOk, BoFormMode.Add);
        }

        private void SetFieldsEditable()
        {
            viewPropertyType.SetEditableOnly(new List<string>
            {
                ProductProperty.FieldsName.Description
            });
        }

        /// <summary>
        /// Branches on FormMode. In Add mode it only closes with DialogResult.OK; otherwise it
        /// saves and resets to Add mode, so a second OK click closes the form.
        /// </summary>
        private void Save()
        {
            if (BoFormMode.Add.Equals(FormMode))
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            // Sends only rows whose StateRecord differs from eState.None; for example, of 10
            // loaded rows with 2 carrying another state, only those 2 reach SaveLines.
            DBContractOne.SaveLines(gridEdit.Lines.Where(c => !c.StateRecord.Equals(eState.None)).ToList());
            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            UpdateFormMode(cmdOk, BoFormMode.Add);
            SetTextButtonTranslation(cmdOk, BoFormMode.Add);
        }

        /// <summary>
        /// Checks but does not delete. It throws when GetPropertyQtdUnitByPropertyId returns any
        /// entry for the selected Id, and returns quietly when nothing is selected or nothing is
        /// linked.
        /// </summary>
        private void Remove()
        {
            var selected = viewPropertyType.GetSelected<ProductProperty>();

            if (selected != null)
            {
                var productPropertyQuantity = _productService.GetPropertyQtdUnitByPropertyId(selected.Id);

                if (productPropertyQuantity.Any())
                    throw new Exception(LanguageExtension.i18n("O registro selecionado está sendo utilizado no cadastro de produtos."));
            }
        }

        /// <summary>
        /// Turns a failed Remove check into a veto: e.Cancel stops the grid from removing the row,
        /// and the exception message is shown.
        /// </summary>
        private void GridEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                Remove();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                ShowMessageError(ex, false);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Closes with DialogResult.Cancel and never calls SaveLines, so edits not yet saved are
        /// not persisted.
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
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// An exception from Save, including one from SaveLines, skips the reset to Add mode, so
        /// the form stays open in Update mode and can be saved again.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        #endregion

        #region SetText Translation
        /// <summary>
        /// Localizes the caption, the Cancel button and the grid popup menu; cmdOk's caption comes
        /// from SetTextButtonTranslation instead.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            cmdCancel.SetText();
            viewPropertyType.LocalizePopUpMenu();
        }

        /// <summary>
        /// Maps the mode to the OK button's caption: Add gives the OK label and Update the update
        /// label. Any other mode leaves the text as it was.
        /// </summary>
        public void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.Add:
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;

                case BoFormMode.Update:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;

                default:
                    break;
            }
        }
        #endregion SetText Translation

        #region Component Designer
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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


        private GridViewEditable<ProductProperty> gridEdit;
        private Button cmdCancel;
        private DataGrid gridPropertyType;
        private DevExpress.XtraGrid.Views.Grid.GridView viewPropertyType;
        private Button cmdOk;

        private void InitializeComponent()
        {
            cmdCancel = new Button();
            gridPropertyType = new DataGrid();
            viewPropertyType = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdOk = new Button();
            ((ISupportInitialize)gridPropertyType).BeginInit();
            ((ISupportInitialize)viewPropertyType).BeginInit();
            SuspendLayout();
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom;
            cmdCancel.Location = new Point(86, 250);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(75, 21);
            cmdCancel.TabIndex = 12;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // gridPropertyType
            // 
            gridPropertyType.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridPropertyType.DontSavePosition = false;
            gridPropertyType.Font = new Font("Tahoma", 7.25F);
            gridPropertyType.Location = new Point(5, 8);
            gridPropertyType.MainView = viewPropertyType;
            gridPropertyType.Name = "gridPropertyType";
            gridPropertyType.Size = new Size(554, 231);
            gridPropertyType.TabIndex = 10;
            gridPropertyType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewPropertyType });
            // 
            // viewPropertyType
            // 
            viewPropertyType.GridControl = gridPropertyType;
            viewPropertyType.Name = "viewPropertyType";
            viewPropertyType.OptionsView.ShowDetailButtons = false;
            viewPropertyType.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom;
            cmdOk.Location = new Point(5, 250);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new Size(75, 21);
            cmdOk.TabIndex = 11;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // PropertyTypeForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(564, 278);
            Controls.Add(cmdCancel);
            Controls.Add(gridPropertyType);
            Controls.Add(cmdOk);
            Name = "PropertyTypeForm";
            Text = "Propriedade do Produto";
            ((ISupportInitialize)gridPropertyType).EndInit();
            ((ISupportInitialize)viewPropertyType).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
