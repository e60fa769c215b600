/*
 * Filters typing by TipValidation: printable keys outside the allowed kind are marked handled, so
 * the editor drops them; letter mode still accepts spaces.
 */
using System.Windows.Forms;
using Obberel.DI.Validations;

namespace Obberel.UI
{
    public partial class EditTextButton
    {
        /// <summary>What may be typed: only letters, only digits, or anything.</summary>
        public BoTypeValidation TipValidation { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Control keys such as Backspace always pass, so the text stays editable.
            if (!char.IsControl(e.KeyChar))
            {
                if (TipValidation == BoTypeValidation.OnlyLetters && !char.IsLetter(e.KeyChar) && !char.IsWhiteSpace(e.KeyChar)) e.Handled = true;
                if (TipValidation == BoTypeValidation.OnlyNumbers && !char.IsDigit(e.KeyChar)) e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
