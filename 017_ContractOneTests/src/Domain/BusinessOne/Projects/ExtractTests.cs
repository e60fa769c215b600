/*
 * Building an Extract from one line and an empty list of Rubricas, a project with no budget, must
 * give zero for the realized, earnings and realized-over-total-balance percentages.
 */
using ContractOne.Domain.BusinessOne.Projects;
using NUnit.Framework;
using System.Collections.Generic;

namespace ContractOne.Tests.Domain.BusinessOne.Projects;

[TestFixture]
public class ExtractTests
{
    [Test]
    public void Construtor_DeveRetornarPercentuaisZerados_QuandoProjetoNaoTiverOrcamento()
    {
        var linhas = new List<ExtractLine> { new() { PrjCode = "PRJ01", PrcCode = "R1" } };

        var extrato = new Extract(linhas, new List<Rubricas>());

        Assert.That(extrato.PercentRealized, Is.EqualTo(0m));
        Assert.That(extrato.PercentEarnings, Is.EqualTo(0m));
        Assert.That(extrato.PercentRealizedOverTotalBalance, Is.EqualTo(0m));
    }
}
