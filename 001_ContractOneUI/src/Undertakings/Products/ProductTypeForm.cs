/*
 * Shows every ProductType record in an editable grid where only Description can be changed, and
 * saves the changed rows when the user confirms. The constructor builds the controls and then
 * calls FormatGrid, which binds the data, hooks the grid events, localizes the texts and sets the
 * starting mode. The OK button also serves as the save button. Any cell or list change switches
 * the form to Update mode; a click then saves the changed rows and returns to Add mode, while a
 * click in Add mode closes the dialog with OK. Removing a type is vetoed while products still use
 * it.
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
    public class ProductTypeForm : Form, IFormLanguage
    {
        #region Propriedades
        /// <summary>
        /// Used only by Remove, to find products that refer to the selected type.
        /// </summary>
        IUndertakingProductService _productService;
        #endregion

        #region Construtor
        public ProductTypeForm()
        {
            InitializeComponent();
            _productService = new UndertakingProductService();
            FormatGrid();
        }
        #endregion

        #region Private Methods
        private void FormatGrid()
        {
            // Loads all product types once; they are not reloaded after a save.
            var datasource = DBContractOne.GetAll<ProductType>();
            gridEdit = new GridViewEditable<ProductType>(viewProductType, datasource);
            SetFieldsEditable();
            // Both handlers put the form in Update mode and relabel cmdOk, so the next OK click
            // persists changes instead of closing.
            viewProductType.CellValueChanged += (s, e) =>
            {
                UpdateFormMode(cmdOk, BoFormMode.Update);
                SetTextButtonTranslation(cmdOk, BoFormMode.Update);
            };
            gridEdit.OnChangeList += (s, e) =>
            {
                UpdateFormMode(cmdOk, BoFormMode.Update);
                SetTextButtonTranslation(cmdOk, BoFormMode.Update);
            };
            // Lets Remove veto a row removal before the grid carries it out.
            gridEdit.OnRemoveList += GridEdit_OnRemoveList;
            // SetAllText also sets cmdOk's text, so it must run before the
            // SetTextButtonTranslation call below, which would otherwise lose its caption.
            SetAllText();
            UpdateFormMode(cmdOk, BoFormMode.Add);
            SetTextButtonTranslation(cmdOk, BoFormMode.Add);
        }

        private void SetFieldsEditable()
        {
            viewProductType.SetEditableOnly(new List<string>
            {
                ProductType.FieldsName.Description
            });
        }

        /// <summary>
        /// In Add mode it closes with DialogResult.OK without writing anything. Otherwise it saves
        /// the changed rows, confirms, and resets to Add mode so the next click closes.
        /// </summary>
        private void Save()
        {
            if (BoFormMode.Add.Equals(FormMode))
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            // Filters out rows whose StateRecord is eState.None; for example, if 3 of 20 rows
            // carry another state, SaveLines receives a list of 3.
            DBContractOne.SaveLines(gridEdit.Lines.Where(c => !c.StateRecord.Equals(eState.None)).ToList());
            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            UpdateFormMode(cmdOk, BoFormMode.Add);
            SetTextButtonTranslation(cmdOk, BoFormMode.Add);
        }

        /// <summary>
        /// Checks but does not delete. It throws when GetProductByProdUnitType returns any product
        /// for the selected Id; with no selection or no match it returns without effect.
        /// </summary>
        private void Remove()
        {
            var selected = viewProductType.GetSelected<ProductType>();

            if (selected != null)
            {
                var undertakingProduct = _productService.GetProductByProdUnitType(selected.Id);

                if (undertakingProduct.Any())
                    throw new Exception(LanguageExtension.i18n("O registro selecionado está sendo utilizado no cadastro de produtos."));
            }
        }

        /// <summary>
        /// The exception from Remove becomes a veto: e.Cancel keeps the row in the grid and the
        /// message is shown to the user.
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
        /// Closes with DialogResult.Cancel; SaveLines is never reached, so edits not yet saved are
        /// not written.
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
        /// If Save throws, the mode reset is skipped, so the form stays in Update mode and the user
        /// can retry.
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
        /// Localizes the caption, both buttons and the grid popup menu; cmdOk's text is then
        /// replaced by the mode caption in FormatGrid.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();
            cmdOk.SetText();
            cmdCancel.SetText();
            viewProductType.LocalizePopUpMenu();
        }

        /// <summary>
        /// Sets the OK button caption from the mode: Add gives the OK label and Update the update
        /// label. Any other value leaves the caption unchanged.
        /// </summary>
        private void SetTextButtonTranslation(Button pButton, BoFormMode pBoFormMode)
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
        private IContainer components = null;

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


        private GridViewEditable<ProductType> gridEdit;
        private Button cmdCancel;
        private DataGrid gridProductType;
        private DevExpress.XtraGrid.Views.Grid.GridView viewProductType;
        private Button cmdOk;

        private void InitializeComponent()
        {
            cmdCancel = new Button();
            gridProductType = new DataGrid();
            viewProductType = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdOk = new Button();
            ((ISupportInitialize)gridProductType).BeginInit();
            ((ISupportInitialize)viewProductType).BeginInit();
            SuspendLayout();
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom;
            cmdCancel.Location = new Point(86, 249);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(75, 21);
            cmdCancel.TabIndex = 6;
            cmdCancel.Text = "Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // gridProductType
            // 
            gridProductType.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridProductType.DontSavePosition = false;
            gridProductType.Font = new Font("Tahoma", 7.25F);
            gridProductType.Location = new Point(5, 7);
            gridProductType.MainView = viewProductType;
            gridProductType.Name = "gridProductType";
            gridProductType.Size = new Size(554, 231);
            gridProductType.TabIndex = 4;
            gridProductType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { viewProductType });
            // 
            // viewProductType
            // 
            viewProductType.GridControl = gridProductType;
            viewProductType.Name = "viewProductType";
            viewProductType.OptionsView.ShowDetailButtons = false;
            viewProductType.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom;
            cmdOk.Location = new Point(5, 249);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new Size(75, 21);
            cmdOk.TabIndex = 5;
            cmdOk.Text = "OK";
            cmdOk.Click += cmdOk_Click;
            // 
            // ProductTypeForm
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(564, 278);
            Controls.Add(cmdCancel);
            Controls.Add(gridProductType);
            Controls.Add(cmdOk);
            Name = "ProductTypeForm";
            Text = "Tipo de Produto";
            ((ISupportInitialize)gridProductType).EndInit();
            ((ISupportInitialize)viewProductType).EndInit();
            ResumeLayout(false);
        }


        #endregion
    }
}
