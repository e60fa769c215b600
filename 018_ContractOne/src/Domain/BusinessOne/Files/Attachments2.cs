/*
 * Holds one attachment entry keyed by AbsEntry and Line, with source, target and sub paths, file
 * name and extension, free text and string flags; Date and UsrID are nullable and may be absent.
 */
namespace ContractOne.Domain.BusinessOne.Files;

public class Attachments2
{
    public int AbsEntry { get; set; }
    public int Line { get; set; }
    public string srcPath { get; set; }
    public string trgtPath { get; set; }
    public string FileName { get; set; }
    public string FileExt { get; set; }
    public DateTime? Date { get; set; }
    public int? UsrID { get; set; }
    public string Copied { get; set; }
    public string Override { get; set; }
    public string subPath { get; set; }
    public string FreeText { get; set; }
    public string CopyToTrgt { get; set; }
    public string CopyToProd { get; set; }
}
