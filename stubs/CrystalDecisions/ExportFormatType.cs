// Stand-in for Crystal Reports' export formats (CrystalDecisions.Shared.ExportFormatType); the stand-in writes the same plain text rendering for each.
namespace CrystalDecisions.Shared
{
    public enum ExportFormatType
    {
        NoFormat = 0,
        CrystalReport = 1,
        WordForWindows = 3,
        Excel = 4,
        PortableDocFormat = 5,
        Text = 8,
    }
}
