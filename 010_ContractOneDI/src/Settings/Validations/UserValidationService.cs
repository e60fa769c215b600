/*
 * Runs the user-defined validation queries registered for a document place and turns the first
 * failing result into an exception that carries the validation name and its message; once one
 * fails, the later validations do not run.
 */
using ContractOne.DI.Factory;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Settings.Validations
{
    public class UserValidationService
    {
        public static List<UserValidation> GetByValidationPlace(ValidationPlaceEnum validationPlace)
        {
            return DBContractOne.GetAll<UserValidation>(new KeyValuePair<string, object>(UserValidation.FieldsName.ValidationPlaceId, validationPlace));
        }

        public static void ExecuteValidation(ValidationPlaceEnum validationPlace, int documentId, string transactionType)
        {
            var validations = GetByValidationPlace(validationPlace);
            foreach (var validation in validations.Where(p => !ContractOne.Common.Verifications.Verify.IsNullOrEmpty(p.Query)))
            {
                var data = validation.ExecuteQuery(documentId, transactionType);
                // A null result or one with no rows counts as a pass.
                if (!ContractOne.Common.Verifications.Verify.IsNull(data) && !ContractOne.Common.Verifications.Verify.IsNullOrZero(data.Rows.Count))
                {
                    var row = data.Rows[0];
                    // Only a value of 1 in column 0 passes; Field<int> needs a non-null int there,
                    // and any other number, such as 0 from the samples, fails.
                    if (row.Field<int>(0) == 1) continue;
                    var mensagem = validation.Name + ":\n " + row.Field<string>(1);
                    throw new Exception(mensagem);
                }
            }
        }
    }
}
