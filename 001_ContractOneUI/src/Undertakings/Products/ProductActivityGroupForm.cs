/*
 * Lets the user view and edit the list of product activity groups in a grid. Changes are saved in
 * one batch, and groups that products still use cannot be deleted. FormatGrid loads every record
 * into a GridViewEditable wrapper and wires its events. Any cell edit or list change switches the
 * form to Updating mode, which relabels the OK button. The next OK click saves only the changed
 * lines and returns to Adding mode. In Adding mode, OK just closes the dialog with OK. A removal
 * is checked against the product service and refused by setting e.Cancel.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings.Products;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Button = Obberel.UI.Button;
using DataGrid = Obberel.UI.DataGrid;
using Form = Obberel.UI.Form;

namespace ContractOne.UI.Undertakings.Products
{
    public class ProductActivityGroupForm : Form
    {
        private IUndertakingProductService _productService;
        /// <summary>
        /// Wraps viewActivityGroup and the loaded list; each of its Lines carries a StateRecord
        /// that Save uses to choose which rows to persist.
        /// </summary>
        private GridViewEditable<ProductActivityGroup> gridEdit;
        private Button cmdCancel;
        private DataGrid gridActivityGroup;
        private DevExpress.XtraGrid.Views.Grid.GridView viewActivityGroup;
        private Button cmdOk;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because SetAllText and FormatGrid use cmdCancel,
        /// cmdOk and viewActivityGroup, which are null until then.
        /// </summary>
        public ProductActivityGroupForm()
        {
            this.InitializeComponent();
            this.SetAllText();
            _productService = new UndertakingProductService();
            FormatGrid();
        }

        private void FormatGrid()
        {
            var list = DBContractOne.GetAll<ProductActivityGroup>();
            gridEdit = new GridViewEditable<ProductActivityGroup>(viewActivityGroup, list);
            SetFieldsEditable();

            // A direct cell edit marks the form dirty: the mode becomes Updating and the OK button
            // reads the translated "&Atualizar", so the next click saves instead of closing.
            viewActivityGroup.CellValueChanged += (s, e) =>
            {
                UpdateFormMode(cmdOk, BoFormMode.Updating);
                SetTextButtonTranslation(cmdOk, BoFormMode.Updating);
            };

            // Adding or removing rows through the wrapper marks the form dirty in the same way.
            gridEdit.OnChangeList += (s, e) =>
            {
                UpdateFormMode(cmdOk, BoFormMode.Updating);
                SetTextButtonTranslation(cmdOk, BoFormMode.Updating);
            };
            gridEdit.OnRemoveList += GridEdit_OnRemoveList;

            // Traduzir PopUpMenu
            viewActivityGroup.LocalizePopUpMenu();

            // The form starts clean in Adding mode, so pressing OK without edits just closes with
            // DialogResult.OK.
            UpdateFormMode(cmdOk, BoFormMode.Adding);
            SetTextButtonTranslation(cmdOk, BoFormMode.Adding);
        }

        /// <summary>
        /// Only Description accepts input, so Id, which Remove uses for its lookup, cannot be
        /// changed from the grid.
        /// </summary>
        private void SetFieldsEditable()
        {
            viewActivityGroup.SetEditableOnly(new List<string>
            {
                ProductActivityGroup.FieldsName.Description
            });
        }

        private void Save()
        {
            if (FormMode == BoFormMode.Adding)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            else
            {
                // Only rows whose StateRecord is not unchanged are sent; for example, ten loaded
                // rows with one edited and one added send a two-item list.
                DBContractOne.SaveLines(gridEdit.Lines.Where(c => c.StateRecord != eState.unchanged).ToList());
                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
                // After a successful save the form returns to Adding mode, so a second OK closes
                // the dialog. If SaveLines throws, this line is never reached: cmdOk_Click shows
                // the error and the form stays in Updating mode.
                UpdateFormMode(cmdOk, BoFormMode.Adding);
                SetTextButtonTranslation(cmdOk, BoFormMode.Adding);
            }
        }

        private void Remove()
        {
            var productActivityGroup = viewActivityGroup.GetSelected<ProductActivityGroup>();
            // Throws when any product references the selected group; with no selection the check
            // is skipped and the removal goes ahead.
            if (productActivityGroup != null && _productService.GetProductByProdUnitActivityGroup(productActivityGroup.Id).Any())
                throw new Exception(LanguageExtension.i18n("O registro selecionado está sendo utilizado no cadastro de produtos."));
        }
        private void GridEdit_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                Remove();
            }
            catch (Exception ex)
            {
                // Setting Cancel when the in-use check fails asks the wrapper to keep the row; the
                // message shown is the text of the exception thrown by Remove.
                e.Cancel = true;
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
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }
        public void SetAllText()
        {
            this.SetText();
            cmdCancel.SetText();
        }

        #region Atualiza text dos botoes conforme fomulário

        /// <summary>
        /// Modes other than Adding and Updating leave the button text as it was.
        /// </summary>
        private void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.Adding:
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;
                case BoFormMode.Updating:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
            }
        }
        #endregion
        #region Código gerado pelo designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            cmdCancel = new Button();
            gridActivityGroup = new DataGrid();
            viewActivityGroup = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdOk = new Button();
            ((System.ComponentModel.ISupportInitialize)gridActivityGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewActivityGroup).BeginInit();
            SuspendLayout();

            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdCancel.Location = new System.Drawing.Point(86, 250);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 21);
            cmdCancel.TabIndex = 9;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += new System.EventHandler(cmdCancel_Click);

            gridActivityGroup.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            gridActivityGroup.DontSavePosition = false;
            gridActivityGroup.Font = new Font("Tahoma", 7.25F);
            gridActivityGroup.Location = new System.Drawing.Point(5, 8);
            gridActivityGroup.MainView = viewActivityGroup;
            gridActivityGroup.Name = "gridActivityGroup";
            gridActivityGroup.Size = new System.Drawing.Size(554, 231);
            gridActivityGroup.TabIndex = 7;
            gridActivityGroup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            viewActivityGroup});

            viewActivityGroup.GridControl = gridActivityGroup;
            viewActivityGroup.Name = "viewActivityGroup";
            viewActivityGroup.OptionsView.ShowDetailButtons = false;
            viewActivityGroup.OptionsView.ShowGroupPanel = false;

            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(5, 250);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 21);
            cmdOk.TabIndex = 8;
            cmdOk.Text = "OK";
            cmdOk.Click += new EventHandler(cmdOk_Click);

            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(564, 278);
            Controls.Add(cmdCancel);
            Controls.Add(gridActivityGroup);
            Controls.Add(cmdOk);
            Name = "ProductUnitActivityGroupForm";
            Text = "Grupo de Atividade";

            ((System.ComponentModel.ISupportInitialize)gridActivityGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewActivityGroup).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
