/*
 * Carries the parameters for looking up user fields with their values: key field name, key value,
 * place and line type. The constructor is private, so instances come from the nested builder. Each
 * builder setter fills one property and returns the builder for chaining, until Build hands back
 * the object.
 */
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Business_Sbo.UserDataDefinitions;

public class UserFieldDWithValueParams
{
    public string KeyFieldName { get; private set; }
    public int KeyValue { get; private set; }
    public ApprovalPlaceEnum Place { get; private set; }
    public UserFieldDocumentLineTypeEnum LineType { get; set; }

    private UserFieldDWithValueParams()
    {
        
    }   
    
    public class UserFieldDWithValueParamsBuilder : IUserFieldDWithValueParamsBuilder
    {
        /// <summary>
        /// Build returns this same instance rather than a copy, so setters called after Build still
        /// change the object already handed out.
        /// </summary>
        private UserFieldDWithValueParams _params = new();

        public UserFieldDWithValueParams Build()
        {
            return _params;
        }

        public IUserFieldDWithValueParamsBuilder SetKeyFieldName(string keyFieldName)
        {
            _params.KeyFieldName = keyFieldName;
            return this;
        }
        
        public IUserFieldDWithValueParamsBuilder SetKeyValue(int keyValue)
        {
            _params.KeyValue = keyValue;
            return this;
        }

        public IUserFieldDWithValueParamsBuilder SetPlace(ApprovalPlaceEnum place)
        {
            _params.Place = place;
            return this;
        }

        public IUserFieldDWithValueParamsBuilder SetLineType(UserFieldDocumentLineTypeEnum lineType)
        {
            _params.LineType = lineType;
            return this;
        }
    }
}
