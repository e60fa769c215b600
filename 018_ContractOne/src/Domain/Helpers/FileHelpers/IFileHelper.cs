/*
 * Declares file helpers: checking a length against a limit, and writing content to a temp file, an
 * XML file or a plain file.
 */
namespace ContractOne.Domain.Helpers.FileHelpers;

public interface IFileHelper
{
    bool IsBiggerThan(int length, int mAX_SIZE);
    void ValidFileLenght(int length, int maxSizeOnMegaBytes);
    string SaveToTempFile(string content, string fileName);
    void SaveXml(string folderPath, string fileName, string xmlContent);
    void SaveFile(string folderPath, string fileName, string content);
}
