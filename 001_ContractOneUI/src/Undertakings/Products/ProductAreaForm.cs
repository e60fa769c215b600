/*
 * Maintains the product area list in an editable grid where only Description and Symbol can be
 * changed. Changes are saved in one batch, and areas still linked to products cannot be deleted.
 * Records are loaded once into a GridViewEditable wrapper. Cell edits or list changes switch the
 * form to Updating mode and relabel OK, and the next OK persists only rows whose state changed
 * before going back to Adding mode. In Adding mode, OK simply closes with DialogResult.OK.
 * SetAllText, called last in the constructor, translates the form, the Cancel button and the
 * grid's pop-up menu.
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
    public class ProductAreaForm : Form, IFormLanguage
    {
        /// <summary>
        /// Only Remove uses this, to find products that reference an area.
        /// </summary>
        private IUndertakingProductService _productService;
        private GridViewEditable<ProductArea> gridEdit;
        private Button cmdOk;
        private DataGrid gridAreaType;
        private DevExpress.XtraGrid.Views.Grid.GridView viewAreaType;
        private Button cmdCancel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// FormatGrid runs after InitializeComponent because it subscribes to viewAreaType and sets
        /// cmdOk's text. SetAllText does not touch cmdOk, so calling it afterwards keeps the mode
        /// label.
        /// </summary>
        public ProductAreaForm()
        {
            this.InitializeComponent();
            _productService = new UndertakingProductService();
            FormatGrid();
            SetAllText();
        }
        private void FormatGrid()
        {
            var list = DBContractOne.GetAll<ProductArea>();
            gridEdit = new GridViewEditable<ProductArea>(viewAreaType, list);
            SetFieldsEditable();

            // Editing a cell marks the form dirty: OK switches to the translated "&Atualizar"
            // label, and Save takes the persisting branch.
            viewAreaType.CellValueChanged += (s, e) =>
            {
                UpdateFormMode(cmdOk, BoFormMode.Updating);
                SetTextButtonTranslation(cmdOk, BoFormMode.Updating);
            };

            // Changing the row list through the wrapper has the same effect as a cell edit.
            gridEdit.OnChangeList += (s, e) =>
            {
                UpdateFormMode(cmdOk, BoFormMode.Updating);
                SetTextButtonTranslation(cmdOk, BoFormMode.Updating);
            };
            gridEdit.OnRemoveList += GridEdit_OnRemoveList;

            // The form starts with no pending edits, so OK closes the dialog.
            UpdateFormMode(cmdOk, BoFormMode.Adding);
            SetTextButtonTranslation(cmdOk, BoFormMode.Adding);
        }
        private void SetFieldsEditable()
        {
            // Only Description and Symbol accept input; Id, which Remove relies on, is not in the
            // list.
            viewAreaType.SetEditableOnly(new List<string>
            {
                ProductArea.FieldsName.Description,
                ProductArea.FieldsName.Symbol
            });
        }
        private void Save()
        {
            // Adding mode means nothing has been edited since loading or since the last save, so
            // there is nothing to persist.
            if (FormMode == BoFormMode.Adding)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            else
            {
                // Rows in the unchanged state are filtered out; for example, one new row and one
                // edited row among ten sends two rows.
                DBContractOne.SaveLines(gridEdit.Lines.Where(c => c.StateRecord != eState.unchanged).ToList());
                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
                UpdateFormMode(cmdOk, BoFormMode.Adding);
                SetTextButtonTranslation(cmdOk, BoFormMode.Adding);
            }
        }

        private void Remove()
        {
            var productUnitAreaType = viewAreaType.GetSelected<ProductArea>();
            // The in-use lookup runs on the selected area's Id; with no selection the lookup is
            // skipped and removal is allowed.
            if (productUnitAreaType != null && _productService.GetProductByUnitAreaId(productUnitAreaType.Id).Any())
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
                // Cancelling the event keeps the row in the grid, and the error text comes from
                // the exception raised in Remove.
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
            cmdCancel.SetText();
            this.SetText();
            viewAreaType.LocalizePopUpMenu();
        }

        /// <summary>
        /// Any mode other than Adding or Updating leaves the label unchanged.
        /// </summary>
        public void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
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
            cmdOk = new Button();
            gridAreaType = new DataGrid();
            viewAreaType = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)gridAreaType).BeginInit();
            ((System.ComponentModel.ISupportInitialize)viewAreaType).BeginInit();
            SuspendLayout();

            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOk.Location = new System.Drawing.Point(5, 243);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(75, 23);
            cmdOk.TabIndex = 2;
            cmdOk.Text = "OK";
            cmdOk.Click += new EventHandler(cmdOk_Click);

            gridAreaType.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            gridAreaType.DontSavePosition = false;
            gridAreaType.Font = new Font("Tahoma", 7.25F);
            gridAreaType.Location = new System.Drawing.Point(5, 4);
            gridAreaType.MainView = viewAreaType;
            gridAreaType.Name = "gridAreaType";
            gridAreaType.Size = new System.Drawing.Size(554, 228);
            gridAreaType.TabIndex = 0;
            gridAreaType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            viewAreaType});

            viewAreaType.GridControl = gridAreaType;
            viewAreaType.Name = "viewAreaType";
            viewAreaType.OptionsView.ShowDetailButtons = false;
            viewAreaType.OptionsView.ShowGroupPanel = false;

            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdCancel.Location = new System.Drawing.Point(86, 243);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 23);
            cmdCancel.TabIndex = 3;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += new EventHandler(cmdCancel_Click);

            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(564, 278);
            Controls.Add(cmdCancel);
            Controls.Add(gridAreaType);
            Controls.Add(cmdOk);
            Name = "AreaTypeForm";
            Text = "Tipo de Área";

            ((System.ComponentModel.ISupportInitialize)gridAreaType).EndInit();
            ((System.ComponentModel.ISupportInitialize)viewAreaType).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
