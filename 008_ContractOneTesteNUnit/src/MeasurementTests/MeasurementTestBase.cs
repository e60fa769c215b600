/*
 * Builds and saves contract and measurement fixtures for the measurement test classes.
 * GetSetupContract returns an unsaved provider contract with one measurement-billed line and an
 * optional discount and document. The AddContractAndRelease helpers save that contract, reload it
 * by id, activate it, reload it again and release its lines, so that a measurement can be built
 * from it. The GetSetupMeasurement overloads fill a measurement from such a contract and then
 * override each line's measurement mode and value. GetGuaranteePayment and GetGuaranteeAmount
 * derive a guarantee payment from the guarantee amount that is still left.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.UnitMeasures;
using ContractOneTesteNUnit.BillingsTests;
using ContractOneTesteNUnit.ContractTests;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using ContractOneTesteNUnit.OfferTests;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.Framework;
using Obberel.Framework.Helpers;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace ContractOneTesteNUnit.MeasurementTests;

public abstract class MeasurementTestBase : TestBase
{
    protected MeasurementTestBase() { }

    internal MeasurementQueryBusiness meaService = new MeasurementQueryBusiness();

    /// <summary>
    /// Returns an unsaved contract, so callers must call Add to persist it; discType only has an
    /// effect when withDiscount is true.
    /// </summary>
    internal Contract GetSetupContract(bool withDiscount, bool withDocs, TypeValueEnum discType = TypeValueEnum.Value)
    {
        var contract = DBContractOne.CreateObject<Contract>();
        contract.CardCode = "Cliente";
        contract.CardName = "Cliente";
        contract.ClassificationId = ClassificationsBuys.First().Id;
        contract.AlternateNumber = "0001";
        contract.Comments = "Teste de Contrato";
        contract.ContractTypeEnum = ContractTypeEnum.Provider;
        // The dates are relative to the server date: start is tomorrow, conclusion is in ten
        // months and end is in twenty months, so conclusion falls inside the contract period.
        contract.DateStart = DataBaseAdapter.GetServerDate().AddDays(1);
        contract.DateEnd = DataBaseAdapter.GetServerDate().AddMonths(20);
        contract.DateConclusion = DataBaseAdapter.GetServerDate().AddMonths(10);
        contract.PurposeContract = "Este contrato tem como objetivo testar meus testes";
        contract.GroupNum = 1;
        contract.ProjectId = "00001";
        contract.CompanyId = 4;



        // The single line has Quantity 2 at PriceUnit 10 and is billed by measurement with no
        // recurrence; the measurement helpers below fill their lines from it.
        contract.Lines.Add(new ContractLine()
        {
            ItemCode = "1",
            ItemName = "Qualquer Item",
            LineNum = 0,
            Quantity = 2,
            PriceUnit = 10,
            MeasureUnitId = Units.First().Symbol,
            Guarantee = decimal.Zero,
            Notes = "Teste de Obs",
            MeasurementByEnum = MeasurementByEnum.Quantity,
            UsageId = 1,
            BillingTypeEnum = BillingTypeEnum.Measurement,
            RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence
        });

        // The discount's DocTotal is summed from the lines already added, so this step must stay
        // after the line is added, because an empty Lines list would give a sum of zero.
        if (withDiscount)
            contract.Discounts.Add(
                new ContractDiscountLine { Description = "Adiantamento", TypeValueEnum = discType, DocTotal = contract.Lines.Sum((ContractLine c) => c.LineTotal), DiscValue = 10, DiscountGroupId = 1});

        if (withDocs)
            contract.Documents.Add(new ContractDocument() { Description = "Laudo Técnico" });
        return contract;
    }

    internal Contract AddContractAndReleaseLineWithTax(ContractTax pTax)
    {
        // Registers an automatic contract approval model before saving, and the tax is attached
        // before Add so it is persisted with the contract.
        ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico_E_Adiciona(ApprovalPlaceEnum.Contract);
        var saved = GetSetupContract(true, false);
        saved.Taxes.Add(pTax);
        saved.Add();
        // Add fills saved.Id, and the contract is reloaded by that id so that activation and
        // release run against the stored record; GetByKey after Active refreshes it before the
        // lines are released.
        var savedContract = DBContractOne.GetByKey<Contract>(saved.Id, "Contrato");
        savedContract.Active();
        savedContract.GetByKey();
        savedContract.ReleaseLine(savedContract.Lines.Select((ContractLine c) => c.Id).ToArray());
        return savedContract;
    }

    internal Contract AddContractAndReleaseLine(decimal Garantia = 0)
    {
        ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico_E_Adiciona(ApprovalPlaceEnum.Contract);
        var saved = GetSetupContract(true, false);
        // Zero keeps the contract's default guarantee; only a non-zero argument overrides it.
        if (Garantia != decimal.Zero)
            saved.Guarantee = Garantia;
        saved.Add();
        var savedContract = DBContractOne.GetByKey<Contract>(saved.Id, "Contrato");
        savedContract.Active();
        savedContract.GetByKey();
        ReleaseAllLines(savedContract);
        return savedContract;
    }
    /// <summary>
    /// Same steps as AddContractAndReleaseLine but creates no approval model, so activation relies
    /// on whatever approval setup the test has already made.
    /// </summary>
    internal Contract AddContractAndReleaseLineWithoutAprovationn(decimal Garantia = 0)
    {
        var saved = GetSetupContract(true, false);
        if (Garantia != decimal.Zero)
            saved.Guarantee = Garantia;
        saved.Add();
        var savedContract = DBContractOne.GetByKey<Contract>(saved.Id, "Contrato");
        savedContract.Active();
        savedContract.GetByKey();
        ReleaseAllLines(savedContract);
        return savedContract;
    }

    /// <summary>
    /// Passes every line id in one call; a contract with no lines yields an empty array.
    /// </summary>
    protected void ReleaseAllLines(Contract savedContract)
    {
        savedContract.ReleaseLine(savedContract.Lines.Select(c => c.Id).ToArray());
    }

    /// <summary>
    /// Builds the contract with both the discount and the "Laudo Técnico" document, and creates no
    /// approval model.
    /// </summary>
    internal Contract AddContractAndReleaseLineWithDocs()
    {
        var saved = GetSetupContract(true, true);
        saved.Add();
        var savedContract = DBContractOne.GetByKey<Contract>(saved.Id, "Contrato");
        savedContract.Active();
        savedContract.GetByKey();
        savedContract.ReleaseLine(savedContract.Lines.Select(c => c.Id).ToArray());
        return savedContract;
    }
    /// <summary>
    /// FillByContract runs before FillLinesBy; afterwards every line is forced to ByValue with a
    /// measurement value of 100, and DateAdd is set to now.
    /// </summary>
    internal Measurement GetSetupMeasurement(Contract pContract)
    {
        var settingsProvision = DBContractOne.CreateObject<ContractOne.DI.Settings.Setting>();
        var medicao = DBContractOne.CreateObject<Measurement>();
        medicao.FillByContract(pContract, settingsProvision);
        medicao.FillLinesBy(pContract, pContract.Lines, DateTime.Now);
        medicao.DateAdd = DateTime.Now;

        foreach (var measurementLine in medicao.Lines)
        {
            measurementLine.MeasurementByEnum = MeasurementByEnum.ByValue;
            measurementLine.MeasurementValue = 100;
        }

        return medicao;
    }

    /// <summary>
    /// Uses the same filling order as the other overload, but applies the caller's mode and value
    /// to every line and does not set DateAdd.
    /// </summary>
    internal Measurement GetSetupMeasurement(Contract pContract, MeasurementByEnum measurementBy, decimal measurementValue)
    {
        var settingsProvision = DBContractOne.CreateObject<ContractOne.DI.Settings.Setting>();
        var medicao = DBContractOne.CreateObject<Measurement>();
        medicao.FillByContract(pContract, settingsProvision);
        medicao.FillLinesBy(pContract, pContract.Lines, DateTime.Now);

        foreach (var measurementLine in medicao.Lines)
        {
            measurementLine.MeasurementByEnum = measurementBy;
            measurementLine.MeasurementValue = measurementValue;
        }
        
        return medicao;
    }
    internal ContractGuaranteePayment GetGuaranteePayment(Contract contract)
    {
        // The finalized check runs first, so no payment object is created for a contract that is
        // not finalized.
        if (!contract.IsFinalized())
            throw new Exception(LanguageExtension.i18n("Para gerar o pagamento do caução o contrato deve estar finalizado."));

        var payment = DBContractOne.CreateObject<ContractGuaranteePayment>();
        payment.ContractId = contract.Id;
        payment.Comments = contract.Comments;
        payment.DocTotal = GetGuaranteeAmount(contract.Id);
        return payment;
    }

    /// <summary>
    /// The result is the contract's Guarantee minus the DocTotal of its payments whose status is
    /// PendingApproval. For example, a Guarantee of 100 with pending payments of 30 and 20 gives
    /// 50. With no matching payments the sum is 0 and the full guarantee is returned, and payments
    /// in other statuses are not subtracted.
    /// </summary>
    internal decimal GetGuaranteeAmount(int pContract)
    {
        var contract = DBContractOne.GetByKey<Contract>(pContract, LanguageExtension.i18n("Contrato"));

        var payments = DBContractOne.GetAll<ContractGuaranteePayment>(
            new KeyValuePair<string, object>(ContractGuaranteePayment.FieldsName.ContractId, pContract),
            new KeyValuePair<string, object>(ContractGuaranteePayment.FieldsName.StatusId,
                ContractStatusEnum.PendingApproval.To<int>()));

        decimal docTotal = payments.Sum((ContractGuaranteePayment c) => c.DocTotal);
        return contract.Guarantee - docTotal;
    }
}
