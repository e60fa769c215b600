/*
 * Tests that UserFieldDHist.Add refuses to build a history entry when a required piece is missing.
 * A helper builds a complete UserFieldD. Each test then blanks one property (id, field name or
 * table name), or passes HistTypeEnum.None, and expects Add to throw. The helper and the history
 * object are created once in the fixture's constructor and are reused by every test, so Add must
 * not depend on state left over from an earlier call.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Historics;
using ContractOne.DI.UserFieldsDoc;
using NUnit.Framework;
using System;

namespace ContractOneTesteNUnit.HistoricsTests
{
    public class UserFieldDHistHelper
    {
        /// <summary>
        /// Returns a valid field; each test then changes one property to
        /// trigger a single validation.
        /// </summary>
        public UserFieldD CreateUserFieldD()
        {
            var userField = new UserFieldD();
            userField.Id = 1;
            userField.FieldName = "StContract";
            userField.FieldDescription = "Status do Contrato";
            userField.UFDocLineId = 0;
            userField.SboTableName = "IV_C1_Contract";
            userField.Type = System.Data.DbType.String;
            userField.Mandatory = false;
            userField.EditSize = 100;
            userField.OnSap = false;
            userField.DefaultVal = "";
            userField.DocumentType = ContractOne.DI.Approvals.ApprovalPlaceEnum.Contract;
            userField.DocumentLineType = UserFieldDocumentLineTypeEnum.Header;
            userField.ValidValues = "";
            userField.Required = false;
            userField.LinkedTable = "";
            userField.CopyToMeasurement = false;
            userField.FieldBaseId = 0;

            return userField;
        }
    }

    [TestFixture]
    public class UserFieldDHistTest
    {
        UserFieldDHistHelper _userFieldHistHelper;
        UserFieldDHist _userFieldDHist;

        /// <summary>
        /// NUnit builds one fixture instance for all its tests by default, so these two objects are
        /// shared rather than rebuilt per test.
        /// </summary>
        public UserFieldDHistTest()
        {
            _userFieldHistHelper = new UserFieldDHistHelper();
            _userFieldDHist = new UserFieldDHist();
        }

        [Test]
        public void Nao_deve_criar_historico_sem_codigo_de_campo_de_usuario()
        {
            var userField = _userFieldHistHelper.CreateUserFieldD();
            // Zero is the value that must count as a missing user field code.
            userField.Id = 0;

            // Assert.Throws<Exception> passes only when the thrown type is exactly Exception, not
            // a subclass. The string after the lambda is the text NUnit reports if the assertion
            // fails; the exception's own message is not compared with it.
            Assert.Throws<Exception>(() => _userFieldDHist.Add("", userField, HistTypeEnum.Add),
                UserFieldDHist.FieldsDescription.UserFieldId + " é obrigatório para geração de histórico");
        }

        [Test]
        public void Nao_deve_criar_historico_sem_o_nome_do_campo_de_usuario()
        {
            var userField = _userFieldHistHelper.CreateUserFieldD();
            // Only the name is blanked; the id of 1 and the table name from the helper stay valid,
            // so this check is the only one that can fail.
            userField.FieldName = "";

            Assert.Throws<Exception>(() => _userFieldDHist.Add("", userField, HistTypeEnum.Add),
                UserFieldDHist.FieldsDescription.FieldName + " não informado");
        }

        [Test]
        public void Nao_deve_criar_historico_sem_o_nome_da_tabela_do_campo_de_usuario()
        {
            var userField = _userFieldHistHelper.CreateUserFieldD();
            // The field name stays "StContract", so only the table name check can trip here.
            userField.SboTableName = "";

            Assert.Throws<Exception>(() => _userFieldDHist.Add("", userField, HistTypeEnum.Add),
                UserFieldDHist.FieldsDescription.SboTableName + " não informada");
        }

        [Test]
        public void Nao_deve_criar_historico_sem_o_tipo_de_historico()
        {
            var userField = _userFieldHistHelper.CreateUserFieldD();

            // HistTypeEnum.None counts as no history type and must be rejected.
            Assert.Throws<Exception>(() => _userFieldDHist.Add("", userField, HistTypeEnum.None),
                UserFieldDHist.FieldsDescription.HistType + " não informado");
        }
    }
}
