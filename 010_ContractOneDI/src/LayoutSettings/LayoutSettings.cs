using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Archives;
using ContractOne.DI.Factory;
using Obberel.DI;
using System.Data;
using System.IO;

namespace ContractOne.DI.LayoutSettings;

/// <summary>
/// A saved screen layout (the quotation's print settings): its kind, file name and extension, and
/// the file itself kept in an Archive row.
/// </summary>
public class LayoutSettings : TableAdapter
{
    private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
    private readonly TableAdapterField m_LayoutSettingsType = new TableAdapterField(FieldsName.LayoutSettingsType, FieldsDescription.LayoutSettingsType, DbType.Int32);
    private readonly TableAdapterField m_ArchiveId = new TableAdapterField(FieldsName.ArchiveId, FieldsDescription.ArchiveId, DbType.Int32);
    private readonly TableAdapterField m_FileName = new TableAdapterField(FieldsName.FileName, FieldsDescription.FileName, 300);
    private readonly TableAdapterField m_ExtensionFile = new TableAdapterField(FieldsName.ExtensionFile, FieldsDescription.ExtensionFile, 10);

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("LayoutSettings");
    }

    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string LayoutSettingsType = "LayoutSettingsType";
        public static readonly string ArchiveId = "ArchiveId";
        public static readonly string FileName = "FileName";
        public static readonly string ExtensionFile = "ExtensionFile";
    }

    public struct FieldsDescription
    {
        public static readonly string Id = "Código".i18n();
        public static readonly string LayoutSettingsType = "Tipo".i18n();
        public static readonly string ArchiveId = "Arquivo".i18n();
        public static readonly string FileName = "Nome do Arquivo".i18n();
        public static readonly string ExtensionFile = "Extensão".i18n();
    }

    /// <summary>
    /// The file is written to its Archive row before the layout row, so the row keeps its id.
    /// </summary>
    public LayoutSettings()
        : base(Definition.TableName, false)
    {
        OnBeforeAdd += LayoutSettings_OnBeforeAdd;
    }

    public int Id
    {
        get => m_Id.GetInt32();
        set => m_Id.Value = value;
    }

    public int LayoutSettingsType
    {
        get => m_LayoutSettingsType.GetInt32();
        set => m_LayoutSettingsType.Value = value;
    }

    public LayoutSettingsTypeEnum LayoutSettingsTypeEnum
    {
        get => (LayoutSettingsTypeEnum)m_LayoutSettingsType.GetInt32();
        set => m_LayoutSettingsType.Value = (int)value;
    }

    public int ArchiveId
    {
        get => m_ArchiveId.GetInt32();
        set => m_ArchiveId.Value = value;
    }

    public string FileName
    {
        get => m_FileName.GetString();
        set => m_FileName.Value = value;
    }

    public string ExtensionFile
    {
        get => m_ExtensionFile.GetString();
        set => m_ExtensionFile.Value = value;
    }

    /// <summary>
    /// Not a table column; the file bytes that Add and UpdateArchive write to the Archive row.
    /// </summary>
    public MemoryStream Archive { get; set; }

    /// <summary>
    /// The Archive row of this layout; an empty Archive when there is none.
    /// </summary>
    public Archive GetArchiveFromDb()
    {
        return DBContractOne.GetByKey<Archive>(ArchiveId);
    }

    /// <summary>
    /// Writes Archive over the stored file of this layout (a new Archive row when it has none).
    /// </summary>
    public void UpdateArchive()
    {
        var archive = GetArchiveFromDb();
        if (archive.Id == 0)
        {
            ArchiveId = SaveArchive(CreateArchive());
            Update();
            return;
        }

        archive.File = Archive;
        archive.FileDate = DataBaseAdapter.GetServerDate();
        archive.Update();
    }

    private void LayoutSettings_OnBeforeAdd(object sender, TableAdapterEventArgs e)
    {
        if (Archive != null)
            ArchiveId = SaveArchive(CreateArchive());
    }

    private Archive CreateArchive()
    {
        var archive = DBContractOne.CreateObject<Archive>();
        archive.FileName = FileName;
        archive.DirectoryName = FileName;
        archive.FileType = ExtensionFile;
        return archive;
    }

    private int SaveArchive(Archive archive)
    {
        archive.File = Archive;
        archive.FileDate = DataBaseAdapter.GetServerDate();
        archive.Add();
        return archive.Id;
    }
}
