/*
 * Loads the three MeasurementBy records by enum key and checks that each stored description is
 * exactly one word: Valor, Quantidade and Percentual.
 */
using Obberel.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using NUnit.Framework;

namespace ContractOneTesteNUnit.MeasurementTests
{
    [TestFixture]
    public class MeasurementByTest
    {
        [Test]
        public void Deve_Ser_Removido_A_Palavra_Atraves_De_Da_Medicao()
        {
            // GetByKey receives the enum value itself as the record key.
            var valor = DBContractOne.GetByKey<MeasurementBy>(MeasurementByEnum.ByValue);
            Assert.AreEqual("Valor", valor.Description);

            var quantidade = DBContractOne.GetByKey<MeasurementBy>(MeasurementByEnum.Quantity);
            Assert.AreEqual("Quantidade", quantidade.Description);

            var percentual = DBContractOne.GetByKey<MeasurementBy>(MeasurementByEnum.ByPercent);
            Assert.AreEqual("Percentual", percentual.Description);
        }
    }
}
