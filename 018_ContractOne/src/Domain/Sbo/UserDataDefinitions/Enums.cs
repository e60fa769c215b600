/*
 * Enumerations that describe user-defined field types and subtypes, user table kinds, and a yes/no
 * flag.
 */
namespace ContractOne.Domain.Sbo.UserDataDefinitions;

public enum FieldTypeEnum
{
    Alpha,
    Memo,
    Numeric,
    Date,
    Float
}


/// <summary>
/// Subtype members have explicit integer values, so reordering them leaves their values unchanged;
/// the other enums number their members from zero in declaration order.
/// </summary>
public enum FieldSubTypeEnum
{
    st_None = 0,
    st_Address = 63,
    st_Image = 73,
    st_Link = 66,
    st_Measurement = 77,
    st_Percentage = 37,
    st_Phone = 35,
    st_Price = 80,
    st_Quantity = 81,
    st_Rate = 82,
    st_Sum = 83,
    st_Time = 84,
}

public enum TableTypeEnum
{
    NoObject,
    MasterData,
    MasterDataLines,
    Document,
    DocumentLines,
    ObjectAutoIncrement
}

public enum YesNoEnum
{
    No,
    Yes
}
