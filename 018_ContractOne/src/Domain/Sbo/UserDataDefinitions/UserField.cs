
/*
 * Describes a user-defined field for an SBO table: name, description, type, subtype, size, valid
 * values, links, default and mandatory flag. Name and description enforce length limits in their
 * setters, and the constructor assigns through those setters, so an object is never built with an
 * oversized name or description.
 */
namespace ContractOne.Domain.Sbo.UserDataDefinitions;

public class UserField
{
    /// <summary>
    /// Type is stored as nullable even though a value is always passed here, and ValidValues stays
    /// null until set.
    /// </summary>
    public UserField(string sboTableName, string fieldName, string fieldDescription, FieldTypeEnum type, FieldSubTypeEnum subType, int size)
    {
        SboTableName = sboTableName;
        FieldName = fieldName;
        FieldDescription = fieldDescription;
        Type = type;
        SubType = subType;
        EditSize = size;
    }

    private string _fieldName;
    private string _fieldDescription;

    public string SboTableName { get; set; }

    public string FieldName
    {
        get => _fieldName;
        set
        {
            int maxLenght = 18;

            // A null value throws NullReferenceException on Length; a 19-character name exceeds 18
            // and throws with a message built from the value and the limit.
            if (value.Length > maxLenght)
                throw new Exception(MessageService.Message(MessageSystem.MaxLenght, value, maxLenght.ToString()));

            _fieldName = value;
        }
    }

    public string FieldDescription
    {
        get => _fieldDescription;
        set
        {
            int maxLenght = 30;

            if (value.Length > maxLenght)
                throw new Exception(MessageService.Message(MessageSystem.MaxLenght, value, maxLenght.ToString()));

            _fieldDescription = value;
        }
    }

    public FieldTypeEnum? Type { get; set; }
    public FieldSubTypeEnum SubType { get; set; }
    public int EditSize { get; set; }
    public Dictionary<string, string> ValidValues { get; set; }
    public string LinkedTo { get; set; }
    public string LinkedToUdo { get; set; }
    public string DefaultValue { get; set; }
    public YesNoEnum Mandatory { get; set; }
    public int UserFieldDId { get; set; }

    public string GetTableName()
    {
        return SboTableName;
    }
}
