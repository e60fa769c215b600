using System;
using Obberel.UI;

namespace ContractOne.UI
{
    public class SupplyMenuService
    {
        public SupplyMenuService(MenuItem pParentMenu)
        {       
        }

        /// <summary>
        /// Any failure in the form's constructor or Show is caught; the inner exception (the
        /// constructor's own) is shown, or the exception itself when there is none.
        /// </summary>
        private void ShowForm<T>(object sender, MenuEventArgs e) where T : Form, new()
        {
            try
            {
                new T().Show();
            }
            catch (Exception ex)
            {
                Program.ShowMessageError(ex.InnerException ?? ex);
            }
        }
    }
}
