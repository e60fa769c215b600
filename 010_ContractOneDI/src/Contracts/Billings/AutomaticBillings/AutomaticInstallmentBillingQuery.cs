/*
 * Reads from settings and the database what the automatic billing run needs, and holds no state
 * between calls. GetInstallmentsDueOn runs ReadInstallments twice for the same reference day and
 * joins the two lists. The first read matches on the installment due date. The second matches on
 * the billing date but keeps only rows whose due date is empty, so installments without a due date
 * are picked up by their billing date instead. Rows become AutomaticInstallmentToRelease objects.
 * GetDocumentsToBill reads the billable measurement apportionments of one contract and keeps those
 * that belong to the installment's measurement.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.DataTableFunctions;
using ContractOne.DI.Settings;
using ContractOne.Domain.Billings;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ReleaseInstallmentTypeEnum = ContractOne.Domain.Billings.ReleaseInstallmentTypeEnum;
using QueryHelpers = ContractOne.DI.Helpers.QueryHelpers;

namespace ContractOne.DI.Contracts.Billings.AutomaticBillings;

public class AutomaticInstallmentBillingQuery : IAutomaticInstallmentBillingQuery
{
    /// <summary>
    /// A due date in this year or earlier is treated the same as a null due date by IsEmptyDate.
    /// </summary>
    private const int LastYearConsideredEmptyDate = 1900;

    /// <summary>
    /// Maps the two automatic-billing settings into one parameter object, which the service reads
    /// at the start of each run.
    /// </summary>
    public AutomaticBillingParameters GetParameters()
    {
        var setting = Setting.GetSetting();
        return new AutomaticBillingParameters(setting.UseAutomaticInstallmentBilling, setting.DaysBeforeDueToBill);
    }

    /// <summary>
    /// The service takes the date part of this value and adds DaysBeforeDue to it, so the reference
    /// day follows the database server's clock.
    /// </summary>
    public DateTime GetServerDate()
    {
        return QueryHelpers.ServerDate.GetServerDate();
    }

    /// <summary>
    /// No de-duplication is done between the two reads, and the due-date matches come first in the
    /// returned list.
    /// </summary>
    public List<AutomaticInstallmentToRelease> GetInstallmentsDueOn(DateTime referenceDate)
    {
        var installments = ReadInstallments(referenceDate, Installment.FieldsName.DueDate, onlyWithoutDueDate: false);
        // This read selects on the billing date, so it would also return rows that do have a due
        // date; onlyWithoutDueDate drops those.
        installments.AddRange(ReadInstallments(referenceDate, Installment.FieldsName.DateBilling, onlyWithoutDueDate: true));

        return installments;
    }

    /// <summary>
    /// Loads the installment only to get its MeasurementId. It then reads every billing-allowed
    /// apportionment of the active customer contract and filters the rows by that measurement in
    /// memory.
    /// </summary>
    public List<DocumentToBillDto> GetDocumentsToBill(int installmentId, int contractId)
    {
        var installment = DBContractOne.GetByKey<Installment>(installmentId);
        var filters = new BillingFilters
        {
            ContractId = contractId,
            ContractType = ContractTypeEnum.Customer,
            ContractStatus = ContractStatusEnum.Active,
            MeasurementApportionmentStatusId = MeasurementApportionmentStatusEnum.BillingAllowed
        };

        var measurementApportionment = DBContractOne.CreateObject<MeasurementApportionment>();
        var query = new TableQuery();
        var viewQuery = BillingQueryService.GetMeasurementApportionmentToBillViewModel(
            filters,
            MeasurementApportionment.FieldsName.DueDate,
            ref query);

        var documents = measurementApportionment.GetData(viewQuery);

        // The view returns rows for the whole contract, and only rows whose MeasurementId equals
        // the installment's are turned into DTOs.
        return documents.Rows
            .Cast<DataRow>()
            .Where(row => row.Field<int>(MeasurementApportionment.FieldsName.MeasurementId) == installment.MeasurementId)
            .Select(CreateDocumentToBill)
            .ToList();
    }

    /// <summary>
    /// Queries active customer-contract installments flagged for automatic billing, with StartDate
    /// and EndDate both set to referenceDate so a single day is matched. dateType names the date
    /// column that this range applies to.
    /// </summary>
    private static List<AutomaticInstallmentToRelease> ReadInstallments(
        DateTime referenceDate,
        string dateType,
        bool onlyWithoutDueDate)
    {
        var filters = new BillingFilters
        {
            ContractType = ContractTypeEnum.Customer,
            ContractStatus = ContractStatusEnum.Active,
            StartDate = referenceDate,
            EndDate = referenceDate,
            OnlyAutomaticInstallmentBilling = true
        };

        var installment = DBContractOne.CreateObject<Installment>();
        var query = new TableQuery();
        var viewQuery = BillingQueryService.GetInstallmentsToAllowViewModel(
            filters,
            dateType,
            Connection.Instance.ConnectionParameter.CompanyDb,
            ref query);

        var installments = installment.GetData(viewQuery);

        return installments.Rows
            .Cast<DataRow>()
            .Where(row => !onlyWithoutDueDate || IsEmptyDate(row.Field<DateTime?>(Installment.FieldsName.DueDate)))
            .Select(CreateInstallmentToRelease)
            .ToList();
    }

    /// <summary>
    /// Null gives true; a 1900 year gives true; a 1901 year gives false.
    /// </summary>
    private static bool IsEmptyDate(DateTime? date)
    {
        return !date.HasValue || date.Value.Year <= LastYearConsideredEmptyDate;
    }

    /// <summary>
    /// Field&lt;int&gt; throws on a DBNull value, so Id, Sequence and ContractId must be filled. A
    /// null due date becomes DateTime.MinValue, while a non-null date of 1900 or earlier is kept as
    /// read.
    /// </summary>
    private static AutomaticInstallmentToRelease CreateInstallmentToRelease(DataRow row)
    {
        var installment = new AutomaticInstallmentToRelease
        {
            InstallmentId = row.Field<int>(Installment.FieldsName.Id),
            Sequence = row.Field<int>(Installment.FieldsName.Sequence),
            ContractId = row.Field<int>(Installment.FieldsName.ContractId),
            CardCode = row.Field<string>(Installment.FieldsName.CardCode),
            DueDate = row.Field<DateTime?>(Installment.FieldsName.DueDate) ?? DateTime.MinValue,
            ReleaseInstallmentType = GetReleaseInstallmentType(row)
        };

        return installment;
    }

    /// <summary>
    /// DBNull and any integer that is not a defined enum member both map to Null. IsSimpleRelease
    /// treats Null as simple, so such rows are still released by the service.
    /// </summary>
    private static ReleaseInstallmentTypeEnum GetReleaseInstallmentType(DataRow row)
    {
        var value = row[InstallmentToAllowViewModel.ModelFieldsName.U_ReleaseInstallment];

        if (value == DBNull.Value)
            return ReleaseInstallmentTypeEnum.Null;

        // Convert.ToInt32 accepts the column whatever its numeric or string type, before the value
        // is checked against the enum.
        var convertedValue = Convert.ToInt32(value);
        return Enum.IsDefined(typeof(ReleaseInstallmentTypeEnum), convertedValue)
            ? (ReleaseInstallmentTypeEnum)convertedValue
            : ReleaseInstallmentTypeEnum.Null;
    }

    /// <summary>
    /// Reads through DataRowHelper rather than Field&lt;T&gt;, and mixes column names from the
    /// apportionment table and the to-bill view model.
    /// </summary>
    private static DocumentToBillDto CreateDocumentToBill(DataRow row)
    {
        IDataRowHelper dataRow = new DataRowHelper(row);

        var document = new DocumentToBillDto
        {
            Id = dataRow.GetValue<int>(MeasurementApportionment.FieldsName.Id),
            CardCode = dataRow.GetValue<string>(MeasurementApportionment.FieldsName.CardCode),
            DueDate = dataRow.GetValue<DateTime>(MeasurementApportionment.FieldsName.DueDate),
            UsageId = dataRow.GetValue<int>(MeasurementApportionment.FieldsName.UsageId),
            CompanyId = dataRow.GetValue<int>(MeasurementApportionment.FieldsName.CompanyId),
            ProjectId = dataRow.GetValue<string>(MeasurementApportionmentToBillViewModel.ModelFieldsName.ProjectId),
            GroupNum = dataRow.GetValue<int>(MeasurementApportionmentToBillViewModel.ModelFieldsName.GroupNum),
            PaymentMethod = dataRow.GetValue<string>(MeasurementApportionment.FieldsName.PaymentMethod),
            ContractId = dataRow.GetValue<int>(MeasurementApportionment.FieldsName.ContractId),
            ContractGroupingParameter = Connection.Instance.IsHana
                ? dataRow.GetValue<byte>(MeasurementApportionmentToBillViewModel.ModelFieldsName.ContractGroupingParameter) != 0
                : dataRow.GetValue<bool>(MeasurementApportionmentToBillViewModel.ModelFieldsName.ContractGroupingParameter)
        };

        // When the column is DBNull the property keeps its default. Otherwise a null from GetValue
        // is stored as 0.
        if (row[InstallmentToAllowViewModel.ModelFieldsName.U_ReleaseInstallment] != DBNull.Value)
            document.U_ReleaseInstallment = dataRow.GetValue<int?>(MeasurementApportionmentToBillViewModel.ModelFieldsName.U_ReleaseInstallment) ?? 0;

        return document;
    }
}
