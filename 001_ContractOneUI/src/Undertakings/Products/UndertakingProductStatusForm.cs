/*
 * A settings grid over every product status record. The constructor checks read-only permission on
 * undertakings before the grid is set up. Only each status's user description can be edited, and
 * adding or removing rows is cancelled. Saving requires full permission, which is checked again at
 * save time, before the grid's lines are written through the database helper.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.UI.Settings;
using Obberel.DI.B1.UserPermissions;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System.Collections.Generic;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Undertakings.Products
{
    public class UndertakingProductStatusForm : SettingGridEditForm<UndertakingProductStatus>
    {
        public UndertakingProductStatusForm()
        {
            // At least read-only access on undertakings is required to open the list, and the
            // check runs before the grid is created.
            Permission.HasPermission(Security.Undertaking, PermissionType.ReadOnly, true);
            InitializeGrid("UndertakingProductStatusForm", i18n("Status do Produto"));
        }

        /// <summary>
        /// All status records are loaded, with no filter.
        /// </summary>
        protected override List<UndertakingProductStatus> GetLines() => DBContractOne.GetAll<UndertakingProductStatus>();

        protected override void FormatGrid()
        {
            viewList.SetEditableOnly(new List<string>
                                 {
                                 UndertakingProductStatus.FieldsName.UserDescription
                                 });
            // The statuses are the system's own: only their user description is edited.
            GridEdit.OnAddList += (s, e) => e.Cancel = true;
            GridEdit.OnRemoveList += (s, e) => e.Cancel = true;
        }

        protected override void SaveLines()
        {
            // Opening needs only read-only access, so full access is checked here, before any line
            // is written.
            Permission.HasPermission(Security.Undertaking, PermissionType.Full, true);
            DBContractOne.SaveLines(GridEdit.Lines);
        }
    }
}
