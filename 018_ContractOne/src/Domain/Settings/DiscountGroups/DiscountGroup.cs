/*
 * Discount group entity with a self-check. Validate throws NullDiscountGroupException when
 * Description is null or empty; otherwise it returns a newly constructed ContractOneResultResponse
 * with nothing added, so a caller learns of a failure only through the exception.
 */
using ContractOne.Domain.Business_Settings;
using ContractOne.Domain.Business_Settings.Exceptions;
using ContractOne.Domain.Exeptions;
using LinqToDB.SqlQuery;
using Microsoft.AspNetCore.Http;
using System;
using System.Security.Cryptography.X509Certificates;

namespace ContractOne.Domain.Settings.DiscountGroups
{
    public class DiscountGroup
    {
        public int Id { get; set; }

        public string Description { get; set; }

        public bool NotDeduceBaseCalc { get; set; }
        public bool Default { get; set; }

        public ContractOneResultResponse Validate()
        {
            var result = new ContractOneResultResponse();

            if (String.IsNullOrEmpty(Description))
            {
                throw new NullDiscountGroupException();
            }

            return result;
        }


    }
}
