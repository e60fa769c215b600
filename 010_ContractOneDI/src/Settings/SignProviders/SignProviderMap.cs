/*
 * Plain holder of three settable strings with an empty constructor. It has no table, fields or
 * database behaviour.
 */
namespace ContractOne.DI.Settings.SignProviders
{
    public class SignProviderMap
    {
        public string signing_key { get; set; }
        public string document { get; set; }

        public string EnvelopeId { get; set; }

        public SignProviderMap() 
        { 


        }
    }
}
