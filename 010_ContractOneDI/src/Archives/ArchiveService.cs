/*
 * Moves files between disk and stored archive records. Static methods read a file from disk into a
 * record, match the file by name to add or update a row, and remove rows. They also write a
 * record's bytes back to a folder and keep its date in step with the file written. An id-based
 * variant wraps that write and the update that follows in one transaction. Instance methods hand
 * reading and updating to an injected repository.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ContractOne.DI.Archives.Repositories;
using ContractOne.DI.Archives.Services;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.Framework;

namespace ContractOne.DI.Archives
{
    public class ArchiveService : IArchiveService
    {
        private readonly IArchiveRepository _archiveRepository;

        public ArchiveService(IArchiveRepository archiveRepository)
        {
            _archiveRepository = archiveRepository;
        }
        
        public ArchiveService()
        {
            
        }

        public static string SaveFileAt(int pId, string pPath, bool pRemove)
        {
            try
            {
                // The load, the disk write and the update that stores the possibly changed
                // FileDate all run in one transaction. If any step throws, Complete is never
                // reached.
                using (var lCurrentTrans = TransManager.GetTrans("default", true))
                {
                    Archive lArchive = DBContractOne.GetByKey<Archive>(pId, "Arquivo");

                    string lPathAndFile = SaveFileAt(lArchive, pPath, pRemove);
                    lArchive.Update();

                    lCurrentTrans.Complete();

                    return lPathAndFile;
                }
            }
            finally
            {
                // A full garbage collection is forced after every call, whether it succeeds or
                // throws.
                GC.Collect();
            }
        }

        public static int AddOrUpdateBy(string pFileName, int currentId)
        {
            if (!File.Exists(pFileName))
                throw new Exception("Arquivo não existe [{0}]".Fmt(pFileName));

            var lArchiveNew = GetNewArchiveBy(pFileName);

            // Matching is by file name only. A file called "a.pdf" in two different folders maps
            // to the same row, so the second call overwrites that row's content and DirectoryName.
            var lArchive = DBContractOne
                .GetAll<Archive>(
                    new KeyValuePair<string, object>(Archive.FieldsName.FileName, lArchiveNew.FileName))
                .FirstOrDefault();

            // For an existing name the stored row takes the file on disk and is updated, then the
            // new object takes on the stored row's values.
            if (lArchive == null)
                lArchiveNew.Add();
            else
            {
                lArchive.FileDate = lArchiveNew.FileDate;
                lArchive.FileType = lArchiveNew.FileType;
                lArchive.File = lArchiveNew.File;
                lArchive.DirectoryName = lArchiveNew.DirectoryName;
                lArchive.Update();
                lArchiveNew.CopyBy(lArchive);
            }

            return lArchiveNew.Id;
        }

        public static Archive GetNewArchiveBy(string fileName)
        {
            var lArchive = DBContractOne.CreateObject<Archive>();
            var fileInfo = new FileInfo(fileName);

            // For "report.pdf", FileName becomes "report.pdf" and FileType becomes ".pdf", because
            // FileInfo.Extension keeps the leading dot. The whole file is read into memory.
            lArchive.FileDate = fileInfo.CreationTime;
            lArchive.FileType = fileInfo.Extension;
            lArchive.FileName = fileInfo.Name;
            lArchive.File = new MemoryStream(File.ReadAllBytes(fileName));
            lArchive.DirectoryName = fileInfo.DirectoryName;
            return lArchive;
        }

        public static void Remove(int pId)
        {
            var lArchive = DBContractOne.GetByKey<Archive>(pId, "Arquivo");
            lArchive.Remove();
        }

        public static void RemoveIfExists(int pId)
        {
            // An id of zero means no archive is linked, so nothing is loaded or removed.
            if (pId != 0)
                Remove(pId);
        }

        public static Archive GetBy(int id)
        {
            return DBContractOne.GetByKey<Archive>(id);
        }

        public static string SaveFileAt(Archive archive, string path, bool remove = true, string fileName = null)
        {
            string lPathAndFile = System.IO.Path.Combine(path, (fileName ?? archive.FileName));

            FileInfo fileInfo = new FileInfo(lPathAndFile);

            if (remove && fileInfo.Exists)
                File.Delete(lPathAndFile);

            // A fresh FileInfo is used here so that a file deleted just above is seen as absent.
            if (!new FileInfo(lPathAndFile).Exists)
            {
                File.WriteAllBytes(lPathAndFile, archive.File.ToArray());

                fileInfo = new FileInfo(lPathAndFile);
                archive.FileDate = fileInfo.CreationTime;
            }
            else if (fileInfo.CreationTime.ToString(CultureInfo.InvariantCulture)
                     != archive.FileDate.ToString(CultureInfo.InvariantCulture))
            {
                File.WriteAllBytes(lPathAndFile, archive.File.ToArray());
                archive.FileDate = fileInfo.CreationTime;
            }

            return lPathAndFile;
        }

        public Archive Get(int id)
        {
            return _archiveRepository.Get(id);
        }
        
        public void Update(Archive archive)
        {
            _archiveRepository.Update(archive);
            // After the repository saves the record, the record is set back to browse state.
            archive.StateRecord = eState.Browse;
        }
    }
}
