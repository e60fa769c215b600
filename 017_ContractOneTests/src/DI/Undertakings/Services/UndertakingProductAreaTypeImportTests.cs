/*
 * Importing an undertaking product row must keep its area type when the repository knows that id
 * as an area type but not as a product type. A helper call receives the repository mock, and the
 * helper also supplies a sample product table. The test then sets one row's area type to 5 and
 * clears its project code, builds the service with empty mocks for every other dependency, and
 * reads AreaTypeId off the created product.
 */
using ContractOne.Common.Helpers;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.DI.Importations.SpreadsSheets;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using ContractOne.DI.Undertakings.Services;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.DI.Undertakings.Services
{
	/// <summary>
	/// Importing a product row: its area type is looked up among the area types, not among the product types.
	/// </summary>
	[TestFixture]
	public class UndertakingProductAreaTypeImportTests
	{
		[Test]
		public void DeveCriarProdutoComTipoDeAreaCadastrado()
		{
			// Arrange: area type 5 exists; there is no product type 5.
			var helper = new UndertakingImportationHelper();
			var importationRepository = new Mock<IUndertakingImportationRepository>();
			helper.ConfiguracaoParaCriarProduto(importationRepository);
			// These setups come after the helper's, and Moq uses the latest matching setup, so
			// they decide the answer for id 5. Answering false for product type 5 makes the test
			// fail if the area type is checked against product types.
			importationRepository.Setup(c => c.ExistProductType(5)).Returns(false);
			importationRepository.Setup(c => c.ExistAreaType(5)).Returns(true);
			var produto = helper.ObtemTabelaDeDadosProduto().Rows[0];
			produto[UndertakingProduct.FieldsName.AreaTypeId] = 5;
			produto[UndertakingProduct.FieldsName.PrjCode] = "";

			var sut = new UndertakingImportationService(
					new Mock<IPercentageCalculator>().Object,
					new Mock<IDirectoryHelper>().Object,
					new Mock<ISpreadSheetValidations>().Object,
					new Mock<IUndertakingService>().Object,
					new Mock<IUndertakingProductService>().Object,
					new Mock<IUndertakingProductPeriodService>().Object,
					importationRepository.Object);

			// Act
			var result = sut.CreateUndertakingProduct(produto, "");

			// Assert
			Assert.That(result.AreaTypeId, Is.EqualTo(5));
		}
	}
}
