/*
 * Lets the user edit the stored discount groups in a grid, mark one of them as the default, and
 * save all lines in one step. The grid is bound once to every stored group. Any edit made through
 * the grid or the list wrapper switches the OK button into update mode, so its next click saves
 * instead of closing. SetDefault rewrites the Default flag across all lines, and a format
 * condition shows the default row in bold.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using Obberel.UI.Helpers;
using System.Windows.Forms;
using ContractOne.Common.Localizations;

namespace ContractOne.UI.Settings
{
    public partial class DiscountGroupForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Wraps the grid view and holds the loaded groups; SetDefault, the description check and
        /// saving all read its Lines.
        /// </summary>
        private GridViewEditable<DiscountGroup> gridEditClass = null;

        public DiscountGroupForm()
        {
            // The permission check runs before any control is built.
            Permission.HasPermission(Security.DiscountGroup, Obberel.DI.B1.UserPermissions.PermissionType.Update);

            InitializeComponent();

            InitializeForm();
        }

        private void InitializeForm()
        {
            #region GridEdit
            // Loads all discount groups from the database once; the same objects stay bound for
            // the life of the form.
            gridEditClass = new GridViewEditable<DiscountGroup>(discountGroupView, DBContractOne.GetAll<DiscountGroup>());

            discountGroupView.SetEditable(new List<string>() { DiscountGroup.FieldsName.Description, DiscountGroup.FieldsName.NotDeduceBaseCalc });
            SetAllText();
            // The Default column is not made visible here, yet the format condition below still
            // reads its value.
            discountGroupView.SetVisbleOnly(new List<string>() { DiscountGroup.FieldsName.Id, DiscountGroup.FieldsName.Description, DiscountGroup.FieldsName.NotDeduceBaseCalc });

            // Cell edits and list changes both put the OK button in update mode and relabel it, so
            // the next click saves.
            discountGroupView.CellValueChanged += (s, e) =>
            {
                this.UpdateFormMode(cmdOK, BoFormMode.fm_UPDATE_MODE);
                SetTextButtonTranslation(cmdOK, BoFormMode.fm_UPDATE_MODE);
            };

            gridEditClass.OnChangeList += (s, e) =>
            {
                this.UpdateFormMode(cmdOK, BoFormMode.fm_UPDATE_MODE);
                SetTextButtonTranslation(cmdOK, BoFormMode.fm_UPDATE_MODE);
            };

            // Starts in view mode, where OK just closes the form.
            this.UpdateFormMode(cmdOK, BoFormMode.fm_VIEW_MODE);
            SetTextButtonTranslation(cmdOK, BoFormMode.fm_VIEW_MODE);

            #endregion

            #region FormatCondition
            // Matches rows whose Default value equals 1 and, with the last argument true, styles
            // the whole row, not just the cell.
            DevExpress.XtraGrid.StyleFormatCondition condition = new DevExpress.XtraGrid.StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal, discountGroupView.Columns[DiscountGroup.FieldsName.Default], null, 1, null, true);
            condition.Appearance.Font = new System.Drawing.Font(new System.Drawing.FontFamily("Arial"), 9.0f, System.Drawing.FontStyle.Bold);
            discountGroupView.FormatConditions.Add(condition);
            #endregion
        }

        private void SetDefault()
        {
            // Acts on the selected row; with nothing selected, nothing changes.
            var row = discountGroupView.GetSelected<DiscountGroup>();
            if (row == null) return;

            foreach (var item in gridEditClass.Lines)
            {
                // Each line gets Default true only if it is the selected row, so at most one
                // default remains, and only lines whose flag actually flips are marked modified.
                // Example: A is the default and the user selects B, so A becomes false and B true,
                // and both are marked modified. Selecting A while it is already the default
                // changes nothing and leaves the form mode as it is.
                var set = item.Equals(row);
                if (!(set.Equals(item.Default)))
                {
                    item.Default = set;
                    item.SetModifyState();
                    this.UpdateFormMode(cmdOK, BoFormMode.fm_UPDATE_MODE);
                    SetTextButtonTranslation(cmdOK, BoFormMode.fm_UPDATE_MODE);
                }
            }
            // Repaints the grid so the bold row follows the new flag.
            discountGroupView.RefreshData();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // In view mode there is nothing to save, so OK closes the form with an OK result.
                if (this.FormMode == BoFormMode.fm_VIEW_MODE)
                {
                    DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }

                // A blank description on any line throws before saving, so nothing is written and
                // the catch shows the message.
                AssertDescription(gridEditClass.Lines);

                DBContractOne.SaveLines(gridEditClass.Lines);

                discountGroupView.RefreshData();
                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
                this.UpdateFormMode(cmdOK, BoFormMode.fm_VIEW_MODE);
                SetTextButtonTranslation(cmdOK, BoFormMode.fm_VIEW_MODE);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void AssertDescription(IList<DiscountGroup> listDiscount)
        {
            foreach (var discount in listDiscount)
            {
                if (string.IsNullOrWhiteSpace(discount.Description))
                    throw new Exception(LanguageExtension.i18n("É obrigatório informar a descrição."));
            }
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            try
            {
                SetDefault();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        #region Language
        public void SetAllText()
        {
            this.SetText();
            this.btnDefault.SetText();
            this.cmdCancel.SetText();
            this.discountGroupView.SetGroupPanelText();
            this.cmdOK.SetText();
            this.discountGroupView.LocalizePopUpMenu();
        }

        public void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.fm_VIEW_MODE:
                    // Only view and update modes relabel the button; any other mode keeps its
                    // current text.
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;
                case BoFormMode.fm_UPDATE_MODE:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;

                default:
                    break;
            }
        }
        #endregion
    }
}
