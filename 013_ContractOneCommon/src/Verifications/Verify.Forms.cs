using Obberel.DI;
using Obberel.UI;

namespace ContractOne.Common.Verifications
{
    public static partial class Verify
    {
        /// <summary>
        /// OK, find, print and view modes allow no change; add, edit and update do.
        /// </summary>
        public static bool IsFormReadOnly(BoFormMode formMode)
        {
            return formMode == BoFormMode.fm_OK_MODE || formMode == BoFormMode.fm_FIND_MODE ||
                   formMode == BoFormMode.fm_PRINT_MODE || formMode == BoFormMode.fm_VIEW_MODE;
        }

        public static bool IsFormEdit(BoFormMode formMode)
        {
            return formMode == BoFormMode.fm_EDIT_MODE || formMode == BoFormMode.fm_UPDATE_MODE;
        }

        /// <summary>
        /// No record (a grid's new item row, whose line is not added until a value is entered) is one to add (New).
        /// </summary>
        public static bool IsEqualStateRecord(TableAdapter tableAdapter, eState state)
        {
            return (tableAdapter?.StateRecord ?? eState.New) == state;
        }
    }
}
