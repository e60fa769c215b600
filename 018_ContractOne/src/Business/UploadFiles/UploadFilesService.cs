/*
 * Validates uploaded form files and writes them into a per-day folder under the web root, and the
 * single-file path also records an Archive row through the repository. A file passes only when its
 * length is positive and its lowercased extension is not on the blocked list, and both failures
 * throw the same FileNotSet message. GetDirectory builds the dated folder name from FolderUpload
 * and creates it before SaveFileOnWebRoot writes. SaveFile calls it again to fill
 * Archive.DirectoryName with that folder plus a trailing slash.
 */
using ContractOne.Domain;
using ContractOne.Domain.Services.UploadFiles;
using ContractOne.Infra.Archives;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.IO;

namespace ContractOne.Business.UploadFiles
{
    public class UploadFilesService : IUploadFilesService
    {
        private IArchiveRepository _archiveRepository;
        private IHostingEnvironment _environment;

        public UploadFilesService(IArchiveRepository archiveRepository, IHostingEnvironment environment)
        {
            _archiveRepository = archiveRepository;
            _environment = environment;
        }

        /// <summary>
        /// Returns the Archive saved after the file is on disk; any exception from validation,
        /// writing or the repository reaches the caller unchanged.
        /// </summary>
        public Archive Upload(IFormFile file)
        {
            try
            {
                return UploadFileAndSaveArchive(file);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Accepts the extension with or without its leading dot and compares case-sensitively, so
        /// callers lowercase it first; true means the file is rejected.
        /// </summary>
        private bool CheckExtensions(string extension)
        {
            extension = extension.TrimStart('.');
            // markup and script files would be served from the web root as active content
            return (extension.Equals("bin") ||
                extension.Equals("bat") ||
                extension.Equals("htm") ||
                extension.Equals("html") ||
                extension.Equals("svg") ||
                extension.Equals("js") ||
                extension.Equals("exe"));
        }

        /// <summary>
        /// Same checks and write as the Archive path, but no repository record is made.
        /// </summary>
        private void UploadFile(IFormFile file)
        {
            if (CheckObject(file))
                throw new Exception(MessageService.Message(MessageSystem.FileNotSet));

            var extension = Path.GetExtension(file.FileName).ToLower();
            if (CheckExtensions(extension))
                throw new Exception(MessageService.Message(MessageSystem.FileNotSet));

            SaveFileOnWebRoot(file, GetDirectory());
        }

        public void SaveFileOnWebRoot(IFormFile file, string rootDirectory)
        {
            // The trailing separator is forced so that a sibling folder whose name merely begins
            // with the same text cannot pass the prefix test below.
            var baseDirectory = Path.GetFullPath(Path.Combine(_environment.WebRootPath, rootDirectory)).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var filePath = Path.GetFullPath(Path.Combine(_environment.WebRootPath, rootDirectory + "/" + file.FileName));
            // GetFullPath resolves segments such as ".." inside the file name, so a name that
            // resolves outside the dated folder fails this ordinal prefix check and nothing is
            // written.
            if (!filePath.StartsWith(baseDirectory, StringComparison.Ordinal))
                throw new Exception(MessageService.Message(MessageSystem.FileNotSet));

            // FileMode.Create replaces an existing file of the same name in the same day's folder.
            using (var stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                file.CopyTo(stream);
            }
        }

        private Archive UploadFileAndSaveArchive(IFormFile file)
        {
            if (CheckObject(file))
                throw new Exception(MessageService.Message(MessageSystem.FileNotSet));

            var extension = Path.GetExtension(file.FileName).ToLower();
            if (CheckExtensions(extension))
                throw new Exception(MessageService.Message(MessageSystem.FileNotSet));

            SaveFileOnWebRoot(file, GetDirectory());
            return SaveFile(file);
        }

        private bool CheckObject(IFormFile file)
        {
            // True means the upload is rejected, so a zero-byte file fails here.
            return file.Length <= 0;
        }

        private string GetDirectory()
        {
            var folderUpload = FolderUpload();
            // the folder is made under the web root, where SaveFileOnWebRoot writes the files
            Directory.CreateDirectory(Path.Combine(_environment.WebRootPath, folderUpload));

            return folderUpload + "/";
        }

        /// <summary>
        /// Day and month are not zero-padded, so single-digit values stay one character wide in the
        /// folder name.
        /// </summary>
        public string FolderUpload()
        {
            var day = DateTime.Now.Day;
            var month = DateTime.Now.Month;
            var year = DateTime.Now.Year;

            return string.Format("~//uploads/{0}_{1}_{2}", day, month, year);
        }

        private Archive SaveFile(IFormFile file)
        {
            var archive = new Archive();
            archive.DirectoryName = GetDirectory();
            archive.FileName = file.FileName;
            archive.FileDate = DateTime.Now;

            _archiveRepository.Add(archive);

            return archive;
        }

        public void UploadFiles(List<IFormFile> files)
        {
            // Files are processed in list order; the first failing file stops the loop, and files
            // already written stay on disk.
            foreach (var file in files)
            {
                UploadFile(file);
            }
        }
    }
}
