/*
 * Routes documents to bill to either a simple or a grouped billing service according to settings,
 * and merges their results into one response. With GroupInvoiceByCustomer off, everything goes to
 * the simple service. With it on, everything goes to the group service, unless
 * ConsiderParameterReleaseInstallment is also on, in which case BillByBusinessParam splits the
 * input per customer. Every call shown passes notGenerateDocSap as false. DocumentToBillDto
 * carries one row to bill, and its ReleaseInstallmentEnum is a cast view over
 * U_ReleaseInstallment.
 */
using ContractOne.Domain.Billings;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingGroup;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;

public class BillingInstallmentService : IBillingInstallmentService
{
    private readonly IBillingInstallmentSimpleService _billingInstallmentSimpleService;
    private readonly IBillingInstallmentGroupService _billingInstallmentGroupService;
    private readonly ISettingService _settingService;

    public BillingInstallmentService(
        IBillingInstallmentSimpleService billingInstallmentSimpleService,
        IBillingInstallmentGroupService billingInstallmentGroupService,
        ISettingService settingService)
    {
        _billingInstallmentSimpleService = billingInstallmentSimpleService;
        _billingInstallmentGroupService = billingInstallmentGroupService;
        _settingService = settingService;
    }

    public async Task<ContractOneResultResponse> Bill(IEnumerable<DocumentToBillDto> viewModels,
        Action<int> progressBarArgs)
    {
        ContractOneResultResponse response = new();
        // This check runs before settings are read, so an empty sequence never reaches either
        // billing service.
        if (!viewModels.Any()) return response;

        bool notGenerateDocSap = false;
        Setting setting = _settingService.Get();

        if (!setting.GroupInvoiceByCustomer)
            response.result.AddRange((await _billingInstallmentSimpleService.Bill(progressBarArgs,
                viewModels, notGenerateDocSap)).result);
        else
        {
            if (setting.ConsiderParameterReleaseInstallment)
                response.result.AddRange((await BillByBusinessParam(progressBarArgs, viewModels)).result);
            else
                response.result.AddRange((await _billingInstallmentGroupService.Bill(progressBarArgs,
                    viewModels, notGenerateDocSap)).result);
        }

        return response;
    }

    public async Task<ContractOneResultResponse> BillByBusinessParam(Action<int> progressBarArgs, IEnumerable<DocumentToBillDto> viewModels)
    {
        ContractOneResultResponse response = new();
        bool notGenerateDocSap = false;

        // Rows are grouped by CardCode, and the first row of each group decides where the whole
        // group goes: a U_ReleaseInstallment of 1 sends it to the simple list, and any other value
        // sends it to the grouped list. For example, a customer whose rows carry 1 and then 0 is
        // billed entirely as simple. GroupBy never yields an empty group, so FirstOrDefault here
        // always returns a row.
        IEnumerable<IGrouping<string, DocumentToBillDto>> msrAppGrouped =
            viewModels.GroupBy(c => c.CardCode);
        List<DocumentToBillDto> msrAppToBillSimple = new();
        List<DocumentToBillDto> msrAppToBillGrouped = new();

        foreach (IGrouping<string, DocumentToBillDto> msrAppGroup in msrAppGrouped)
        {
            DocumentToBillDto msrApp = msrAppGroup.FirstOrDefault();
            if (msrApp.U_ReleaseInstallment == 1)
                msrAppToBillSimple.AddRange(msrAppGroup);
            else
                msrAppToBillGrouped.AddRange(msrAppGroup);
        }

        // Both services are called even when their list is empty. Simple results are added before
        // grouped ones, and the simple batch finishes before the grouped batch starts.
        response.result.AddRange((await _billingInstallmentSimpleService.Bill(progressBarArgs,
            msrAppToBillSimple, notGenerateDocSap)).result);
        response.result.AddRange((await _billingInstallmentGroupService.Bill(progressBarArgs,
           msrAppToBillGrouped, notGenerateDocSap)).result);

        return response;
    }
}

public class DocumentToBillDto
{
    public int Id { get; set; }
    public string CardCode { get; set; }
    public DateTime DueDate { get; set; }
    public int UsageId { get; set; }
    public int CompanyId { get; set; }
    public string ProjectId { get; set; }
    public int GroupNum { get; set; }
    public string PaymentMethod { get; set; }
    public int ContractId { get; set; }
    public bool ContractGroupingParameter { get; set; }
    public int U_ReleaseInstallment { get; set; }

    /// <summary>
    /// Reading casts the stored int to the enum, and writing stores the enum's int, so both
    /// properties always reflect the same value.
    /// </summary>
    public ReleaseInstallmentTypeEnum ReleaseInstallmentEnum
    {
        get => (ReleaseInstallmentTypeEnum)U_ReleaseInstallment;
        set => U_ReleaseInstallment = (int)value;
    }
}
