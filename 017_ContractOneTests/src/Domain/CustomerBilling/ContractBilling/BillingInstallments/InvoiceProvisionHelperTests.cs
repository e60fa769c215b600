/*
 * Tests for InvoiceProvisionHelper cover how it puts dates and down payments on a
 * MarketingDocument. SetDocDateAndTaxDate copies the calculation doc and tax dates only when the
 * params are present and their dates-from-calculation flag is on. It returns true in that case,
 * and false with the document left at default dates otherwise. SetInvoiceDates prefers those
 * calculation dates. Failing that, DocDate takes the server date, and TaxDate takes the
 * installment billing date from IInstallmentService when the setting enables it and the
 * installment id is not 0; otherwise TaxDate also takes the server date. SetDownPayment copies
 * each measurement down payment onto the document.
 */
using System.Collections.Generic;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.Measurements.MeasurementDownPayments;
using ContractOne.Domain.Settings;
using Moq;
using NUnit.Framework;
using static ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.BillingCalcParams;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments;

[TestFixture]
public class InvoiceProvisionHelperTests
{
    /// <summary>
    /// Both mocks are recreated in Setup before every test, so setups and recorded calls never
    /// carry over between tests.
    /// </summary>
    private Mock<IInstallmentService> _installmentServiceMock;
    private Mock<IMeasurementDownPaymentService> _measurementDownPaymentServiceMock;

    [SetUp]
    public void Setup()
    {
        _installmentServiceMock = new Mock<IInstallmentService>();
        _measurementDownPaymentServiceMock = new Mock<IMeasurementDownPaymentService>();
    }

    /// <summary>
    /// This builds the helper around the current mocks, so it must run after Setup and after any
    /// mock Setup a test needs.
    /// </summary>
    private InvoiceProvisionHelper CriaSut()
    {
        return new InvoiceProvisionHelper(_installmentServiceMock.Object, _measurementDownPaymentServiceMock.Object);
    }

    [Test]
    public void SetDocDateAndTaxDate_DeveDefinirDatasDaCalculo_QuandoParametroMandarUsarDatasDoCalculo()
    {
        var documento = new MarketingDocument();
        
        // The doc and tax dates differ, the 10th and the 15th, so a swapped assignment would fail
        // the assertions.
        var calcParams = new BillingCalcParamsBuilder()
            .SetDatesFromBillCalc(true)
            .SetCalculationDocDate(new DateTime(2026, 4, 10))
            .SetCalculationTaxDate(new DateTime(2026, 4, 15))
            .Build();

        var sut = CriaSut();

        var resultado = sut.SetDocDateAndTaxDate(documento, calcParams);

        Assert.That(resultado, Is.True, "resultado");
        Assert.That(documento.DocDate, Is.EqualTo(new DateTime(2026, 4, 10)), "document.DocDate");
        Assert.That(documento.TaxDate, Is.EqualTo(new DateTime(2026, 4, 15)), "document.TaxDate");
    }

    [Test]
    public void SetInvoiceDates_DeveUsarDataDeFaturamentoDaParcela_QuandoSettingConsiderarBillingDate()
    {
        var documento = new MarketingDocument();
        
        var calcParams = new BillingCalcParamsBuilder()
            .SetServerDate(new DateTime(2026, 4, 28))
            .Build();
            
        // With the setting on and installment 5 mapped to the 20th while the server date is the
        // 28th, the expected DocDate of the 28th and TaxDate of the 20th show the two dates come
        // from different sources.
        var setting = new Setting
        {
            ConsiderBillingDateOnBilling = true
        };
        
        _installmentServiceMock
            .Setup(s => s.GetDateBillingFromInstallment(5))
            .Returns(new DateTime(2026, 4, 20));

        var sut = CriaSut();

        sut.SetInvoiceDates(documento, setting, 5, calcParams);

        Assert.That(documento.DocDate, Is.EqualTo(new DateTime(2026, 4, 28)), "document.DocDate");
        Assert.That(documento.TaxDate, Is.EqualTo(new DateTime(2026, 4, 20)), "document.TaxDate");
    }

    [Test]
    public void SetDocDateAndTaxDate_DeveRetornarFalso_QuandoParametrosForemNulos()
    {
        var documento = new MarketingDocument();
        var sut = CriaSut();

        // Passing null params must make the call return false instead of setting any date.
        var resultado = sut.SetDocDateAndTaxDate(documento, null);

        Assert.That(resultado, Is.False, "resultado");
        // A DocDate still equal to default(DateTime) shows nothing was written.
        Assert.That(documento.DocDate, Is.EqualTo(default(DateTime)), "document.DocDate");
    }

    [Test]
    public void SetDocDateAndTaxDate_DeveRetornarFalso_QuandoParametroNaoMandarUsarDatasDoCalculo()
    {
        var documento = new MarketingDocument();
        
        // A calculation date is supplied, but the flag is off, so the date must be ignored.
        var calcParams = new BillingCalcParamsBuilder()
            .SetDatesFromBillCalc(false)
            .SetCalculationDocDate(new DateTime(2026, 4, 10))
            .Build();

        var sut = CriaSut();

        var resultado = sut.SetDocDateAndTaxDate(documento, calcParams);

        Assert.That(resultado, Is.False, "resultado");
        Assert.That(documento.DocDate, Is.EqualTo(default(DateTime)), "document.DocDate");
    }

    [Test]
    public void SetInvoiceDates_DeveManterDatasDoCalculo_QuandoParametroMandarUsarDatasDoCalculo()
    {
        var documento = new MarketingDocument();
        
        // Calculation dates, a server date and an enabled setting are all present. The expected
        // result shows the calculation dates take precedence.
        var calcParams = new BillingCalcParamsBuilder()
            .SetDatesFromBillCalc(true)
            .SetCalculationDocDate(new DateTime(2026, 4, 10))
            .SetCalculationTaxDate(new DateTime(2026, 4, 15))
            .SetServerDate(new DateTime(2026, 4, 28))
            .Build();
            
        var setting = new Setting { ConsiderBillingDateOnBilling = true };
        var sut = CriaSut();

        sut.SetInvoiceDates(documento, setting, 5, calcParams);

        Assert.That(documento.DocDate, Is.EqualTo(new DateTime(2026, 4, 10)), "document.DocDate");
        Assert.That(documento.TaxDate, Is.EqualTo(new DateTime(2026, 4, 15)), "document.TaxDate");
        // Never shows the installment service is not queried once calculation dates apply.
        _installmentServiceMock.Verify(s => s.GetDateBillingFromInstallment(It.IsAny<int>()), Times.Never);
    }

    /// <summary>
    /// Two cases reach the server-date fallback: the setting on with installment id 0, and the
    /// setting off with a valid id of 5.
    /// </summary>
    [TestCase(true, 0)]
    [TestCase(false, 5)]
    public void SetInvoiceDates_DeveUsarDataDoServidor_QuandoNaoHouverParcelaOuSettingNaoConsiderarBillingDate(bool considerarDataDeFaturamento, int installmentId)
    {
        var documento = new MarketingDocument();
        
        var calcParams = new BillingCalcParamsBuilder()
            .SetServerDate(new DateTime(2026, 4, 28))
            .Build();
            
        var setting = new Setting { ConsiderBillingDateOnBilling = considerarDataDeFaturamento };
        var sut = CriaSut();

        sut.SetInvoiceDates(documento, setting, installmentId, calcParams);

        Assert.That(documento.DocDate, Is.EqualTo(new DateTime(2026, 4, 28)), "document.DocDate");
        Assert.That(documento.TaxDate, Is.EqualTo(new DateTime(2026, 4, 28)), "document.TaxDate");
        // No mock Setup exists here, and Never confirms the billing date lookup is skipped in both
        // cases.
        _installmentServiceMock.Verify(s => s.GetDateBillingFromInstallment(It.IsAny<int>()), Times.Never);
    }

    [Test]
    public void SetDownPayment_DeveAdicionarTodosOsAdiantamentos_QuandoMedicaoPossuirRegistros()
    {
        var documento = new MarketingDocument();
        
        // Two records for measurement 9 are used to check that each one is added and that their
        // order is kept.
        _measurementDownPaymentServiceMock
            .Setup(s => s.GetMeasurementDownPaymentsByMeasurementId(9))
            .Returns(new List<MeasurementDownPayment>
            {
                new() { DocEntry = 10, PaidSum = 100 },
                new() { DocEntry = 11, PaidSum = 250 }
            });

        var sut = CriaSut();

        sut.SetDownPayment(documento, 9);

        Assert.That(documento.DownPayments, Has.Count.EqualTo(2), "document.DownPayments");
        Assert.That(documento.DownPayments[0].DocEntry, Is.EqualTo(10), "document.DownPayments[0].DocEntry");
        // A PaidSum of 250 becomes an AmountToDraw of 250m, while DocEntry 10 carries over
        // unchanged to the first entry.
        Assert.That(documento.DownPayments[1].AmountToDraw, Is.EqualTo(250m), "document.DownPayments[1].AmountToDraw");
    }
}
