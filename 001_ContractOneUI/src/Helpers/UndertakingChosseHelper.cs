using ContractOne.DI.Settings;
using Obberel.UI;

namespace ContractOne.UI.Helpers
{
    /// <summary>
    /// Only keeps the edit it is given. Nothing is read from it here.
    /// </summary>
    public class UndertakingChosseHelper
    {
        private EditText _companyId;

        public void SetCompantEdit(EditText companyId)
        {
            _companyId = companyId;
        }
    }
}
