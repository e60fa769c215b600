using Obberel.DI;

namespace ContractOne.DI.Contracts.Drafts;

/// <summary>
/// Portuguese: Armazenar os tipos de arquivo existente para geração de contrato<br/>
/// English: Store the types of file exists to generate the contract
/// </summary>
public class FileExtensionType : TableAdapterDomain<FileExtensionTypeEnum>
{
    #region Table

    /// <summary>
    /// Portuguese: Definição da tabela<br/>
    /// English: Table Definition
    /// </summary>
    public struct Definition
    {
        /// <summary>
        /// Portuguese: Nome do table, sem os prefixo da soluções 'COne_SBOCOMP_'<br/>
        /// English: Table name, without prefixes of solutions 'COne_SBOCOMP_'
        /// </summary>
        public static readonly string TableName = Prefix.DefaultTableName("FileExtensionType");
    }

    #endregion Table

    /// <summary>
    /// Binds this domain to the prefixed table name from Definition, so the stored rows and the
    /// seed values share one table.
    /// </summary>
    public FileExtensionType() : base(Definition.TableName)
    {
        // The seed list is built only when the base class raises its before-load event, not at
        // construction.
        OnBeforeLoadValues += FileExtensionType_OnBeforeLoadValues;
    }
    
    private void FileExtensionType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        // Each seed row pairs an enum member with the file extension shown for it; adding a format
        // means a new enum member and a new entry here.
        InicialValues = new List<TableAdapter>
        {
            new FileExtensionType
            {
                ID = FileExtensionTypeEnum.Pdf,
                Description = ".pdf"
            },
            new FileExtensionType
            {
                ID = FileExtensionTypeEnum.Rtf,
                Description = ".rtf"
            }
        };
    }
}
