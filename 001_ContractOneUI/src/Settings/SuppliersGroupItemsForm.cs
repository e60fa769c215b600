using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using Obberel.DI.B1.UserPermissions;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using System.Collections.Generic;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Settings
{
    public class SuppliersGroupItemsForm : SettingGridEditForm<SuppliersGroupItems>
    {
        public SuppliersGroupItemsForm()
        {
            Permission.HasPermission(Security.SettingGeneral, PermissionType.ReadOnly, true);
            InitializeGrid("SuppliersGroupItemsForm", i18n("Parceiro por Grupo de Itens"));
        }

        protected override List<SuppliersGroupItems> GetLines() => DBContractOne.GetAll<SuppliersGroupItems>();

        protected override void FormatGrid()
        {
            viewList.SetEditable(new List<string>
                                 {
                                 SuppliersGroupItems.FieldsName.ItmsGrpCod,
                                 SuppliersGroupItems.FieldsName.ItmsGrpNam,
                                 SuppliersGroupItems.FieldsName.QuantitySuppl
                                 },
                                 true);
            GridEdit.OnRemoveList += (s, e) => e.Cancel = false;
        }

        protected override void SaveLines()
        {
            Permission.HasPermission(Security.SettingGeneral, PermissionType.Full, true);
            GridEdit.Lines.ForEach(c => { if (c.StateRecord != Obberel.DI.eState.retrieved) c.UserName = Program.GetUserName(); });
            DBContractOne.SaveLines(GridEdit.Lines);
        }
    }
}
