/*
 * Exercises the spreadsheet import service against two workbooks, one for customer and one for
 * supplier contracts. ImportationSheetHelper, built on TestBase, resolves
 * IImportationSheetService, finds the files in an Arquivos folder and reads sheets by position: 0
 * for contract headers, 1 for items, and 2 to 4 for further sheets when they exist. The fixture
 * checks file, sheet, column and field validation, the filling of DocumentSheet and
 * DocumentLineSheet, and a full import through ImporSheet whose results are read back via
 * DBContractOne. The re-import tests first make an import leave SheetDataHist rows, then pass
 * those rows' DocRef values as IdsToReimport and read the sheets again in reimport mode.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Helpers.Validations;
using ContractOne.DI.Importations;
using ContractOne.DI.Importations.ImportatinSheet;
using ContractOne.DI.Approvals;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using NUnit.Framework;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ContractOne.DI.Factory;

namespace ContractOneTesteNUnit.ImportationsTests.ImportationSheetTest
{
    // helper dos testes
    public class ImportationSheetHelper : TestBase
    {
        // cria o serviço de importação de planilhas
        private IImportationSheetService CreateServico()
        {
            // Every helper calls this just before its work, so settings such as IdsToReimport are
            // placed on the instance that is then used to read the sheet.
            var importerSheetService = Resolve<IImportationSheetService>();
            return importerSheetService;
        }

        // retorna o nome de arquivo de planilha do cliente
        public string Pega_Nome_de_Arquivo_de_Cliente() => Pega_Arquivo("Planilha de Cliente Teste.xlsx");

        // retorna o nome de arquivo de planilha do fornecedor
        public string Pega_Nome_de_Arquivo_de_Fornecedor() => Pega_Arquivo("Planilha de Fornecedor Teste.xlsx");

        // The Arquivos folder sits beside the last bin folder of the working directory, whatever
        // follows bin (configuration, framework).
        private static string Pega_Arquivo(string nome)
        {
            var diretorioDeTestes = Directory.GetCurrentDirectory();
            // Separators on both sides keep folder names that merely start with bin from matching,
            // and LastIndexOf picks the innermost bin. The comparison is ordinal, so a folder
            // spelled Bin is not found.
            var bin = diretorioDeTestes.LastIndexOf(Path.DirectorySeparatorChar + "bin" + Path.DirectorySeparatorChar, StringComparison.Ordinal);
            // Example: a working directory of /src/Tests/bin/Debug/net6.0 gives
            // /src/Tests/Arquivos/<nome>. With no bin segment, Arquivos is looked for directly
            // under the working directory.
            return Path.Combine(bin >= 0 ? diretorioDeTestes.Substring(0, bin) : diretorioDeTestes, "Arquivos", nome);
        }

        // pega a planilha de contrato
        public DataTable Pega_Planilha_De_Contrato(string nomeDaPlanilha)
        {
            var servico = CreateServico();

            // Position 0 holds the sheet named Contrato in both test workbooks, as the sheet name
            // tests assert.
            var nomePlanilha = servico.GetSheetNames(nomeDaPlanilha)[0];

            // ImportSheet is the mode for a first import; the error helpers below read the same
            // positions in ReimportHeader and ReimportLine modes instead.
            var planilhaDeContrato = servico.GetSpreadsheet(nomeDaPlanilha, nomePlanilha, ImportSpreadSheetType.ImportSheet);

            return planilhaDeContrato;
        }

        // pega a planilha de itens
        public DataTable Pega_Planilha_De_Itens(string nomeDaPlanilha)
        {
            var servico = CreateServico();

            // Position 1 holds the sheet named Item Contrato.
            var nomePlanilha = servico.GetSheetNames(nomeDaPlanilha)[1];

            var planilhaDeItens = servico.GetSpreadsheet(nomeDaPlanilha, nomePlanilha, ImportSpreadSheetType.ImportSheet);

            return planilhaDeItens;
        }

        // pega a planilha de Informativo de Vendas
        public DataTable Pega_Planilha_De_Informativo_De_Vendas(string nomeDaPlanilha)
        {
            var servico = CreateServico();

            // Index 2 is read only when the workbook has a third sheet; the client and supplier
            // files are asserted to hold only two, so an empty table is returned for them.
            var nomesPlanilhas = servico.GetSheetNames(nomeDaPlanilha);
            if (nomesPlanilhas.Count <= 2)
                return new DataTable();
            var nomePlanilha = nomesPlanilhas[2];

            var planilhaDeItens = servico.GetSpreadsheet(nomeDaPlanilha, nomePlanilha, ImportSpreadSheetType.ImportSheet);

            return planilhaDeItens;
        }

        // pega a planilha de Empreendimentos
        public DataTable Pega_Planilha_Empreendimentos(string nomeDaPlanilha)
        {
            var servico = CreateServico();

            // Index 3 is read only when a fourth sheet exists; the two-sheet test workbooks get an
            // empty table.
            var nomesPlanilhas = servico.GetSheetNames(nomeDaPlanilha);
            if (nomesPlanilhas.Count <= 3)
                return new DataTable();
            var nomePlanilha = nomesPlanilhas[3];

            var planilhaDeItens = servico.GetSpreadsheet(nomeDaPlanilha, nomePlanilha, ImportSpreadSheetType.ImportSheet);

            return planilhaDeItens;
        }

        // pega a planilha de Produtos
        public DataTable Pega_Planilha_De_Produtos(string nomeDaPlanilha)
        {
            var servico = CreateServico();

            // Index 4 is read only when a fifth sheet exists; the column test for products reads
            // the same index.
            var nomesPlanilhas = servico.GetSheetNames(nomeDaPlanilha);
            if (nomesPlanilhas.Count <= 4)
                return new DataTable();
            var nomePlanilha = nomesPlanilhas[4];

            var planilhaDeItens = servico.GetSpreadsheet(nomeDaPlanilha, nomePlanilha, ImportSpreadSheetType.ImportSheet);

            return planilhaDeItens;
        }

        // pega a planilha de contrato com erro
        public DataTable Pega_Planilha_De_Contrato_Com_Erro(string nomeDaPlanilha)
        {
            var servico = CreateServico();

            // The ids are set before GetSpreadsheet so that the reimport read on this same
            // instance already has them.
            servico.IdsToReimport = Pega_Codigos_De_Planilhas_Com_Erro();

            var nomePlanilha = servico.GetSheetNames(nomeDaPlanilha)[0];

            // ReimportHeader reads the contract header sheet for a re-import, while the items
            // helper below uses ReimportLine.
            var planilhaDeContrato = servico.GetSpreadsheet(nomeDaPlanilha, nomePlanilha, ImportSpreadSheetType.ReimportHeader);

            return planilhaDeContrato;
        }

        // pega a planilha de itens com erro
        public DataTable Pega_Planilha_De_Itens_Com_Erro(string nomeDaPlanilha)
        {
            var servico = CreateServico();

            servico.IdsToReimport = Pega_Codigos_De_Planilhas_Com_Erro();

            var nomePlanilha = servico.GetSheetNames(nomeDaPlanilha)[1];

            var planilhaDeItens = servico.GetSpreadsheet(nomeDaPlanilha, nomePlanilha, ImportSpreadSheetType.ReimportLine);

            return planilhaDeItens;
        }

        // pega os ids com erro de contrato
        public List<int> Pega_Codigos_De_Planilhas_Com_Erro()
        {
            var idsToCorrect = new List<int>();
            // Grouping by DocRef yields each document reference once. For example, history rows
            // with DocRef 1, 1 and 2 produce the list [1, 2].
            var groupErr = DBContractOne.GetAll<SheetDataHist>().GroupBy(c => c.DocRef);

            foreach (var row in groupErr)
                idsToCorrect.Add(row.Key);

            return idsToCorrect;
        }

        // cria modelo de aprovação
        public void Adiciona_Modelo_De_Aprovacao_De_Contrato()
        {
            // pega o modelo
            var approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);

            // adiciona o modelo
            approvalPattern.Add();
        }
    }

    /// <summary>
    /// Inheriting the helper lets the tests call the sheet helpers, Resolve and DBContractOne
    /// directly.
    /// </summary>
    [TestFixture]
    public class ImportationSheetTest : ImportationSheetHelper
    {
        private IImportationSheetService servico;

        [SetUp]
        public void Setup()
        {
            // [SetUp] runs before every test, so each test gets the service from a fresh Resolve
            // call.
            servico = Resolve<IImportationSheetService>();
        }

        // verifica se o arquivo existe
        [Test]
        public void Verifica_Se_Arquivo_Existe()
        {
            // A name that points to no file must make ValidFile throw exactly Exception.
            Assert.Throws<Exception>(() => servico.ValidFile("Qualquer um"));
        }

        // verifica se planilha está vazia
        [Test]
        public void Verifica_Se_Planilha_Contem_Dados()
        {
            var nomeDaPlanilha = Pega_Nome_de_Arquivo_de_Cliente();

            var nomePlanilha = servico.GetSheetNames(nomeDaPlanilha)[0];

            // A table with one unnamed column and no rows serves as the invalid case. DataTable
            // names such a column Column1, so neither data nor known headers are present.
            var planilhaTemporaria = new DataTable { Columns = { new DataColumn() } };

            var planilhaDeContrato = servico.GetSpreadsheet(nomeDaPlanilha, nomePlanilha, ImportSpreadSheetType.ImportSheet);

            Assert.Throws<Exception>(() => servico.ValidSheet(planilhaTemporaria));
            // The real contract sheet read from the client workbook must pass the same check the
            // stub fails.
            Assert.DoesNotThrow(() => servico.ValidSheet(planilhaDeContrato));
        }

        // verifica o cabeçalho da planilha de contrato
        [Test]
        public void Verifica_Quantidade_de_Colunas_em_Planilha_de_Contrato()
        {
            var nomeDaPlanilha = Pega_Nome_de_Arquivo_de_Cliente();

            var nomePlanilha = servico.GetSheetNames(nomeDaPlanilha)[0];

            var planilhaTemporaria = new DataTable { Columns = { new DataColumn() } };

            var planilhaDeContrato = servico.GetSpreadsheet(nomeDaPlanilha, nomePlanilha, ImportSpreadSheetType.ImportSheet);

            // A single unexpected column must fail when checked against ContractFields, while the
            // real header sheet must match it.
            Assert.Throws<Exception>(() => servico.ValidSheetColumns(planilhaTemporaria, servico.ContractFields));
            Assert.DoesNotThrow(() => servico.ValidSheetColumns(planilhaDeContrato, servico.ContractFields));
        }

        // verifica o cabeçalho da planilha de itens
        [Test]
        public void Verifica_Quantidade_de_Colunas_em_Planilha_de_Itens()
        {
            var nomeDaPlanilha = Pega_Nome_de_Arquivo_de_Cliente();

            var nomePlanilha = servico.GetSheetNames(nomeDaPlanilha)[1];

            var planilhaTemporaria = new DataTable { Columns = { new DataColumn() } };

            var planilhaDeItens = servico.GetSpreadsheet(nomeDaPlanilha, nomePlanilha, ImportSpreadSheetType.ImportSheet);

            // The item sheet is validated against LineFields, not ContractFields.
            Assert.Throws<Exception>(() => servico.ValidSheetColumns(planilhaTemporaria, servico.LineFields));
            Assert.DoesNotThrow(() => servico.ValidSheetColumns(planilhaDeItens, servico.LineFields));

        }

        // verifica o cabeçalho da planilha de produtos
        [Test]
        public void Verifica_Quantidade_de_Colunas_em_Planilha_de_Produtos()
        {
            var nomeDaPlanilha = Pega_Nome_de_Arquivo_de_Cliente();

            var nomePlanilha = servico.GetSheetNames(nomeDaPlanilha)[4];

            var planilhaTemporaria = new DataTable { Columns = { new DataColumn() } };

            var planilhaDeItens = servico.GetSpreadsheet(nomeDaPlanilha, nomePlanilha, ImportSpreadSheetType.ImportSheet);

            Assert.Throws<Exception>(() => servico.ValidSheetColumns(planilhaTemporaria, servico.ProductFields));
            Assert.DoesNotThrow(() => servico.ValidSheetColumns(planilhaDeItens, servico.ProductFields));
        }

        // verifica se pega todas planilhas contidas na caderneta
        [Test]
        public void Deve_Pegar_Nomes_de_Planilhas_de_Cliente()
        {
            var nomeDaPlanilha = Pega_Nome_de_Arquivo_de_Cliente();

            var nomesPlanilhas = servico.GetSheetNames(nomeDaPlanilha);

            // Both the count and the order are asserted, because the helpers pick sheets by
            // position and a reordered workbook would feed them the wrong data.
            Assert.AreEqual(2, nomesPlanilhas.Count);
            Assert.AreEqual("Contrato", nomesPlanilhas[0]);
            Assert.AreEqual("Item Contrato", nomesPlanilhas[1]);
        }

        // verifica se pega todas planilhas contidas na caderneta
        [Test]
        public void Deve_Pegar_Nomes_de_Planilhas_de_Fornecedor()
        {
            var nomeDaPlanilha = Pega_Nome_de_Arquivo_de_Fornecedor();

            var nomesPlanilhas = servico.GetSheetNames(nomeDaPlanilha);

            Assert.AreEqual(2, nomesPlanilhas.Count);
            Assert.AreEqual("Contrato", nomesPlanilhas[0]);
            Assert.AreEqual("Item Contrato", nomesPlanilhas[1]);
        }

        // verifica se campo possui informação
        [Test]
        public void Verifica_Se_Campo_Possui_Informacao()
        {
            var nomeDaPlanilha = Pega_Nome_de_Arquivo_de_Cliente();

            var planilha = Pega_Planilha_De_Contrato(nomeDaPlanilha);
            // Rows[0] is the first data row below the header.
            var linha = planilha.Rows[0];

            // ValidFields takes a column name and the type its content must parse as. An int, a
            // string, a decimal and a date column of the first row must all pass.
            Assert.DoesNotThrow(() => servico.ValidFields(linha, DocumentSheet.FieldsName.Id, DbType.Int32));
            Assert.DoesNotThrow(() => servico.ValidFields(linha, DocumentSheet.FieldsName.CardCode, DbType.String));
            Assert.DoesNotThrow(() => servico.ValidFields(linha, DocumentSheet.FieldsName.DocTotal, DbType.Decimal));
            Assert.DoesNotThrow(() => servico.ValidFields(linha, DocumentSheet.FieldsName.DocDueDate, DbType.DateTime));
        }

        // valida se o campo poissui dados
        [Test]
        public void Valida_Se_Campo_Possui_Informacao()
        {
            var nomeDaPlanilha = Pega_Nome_de_Arquivo_de_Cliente();

            var planilha = Pega_Planilha_De_Contrato(nomeDaPlanilha);
            var linha = planilha.Rows[0];

            // Writing through planilha.Rows[0] changes the same DataRow object held in linha, so
            // the ValidFields calls below see these values.
            planilha.Rows[0][DocumentSheet.FieldsName.Id] = 0;
            planilha.Rows[0][DocumentSheet.FieldsName.CardCode] = "";
            planilha.Rows[0][DocumentSheet.FieldsName.DocTotal] = 0;
            // Zero, the empty string and DateTime.MinValue are the values each typed check must
            // treat as missing.
            planilha.Rows[0][DocumentSheet.FieldsName.DocDueDate] = DateTime.MinValue;

            // se for válido o teste deve quebrar (só um teste)
            Assert.Throws<Exception>(() => servico.ValidFields(linha, DocumentSheet.FieldsName.Id, DbType.Int32));
            Assert.Throws<Exception>(() => servico.ValidFields(linha, DocumentSheet.FieldsName.CardCode, DbType.String));
            Assert.Throws<Exception>(() => servico.ValidFields(linha, DocumentSheet.FieldsName.DocTotal, DbType.Decimal));
            Assert.Throws<Exception>(() => servico.ValidFields(linha, DocumentSheet.FieldsName.DocDueDate, DbType.DateTime));
        }

        // preenche o documento de planilha
        [Test]
        public void Deve_Preencher_Document_de_Planilha()
        {
            var document = new DocumentSheet();
            var nomeDaPlanilha = Pega_Nome_de_Arquivo_de_Cliente();

            var planilha = Pega_Planilha_De_Contrato(nomeDaPlanilha);
            var linha = planilha.Rows[0];

            // FillDocumentImport copies the row into the document. The first contract row of the
            // client workbook is expected to mark it Imported with AlternativeId 1.
            servico.FillDocumentImport(document, linha);

            Assert.AreEqual(document.StatusImportEnum, ImportStatusEnum.Imported);
            Assert.AreEqual(document.AlternativeId, 1);
        }

        // preenche o documento de planilha
        [Test]
        public void Deve_Preencher_Document_de_Planilha_De_Itens()
        {
            var document = new DocumentLineSheet();
            var nomeDaPlanilha = Pega_Nome_de_Arquivo_de_Cliente();

            var planilha = Pega_Planilha_De_Itens(nomeDaPlanilha);
            var linha = planilha.Rows[0];

            servico.FillDocumentImportLine(document, linha);

            // Both ids are expected to be 1, which ties the first item row to the first contract
            // row.
            Assert.AreEqual(document.AlternativeId, 1);
            Assert.AreEqual(document.AlternativeDocImportId, 1);
        }

        // realiza a primeira importação de contratos de clientes
        [Test]
        public void Deve_Importar_Planilha_De_Contrato_De_Cliente()
        {
            var nomeDaPlanilha = Pega_Nome_de_Arquivo_de_Cliente();

            var planilhaDeContrato = Pega_Planilha_De_Contrato(nomeDaPlanilha);
            var planilhaDeItens = Pega_Planilha_De_Itens(nomeDaPlanilha);
            var planilhaDeInformativoDeVendas = Pega_Planilha_De_Informativo_De_Vendas(nomeDaPlanilha);
            var planilhaDeEmpreendimentos = Pega_Planilha_Empreendimentos(nomeDaPlanilha);
            var planilhaDeProdutos = Pega_Planilha_De_Produtos(nomeDaPlanilha);
            // Only the first contract row is imported. The other sheets are passed whole as row
            // sequences, and for a two-sheet workbook the last three are empty.
            var planilha = planilhaDeContrato.Rows[0];

            servico.ImporSheet(planilha, planilhaDeItens.AsEnumerable(), planilhaDeInformativoDeVendas.AsEnumerable(),
                planilhaDeEmpreendimentos.AsEnumerable(), planilhaDeProdutos.AsEnumerable(),
                ContractTypeEnum.Customer, new List<SheetDataHist>(), false);

            // pega a planilha
            var documentSheet = DBContractOne.GetAll<DocumentSheet>().FirstOrDefault();

            // pega o contrato
            var contract = DBContractOne.GetAll<Contract>().FirstOrDefault();

            // Success only needs one DocumentSheet and one Contract that can be read back from
            // DBContractOne after the import.
            Assert.AreNotEqual(documentSheet, null);
            Assert.AreNotEqual(contract, null);
        }

        // realiza a re-importação de contratos de clientes
        [Test]
        public void Deve_ReImportar_Planilha_De_Contrato_De_Cliente()
        {
            var nomeDaPlanilha = Pega_Nome_de_Arquivo_de_Cliente();

            var planilhaDeContrato = Pega_Planilha_De_Contrato(nomeDaPlanilha);
            var planilhaDeItens = Pega_Planilha_De_Itens(nomeDaPlanilha);
            var planilhaDeInformativoDeVendas = Pega_Planilha_De_Informativo_De_Vendas(nomeDaPlanilha);
            var planilhaDeEmpreendimentos = Pega_Planilha_Empreendimentos(nomeDaPlanilha);
            var planilhaDeProdutos = Pega_Planilha_De_Produtos(nomeDaPlanilha);
            var planilha = planilhaDeContrato.Rows[0];
            // With CompanyID set to 0, the test expects the import to leave SheetDataHist rows
            // behind instead of a clean import.
            planilha[DocumentSheet.FieldsName.CompanyID] = 0;

            servico.ImporSheet(planilha, planilhaDeItens.AsEnumerable(), planilhaDeInformativoDeVendas.AsEnumerable(),
                planilhaDeEmpreendimentos.AsEnumerable(), planilhaDeProdutos.AsEnumerable(),
                ContractTypeEnum.Customer, new List<SheetDataHist>(), false);

            // These history rows supply the DocRef values that Pega_Planilha_De_Contrato_Com_Erro
            // turns into IdsToReimport.
            Assert.AreEqual(DBContractOne.GetAll<SheetDataHist>().IsEmpty(), false);

            // pega a planilha
            var planilhaDeContratoErr = Pega_Planilha_De_Contrato_Com_Erro(nomeDaPlanilha);

            // re-importação
            var planilhaComErro = planilhaDeContratoErr.Rows[0];

            // The re-import takes its header row from the ReimportHeader read but keeps the item
            // and other sheets read earlier in ImportSheet mode. It must complete without
            // throwing.
            Assert.DoesNotThrow(() => servico.ImporSheet(planilhaComErro, planilhaDeItens.
                AsEnumerable(), planilhaDeInformativoDeVendas.AsEnumerable(),
                planilhaDeEmpreendimentos.AsEnumerable(), planilhaDeProdutos.AsEnumerable(),
                ContractTypeEnum.Customer, new List<SheetDataHist>(), false));
        }

        // realiza a primeira importação de contratos de fornecedores
        [Test]
        public void Deve_Importar_Planilha_De_Contrato_De_Fornecedor()
        {
            // Follows the customer import test step for step, but with the supplier workbook and
            // ContractTypeEnum.Provider.
            var nomeDaPlanilha = Pega_Nome_de_Arquivo_de_Fornecedor();

            var planilhaDeContrato = Pega_Planilha_De_Contrato(nomeDaPlanilha);
            var planilhaDeItens = Pega_Planilha_De_Itens(nomeDaPlanilha);
            var planilhaDeInformativoDeVendas = Pega_Planilha_De_Informativo_De_Vendas(nomeDaPlanilha);
            var planilhaDeEmpreendimentos = Pega_Planilha_Empreendimentos(nomeDaPlanilha);
            var planilhaDeProdutos = Pega_Planilha_De_Produtos(nomeDaPlanilha);
            var planilha = planilhaDeContrato.Rows[0];

            servico.ImporSheet(planilha, planilhaDeItens.AsEnumerable(), planilhaDeInformativoDeVendas.AsEnumerable(),
                planilhaDeEmpreendimentos.AsEnumerable(), planilhaDeProdutos.AsEnumerable(),
                ContractTypeEnum.Provider, new List<SheetDataHist>(), false);

            // pega a planilha de contrato
            var documentSheet = DBContractOne.GetAll<DocumentSheet>().FirstOrDefault();

            // pega o contrato
            var contract = DBContractOne.GetAll<Contract>().FirstOrDefault();

            Assert.AreNotEqual(documentSheet, null);
            Assert.AreNotEqual(contract, null);
        }

        // realiza a re-importação de contratos de fornecedores
        [Test]
        public void Deve_ReImportar_Planilha_De_Contrato_De_Fornecedor()
        {
            var nomeDaPlanilha = Pega_Nome_de_Arquivo_de_Fornecedor();

            var planilhaDeContrato = Pega_Planilha_De_Contrato(nomeDaPlanilha);
            var planilhaDeItens = Pega_Planilha_De_Itens(nomeDaPlanilha);
            var planilhaDeInformativoDeVendas = Pega_Planilha_De_Informativo_De_Vendas(nomeDaPlanilha);
            var planilhaDeEmpreendimentos = Pega_Planilha_Empreendimentos(nomeDaPlanilha);
            var planilhaDeProdutos = Pega_Planilha_De_Produtos(nomeDaPlanilha);
            var planilha = planilhaDeContrato.Rows[0];
            // As in the customer re-import, a zero CompanyID is expected to make the first import
            // record SheetDataHist rows.
            planilha[DocumentSheet.FieldsName.CompanyID] = 0;

            servico.ImporSheet(planilha, planilhaDeItens.AsEnumerable(), planilhaDeInformativoDeVendas.AsEnumerable(),
                planilhaDeEmpreendimentos.AsEnumerable(), planilhaDeProdutos.AsEnumerable(),
                ContractTypeEnum.Provider, new List<SheetDataHist>(), false);

            Assert.AreEqual(DBContractOne.GetAll<SheetDataHist>().IsEmpty(), false);

            // pega a planilha
            var planilhaDeContratoErr = Pega_Planilha_De_Contrato_Com_Erro(nomeDaPlanilha);

            // re-importação
            var planilhaComErro = planilhaDeContratoErr.Rows[0];

            // The second pass reuses the stored DocRef values as IdsToReimport and must not throw
            // for the supplier type either.
            Assert.DoesNotThrow(() => servico.ImporSheet(planilhaComErro, planilhaDeItens.
                AsEnumerable(), planilhaDeInformativoDeVendas.AsEnumerable(),
                planilhaDeEmpreendimentos.AsEnumerable(), planilhaDeProdutos.AsEnumerable(),
                ContractTypeEnum.Provider, new List<SheetDataHist>(), false));
        }
    }
}
