/*
 * Attaches archives to an SAP Business One document by building one Attachments2 object with one
 * line per archive, adding it through the repository and writing the new key to the document's
 * AttachmentEntry. Each archive is first written to the system temp folder, which serves as every
 * line's source path, and those temp files are deleted even when the add throws. Before a line is
 * filled, a file of the same name is deleted from the configured attachment folder if the
 * attachment table already has a line with that name. The document is only changed in memory here.
 */
using ContractOne.DI.Archives;
using ContractOne.DI.Sbo.Interfaces;
using Obberel.DI;
using Obberel.Framework;
using SAPbobsCOM;

namespace ContractOne.DI.Sbo
{
    public class AttachmentSboService : IAttachmentSboService
    {
        private readonly ISboRepository _sboRepository;

        public AttachmentSboService(ISboRepository sboRepository)
        {
            _sboRepository = sboRepository;
        }

        public void AddAttachmentInDocSbo(Documents document, IList<Archive> archives)
        {
            // With no archives nothing is added and AttachmentEntry keeps its current value.
            if (archives.IsEmpty()) return;

            var oAttachments = _sboRepository.CreateDocument<Attachments2>(BoObjectTypes.oAttachments2);
            try
            {
                AddAttachments(oAttachments, archives);
                _sboRepository.Add(oAttachments,"Erro ao salvar anexo no sap.");
            }
            finally
            {
                // Cleanup runs in finally so that a failed add still removes the temp copies
                // written by SetAttachment.
                foreach (var archive in archives)
                {
                    var tempFile = CombineInsideFolder(Path.GetTempPath(), archive.FileName);
                    if (File.Exists(tempFile))
                        File.Delete(tempFile);
                }
            }

            // Reached only when Add did not throw; it reads the key of the most recent add, so no
            // other add may run through the repository in between.
            document.AttachmentEntry = _sboRepository.GetNewObjectKey();
        }

        private void AddAttachments(Attachments2 oAttachments, IEnumerable<Archive> archives)
        {
            PrintPreference printPreference = GetAttachDestPath();
            var isFirstInteration = true;

            foreach (var archive in archives)
            {
                // The first archive fills the line the object already has, and Lines.Add is called
                // only from the second archive on.
                if (!isFirstInteration) oAttachments.Lines.Add();

                RemoveArchiveOfDirectoryIfNecessary(printPreference, archive.FileName);
                SetAttachment(oAttachments, archive);

                isFirstInteration = false;
            }
        }

        private void SetAttachment(Attachments2 oAttachments, Archive archive)
        {
            var tempPath = Path.GetTempPath();
            var tempFile = CombineInsideFolder(tempPath, archive.FileName);
            // Example: FileType empty and FileName "nota.pdf" gives ".pdf", which the Replace
            // below turns into "pdf".
            var extension = string.IsNullOrEmpty(archive.FileType) ? Path.GetExtension(archive.FileName) : archive.FileType;

            File.WriteAllBytes(tempFile, archive.File.ToArray());
            
            oAttachments.Lines.SourcePath = tempPath;
            oAttachments.Lines.FileName = Path.GetFileNameWithoutExtension(archive.FileName);
            oAttachments.Lines.FileExtension = extension.Replace(".", "");
        }

        private void RemoveArchiveOfDirectoryIfNecessary(PrintPreference printPreference, string fileName)
        {
            // Nothing is removed when no attachment line has this name, when there is no
            // print-preference row, or when its AttachPath is empty.
            if (!ExistAttachmentLineOnDb(fileName) || printPreference is null || string.IsNullOrEmpty(printPreference.AttachPath))
                return;

            var attachPath = CombineInsideFolder(printPreference.AttachPath, fileName);

            if (File.Exists(attachPath))
                File.Delete(attachPath);
        }

        /// <summary>
        /// Resolves fileName against folder and returns the full path only if it stays inside that
        /// folder. For example, folder "C:\Temp" with "..\x.txt" resolves to "C:\x.txt", which does
        /// not start with "C:\Temp\", so it throws. The trailing separator in prefix stops
        /// "C:\Temp2\a" from passing for "C:\Temp".
        /// </summary>
        private static string CombineInsideFolder(string folder, string fileName)
        {
            var fullFolder = Path.GetFullPath(folder);
            var fullPath = Path.GetFullPath(Path.Combine(fullFolder, fileName));
            var prefix = fullFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? fullFolder : fullFolder + Path.DirectorySeparatorChar;

            if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException($"Nome de arquivo inválido: {fileName}");

            return fullPath;
        }

        private bool ExistAttachmentLineOnDb(string fullFileName)
        {
            // Matching ignores the extension, so "a.pdf" matches a stored line named "a" whatever
            // its type.
            string fileName = Path.GetFileNameWithoutExtension(fullFileName);
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;

            var contract = new AttachmentLine(companyDb);
            var query = new TableQuery(contract, false);
            query.Where.Add(new QueryParam(contract.Collumns[AttachmentLine.FieldsName.FileName], fileName));

            return contract.FillCollection<AttachmentLine>(query).Any();
        }

        private PrintPreference GetAttachDestPath()
        {
            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;

            var contract = new PrintPreference(companyDb);
            var query = new TableQuery(contract, false);

            // Uses the first print-preference row, or null when the table is empty, a case
            // RemoveArchiveOfDirectoryIfNecessary handles.
            return contract.FillCollection<PrintPreference>(query).FirstOrDefault();
        }
    }
}
