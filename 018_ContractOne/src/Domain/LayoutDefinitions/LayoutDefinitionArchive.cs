/*
 * Maps a row of IV_C1_LayoutDefinitionArchive that holds a layout file as bytes in File, stamped
 * with who updated it and when. FileMemory is an unmapped stream over the same content.
 */
using System;
using System.IO;
using LinqToDB.Mapping;

namespace ContractOne.Domain.LayoutDefinitions;

[Table(Name = "IV_C1_LayoutDefinitionArchive")]
public class LayoutDefinitionArchive
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [Column] public byte[] File { get; private set; }
    [Column] public DateTime? UpdatedAt { get; set; }
    [Column] public string UpdatedBy { get; set; }
    [NotColumn]
    public MemoryStream FileMemory { get; private set; }

    public void GetFileMemoryFromFile() {
        // A null File gives an empty stream, so FileMemory is set after this call.
        FileMemory = File != null ? new MemoryStream(File) : new MemoryStream();
    }
    public void SetFileMemory(string fileBase64String) {
        var stream = new MemoryStream(Convert.FromBase64String(fileBase64String));
        SetFileMemory(stream);
    }
    public void SetFileMemory(MemoryStream stream) {
        FileMemory = stream;
        // ToArray copies the whole buffer whatever the stream's Position is, so File and
        // FileMemory match at this point. Later writes to the stream don't reach File.
        File = stream.ToArray();
    }
    public void ClearFileMemory() => FileMemory = null;
}
