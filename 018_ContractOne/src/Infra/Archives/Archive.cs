using System;
using System.IO;

namespace ContractOne.Infra.Archives
{
    public class Archive
    {
        public Archive()
        {

        }

        public int Id { get; set; }

        
        public string? DirectoryName { get; set; }

        public string? FileType { get; set; }

       
        public string? FileName { get; set; }

       
        public DateTime FileDate { get; set; }

        public byte[]? File { get; private set; } = null!;
       
        // the bytes go out as File; a MemoryStream can't be written as JSON
        [Newtonsoft.Json.JsonIgnore]
        public MemoryStream? FileMemory { get; private set; } = null!;

        public string? FileBase64String { get; set; }
        /// <summary>
        /// Gera o file em memorystream a partir do binary armazenado
        /// </summary>
        public void GetFileMemoryFromFile()
        {
            if (File is not null)
                FileMemory = new MemoryStream(File);
            else
                FileMemory = new MemoryStream();
                
        }

        /// <summary>
        /// Atualiza o file e o fileMemory com base na string
        /// </summary>
        /// <param name="fileBase64String"></param>
        public void SetFileMemory(string fileBase64String)
        {
            var stream = new MemoryStream(Convert.FromBase64String(fileBase64String));
            SetFileMemory(stream);
        }

        /// <summary>
        /// Atualiza o file e o fileMemory com base no stream
        /// </summary>
        /// <param name="stream"></param>
        public void SetFileMemory(MemoryStream stream)
        {
            FileMemory = stream;
            File = stream.ToArray();
        }

       
    }

    public class ArchiveAdd
    {
        public string FullFileName { get; set; }
        public DateTime FileDate { get; set; }

        /// <summary>
        /// Base64
        /// </summary>
        public string File { get; set; }
    }

    
}
