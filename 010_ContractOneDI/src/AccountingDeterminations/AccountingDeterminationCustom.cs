/*
 * Holds one user-defined accounting determination criterion as a table-adapter row: an id, a
 * table-and-field alias, the UDF column it maps to and the value read for it. The service fills
 * these rows from a query whose column aliases match the FieldsName strings. It then sets Field
 * and Value on each row before using the rows as extra conditions. Each property reads and writes
 * through its TableAdapterField, so those fields hold all the state.
 */
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.AccountingDeterminations;

public class AccountingDeterminationCustom : TableAdapter
{
    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string TableAndField = "TableAndField";
        public static readonly string Field = "Field";
        public static readonly string Value = "Value";
    }

    public struct FieldsDescription
    {
        public static readonly string Id = "Id";
        public static readonly string TableAndField = "Tabela e Campo de Usuario";
        public static readonly string Field = "Campo UDf";
        public static readonly string Value = "Valor";
    }
    #region Fields Definition
    private readonly TableAdapterField m_Id = new(FieldsName.Id,
                                                           FieldsDescription.Id,
                                                           DbType.Int32);

    private readonly TableAdapterField m_TableAndField = new(FieldsName.TableAndField,
                                                              FieldsDescription.TableAndField,
                                                              50);

    private readonly TableAdapterField m_Field = new(FieldsName.Field,
                                                                    FieldsDescription.Field,
                                                                    20);

    private readonly TableAdapterField m_Value = new(FieldsName.Value,
                                                                    FieldsDescription.Value,
                                                                  20);
    #endregion

    #region Class constructors and Destructor

    public override void Create()
    {
        
    }

    #endregion

    public AccountingDeterminationCustom() 
    {
        
    }

    #region Properties

    /// <summary>
    /// GetFieldUdf in the service maps Id 12 to 16 onto UDF1 to UDF5; any other Id gives a null
    /// Field.
    /// </summary>
    public int Id
    {
        get => m_Id.GetInt32();
        set => m_Id.Value = value;
    }

    /// <summary>
    /// The service splits this on '-': "OITM-Color" gives table OITM and column U_Color, and text
    /// with no hyphen makes that split throw.
    /// </summary>
    public string TableAndField
    {
        get => m_TableAndField.GetString();
        set => m_TableAndField.Value = value;
    }

    public string Field
    {
        get => m_Field.GetString();
        set => m_Field.Value = value;
    }

    public string Value
    {
        get => m_Value.GetString();
        set => m_Value.Value = value;
    }
    #endregion
}
