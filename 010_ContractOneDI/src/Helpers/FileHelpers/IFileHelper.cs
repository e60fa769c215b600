/*
 * Declares file utilities. Sizes are compared and checked against a limit in megabytes, content
 * goes to a temp file with a String result, and XML or text is saved under a folder.
 */
using SAPbobsCOM;
using System;

namespace ContractOne.DI.Helpers.FileHelpers
{
    public interface IFileHelper
    {    
        public Boolean IsBiggerThan(int length, int mAX_SIZE);
        public void ValidFileLenght(int length, int maxSizeOnMegaBytes);

        public String SaveToTempFile(String content, string fileName);

        public void SaveXml(string folderPath, string fileName, string xmlContent);

        public void SaveFile(string folderPath, string fileName, string content);
    }
}
