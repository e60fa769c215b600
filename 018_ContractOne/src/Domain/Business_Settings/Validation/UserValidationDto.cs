/*
 * Holds a validation outcome: the Retorno code and an error text.
 */
namespace ContractOne.Domain.Business_Settings.Validation
{
    public class UserValidationDto
    {
        public int Retorno { get; set; }
        public string Error { get; set; }
    }
}
