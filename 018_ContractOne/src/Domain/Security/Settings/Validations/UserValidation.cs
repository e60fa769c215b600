/*
 * Holds a named query to run at a given place and checks it, throwing on the first failed rule.
 * validationPlaceEnum reads and writes the same integer as ValidationPlaceId.
 */
using ContractOne.Domain.Enums;
using System;
using System.Linq;

namespace ContractOne.Domain.Security.Settings.Validations
{
    public class UserValidation
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Query { get; set; }
        public int ValidationPlaceId { get; set; }
        public ValidationPlaceEnum validationPlaceEnum { get { return (ValidationPlaceEnum)ValidationPlaceId; } set { ValidationPlaceId = (int)value; } }

        public void Validate()
        {
            if (String.IsNullOrEmpty(Name))
                throw new Exception(MessageService.Message(MessageSystem.ValidationNotInformed));

            if (String.IsNullOrEmpty(Query))
                throw new Exception(MessageService.Message(MessageSystem.NoQuery));

            if (ValidationPlaceId <= 0)
                throw new Exception(MessageService.Message(MessageSystem.ValidationLocalNotInformed));

            // This comes after the null check on Query, so Contains never runs on null; the match
            // is case-sensitive, so "@DocumentId" fails.
            if (!Query.Contains("@documentId"))
                throw new Exception(MessageService.Message(MessageSystem.InvalidQuery));

            // A query of exactly 4000 characters passes, and one of 4001 fails.
            if (Query.Length > 4000)
                throw new Exception(MessageService.Message(MessageSystem.ToBigQuery));
        }
    }
}
