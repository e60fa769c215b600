/*
 * Finds contract-line distribution values eligible for readjustment and proposes a readjustment
 * for each by compounding financial index quotations. A caller can then recompute the value from
 * an edited percentage, or the percentage from an edited value, before the rows are turned into
 * contract additives and saved. GetReadjustments loads rows, keeps those passing every eligibility
 * flag, and fills the calculated columns through SetFields. CreateAdditivesAndSave hands the rows
 * to the additive factory and then saves each additive. Progress is reported through three events
 * that are raised only when someone is subscribed.
 */
using ContractOne.DI.Contracts.ContractLineDistributionValues.Readjustment;
using ContractOne.DI.Contracts.Readjustment.AdditiveFactories;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Contracts.FinancialIndexes;

namespace ContractOne.DI.Contracts.ContractLineDistributionValues.Readjustment;

public class DistributionValueReadjustmentService : IDistributionValueReadjustmentService
{
    private readonly IDistributionValueReadjustmentRepository _distributionValueReadjustmentRepository;
    private readonly IDataBaseHelperRepository _dataBaseHelperRepository;
    private readonly IFinancialIndexQuotationService _financialIndexQuotationService;
    private readonly IAdditiveDistributionValueFactory _additiveDistributionValueFactory;
    private readonly ContractOne.Common.Helpers.IPercentageCalculator _percentageCalculator;

    /// <summary>
    /// ZERO and ONE_HUNDRED are the start and end percentages sent to the progress events, and
    /// ONE_HUNDRED also turns percentages into fractions in the arithmetic.
    /// </summary>
    private const int ZERO = 0;
    private const int ONE = 1;
    private const int ONE_HUNDRED = 100;

    /// <summary>
    /// OnStartProcessDoc carries 0 percent and a step label, OnProcessDoc carries the running
    /// percentage, and OnEndProcessDoc carries 100 percent.
    /// </summary>
    public event OnProcessDocumentsHandle OnProcessDoc;
    public event OnProcessDocumentsHandle OnStartProcessDoc;
    public event OnProcessDocumentsHandle OnEndProcessDoc;

    public DistributionValueReadjustmentService(
        IDistributionValueReadjustmentRepository distributionValueReadjustmentRepository,
        IDataBaseHelperRepository dataBaseHelperRepository,
        IFinancialIndexQuotationService financialIndexQuotationService,
        IAdditiveDistributionValueFactory additiveDistributionValueFactory,
        ContractOne.Common.Helpers.IPercentageCalculator percentageCalculator
        )
    {
        _distributionValueReadjustmentRepository = distributionValueReadjustmentRepository;
        _dataBaseHelperRepository = dataBaseHelperRepository;
        _financialIndexQuotationService = financialIndexQuotationService;
        _additiveDistributionValueFactory = additiveDistributionValueFactory;
        _percentageCalculator = percentageCalculator;
    }

    /// <summary>
    /// Keeps rows with a positive ReferenceValue that are active provider contracts billed by
    /// calculation, with a distribution-investor calculation type, contract value origin,
    /// centralized or sprayed provisioning and no total disagreement. Only the kept rows get
    /// calculated fields, and an empty repository result yields an empty list.
    /// </summary>
    public List<DistributionValueReadjustment> GetReadjustments(IDistributionValueReadjustmentFilter filters)
    {
        List<DistributionValueReadjustment> lines = _distributionValueReadjustmentRepository.GetDistributionValueReadjustments(filters);

        List<DistributionValueReadjustment> filteredLines = lines.Where(c =>
            c.ReferenceValue > 0
            && c.IsContractActive
            && c.IsContractProvider
            && c.IsBillingCalculation
            && c.IsCalculationDistributionInvestor
            && c.IsValueOriginContract
            && c.IsClassificationProvisionCentralizedOrSprayed
            && c.IsNotDisagreementTotal).ToList();

        SetFields(filteredLines);

        return filteredLines;
    }


    public void SetFields(List<DistributionValueReadjustment> lines)
    {
        foreach (DistributionValueReadjustment row in lines)
            SetFieldsCalculations(row);
    }

    /// <summary>
    /// Compounds the row's index quotations into a percentage, applies it to ReferenceValue, and
    /// writes the same two results to both the suggested and the editable columns. Each row makes
    /// its own quotation and server-date calls.
    /// </summary>
    public void SetFieldsCalculations(DistributionValueReadjustment row)
    {
        int financialIndexId = row.FinancialIndexId;
        DateTime dueDateBase = row.DueDateBase;
        DateTime birthdayDate = row.BirthdayDate;

        List<FinancialIndexQuotation> financialIndexList = _financialIndexQuotationService.GetFinancialQuotation(financialIndexId, dueDateBase, birthdayDate);
        decimal readjustmentPercentage = GetReadjustmentPercentage(financialIndexList);

        decimal itemValue = row.ReferenceValue;
        decimal readjustmentAmount = CalcReadjustmentValue(itemValue, readjustmentPercentage);

        row.SuggestedPercentage = readjustmentPercentage;
        row.SuggestedReadJustment = readjustmentAmount;
        row.ReadjustmentPercent = readjustmentPercentage;
        row.ReadjustmentValue = readjustmentAmount;

        row.NewBirthdayDate = _dataBaseHelperRepository.GetServerDate();
    }

    /// <summary>
    /// Compounds successive index rates: a pair a, b becomes a*b/100 + a + b, which equals ((1 +
    /// a/100)(1 + b/100) - 1) * 100. For example, rates 1, 2 and 0.5 give 1*2/100 + 1 + 2 = 3.02,
    /// then 3.02*0.5/100 + 3.02 + 0.5 = 3.5351. An empty or one-item list returns 0, and the result
    /// is rounded to five decimals.
    /// </summary>
    public decimal GetReadjustmentPercentage(List<FinancialIndexQuotation> financialIndexList)
    {
        decimal quotationIndexAmount1, quotationIndexAmount2, sumOfQuotation = 0;

        for (int i = 0; i < financialIndexList.Count; i++)
        {
            FinancialIndexQuotation quotationIndex = financialIndexList[i];

            //Primeiro item da lista não terá cálculo - Apenas pegar o item anterior (que está fora do período da lista
            if (i == 0)
                continue;

            // While the running total is zero, the step combines the previous item's rate with the
            // current one instead of using the total.
            if (sumOfQuotation == 0)
            {
                quotationIndexAmount1 = financialIndexList[i - 1].AmountIndex;
                quotationIndexAmount2 = quotationIndex.AmountIndex;

                sumOfQuotation = (quotationIndexAmount1 * quotationIndexAmount2 / ONE_HUNDRED) + quotationIndexAmount1 + quotationIndexAmount2;
            }
            else
            {
                quotationIndexAmount1 = sumOfQuotation;
                quotationIndexAmount2 = quotationIndex.AmountIndex;

                sumOfQuotation = (quotationIndexAmount1 * quotationIndexAmount2 / ONE_HUNDRED) + quotationIndexAmount1 + quotationIndexAmount2;
            }
        }

        return Math.Round(sumOfQuotation, 5);
    }

    /// <summary>
    /// Recomputes ReadjustmentValue from ReferenceValue and the edited ReadjustmentPercent. It
    /// throws, leaving the row unchanged, if the percent is zero or ReferenceValue is not positive.
    /// </summary>
    public void ChangeReadjustmentValue(DistributionValueReadjustment row)
    {
        ValidReadjustmentPercent(row);

        decimal valueToReadjust = GetValueToReadjust(row);
        decimal newReadjustmentValue = CalcReadjustmentValue(valueToReadjust, row.ReadjustmentPercent);
        row.ReadjustmentValue = newReadjustmentValue;
    }

    /// <summary>
    /// Inverse of ChangeReadjustmentValue, and it does no percent check. Because the value holds
    /// the full new amount, a value of 1035 on a reference of 1000 gives (1035 - 1000) / 1000 * 100
    /// = 3.5.
    /// </summary>
    public void ChangeReadjustmentePercentage(DistributionValueReadjustment row)
    {
        decimal valueToReadjust = GetValueToReadjust(row);
        decimal newPercentual = CalcPercentApplied(row.ReadjustmentValue, valueToReadjust);
        row.ReadjustmentPercent = newPercentual;
    }

    public decimal GetValueToReadjust(DistributionValueReadjustment row)
    {
        decimal itemValue = row.ReferenceValue;
        if (itemValue <= 0)
            throw new Exception($"Não há valor para reajuste para distribuição do contrato [{row.ContractId}]");

        return itemValue;
    }

    /// <summary>
    /// Returns the whole adjusted amount, not just the increase; for example, 1000 at 3.5351
    /// percent gives 1000 * 1.035351 = 1035.351. No rounding is applied.
    /// </summary>
    public decimal CalcReadjustmentValue(decimal itemValue, decimal quotationIndexAmount)
    {
        return itemValue * (1 + quotationIndexAmount / ONE_HUNDRED);
    }

    /// <summary>
    /// Returns 0 when the values are equal or oldValue is zero, which avoids dividing by zero. A
    /// new value below the old one gives a negative percent.
    /// </summary>
    public decimal CalcPercentApplied(decimal newValue, decimal oldValue)
    {
        if (newValue == oldValue || oldValue == 0)
            return 0;
        else
            return ((newValue - oldValue) / oldValue) * ONE_HUNDRED;
    }

    public void ValidReadjustmentPercent(DistributionValueReadjustment row)
    {
        if (row.ReadjustmentPercent == 0)
            throw new Exception("Necessário informar percentual para linhas.");
    }


    /// <summary>
    /// The factory step gets its own start and end events before SaveAdditives raises a second
    /// start, progress and end sequence, so subscribers see two progress runs.
    /// </summary>
    public void CreateAdditivesAndSave(List<DistributionValueReadjustment> rows)
    {
        SetOnStartProcessDoc("Criando aditivos...");
        List<Additivies.ContractAdditive> additives = _additiveDistributionValueFactory.CreateAdditives(rows);

        SetOnEndProcessDoc();
        SaveAdditives(additives);
    }

    public void SaveAdditives(List<Additivies.ContractAdditive> additives)
    {
        SetOnStartProcessDoc("Salvando aditivos...");

            int totalQuantityAdditives = additives.Count;
            int processedQuantityAdditives = 0;

            foreach (Additivies.ContractAdditive additive in additives)
            {
                processedQuantityAdditives++;

                // Each additive is added and completed inside its own TransManager scope rather
                // than one scope for the whole list. An exception from Add leaves the loop,
                // skipping the remaining additives and the end event.
                using (Obberel.DI.TransManager trans = Obberel.DI.TransManager.GetTrans())
                {
                    additive.Add();
                    trans.Complete();
                }

                // After each additive, the percentage calculator turns the processed and total
                // counts into the progress value.
                SetOnProcessDoc(_percentageCalculator.CalcPercentageProcess(processedQuantityAdditives, totalQuantityAdditives));
            }


        SetOnEndProcessDoc();
    }

    #region Handlers

    /// <summary>
    /// Start always reports 0 percent and end always 100 percent, regardless of how much work was
    /// done.
    /// </summary>
    public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
    {
        OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(ZERO, description, showProgressBar));
    }

    public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
    {
        OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(ONE_HUNDRED, description, showProgressBar));
    }

    /// <summary>
    /// The description sent with progress events is always empty.
    /// </summary>
    public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
    {
        OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, "", showProgressBar));
    }

    #endregion
}
