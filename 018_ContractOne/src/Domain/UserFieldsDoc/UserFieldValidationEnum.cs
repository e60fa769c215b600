namespace ContractOne.Domain.UserFieldsDoc
{
    /// <summary>
    /// How a user field's value is validated.
    /// </summary>
    public enum UserFieldValidationEnum
    {
        none = 0,
        ValidValues = 1,//Valores validos
        EntitiesLinked = 2, //Link com entidades
        SqlCommand = 3 //Comando SQL
    }
}
