/*
 * Builds and runs a SQL query that lists withholding-tax lines (PCH5) in a company database that
 * can still be paid out as guarantee for a contract, and totals them. GetSboQuery assembles the
 * text. GetSboTaxGuarantee formats it and runs it through the shared Connection instance.
 * GetGuaranteeAmount sums the WTAmnt column of the returned rows. A setting adds a second branch
 * for invoices with no measurement, while GetGuaranteeAmountTotal instead sums the WTAmnt of
 * guarantee payment lines already recorded for the contract in a set of statuses.
 */
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace ContractOne.DI.Sbo;

public class TaxGuaranteeService
{
    /// <summary>
    /// Returns one row per invoice entry, tax code, account and measurement, with the summed
    /// WTAmnt. contractId and measurementId are written into the SQL as integers, so companyDb is
    /// the only text input.
    /// </summary>
    public DataTable GetSboTaxGuarantee(int contractId, int measurementId, string companyDb)
    {
        var connection = Connection.Instance;
        // The text from GetSboQuery is passed through SqlFormat.FormatQuery before it is executed.
        var query = SqlFormat.FormatQuery(GetSboQuery(contractId, measurementId, companyDb));
        return connection.SqlServerQuery(query);
    }
    private string GetSboQuery(int contractId, int measurementId, string companyDb)
    {
        // Closing brackets in the database name are doubled so the name stays inside its [ ]
        // delimiters; a null companyDb stays null.
        companyDb = companyDb?.Replace("]", "]]");
    	var query = new StringBuilder();
        query.AppendLine(" SELECT ");
    	query.AppendLine("T0.[Account], ");
        query.AppendLine("T0.[AbsEntry], ");
        query.AppendLine("T0.[WTCode], ");
        query.AppendLine("T1.[WtName], ");
        query.AppendLine("T3.[CardCode], ");
        query.AppendLine("T3.[CardName], ");
        query.AppendLine("T3.[Id], ");
        query.AppendLine("Sum(T0.[WTAmnt]) as [WTAmnt] ");
        // PCH5 is read from the named company database with the [db]..[table] form, while the
        // add-on tables joined below use only their own names and resolve in the connection's
        // current database.
        query.AppendLine("FROM [" + companyDb + "]..[PCH5] T0");
        query.AppendLine($"INNER JOIN [{GuaranteeTax.Definition.TableName}] T1 ON [T1].[WtCode] = [T0].[WTCode] ");
        query.AppendLine($"INNER JOIN [{MeasurementTax.Definition.TableName}] T2 ON T1.[WtCode] = T2.[WtCode] ");
        // Measurement rows must match both the tax code link through T2 and the invoice entry in
        // DocEntry, tying each withholding line to a measurement of the contract.
        query.AppendLine($"INNER JOIN [{Measurement.Definition.TableName}] T3 ON T2.[MeasurementId] = T3.[Id] and T3.[DocEntry] = T0.[AbsEntry] ");
        // Only measurements with StatusId 5 and withholding lines with a positive amount are kept.
        query.AppendLine("WHERE T3.[StatusId] = 5 ");
        query.AppendLine("AND T0.[WTAmnt] > 0 ");         
        query.AppendFormat("AND T3.[ContractId] = {0} ", contractId);
        // A measurementId of 0 adds no single-measurement filter, so every qualifying measurement
        // of the contract is returned.
        if(measurementId != 0)
            query.AppendFormat("AND T3.[Id] = {0} ", measurementId);
        // Drops invoice entries already referenced by a guarantee payment line whose payment
        // document has a StatusId other than 5; lines on documents with StatusId 5 do not block
        // the entry.
        query.AppendLine($"AND NOT EXISTS (SELECT 1 FROM [{ContractGuaranteePaymentLine.Definition.TableName}] [line] ");
        query.AppendLine($"INNER JOIN [{ContractGuaranteePayment.Definition.TableName}] [doc] ON [doc].[Id] = [line].[ContractGuaranteePaymentId] ");
        query.AppendLine("WHERE [line].[AbsEntry] = T0.[AbsEntry] ");
        query.AppendLine("and [doc].[StatusId] <> 5 )");

        // Grouping makes SUM add up several withholding lines with the same code on one invoice.
        // Example: two PCH5 lines of 30 and 20 under one code and measurement become one row with
        // WTAmnt 50.
        query.AppendLine(" GROUP BY T0.[AbsEntry], ");
        query.AppendLine("T0.[WTCode], ");
        query.AppendLine("T1.[WtName], ");
        query.AppendLine("T0.[Account], ");
        query.AppendLine("T3.[CardName], ");
        query.AppendLine("T3.[CardCode], ");
        query.AppendLine("T3.[Id] ");
        // When the setting is on, a second SELECT with the same column order is appended so UNION
        // ALL can stack invoices that have no measurement; those rows carry Id 0.
        if (Setting.GetSetting().AllowProvisionOfRetentionsUnrelated)
        {
            query.AppendLine(" UNION ALL ");

            query.AppendLine(" SELECT ");
            query.AppendLine("T1.[Account], ");
            query.AppendLine("T1.[AbsEntry], ");
            query.AppendLine("T1.[WTCode], ");
            query.AppendLine("T2.[WtName], ");
            query.AppendLine("T0.[CardCode], ");
            query.AppendLine("T0.[CardName], ");
            query.AppendLine("0 AS [Id], ");
            query.AppendLine("Sum(T1.[WTAmnt]) as [WTAmnt] ");
            query.AppendLine("FROM  [" + companyDb + "]..[OPCH] T0 ");
            query.AppendLine("INNER JOIN [" + companyDb + "]..[PCH5] T1 ON T0.[DocEntry] = T1.[AbsEntry] ");
            query.AppendLine($"INNER JOIN [{GuaranteeTax.Definition.TableName}] T2 ON 	[T1].[WTCode] = [T2].[WtCode] ");
            query.AppendLine("WHERE T1.[WTAmnt]>0 ");
            // Invoices that appear in the measurement table for the same business partner are left
            // out here, leaving them to the first branch.
            query.AppendFormat("AND NOT EXISTS (Select 1 From [" + Measurement.Definition.TableName + "] T4 Where T4.[DocEntry] = T0.[DocEntry] and T4.[CardCode] = T0.[CardCode])");
            // Only invoices for the business partner stored on the given contract are considered.
            query.AppendFormat($"AND T0.[CardCode] in (SELECT [CardCode] FROM [{Contract.Definition.TableName}] where [Id]={contractId}) ");
            query.AppendLine($"AND NOT EXISTS (SELECT 1 FROM [{ContractGuaranteePaymentLine.Definition.TableName}] [line] ");
            query.AppendLine($"INNER JOIN [{ContractGuaranteePayment.Definition.TableName}] [doc] ON [doc].[Id] = [line].[ContractGuaranteePaymentId] ");
            query.AppendLine("WHERE [line].[AbsEntry] = T1.[AbsEntry]");
            query.AppendLine("and [doc].[StatusId] <> 5 )");
            // Invoices whose DocEntry is used as BaseEntry by any RPC1 line are excluded.
            query.AppendLine("and T0.[DocEntry] not in ( Select Distinct [BaseEntry] From [" + companyDb + "]..[RPC1] where [BaseEntry] is not null )");


            query.AppendLine(" GROUP BY T1.[AbsEntry], ");
            query.AppendLine("T1.[WTCode], ");
            query.AppendLine("T2.[WtName], ");
            query.AppendLine("T1.[Account], ");
            query.AppendLine("T0.[CardName], ");
            query.AppendLine("T0.[CardCode] ");
        }

        return query.ToString();
    }
    /// <summary>
    /// Adds WTAmnt over the rows of GetSboTaxGuarantee; a value that fails decimal.TryParse adds 0,
    /// and no rows give 0.
    /// </summary>
    public decimal GetGuaranteeAmount(int contractId, int measurementId, string companyDb)
    {
        decimal total = 0;

        var data = GetSboTaxGuarantee(contractId, measurementId, companyDb);

        foreach (DataRow row in data.Rows)
        {
            decimal WTAmnt = 0;
            decimal.TryParse(row["WTAmnt"].ToString(), out WTAmnt);
            total += WTAmnt;
        }
        return total;
    }
    /// <summary>
    /// Sums WTAmnt over guarantee payment lines whose parent payment belongs to contractId and has
    /// one of the four listed statuses, returning 0 when none match.
    /// </summary>
    public decimal GetGuaranteeAmountTotal(int contractId)
    { 
        var statuses = new List<ContractStatusEnum>()
            {
                ContractStatusEnum.PendingApproval,
                ContractStatusEnum.Approved,
                ContractStatusEnum.PaymentProvisioned,
                ContractStatusEnum.PendingCorrection
            };
        var line = DBContractOne.CreateObject<ContractGuaranteePaymentLine>();
        TableQuery queryTable = new TableQuery(line, true, "T0");
        var doc = DBContractOne.CreateObject<ContractGuaranteePayment>();
        TableQuery innerTable = new TableQuery(doc, false, "T1");
        // The join links the line's ContractGuaranteePaymentId (T0) to the payment's Id (T1).
        var joinParam = new QueryParam(line.Collumns[ContractGuaranteePaymentLine.FieldsName.ContractGuaranteePaymentId])
        {
            Value1Column = new QueryParam(doc.Collumns[ContractGuaranteePayment.FieldsName.Id]),
        };
        queryTable.Joins.Add(
        new Join(innerTable, new WhereCollection(joinParam)));
        queryTable.Where.Add(new QueryParam(doc.Collumns[ContractGuaranteePayment.FieldsName.ContractId], contractId));
        queryTable.Where.Add(new QueryParam(doc.Collumns[ContractGuaranteePayment.FieldsName.StatusId], Obberel.DI.eCondition.IsIn, statuses));
        // The contract and status filters apply to the payment table T1, while the collection is
        // filled with line objects.
        var  validateCollection = doc.FillCollection<ContractGuaranteePaymentLine>(queryTable);

        var total =  validateCollection.Sum(c => c.WTAmnt);
        return total;
    }
}
