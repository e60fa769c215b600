/*
 * Lets the user view, create, edit, delete, block and unblock the product units of an undertaking,
 * and manage each unit's periods. FillControls copies a loaded UndertakingProduct into the title
 * fields, the info fields, the property-quantity grid and the period grid. Save and RemoveProduct
 * go the other way: they check a permission, build or update the product from the controls through
 * FillInfoByControls, call _prodUnitService, then reload the tree with FillProducts and
 * FormatLevel. Period actions open UndertakingProductOwnerForm without blocking and refresh the
 * period grid only when it closes with OK. Button handlers send exceptions to ShowMessageError,
 * and the ones whose work sets the wait cursor restore it in finally.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Bubble;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using Obberel.UI.Uploads;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.Infra.Linq2Db;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;

namespace ContractOne.UI.Undertakings.Products.UndertakingProducts
{
    public partial class ProductUnitForm : Obberel.UI.Form, ExtentionsUI.IFormLanguage
    {
        #region Methods
        /// <summary>
        /// Each line copies Enabled from the control set on the line above, so the single argument
        /// is carried down the whole chain, starting at btnUpdatePeriod and txtOcrCodeName5.
        /// txtCode and the option buttons are not part of the chain.
        /// </summary>
        private void SetEnableControls(bool enabled)
        {
            btnUpdatePeriod.Enabled = txtOcrCodeName5.Enabled = enabled;
            txtOcrCodeName4.Enabled = txtOcrCodeName5.Enabled;
            txtOcrCodeName3.Enabled = txtOcrCodeName4.Enabled;
            txtOcrCodeName2.Enabled = txtOcrCodeName3.Enabled;
            txtOcrCodeName.Enabled = txtOcrCodeName2.Enabled;
            txtOcrCode5.Enabled = txtOcrCodeName.Enabled;
            txtOcrCode4.Enabled = txtOcrCode5.Enabled;
            txtOcrCode3.Enabled = txtOcrCode4.Enabled;
            txtOcrCode2.Enabled = txtOcrCode3.Enabled;
            txtOcrCode.Enabled = txtOcrCode2.Enabled;
            txtPrjCode.Enabled = txtOcrCode.Enabled;
            txtPrjName.Enabled = txtPrjCode.Enabled;
            txtCondominiumFee.Enabled = txtPrjName.Enabled;
            txtCommonCharges.Enabled = txtCondominiumFee.Enabled;
            txtWeight.Enabled = txtCommonCharges.Enabled;
            txtCalculationFactor.Enabled = txtWeight.Enabled;
            txtAreaTotal.Enabled = txtCalculationFactor.Enabled;
            txtFreightLand.Enabled = txtAreaTotal.Enabled;
            txtFundLand.Enabled = txtFreightLand.Enabled;
            txtRightLand.Enabled = txtFundLand.Enabled;
            txtLeftLand.Enabled = txtRightLand.Enabled;
            txtComments.Enabled = txtLeftLand.Enabled;
            txtPlace.Enabled = txtComments.Enabled;
            txtGroupActDesc.Enabled = txtPlace.Enabled;
            txtGroupActId.Enabled = txtGroupActDesc.Enabled;
            txtProdTypeDesc.Enabled = txtGroupActId.Enabled;
            txtProdTypeId.Enabled = txtProdTypeDesc.Enabled;
            txtAreaDesc.Enabled = txtProdTypeId.Enabled;
            txtAreaId.Enabled = txtAreaDesc.Enabled;
            txtName.Enabled = txtAreaId.Enabled;
        }

        /// <summary>
        /// Order is title, info, quantities, then periods; for a title (non-postable) product
        /// SetInfoFields writes nothing, so the info controls are not touched.
        /// </summary>
        private void FillControls(UndertakingProduct productUnit)
        {
            SetTitleFields(productUnit);
            SetInfoFields(productUnit);
            SetPropertyQuantities(productUnit);
            SetPeriods(productUnit);
        }

        private void SetTitleFields(UndertakingProduct productUnit)
        {
            // _postableProducts is searched by key for the parent code; when nothing matches,
            // FirstOrDefault yields the default pair, whose Key is null.
            var parent = _postableProducts.FirstOrDefault(c => c.Key.Equals(productUnit.ParentCode));

            // A postable product checks the active option, and anything else checks the title
            // option.
            if (productUnit.Postable) optBtnActive.Checked = productUnit.Postable;
            else optBtnTitle.Checked = true;

            txtCode.EditValue = productUnit.Code;
            txtName.EditValue = productUnit.Name;

            // With no parent entry (null key or null value) the level combo shows the product's
            // own name; otherwise it shows the parent's value.
            if (parent.Key == null || parent.Value == null) cboLevelTitle.SelectedItem = productUnit.Name;
            else cboLevelTitle.SelectedItem = parent.Value;
        }

        private void SetInfoFields(UndertakingProduct productUnit)
        { 
            // Titles have no info tab, so only postable units have these fields loaded.
            if (!productUnit.Postable) return;

            dtDateCreate.EditValue = productUnit.CreateDate;
            txtAreaId.EditValue = productUnit.AreaTypeId;
            txtProdTypeId.EditValue = productUnit.ProductUnitTypeId;
            txtGroupActId.EditValue = productUnit.ActivityGroupId;
            txtPlace.EditValue = productUnit.Place;
            txtComments.EditValue = productUnit.Comments;
            txtLeftLand.EditValue = productUnit.LeftLand;
            txtRightLand.EditValue = productUnit.RightLand;
            txtFundLand.EditValue = productUnit.FundLand;
            txtFreightLand.EditValue = productUnit.FreightLand;
            txtAreaTotal.EditValue = productUnit.AreaTotal;
            txtCalculationFactor.EditValue = productUnit.CalculationFactor;
            txtWeight.EditValue = productUnit.Weight;
            txtCommonCharges.EditValue = productUnit.CommonCharges;
            txtCondominiumFee.EditValue = productUnit.CondominiumFee;
            txtPrjCode.EditValue = productUnit.PrjCode;
            txtOcrCode.EditValue = productUnit.OcrCode;
            txtOcrCode2.EditValue = productUnit.OcrCode2;
            txtOcrCode3.EditValue = productUnit.OcrCode3;
            txtOcrCode4.EditValue = productUnit.OcrCode4;
            txtOcrCode5.EditValue = productUnit.OcrCode5;
        }

        /// <summary>
        /// FillQuantities runs on the product first; the grid's Lines is set to null and then to
        /// the product's list, and FillAll then fills the grid from it.
        /// </summary>
        private void SetPropertyQuantities(UndertakingProduct productUnit)
        {
            productUnit.FillQuantities();
            _gridViewEditPropertyQtd.Lines = null;
            _gridViewEditPropertyQtd.Lines = productUnit.PropertyQuantities;
            _gridViewEditPropertyQtd.FillAll();
        }

        /// <summary>
        /// Periods are loaded by the product and each period fills its own lines before the grid is
        /// bound, so the grid shows complete rows.
        /// </summary>
        private void SetPeriods(UndertakingProduct productUnit)
        {
            productUnit.FillPeriods();
            productUnit.Periods.ForEach(p => p.FillAllLines());
            gridPeriod.DataSource = productUnit.Periods;
            gridPeriod.RefreshDataSource();
            viewPeriod.BestFitColumns();
        }

        /// <summary>
        /// Used after a period dialog closes and before the product is saved: only periods that are
        /// not marked deleted are shown.
        /// </summary>
        private void FillPeriodsBeforeSave(UndertakingProduct product)
        {
            gridPeriod.DataSource = product.Periods.NotDeleteds();
            gridPeriod.RefreshDataSource();
            viewPeriod.BestFitColumns();
        }

        private void CreateContractUndertakingContextMenu()
        {
            // Adds the change-log entry to the context menu; the handler below opens the log for
            // the selected product.
            contextMenu1.Items.Add("Log de Modificações", Properties.Resources.logicon, ShowUndertakingProductLog_Click);
        }

        /// <summary>
        /// If nothing is selected, nothing happens, and errors are shown instead of being thrown to
        /// the menu.
        /// </summary>
        private void ShowUndertakingProductLog_Click(object sender, EventArgs e)
        {
            try
            {
                var product = GetSelectedProduct();
                if (product == null) return;
                ShowChangeLogForm(product);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// A record still in the New state opens no log; any other state opens a non-modal
        /// ChangeLogForm for it.
        /// </summary>
        private static void ShowChangeLogForm(TableAdapter tableAdapter)
        {
            if (tableAdapter.StateRecord != eState.New)
            {
                var changeLogForm = new Obberel.UI.Helpers.Extentions.ChangeLogForm(tableAdapter);
                changeLogForm.Show();
            }
        }

        /// <summary>
        /// FormMode picks the action: New adds and Edit updates. In any other mode product stays
        /// null and the method returns before anything is refreshed. The wait cursor set here is
        /// reset in btnSave_Click's finally.
        /// </summary>
        private void Save()
        {
            Cursor = Cursors.WaitCursor;
            UndertakingProduct product = null;
            if (BoFormMode.New.Equals(FormMode)) product = AddProduct();
            else if (BoFormMode.Edit.Equals(FormMode)) product = EditProduct();
            if (product == null) return;
            // After a save the form goes back to View, reloads the tree, refocuses the saved node,
            // reformats levels and disables Save until the next change.
            SetUpdateFormMode(BoFormMode.View);
            FillProducts();
            SetFocusedTreeNode(product);
            FormatLevel();
            SetBtnSaveEnable(false);
            ShowMessageSuccess();
        }

        private UndertakingProduct AddProduct()
        {
            // The ProductUnitAdd permission is checked before any control is read or the service
            // is called.
            Permission.HasPermission(Security.ProductUnitAdd, Obberel.DI.B1.UserPermissions.PermissionType.DataBase);
            var product = CreateProductByControls();
            _prodUnitService.Add(product);
            return product;
        }

        private UndertakingProduct EditProduct()
        {
            // The ProductUnitEdit permission is checked before the selected product is changed
            // from the controls and updated.
            Permission.HasPermission(Security.ProductUnitEdit, Obberel.DI.B1.UserPermissions.PermissionType.DataBase);
            var product = EditProductByControls();
            _prodUnitService.Update(product);
            return product;
        }

        private void RemoveProduct()
        {
            // The delete permission is checked before the user is asked to confirm.
            Permission.HasPermission(Security.ProductUnitDelete, Obberel.DI.B1.UserPermissions.PermissionType.DataBase);
            var product = GetSelectedProduct();
            // The wider "and its subitems" prompt is used only for a postable unit that has
            // quantities or periods.
            var message = product.Postable && (product.PropertyQuantities.Any() || product.Periods.Any()) ? 
                "Deseja realmente remover o produto e seus subitens?".i18n() : "Deseja realmente remover o produto?".i18n();
            // The wait cursor is set only after confirmation; btnRemove_Click restores it.
            if (!FormHelper.UserConfirm(this, message)) return;
            Cursor = Cursors.WaitCursor;
            _prodUnitService.Delete(product);
            FillProducts();
            FormatLevel();
            ShowMessageSuccess();
        }

        private UndertakingProduct CreateProductByControls()
        {
            // The selected tree node decides where the new product is placed; it may be null when
            // nothing is selected.
            var line = GetSelectedProduct(false);
            var product = DBContractOne.CreateObject<UndertakingProduct>();
            product.UndertakingId = _undertaking.Id;
            product.Postable = optBtnActive.Checked;
            product.Code = txtCode.EditValue.To<string>();
            product.StatusEnum = UndertakingProductStatusEnum.Available;

            // With no selection, a blank product stands in for the selected line, and the new
            // product is forced to be a title.
            if (line == null)
            {
                line = new UndertakingProduct();
                product.Postable = false;
            }

            // && binds tighter than ||. The product becomes a sibling (it takes line.ParentCode)
            // when a title is added while a postable line is selected, or when line.Code has no
            // non-null entry in _postableProducts. Otherwise it becomes a child (it takes
            // line.Code). Example: with title "01" selected and present in _postableProducts,
            // adding a postable unit gives ParentCode "01"; adding a title while postable "01.001"
            // is selected gives "01.001"'s own ParentCode.
            product.ParentCode = !product.Postable && line.Postable
                            || _postableProducts.FirstOrDefault(c => c.Key.Equals(line.Code)).Value == null
                            ? line.ParentCode : line.Code;

            FillInfoByControls(product);
            return product;
        }

        private UndertakingProduct EditProductByControls()
        {
            // Editing changes the selected product object itself and, unlike creation, takes the
            // parent from the level combo.
            var product = GetSelectedProduct();
            FillInfoByControls(product);
            product.ParentCode = cboLevelTitle.Selected.Value.To<string>();
            // The product is marked as modified before it is returned for _prodUnitService.Update.
            product.SetModifyState();
            return product;
        }

        private void FillInfoByControls(UndertakingProduct product)
        {
            // Name is the only field a title keeps; a postable product also takes every info field
            // below.
            product.Name = txtName.EditValue.To<string>();

            if (!product.Postable) return;

            product.AreaTypeId = txtAreaId.EditValue.To<int>();
            product.ProductUnitTypeId = txtProdTypeId.EditValue.To<int>();
            product.ActivityGroupId = txtGroupActId.EditValue.To<int>();
            // ToList copies the grid's lines into a new list that is assigned to the product.
            product.PropertyQuantities = _gridViewEditPropertyQtd.Lines.ToList();
            product.Place = txtPlace.EditValue.To<string>();
            product.Comments = txtComments.EditValue.To<string>();
            // Decimal fields go through ControlsHelper.FormatDecimal rather than the private
            // FormatDecimal below.
            product.LeftLand = ControlsHelper.FormatDecimal(txtLeftLand);
            product.RightLand = ControlsHelper.FormatDecimal(txtRightLand);
            product.FundLand = ControlsHelper.FormatDecimal(txtFundLand);
            product.FreightLand = ControlsHelper.FormatDecimal(txtFreightLand);
            product.AreaTotal = ControlsHelper.FormatDecimal(txtAreaTotal);
            product.CalculationFactor = ControlsHelper.FormatDecimal(txtCalculationFactor);
            product.Weight = ControlsHelper.FormatDecimal(txtWeight);
            product.CommonCharges = ControlsHelper.FormatDecimal(txtCommonCharges);
            product.CondominiumFee = ControlsHelper.FormatDecimal(txtCondominiumFee);
            product.PrjCode = txtPrjCode.EditValue.To<string>();
            product.OcrCode = txtOcrCode.EditValue.To<string>();
            product.OcrCode2 = txtOcrCode2.EditValue.To<string>();
            product.OcrCode3 = txtOcrCode3.EditValue.To<string>();
            product.OcrCode4 = txtOcrCode4.EditValue.To<string>();
            product.OcrCode5 = txtOcrCode5.EditValue.To<string>();
        }

        /// <summary>
        /// Dots become commas before conversion, so "12.5" becomes "12,5" and is then converted
        /// with To&lt;decimal&gt;.
        /// </summary>
        private decimal FormatDecimal(EditText editText) =>
           editText.EditValue.To<string>().Replace(".", ",").To<decimal>();

        /// <summary>
        /// Clears the form and enters New mode with the title option checked and all editable
        /// controls enabled.
        /// </summary>
        private void NewProduct()
        {
            CleanControls();
            SetTitleFieldsEnable(true);
            SetUpdateFormMode(BoFormMode.New);
            optBtnTitle.Checked = true;
            SetEnableControls(true);
        }

        private void BlockOrUnlockProduct()
        {
            var product = GetSelectedProduct();
            // The prompt depends on the current state: a blocked product asks to unblock, and any
            // other asks to block. The service then toggles the state.
            var message = product.IsBlocked() ? "Deseja desbloquear o produto selecionado?".i18n() : "Deseja bloquear o produto selecionado?".i18n();
            if (!FormHelper.UserConfirm(this, message)) return;
            this.Cursor = Cursors.WaitCursor;
            _prodUnitService.BlockOrUnlockProduct(product);
            // The tree is reloaded and the same product is focused again so the user sees its new
            // state.
            FillProducts();
            SetFocusedTreeNode(product);
        }

        private void SetUpdateFormMode(BoFormMode formMode)
        {
            // The View label set by SetTextButtonTranslation is "&OK"; the override below must
            // come after it to show "Salvar" instead.
            UpdateFormMode(btnSave, formMode);
            SetTextButtonTranslation(btnSave, formMode);
            if (BoFormMode.View.Equals(formMode)) 
                btnSave.Text = "Salvar".i18n();
        }

        private void ShowMessageSuccess()
        {
            SetTextOnStatusBar("Operação realizada com sucesso!".i18n(), BoMessageTime.InfineTime, BoStatusBarMessageType.Message);
        }

        private void SetInfoVisible(bool visible) => tabControl1.Visible = visible;
        #endregion

        #region Métodos Periodo
        private void AddPeriod()
        {
            // Periods can be added only while the form is read-only, which means no product insert
            // or update is pending; otherwise a warning is shown and nothing opens.
            if (!Verify.IsFormReadOnly(FormMode))
            {
                SetTextOnStatusBar("Por favor, atualize/insira antes de continuar.".i18n(), BoMessageTime.InfineTime, BoStatusBarMessageType.Warning);
                return;
            }

            var product = GetSelectedProduct();
            // The new period object is shared with the dialog, which fills it in. It is added to
            // the product only if the dialog returns OK.
            var period = DBContractOne.CreateObject<UndertakingProductPeriod>();

            var form = new UndertakingProductOwnerForm(product, period, BoFormMode.New);
            form.Show();
            // The dialog does not block, so this handler runs later. It does nothing if this form
            // has been disposed, and on OK it rebinds the grid and switches to edit mode so the
            // change has to be saved.
            form.FormClosed += (s, e) =>
            {
                if (IsDisposed || !DialogResult.OK.Equals(form.DialogResult)) return;
                product.Periods.Add(period);
                FillPeriodsBeforeSave(product);
                SetForModeEdit();
            };
        }

        private void EditPeriod()
        {
            // Only the main period view counts as a selection; a focused detail view throws the
            // same message as having no period selected.
            var gridView = gridPeriod.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView;
            if (gridView != viewPeriod) throw new Exception("Selecione um período/vigência.".i18n());

            var product = GetSelectedProduct();
            var period = gridView.GetSelected<UndertakingProductPeriod>();
            if (period == null) throw new Exception("Selecione um período/vigência.".i18n());

            // The dialog edits the selected period in place, so after OK the grid only needs
            // rebinding and the form goes to edit mode for saving.
            var form = new UndertakingProductOwnerForm(product, period, BoFormMode.Changing);
            form.Show();
            form.FormClosed += (s, e) =>
            {
                if (IsDisposed || !DialogResult.OK.Equals(form.DialogResult)) return;
                FillPeriodsBeforeSave(product);
                SetForModeEdit();
            };
        }

        private void ActivePeriod()
        {
            // Like AddPeriod, activation is refused while a product insert or update is pending.
            if (!Verify.IsFormReadOnly(FormMode))
            {
                SetTextOnStatusBar("Por favor, atualize/insira antes de continuar.".i18n(), BoMessageTime.InfineTime, BoStatusBarMessageType.Warning);
                return;
            }

            var gridView = gridPeriod.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView;
            if (gridView != viewPeriod) throw new Exception("Selecione um período/vigência.".i18n());

            var product = GetSelectedProduct();
            var period = gridView.GetSelected<UndertakingProductPeriod>();
            if (period == null) throw new Exception("Selecione um período/vigência.".i18n());
            // A period that is already active is rejected before the user is asked to confirm.
            if (period.IsStatusActive()) throw new Exception("Período já está ativo.".i18n());

            var message = "Deseja ativar o período/vigência selecionado? É possível ter apenas um período ativo.".i18n();
            if (!FormHelper.UserConfirm(this, message)) return;
            Cursor = Cursors.WaitCursor;
            // Activation is saved by the period service right away, not through Save; SetPeriods
            // then reloads the periods so the grid shows the new active state.
            _periodServ.Active(period);
            SetPeriods(product);
        }
        #endregion

        #region Events
        private void OptBtnActive_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The info tab is visible only while the active (postable) option is checked,
                // which keeps it in step with FillInfoByControls skipping those fields for titles.
                SetInfoVisible(optBtnActive.Checked);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveProduct();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                NewProduct();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void btnBlock_Click(object sender, EventArgs e)
        {
            try
            {
                BlockOrUnlockProduct();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Sets the OK result before closing so a caller waiting on the dialog result sees
                // it.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void btnAddPeriod_Click(object sender, EventArgs e)
        {
            try
            {
                AddPeriod();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void btnUpdatePeriod_Click(object sender, EventArgs e)
        {
            try
            {
                EditPeriod();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void btnActive_Click(object sender, EventArgs e)
        {
            try
            {
                ActivePeriod();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Edit and Changing share the same label, and View and Ok share "&amp;OK"; any other mode
        /// leaves the button text unchanged.
        /// </summary>
        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.View:
                    pButton.Text = "&OK".i18n();
                    break;
                case BoFormMode.New:
                    pButton.Text = "&Inserir".i18n();
                    break;
                case BoFormMode.Changing:
                    pButton.Text = "&Atualizar".i18n();
                    break;
                case BoFormMode.Edit:
                    pButton.Text = "&Atualizar".i18n();
                    break;
                case BoFormMode.Ok:
                    pButton.Text = "&OK".i18n();
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit dispose, and
            // only if the designer created one; the base form is always disposed afterwards.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
