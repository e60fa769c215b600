/*
 * Unit tests for the TaxExtension entity check two behaviours. A newly constructed instance leaves
 * every checked property null. Values given through an object initializer are read back unchanged.
 * Each test builds its own instance and needs no setup or call order. Both tests use
 * Assert.Multiple, so one run reports every mismatching property instead of stopping at the first.
 */
using System;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using NUnit.Framework;


namespace ContractOne.Tests.Domain.ServiceLayer.Documents.Entities;

[TestFixture]
public class TaxExtensionTests
{
    /// <summary>
    /// Verifica o estado padrao do objeto TaxExtension.
    /// </summary>
    [Test]
    public void Construtor_DeveManterPropriedadesNulas_QuandoNaoInicializado()
    {
        // The parameterless constructor is used with no initializer, so any property that the
        // entity defaults to a non-null value, including the numeric and date ones, fails its
        // assertion below.
        TaxExtension sut = new();

        // The properties are listed by hand, so a property added to the entity is not covered
        // until a line is added here and in the second test.
        Assert.Multiple(() =>
        {
            Assert.That(sut.TaxId0, Is.Null);
            Assert.That(sut.TaxId1, Is.Null);
            Assert.That(sut.TaxId2, Is.Null);
            Assert.That(sut.TaxId3, Is.Null);
            Assert.That(sut.TaxId4, Is.Null);
            Assert.That(sut.TaxId5, Is.Null);
            Assert.That(sut.TaxId6, Is.Null);
            Assert.That(sut.TaxId7, Is.Null);
            Assert.That(sut.TaxId8, Is.Null);
            Assert.That(sut.TaxId9, Is.Null);
            Assert.That(sut.State, Is.Null);
            Assert.That(sut.County, Is.Null);
            Assert.That(sut.Incoterms, Is.Null);
            Assert.That(sut.Vehicle, Is.Null);
            Assert.That(sut.VehicleState, Is.Null);
            Assert.That(sut.NFRef, Is.Null);
            Assert.That(sut.Carrier, Is.Null);
            Assert.That(sut.PackQuantity, Is.Null);
            Assert.That(sut.PackDescription, Is.Null);
            Assert.That(sut.Brand, Is.Null);
            Assert.That(sut.ShipUnitNo, Is.Null);
            Assert.That(sut.NetWeight, Is.Null);
            Assert.That(sut.GrossWeight, Is.Null);
            Assert.That(sut.ImportOrExport, Is.Null);
            Assert.That(sut.MainUsage, Is.Null);
            Assert.That(sut.TaxId12, Is.Null);
            Assert.That(sut.TaxId13, Is.Null);
            Assert.That(sut.BillOfEntryNo, Is.Null);
            Assert.That(sut.BillOfEntryDate, Is.Null);
            Assert.That(sut.OriginalBillOfEntryNo, Is.Null);
            Assert.That(sut.OriginalBillOfEntryDate, Is.Null);
            Assert.That(sut.ImportOrExportType, Is.Null);
            Assert.That(sut.PortCode, Is.Null);
            Assert.That(sut.DocEntry, Is.Null);
        });
    }

    /// <summary>
    /// Verifica se as propriedades do objeto retornam os valores atribuidos na inicializacao.
    /// </summary>
    [Test]
    public void Propriedades_DeveRetornarValoresAtribuidos_QuandoInicializadas()
    {
        // One base value feeds both date properties, and the original bill of entry date is set
        // one day later, so a getter that returns the wrong date field fails.
        DateTime data = new(2026, 10, 1);
        // Each property gets a distinct value, so a property that returns another's value shows up
        // as a mismatch. For example, PackQuantity is 2 while ShipUnitNo is 3, and MainUsage is
        // the number 4 while TaxId4 is the string "4".
        TaxExtension sut = new()
        {
            TaxId0 = "0",
            TaxId1 = "1",
            TaxId2 = "2",
            TaxId3 = "3",
            TaxId4 = "4",
            TaxId5 = "5",
            TaxId6 = "6",
            TaxId7 = "7",
            TaxId8 = "8",
            TaxId9 = "9",
            State = "SP",
            County = "Cid",
            Incoterms = "CIF",
            Vehicle = "V",
            VehicleState = "RJ",
            NFRef = "NF",
            Carrier = "CR",
            PackQuantity = 2,
            PackDescription = "PD",
            Brand = "BR",
            ShipUnitNo = 3,
            NetWeight = 1.5,
            GrossWeight = 2.5,
            ImportOrExport = "I",
            MainUsage = 4,
            TaxId12 = "12",
            TaxId13 = "13",
            BillOfEntryNo = "BE",
            BillOfEntryDate = data,
            OriginalBillOfEntryNo = "OBE",
            OriginalBillOfEntryDate = data.AddDays(1),
            ImportOrExportType = "IT",
            PortCode = "PC",
            DocEntry = 5
        };

        // Expected values are written again as literals rather than read back from the object, so
        // the getters are checked against the initializer and not against themselves.
        Assert.Multiple(() =>
        {
            Assert.That(sut.TaxId0, Is.EqualTo("0"));
            Assert.That(sut.TaxId1, Is.EqualTo("1"));
            Assert.That(sut.TaxId2, Is.EqualTo("2"));
            Assert.That(sut.TaxId3, Is.EqualTo("3"));
            Assert.That(sut.TaxId4, Is.EqualTo("4"));
            Assert.That(sut.TaxId5, Is.EqualTo("5"));
            Assert.That(sut.TaxId6, Is.EqualTo("6"));
            Assert.That(sut.TaxId7, Is.EqualTo("7"));
            Assert.That(sut.TaxId8, Is.EqualTo("8"));
            Assert.That(sut.TaxId9, Is.EqualTo("9"));
            Assert.That(sut.State, Is.EqualTo("SP"));
            Assert.That(sut.County, Is.EqualTo("Cid"));
            Assert.That(sut.Incoterms, Is.EqualTo("CIF"));
            Assert.That(sut.Vehicle, Is.EqualTo("V"));
            Assert.That(sut.VehicleState, Is.EqualTo("RJ"));
            Assert.That(sut.NFRef, Is.EqualTo("NF"));
            Assert.That(sut.Carrier, Is.EqualTo("CR"));
            Assert.That(sut.PackQuantity, Is.EqualTo(2));
            Assert.That(sut.PackDescription, Is.EqualTo("PD"));
            Assert.That(sut.Brand, Is.EqualTo("BR"));
            Assert.That(sut.ShipUnitNo, Is.EqualTo(3));
            // Is.EqualTo on doubles with no tolerance compares exactly, and 1.5 and 2.5 are
            // exactly representable in binary, so the stored values match the literals.
            Assert.That(sut.NetWeight, Is.EqualTo(1.5));
            Assert.That(sut.GrossWeight, Is.EqualTo(2.5));
            Assert.That(sut.ImportOrExport, Is.EqualTo("I"));
            Assert.That(sut.MainUsage, Is.EqualTo(4));
            Assert.That(sut.TaxId12, Is.EqualTo("12"));
            Assert.That(sut.TaxId13, Is.EqualTo("13"));
            Assert.That(sut.BillOfEntryNo, Is.EqualTo("BE"));
            Assert.That(sut.BillOfEntryDate, Is.EqualTo(data));
            Assert.That(sut.OriginalBillOfEntryNo, Is.EqualTo("OBE"));
            // AddDays(1) is computed again here, and since DateTime compares by value, it equals
            // the value assigned in the initializer.
            Assert.That(sut.OriginalBillOfEntryDate, Is.EqualTo(data.AddDays(1)));
            Assert.That(sut.ImportOrExportType, Is.EqualTo("IT"));
            Assert.That(sut.PortCode, Is.EqualTo("PC"));
            Assert.That(sut.DocEntry, Is.EqualTo(5));
        });
    }
}
