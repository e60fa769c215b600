/*
 * Records one history entry about a user field: the user, machine, time, text, type and source.
 * The main constructor copies identity from a UserFieldD and stamps the current local time, the
 * machine name and the UserFieldD source. Validate rejects entries missing the field id, name,
 * table, history type or source. SourceEnum is stored as an integer through the To extension, and
 * HistTypeEnum through a cast.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;

namespace ContractOne.Domain.Sbo.UserDataDefinitions;

public class UserFieldDHist
{
    public int Id { get; set; }
    public int LineId { get; set; }
    public string Hist { get; set; }
    public DateTime DateAdd { get; set; }
    public string UserName { get; set; }
    public string MachineName { get; set; }
    public int SourceId { get; set; }
    public HistSourceEnum SourceEnum
    {
        get => (HistSourceEnum)SourceId;
        set => SourceId = value.To<int>();
    }
    public int UserFieldId { get; set; }
    public string FieldName { get; set; }
    public string SboTableName { get; set; }
    public int HistType { get; set; }
    public HistTypeEnum HistTypeEnum
    {
        get => (HistTypeEnum)HistType;
        set => HistType = (int)value;
    }

    /// <summary>
    /// LineId is fixed at 0 here, and the entry points at the field by its Id, FieldName and
    /// SboTableName as they are at construction.
    /// </summary>
    public UserFieldDHist(string userName, string hist, UserFieldD userField, HistTypeEnum histType)
    {
        DateAdd = DateTime.Now;
        UserName = userName;
        MachineName = Environment.MachineName;
        UserFieldId = userField.Id;
        LineId = 0;
        FieldName = userField.FieldName;
        SboTableName = userField.SboTableName;
        Hist = hist;
        SourceEnum = HistSourceEnum.UserFieldD;
        HistTypeEnum = histType;
    }

    public UserFieldDHist()
    {
    }

    /// <summary>
    /// Each check throws with its own message, in the order field id, field name, table, history
    /// type and source; a zero in a numeric property counts as missing.
    /// </summary>
    public void Validate()
    {
        var userFieldId = new decimal(0);
        if (userFieldId.Equals(UserFieldId))
            throw new Exception(MessageService.Message(MessageSystem.EmptyUserField));
        
        if (string.IsNullOrEmpty(FieldName))
            throw new Exception(MessageService.Message(MessageSystem.EmptyFieldName));

        if (string.IsNullOrEmpty(SboTableName))
            throw new Exception(MessageService.Message(MessageSystem.EmptyFieldTable));

        if (((decimal)HistType) == 0)
            throw new Exception(MessageService.Message(MessageSystem.EmptyHistType));

        if (((int)SourceEnum) == 0)
            throw new Exception(MessageService.Message(MessageSystem.EmpryHistSource));
    }
}
