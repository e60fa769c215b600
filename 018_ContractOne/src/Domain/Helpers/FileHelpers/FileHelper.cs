/*
 * Checks file sizes against a megabyte limit and writes text or XML to disk. The save methods
 * create the target folder when it is missing and overwrite an existing file of the same name.
 */
using ContractOne.Common.Localizations;
using System;
using System.IO;
using System.Xml.Linq;

namespace ContractOne.Domain.Helpers.FileHelpers
{
    public class FileHelper : IFileHelper
    {
        public bool IsBiggerThan(int length, int maxSizeOnMegaBytes)
        {
            // Sizes are counted in whole megabytes by integer division. 5,767,168 bytes gives 5,
            // which is not bigger than a limit of 5; 6,291,456 bytes gives 6, which is.
            return (length / 1024 / 1024) > maxSizeOnMegaBytes;
        }
        public void ValidFileLenght(int length, int maxSizeOnMegaBytes)
        {
            if (IsBiggerThan(length, maxSizeOnMegaBytes))
                throw new Exception(LanguageExtension.i18n("Arquivo excede o tamanho permitido de {0} MB.", maxSizeOnMegaBytes));
        }

        /// <summary>
        /// Writes to the system temp folder under the given name and returns the full path for the
        /// caller to open or remove.
        /// </summary>
        public string SaveToTempFile(string content, string fileName)
        {
            string tempPath = Path.GetTempPath();
            string fullPath = Path.Combine(tempPath, fileName);
            File.WriteAllText(fullPath, content);
            return fullPath;
        }

        public void SaveXml(string folderPath, string fileName, string xmlContent)
        {
            string fullPath = Path.Combine(folderPath, fileName);

            if (!Directory.Exists(folderPath))
                Directory.CreateDirectory(folderPath);

            // Because parsing comes first, malformed XML throws before any file is written, though
            // the folder may already have been created.
            XDocument doc = XDocument.Parse(xmlContent);
            doc.Save(fullPath);
        }

        public void SaveFile(string folderPath, string fileName, string content)
        {
            string fullPath = Path.Combine(folderPath, fileName);

            if (!Directory.Exists(folderPath))
                Directory.CreateDirectory(folderPath);

            File.WriteAllText(fullPath, content);
        }

    }
}
