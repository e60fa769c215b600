
/*
 * Holds a user table's name, description and type; the name setter throws when it is longer than
 * 19 characters, so 20 characters fail, and a null name throws NullReferenceException.
 */
namespace ContractOne.Domain.Sbo.UserDataDefinitions;
public class UserTable
{
    private string _tableName;
    public string TableName
    {
        get => _tableName;
        set
        {
            if (value.Length > 19)
                throw new Exception("Nome de tabela não pode ser superior a 19 caracteres");
            _tableName = value;
        }
    }

    public string TableDescription { get; set; }

    public TableTypeEnum TableType { get; set; }

    public UserTable() { }
}
