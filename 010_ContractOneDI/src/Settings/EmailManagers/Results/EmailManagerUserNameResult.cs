/*
 * Result shape holding a single UserName text column, read and written through its
 * TableAdapterField.
 */
using Obberel.DI;

namespace ContractOne.DI.Settings.EmailManagers.Results;

public class EmailManagerUserNameResult : TableAdapter
{
    /// <summary>
    /// Built with a null description and a numeric third argument, unlike the other result types,
    /// which pass translated labels.
    /// </summary>
    readonly TableAdapterField m_UserName = new(FieldsName.UserName, null, 100);

    public override void Create()
    {
    }

    public struct FieldsName
    {
        public static readonly string
            UserName = "UserName";
    }

    public string UserName
    {
        get => m_UserName.GetString();
        set => m_UserName.Value = value;
    }
}
