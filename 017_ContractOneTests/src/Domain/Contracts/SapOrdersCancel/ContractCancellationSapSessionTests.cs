/*
 * Tests that SboCompanyFactory.StartTrans returns the ICompany of the logged-in SBO session when
 * the connected company database matches that session's CompanyDB. Moq mocks supply the session,
 * the connected company, the user and the integration connection string. The test asserts that the
 * same instance and session user come back and that the connection-string mock receives no calls.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using Moq;
using NUnit.Framework;
using SAPbobsCOM;

namespace ContractOne.Tests.Domain.Contracts.SapOrdersCancel
{
	[TestFixture]
	public class ContractCancellationSapSessionTests
	{
		[Test]
		public void MesmaEmpresaDeveUsarSessaoDoSapEmVezDeCriarLoginComCredenciaisDeIntegracao()
		{
			// The session is connected and its CompanyDB equals the connected company's CompanyDb
			// "SAP_TEST", which is the match this test depends on.
			var company = Mock.Of<ICompany>(c =>
				c.Connected &&
				c.CompanyDB == "SAP_TEST" &&
				c.UserName == "operador_encerramento");
			var sboCompany = new Mock<ISboCompany<ICompany>>();
			sboCompany.Setup(c => c.LoggedSboCompany).Returns(company);
			var connectedCompany = Mock.Of<IConnectedSapCompany>(c =>
				c.CompanyDb == "SAP_TEST");
			var integrationDbConnection = new Mock<IDbConnectionString>();
			var factory = new SboCompanyFactory(
				sboCompany.Object,
				connectedCompany,
				integrationDbConnection.Object);
			// The connected user's name differs from the session user's, so the later UserName
			// check shows that the session user is kept instead of these credentials.
			var connectedUser = Mock.Of<IConnectedUser>(user =>
				user.UserName == "integracao_sl");

			var result = factory.StartTrans(
				connectedCompany,
				connectedUser);

			Assert.That(result, Is.SameAs(company));
			Assert.That(result.UserName, Is.EqualTo("operador_encerramento"));
			// Any call on the connection-string mock, even a read, fails here, which shows
			// StartTrans never used the integration connection.
			integrationDbConnection.VerifyNoOtherCalls();
		}
	}
}
