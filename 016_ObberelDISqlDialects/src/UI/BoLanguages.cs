namespace Obberel.UI
{
    /// <summary>
    /// Languages of the ERP client, numbered as the client's Application.Language hands them
    /// (cast to int; 29 is the add-on's default, Portuguese); lt_* and ln_* name the same languages.
    /// </summary>
    public enum BoLanguages
    {
        ln_Portuguese_Br = 29,
        ln_English = 2,
        ln_Spanish = 3,
        ln_Spanish_La = 4,
        ln_French = 5,

        lt_Portuguese_Br = ln_Portuguese_Br,
        lt_English = ln_English,
        lt_Spanish = ln_Spanish,
        lt_Spanish_Ar = ln_Spanish_La,
        lt_French = ln_French,
    }
}
