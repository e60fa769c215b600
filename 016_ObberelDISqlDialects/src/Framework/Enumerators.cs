namespace bePoint.Obberel.Framework.Commom
{
    /// <summary>
    /// The framework's common enumerations. The add-on imports them (010's IApprovationDiRepository)
    /// and uses none.
    /// </summary>
    public static class Enumerators
    {
    }
}
