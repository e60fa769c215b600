/*
 * Holds the key column name, key value, place and line type used to look up user fields with
 * values. The constructor is private, so instances are built through the nested fluent builder,
 * whose setters each return the builder so that calls chain. Values never set keep their defaults:
 * a null name and a zero key.
 */
using ContractOne.Domain.Approvals;

namespace ContractOne.Domain.UserFieldsDoc
{
    public class UserFieldDWithValueParams
    {
        public string KeyFieldName { get; private set; }
        public int KeyValue { get; private set; }
        public ApprovalPlaceEnum Place { get; private set; }
        /// <summary>
        /// Unlike the other properties, LineType has a public setter, so it can still be changed
        /// after Build.
        /// </summary>
        public UserFieldDocumentLineTypeEnum LineType { get; set; }

        /// <summary>
        /// Being private, this constructor can be reached only by the nested builder.
        /// </summary>
        UserFieldDWithValueParams() { }

        public class UserFieldDWithValueParamsBuilder : IUserFieldDWithValueParamsBuilder
        {
            private UserFieldDWithValueParams _params = new UserFieldDWithValueParams();

            /// <summary>
            /// Returns the same instance every time rather than a copy, so setters called after
            /// Build also change objects already returned.
            /// </summary>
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
}
