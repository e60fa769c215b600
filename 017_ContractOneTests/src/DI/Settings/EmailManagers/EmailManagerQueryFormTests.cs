/*
 * Checks the sample custom queries offered for two database dialects. Each must pass
 * CustomQueryValidator.Validate without throwing, and each must alias the contract id column under
 * the name from EmailManagerContractResult.FieldsName, bare for SQL Server and in double quotes
 * for HANA.
 */
using ContractOne.DI.Settings.EmailManagers;
using ContractOne.DI.Settings.EmailManagers.Results;

namespace ContractOne.Tests.DI.Settings.EmailManagers
{
    [NUnit.Framework.TestFixture]
    public class EmailManagerQueryFormTests
    {
        [NUnit.Framework.Test]
        public void DeveGerarExemploValidoParaSqlServer()
        {
            var example = EmailManagerQueryForm.QueryContractStringSql();

            // DoesNotThrow treats any exception from Validate as failure, so the sample must pass
            // the validator exactly as generated.
            NUnit.Framework.Assert.DoesNotThrow(() => CustomQueryValidator.Validate(example));
        }

        [NUnit.Framework.Test]
        public void DeveGerarExemploValidoParaHana()
        {
            var example = EmailManagerQueryForm.QueryContractStringHana();

            NUnit.Framework.Assert.DoesNotThrow(() => CustomQueryValidator.Validate(example));
        }

        [NUnit.Framework.Test]
        public void DeveGerarExemploDeSqlServerComColunaDoContrato()
        {
            var example = EmailManagerQueryForm.QueryContractStringSql();

            // The SQL Server alias must appear as the bare field name right after AS.
            NUnit.Framework.Assert.That(example, NUnit.Framework.Does.Contain($"AS {EmailManagerContractResult.FieldsName.ContractId}"));
        }

        [NUnit.Framework.Test]
        public void DeveGerarExemploDeHanaComCamposEntreAspas()
        {
            var example = EmailManagerQueryForm.QueryContractStringHana();

            // HANA quotes identifiers with double quotes, so the alias must appear exactly as AS,
            // a space, then the quoted name.
            NUnit.Framework.Assert.That(example, NUnit.Framework.Does.Contain($"AS \"{EmailManagerContractResult.FieldsName.ContractId}\""));
        }

        [NUnit.Framework.Test]
        public void DeveGerarExemploDeSqlServerSemAspas()
        {
            var example = EmailManagerQueryForm.QueryContractStringSql();

            // Any double quote anywhere in the SQL Server sample fails this check, not only one
            // placed around the alias.
            NUnit.Framework.Assert.That(example, NUnit.Framework.Does.Not.Contain("\""));
        }
    }
}
