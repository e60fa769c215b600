/*
 * Builds and saves one price-guarantee readjustment additive from a measurement.
 * AddAdditiveFromPriceGuarantee loads the contract, fills the additive header and walks the
 * measurement lines that need a readjustment. For each such line it computes the quantity and
 * value differences against the contract line's balances, negating them when the measurement is
 * pending correction. CreateAdditiveWithPriceGuarantee turns each difference into an additive line
 * and copies user fields through AddUserFieldsInContractLine. The additive is then stamped with
 * the server date and saved with a single Add.
 */
using System;
using System.Collections.Generic;
using ContractOne.Common;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Helpers.QueryHelpers;
using ContractOne.DI.Measurements;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.DI.UserFieldsDoc.DocUsers;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Additivies;

public class ContractAdditivePriceGuarantee : IContractAdditivePriceGuarantee
{
    public void AddAdditiveFromPriceGuarantee(Measurement measurement, MeasurementStatusEnum msrStatus)
    {
        // Taken once before the loop and used as CreateDate, so the date comes from the server,
        // not the client.
        var currentDate = ServerDate.GetServerDate();

        var additive = Factory.DBContractOne.CreateObject<ContractAdditive>();
        var contract = new ContractQuery().GetContractById(measurement.ContractId);
        additive.TypeEnum = ContractAdditiveTypeEnum.Readjust;
        additive.FillByContract(contract);
        additive.ContractAdditiveReadjustTypeEnum = ContractAdditiveReadjustTypeEnum.PriceGuarantee;

        foreach (var msrLine in measurement.Lines)
        {
            // Lines for which IsNecessaryReadjustToPriceGuarantee is false get no additive line.
            if (!msrLine.IsNecessaryReadjustToPriceGuarantee()) continue;

            var contractLine = new ContractQuery().GetContractLineById(msrLine.ContractLineId);

            // Differences against the contract balances: measured 12 with balance 10 gives
            // quantity 2; measured total 1200 with balance total 1000 gives value 200.
            var additiveQuantity = msrLine.MeasurementValue - contractLine.QuantityBalance;
            var additiveValue = msrLine.MeasurementTotal - contractLine.LineTotalBalance;

            // For PendingCorrection the signs flip, so the example becomes -2 and -200.
            if (msrStatus.Equals(MeasurementStatusEnum.PendingCorrection))
            {
                additiveQuantity *= decimal.MinusOne;
                additiveValue *= decimal.MinusOne;
            }

            CreateAdditiveWithPriceGuarantee(additive, contract, contractLine, additiveQuantity, additiveValue);
        }

        additive.CreateDate = currentDate;
        // Add runs once after the loop, whether or not any line was added.
        additive.Add();
    }
    
    private void CreateAdditiveWithPriceGuarantee(ContractAdditive additive, Contract contract,
       ContractLine contractLine, decimal additiveQuantity, decimal additiveValue)
    {
        // Sets the same header values as the caller, again for every line.
        additive.TypeEnum = ContractAdditiveTypeEnum.Readjust;
        additive.FillByContract(contract);
        additive.ContractAdditiveReadjustTypeEnum = ContractAdditiveReadjustTypeEnum.PriceGuarantee;

        var additiveLine = Factory.DBContractOne.CreateObject<ContractAdditiveLine>();

        additiveLine.LineProcessTypeEnum = LineProcessTypeEnum.PriceGuarantee;
        additiveLine.WhsCode = contractLine.WhsCode;
        // The line is typed Service while the header is Readjust. These assignments come before
        // FillByContractLine, so anything that call sets on the same properties wins.
        additiveLine.TypeEnum = ContractAdditiveTypeEnum.Service;
        additiveLine.BillingTypeEnum = contractLine.BillingTypeEnum;
        additiveLine.RecurrenceTypeEnum = contractLine.RecurrenceTypeEnum;
        additiveLine.SourceEnum = LineSourceNum.Additive;

        additiveLine.FillByContractLine(contractLine);

        // Compares the new total (value plus balance) with the old balance; in the example, 1200
        // against 1000.
        var percent = additive.CalcPercentValue(additiveValue + contractLine.LineTotalBalance,
            contractLine.LineTotalBalance);

        additiveLine.AdditivePercent = percent;
        additiveLine.AdditiveQuantity = additiveQuantity;
        additiveLine.AdditivePriceUnit = contractLine.PriceUnit;
        additiveLine.AdditiveLineTotal = additiveValue;
        // The new balances hold just the difference, not balance plus difference.
        additiveLine.AdditiveNewQuantityBalance = additiveQuantity;
        additiveLine.AdditiveNewTotalBalance = additiveValue;

        AddUserFieldsInContractLine(contractLine, additiveLine);

        additive.Lines.Add(additiveLine);
    }

    private void AddUserFieldsInContractLine(ContractLine contractLine, ContractAdditiveLine additiveLine)
    {
        // Wraps the single line in a list because AddAndFillUserFields works on a collection; this
        // loads the user fields onto contractLine before they are copied.
        var contractLines = new List<ContractLine> {contractLine};

        var userField = new UserFieldHelper();
        userField.AddAndFillUserFields(new DocUserContractLine(), contractLines, Approvals.ApprovalPlaceEnum.Contract,
            UserFieldDocumentLineTypeEnum.Line);

        foreach (var contractFields in contractLine.UserFields)
        {
            var field = contractLine.Collumns[Prefix.UserFieldName(contractFields.FieldName)];
            // A user field with no matching column on the contract line is skipped.
            if (field == null) continue;

            // The value goes both to the additive line's column and to its UserFieldItems
            // dictionary, under the same prefixed name.
            additiveLine.Collumns[Prefix.UserFieldName(contractFields.FieldName)].Value = field.Value;
            ((IDictionary<string, object>)additiveLine.UserFieldItems)[Prefix.UserFieldName(contractFields.FieldName)] = field.Value;
        }
    }
}
