namespace Obberel.DI.Validations
{
    /// <summary>What an edit field lets be typed (EditTextButton.TipValidation): anything, only letters, only digits.</summary>
    public enum BoTypeValidation
    {
        None,
        OnlyLetters,
        OnlyNumbers,
    }
}
