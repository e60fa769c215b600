/*
 * Upload turns one posted file into an Archive. UploadFiles takes several files and returns
 * nothing.
 */
using ContractOne.Infra.Archives;
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.UploadFiles
{
    public interface IUploadFilesService
    {
        Archive Upload(IFormFile file);
        void UploadFiles(List<IFormFile> files);

        string FolderUpload();

    }
}
