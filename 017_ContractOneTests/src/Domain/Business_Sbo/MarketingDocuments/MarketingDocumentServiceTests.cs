/*
 * Checks that decimal user fields are written into the document XML with a dot separator even when
 * the current culture uses a comma, as pt-BR does.
 */
using ContractOne.Domain.Business_Sbo.MarketingDocuments;
using NUnit.Framework;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace ContractOne.Tests.Domain.Business_Sbo.MarketingDocuments;

[TestFixture]
public class MarketingDocumentServiceTests
{
    [Test]
    [SetCulture("pt-BR")]
    public void SetUserFields_DeveUsarPontoDecimal_QuandoCulturaUsarVirgula()
    {
        var stringBuilder = new StringBuilder();
        var campos = new List<IMarketingDocumentUserField>
        {
            new MarketingDocumentUserField { FieldType = DbType.Decimal, FieldName = "Valor", FieldValue = 10.5m }
        };

        new MarketingDocumentService().SetUserFields(stringBuilder, campos);

        // The field name gets a U_ prefix and becomes the element name, and 10.5 is written as
        // "10.5", not "10,5".
        Assert.That(stringBuilder.ToString(), Is.EqualTo("<U_Valor>10.5</U_Valor>"));
    }
}
