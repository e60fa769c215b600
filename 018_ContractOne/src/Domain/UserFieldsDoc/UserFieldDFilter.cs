/*
 * Builds query predicates that select field definitions by place and line type, comparing the
 * stored integers with the enums cast to int. One overload also requires OnSap to match.
 */
using ContractOne.Domain.Approvals;
using System;
using System.Linq.Expressions;

namespace ContractOne.Domain.UserFieldsDoc
{
    public class UserFieldDFilter
    {
        public static Expression<Func<UserFieldD, bool>> GetByPlaceAndDocLineType(ApprovalPlaceEnum place,
            UserFieldDocumentLineTypeEnum lineType)
        {
            return c => c.DocumentType == (int)place &&
                        c.DocumentLineType == (int)lineType;
        }

        /// <summary>
        /// With onSap false, only fields whose OnSap is false match; this overload has no way to
        /// accept both.
        /// </summary>
        public static Expression<Func<UserFieldD, bool>> GetByPlaceAndDocLineType(ApprovalPlaceEnum place,
            UserFieldDocumentLineTypeEnum lineType, bool onSap)
        {
            return c => c.DocumentType == (int)place &&
                        c.DocumentLineType == (int)lineType &&
                        c.OnSap == onSap;
        }
    }
}
