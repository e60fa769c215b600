/*
 * Builds LINQ expression predicates over UserFieldD that match rows by document type and line
 * type, with both enums cast to their int values; the second overload also requires OnSap to equal
 * the given flag.
 */
using System;
using System.Linq.Expressions;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Sbo.UserDataDefinitions;

namespace ContractOne.Domain.Business_Sbo.UserDataDefinitions;

public class UserFieldDFilter
{
    public static Expression<Func<UserFieldD, bool>> GetByPlaceAndDocLineType(ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType)
    {
        return c => c.DocumentType == ((int)place) && c.DocumentLineType == ((int)lineType);
    }
    public static Expression<Func<UserFieldD, bool>> GetByPlaceAndDocLineType(ApprovalPlaceEnum place, UserFieldDocumentLineTypeEnum lineType, bool onSap)
    {
        return c => c.DocumentType == ((int)place) && c.DocumentLineType == ((int)lineType) && c.OnSap == onSap;
    }
}
