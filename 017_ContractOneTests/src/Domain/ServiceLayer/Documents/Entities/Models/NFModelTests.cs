/*
 * Tests NFModel as a plain data holder. A new instance reports ServiceLayerPathEntities.NFModels
 * as its Path, and every other listed property starts null. Every property, Path included, can be
 * set through an object initializer and reads back the assigned value unchanged.
 */
using System;
using ContractOne.Domain.ServiceLayer.Documents.Entities.Models;
using ContractOne.Domain.ServiceLayer.Paths.Enums;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.ServiceLayer.Documents.Entities.Models;

[TestFixture]
public class NFModelTests
{
    #region Path

    [Test]
    public void Path_DeveRetornarNFModels_QuandoNaoInicializado()
    {
        // Path must already hold its default on a bare constructor call, with nothing assigned.
        var sut = new NFModel();

        Assert.That(sut.Path, Is.EqualTo(ServiceLayerPathEntities.NFModels), "sut.Path");
    }

    #endregion

    #region Construtor

    [Test]
    public void Construtor_DeveManterPropriedadesNulas_QuandoNaoInicializado()
    {
        // UserSign, UserSign2 and UpdateDate are asserted null, so this test only passes while
        // they stay nullable types.
        var sut = new NFModel();

        Assert.Multiple(() =>
        {
            Assert.That(sut.AbsEntry, Is.Null, "sut.AbsEntry");
            Assert.That(sut.NfmName, Is.Null, "sut.NfmName");
            Assert.That(sut.NfmDescrip, Is.Null, "sut.NfmDescrip");
            Assert.That(sut.UserSign, Is.Null, "sut.UserSign");
            Assert.That(sut.UserSign2, Is.Null, "sut.UserSign2");
            Assert.That(sut.UpdateDate, Is.Null, "sut.UpdateDate");
            Assert.That(sut.NfmCode, Is.Null, "sut.NfmCode");
            Assert.That(sut.NfmTW, Is.Null, "sut.NfmTW");
        });
    }

    #endregion

    #region Propriedades

    [Test]
    public void Propriedades_DeveRetornarValoresAtribuidos_QuandoInicializadas()
    {
        // Fixed DateTime used only to check that UpdateDate reads back equal.
        var data = new DateTime(2026, 10, 1);
        // Path is set to Invoices, which shows the NFModels default can be overridden. The other
        // values are distinct so a swapped property would be caught.
        var sut = new NFModel
        {
            AbsEntry = "1",
            NfmName = "Modelo",
            NfmDescrip = "Descricao",
            UserSign = 2,
            UserSign2 = 3,
            UpdateDate = data,
            NfmCode = "55",
            NfmTW = "TW",
            Path = ServiceLayerPathEntities.Invoices
        };

        // Assert.Multiple reports every mismatched property in one run, not just the first.
        Assert.Multiple(() =>
        {
            Assert.That(sut.AbsEntry, Is.EqualTo("1"), "sut.AbsEntry");
            Assert.That(sut.NfmName, Is.EqualTo("Modelo"), "sut.NfmName");
            Assert.That(sut.NfmDescrip, Is.EqualTo("Descricao"), "sut.NfmDescrip");
            Assert.That(sut.UserSign, Is.EqualTo(2), "sut.UserSign");
            Assert.That(sut.UserSign2, Is.EqualTo(3), "sut.UserSign2");
            Assert.That(sut.UpdateDate, Is.EqualTo(data), "sut.UpdateDate");
            Assert.That(sut.NfmCode, Is.EqualTo("55"), "sut.NfmCode");
            Assert.That(sut.NfmTW, Is.EqualTo("TW"), "sut.NfmTW");
            Assert.That(sut.Path, Is.EqualTo(ServiceLayerPathEntities.Invoices), "sut.Path");
        });
    }

    #endregion
}
