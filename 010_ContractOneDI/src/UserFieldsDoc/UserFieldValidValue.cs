/*
 * A serializable description and value pair for a user field's allowed values.
 */
namespace ContractOne.DI.UserFieldsDoc;

[System.Serializable]
public class UserFieldValidValue
{
	public string Description { get; set; }
	public string Value { get; set; }
}
