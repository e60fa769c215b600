namespace ContractOne.DI.Helpers.FileHelpers
{
    /// <summary>
    /// File size checks and saving files to disk, as the domain's FileHelper does them, behind the add-on's
    /// IFileHelper.
    /// </summary>
    public class FileHelper : ContractOne.Domain.Helpers.FileHelpers.FileHelper, IFileHelper
    {
    }
}
