/*
 * Checks unit-of-measure validation and storage. The first tests leave required fields unset and
 * expect Add to throw. Others save a unit and read it back by its symbol, check that the expected
 * default units exist, and check that duplicate symbols and out-of-range decimal counts are
 * refused on both Add and Update. TestBase does not truncate UnitMeasure rows, so these tests see
 * units left by earlier runs.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.UnitMeasures;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOneTesteNUnit.UnitMeasureTests;

[TestFixture]
public class UntiAdd : TestBase
{
    [Test]
    public void NomeNaoPodeSerVazio()
    {
        var unit = DBContractOne.CreateObject<UnitMeasure>();

        // Expects exactly ArgumentException, while the symbol test below expects plain Exception,
        // so each rule's thrown type is pinned separately.
        Assert.Throws<ArgumentException>(() => unit.Add(), "O Nome não pode ser vazio.");
    }

    [Test]
    public void SimboloNaoPodeSerVazio()
    {
        var unit = DBContractOne.CreateObject<UnitMeasure>();
        unit.Name = "Metro";
        unit.TypeEnum = UnitTypeEnum.Length;
        unit.TypeValue = 1;


        // Name, type and conversion value are all set, leaving Symbol as the only field this test
        // omits.
        Assert.Throws<Exception>(() => unit.Add(), "O Simbolo não pode ser vazio.");
    }

    [Test]
    public void TipoDeUnidadeNaoPodeSerVazio()
    {
        var unit = DBContractOne.CreateObject<UnitMeasure>();
        unit.Name = "Metro";
        unit.Symbol = "m";
        Assert.Throws<ArgumentException>(() => unit.Add(), "O Tipo de Unidade deve ser informado.");
    }


    [Test]
    public void ValorDeComversaoDeveSerDiferenteDeZero()
    {
        var unit = DBContractOne.CreateObject<UnitMeasure>();
        unit.Name = "Metro";
        unit.Symbol = "m";
        unit.TypeEnum = UnitTypeEnum.Length;

        Assert.Throws<ArgumentException>(() => unit.Add(), "O Valor da Conversão deve ser diferente de zero.");
    }

    [Test]
    public void ValoresDoBancoDeveSerIgualAoPassado()
    {
        var unit = DBContractOne.CreateObject<UnitMeasure>();
        // Units survive between runs, so an "mtr" left by an earlier run is removed first;
        // otherwise Add could fail on the duplicate symbol.
        Remove_Se_Existir_Determinada_Unidade(unit, "mtr");

        unit.Name = "Metro";
        unit.Symbol = "mtr";
        unit.TypeEnum = UnitTypeEnum.Length;
        unit.TypeValue = 1;
        unit.DecForQuantity = 2;
        unit.DecForValue = 2;

        Assert.DoesNotThrow(() => unit.Add());

        // The unit is read back by its Symbol as key into a fresh object rather than the one just
        // added.
        var loadedUnit = DBContractOne.GetByKey<UnitMeasure>(unit.Symbol);
        Assert.AreEqual(loadedUnit.Name, "Metro");
        Assert.AreEqual(loadedUnit.Symbol, "mtr");
        Assert.AreEqual(loadedUnit.TypeEnum, UnitTypeEnum.Length);
        Assert.AreEqual(loadedUnit.TypeValue, 1);
        Assert.AreEqual(loadedUnit.DecForQuantity, 2);
        Assert.AreEqual(loadedUnit.DecForValue, 2);
    }

    [Test]
    [TestCase("m")]
    [TestCase("m2")]
    [TestCase("kg")]
    [TestCase("s")]
    [TestCase("h")]
    public void ValoresIniciasParaUnidadesPadroes(string pSimbolo)
    {
        // SingleOrDefault returns null when no unit has this symbol and throws when more than one
        // does, so each symbol must be stored exactly once.
        var unit = DBContractOne.GetAll<UnitMeasure>(new KeyValuePair<string, object>(UnitMeasure.FieldsName.Symbol, pSimbolo));

        Assert.IsNotNull(unit.SingleOrDefault());
    }

    [Test]
    public void Simbolo_Nao_Pode_Repetir()
    {
       
        var unidadeM = DBContractOne.CreateObject<UnitMeasure>();
        unidadeM.Name = "Metro";
        unidadeM.Symbol = "m";
        unidadeM.TypeEnum = UnitTypeEnum.Length;
        unidadeM.TypeValue = 1;
        // FirstOrDefault returns null when no units are stored, and the next line would then throw
        // NullReferenceException; the test relies on stored units such as "m".
        var unidade = DBContractOne.GetAll<UnitMeasure>().FirstOrDefault();
        unidade.Symbol = "m";
        // The new unit is checked on Add and the existing one on Update, both carrying the symbol
        // "m".
        Assert.Throws<Exception>(() => unidadeM.Add());
        Assert.Throws<Exception>(() => unidade.Update());
    }

    [TestCase(-1)]
    [TestCase(7)]
    [Test]
    public void Casas_Decimais_Quantidade_Maior_Que_Zero_E_Menor_Que_Seis(int casasDecimais)
    {
        var unidade = DBContractOne.CreateObject<UnitMeasure>();
        unidade.Name = "NovaUnidade";
        unidade.Symbol = "nv";
        unidade.TypeEnum = UnitTypeEnum.Length;
        unidade.TypeValue = 1;
        // -1 and 7 lie below zero and above six, so Add on a new unit and Update on an existing
        // one must both reject them.
        unidade.DecForQuantity = casasDecimais;

        var primeiraUnidade = DBContractOne.GetAll<UnitMeasure>().FirstOrDefault();
        primeiraUnidade.DecForQuantity = casasDecimais;

        Assert.Throws<ArgumentException>(() => unidade.Add());
        Assert.Throws<ArgumentException>(() => primeiraUnidade.Update());
    }

    [TestCase(-1)]
    [TestCase(7)]
    [Test]
    public void Casas_Decimais_Valor_Maior_Que_Zero_E_Menor_Que_Seis(int casasDecimais)
    {
        var unidade = DBContractOne.CreateObject<UnitMeasure>();
        unidade.Name = "NovaUnidade";
        unidade.Symbol = "nv";
        unidade.TypeEnum = UnitTypeEnum.Length;
        unidade.TypeValue = 1;
        unidade.DecForValue = casasDecimais;

        var primeiraUnidade = DBContractOne.GetAll<UnitMeasure>().FirstOrDefault();
        primeiraUnidade.DecForValue = casasDecimais;

        Assert.Throws<ArgumentException>(() => unidade.Add());
        Assert.Throws<ArgumentException>(() => primeiraUnidade.Update());
    }

    internal void Remove_Se_Existir_Determinada_Unidade(UnitMeasure unitMeasure, string symbol)
    {
        var loadedUnit = unitMeasure.GetByKey(symbol);
        // GetByKey yields null when no unit has the symbol, and then nothing is removed.
        if (loadedUnit == null) return;
        loadedUnit.Remove();
    }
}
