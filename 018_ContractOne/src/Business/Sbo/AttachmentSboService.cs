/*
 * Attaches archive files to a Business One document through an Attachments2 object inside a
 * connection transaction. AddAttachmentInDocSbo first loads the file content for archives with Id
 * 0. It then either creates a new attachment entry holding every archive and stores that entry's
 * key on the document, or loads the document's existing entry and appends only the new archives.
 * AddAttachments decides when a new attachment line is started, and SetAttachment writes each file
 * to the temp folder under a timestamped name and points the current line at it.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Services.Sbo;
using ContractOne.Infra.Archives;
using SAPbobsCOM;
using System.Text.RegularExpressions;

namespace ContractOne.Business.Sbo
{
    public class AttachmentSboService : IAttachmentSboService
    {
        private readonly ISboRepository _sboRepository;
        private readonly IConnectionControl _connectionControl;
        private readonly SboCompany _sboCompany;

        public AttachmentSboService(ISboRepository sboRepository, IConnectionControl connectionControl, SboCompany sboCompany)
        {
            _sboRepository = sboRepository;
            _connectionControl = connectionControl;
            _sboCompany = sboCompany;
        }

        public void AddAttachmentInDocSbo(Documents document, IList<Archive> archives)
        {
            // Complete is reached only when every step below succeeds; any return or exception
            // before it leaves the transaction uncompleted.
            using (var transaction = _connectionControl.StartTrans(null))
            {
                if (archives.IsEmpty())
                    return;

                var attachment = _sboRepository.CreateDocument<Attachments2>(BoObjectTypes.oAttachments2, _sboCompany);
                if (archives.FirstOrDefault() == null)
                {
                    return;
                }
                // Archives with Id 0 count as new, and SetFileMemory loads their content from the
                // Base64 string before any file is written.
                var archivesNews = archives.Where(c => c.Id == 0);
                foreach (var archive in archivesNews)
                {
                    archive.SetFileMemory(archive.FileBase64String);
                }
                // An AttachmentEntry of 0 means the document has no attachment record yet, so one
                // is created with all archives and the key it receives is written back to the
                // document.
                if (document.AttachmentEntry == 0)
                {
                    AddAttachments(attachment, archives);

                    _sboRepository.Add(attachment, MessageSystem.AddMessageError);
                    document.AttachmentEntry = _sboRepository.GetNewObjectKey(_sboCompany);
                }
                else
                {
                    // For an existing entry only the new archives are appended; passing false
                    // makes AddAttachments call Lines.Add before the first one, so lines already
                    // in the record are kept.
                    var exists = attachment.GetByKey(document.AttachmentEntry);
                    if (!exists)
                    {
                        throw new Exception(MessageService.Message(MessageSystem.UpdateArchiveMessage));
                    }
                    AddAttachments(attachment, archivesNews, false);

                    _sboRepository.UpdateArchive(attachment, MessageSystem.UpdateMessageError);
                }

                transaction.Complete();
            }
        }

        /// <summary>
        /// When firstFile is true the first archive goes into the current line; every later
        /// archive, or every archive when it is false, calls Lines.Add first so its values land on
        /// a new line.
        /// </summary>
        private void AddAttachments(Attachments2 oAttachments, IEnumerable<Archive> archives, bool firstFile = true)
        {
            var firstRun = firstFile;
            foreach (var archive in archives)
            {
                if (!firstRun)
                    oAttachments.Lines.Add();
                SetAttachment(oAttachments, archive);
                firstRun = false;
            }
        }

        private void SetAttachment(Attachments2 oAttachments, Archive archive)
        {
            int i = 0;

            var newName = string.Empty;
            // Splitting on every non-digit and joining the parts leaves only the digits of
            // DateTime.Now.ToString(), whose layout follows the current culture.
            var timeDigits = string.Join("", Regex.Split(DateTime.Now.ToString(), @"[^\d]"));

            // The loop stops one character before the end, so a dot in the last position is
            // ignored. With several dots, the last one in range wins. A name with no such dot
            // gets the digits appended to the whole name instead.
            for (int j = 0; j < archive.FileName.Length-1; j++)
            {
                i++;
                if (archive.FileName[j] == '.')
                {
                    // For "report.pdf" the dot is at j = 6, so i = 7: Substring(0, 6) gives
                    // "report", then come the digits and a dot, and Substring(7, 3) gives "pdf".
                    newName = archive.FileName.Substring(0, i-1) + timeDigits + "." + archive.FileName.Substring(i, archive.FileName.Length-i);
                }

            }
            if (string.IsNullOrEmpty(newName))
                newName = archive.FileName + timeDigits;
            // GetFileName drops any directory part of the name, so the file is written directly
            // into the temp folder.
            newName = System.IO.Path.GetFileName(newName);
            string folderPath = System.IO.Path.GetTempPath();
            var filePath = System.IO.Path.Combine(folderPath, newName);

            // An explicit FileType takes precedence over the extension of the new name; either
            // way, dots are stripped before it is set on the line.
            var resultExtension = string.IsNullOrEmpty(archive.FileType) ? Path.GetExtension(newName) : archive.FileType;

            // FileMemory is read right after this call, so the file content must be in place by
            // then.
            archive.GetFileMemoryFromFile();

            File.WriteAllBytes(filePath, archive.FileMemory.ToArray());

            // The line gets the folder, the name without its extension and the extension as
            // separate values, which together point at the temp file just written.
            oAttachments.Lines.SourcePath = folderPath;
            oAttachments.Lines.FileName = Path.GetFileNameWithoutExtension(newName);
            oAttachments.Lines.FileExtension = resultExtension.Replace(".", "");
        }
    }
}
