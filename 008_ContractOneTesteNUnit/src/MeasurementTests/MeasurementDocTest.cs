/*
 * Exercises MeasurementDocument, the record of a contract document attached to a measurement,
 * through Factory.DBContractOne. Each test builds a Setting and a ContractDocument that requires
 * an attachment (NeedAttach true, Id 20), copies it into a measurement document with
 * FillByContract, sets MeasurementId, Received, FileName or Attachments, and then calls Add. Two
 * tests expect Add to reject incomplete data with ArgumentException. One checks what
 * FillByContract carries across. The last two read back what Add stored and check that Remove
 * takes the stored file with it.
 */
using ContractOne.DI;
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using NUnit.Framework;
using Factory = ContractOne.DI.Factory;

namespace ContractOneTesteNUnit.MeasurementTests;

[TestFixture]
public class MeasurementDocTest : MeasurementTestBase
{
#region Anexo
    
    [Test]
    public void Obrigatorio_Definir_Um_Documento_Do_Contrato()
    {
        var setting = Factory.DBContractOne.CreateObject<Setting>();
        var documentoDoContrato = Factory.DBContractOne.CreateObject<ContractDocument>();
        documentoDoContrato.Description = "Documento necessidade de anexo";
        documentoDoContrato.NeedAttach = true;
        documentoDoContrato.Id = 20;

        var docLine = Factory.DBContractOne.CreateObject<MeasurementDocument>();
        docLine.FillByContract(documentoDoContrato, setting);
        docLine.MeasurementId = 2;
        // Received is true and MeasurementId is set, so the attachment the contract document
        // requires is the only thing missing, and Add must throw.
        docLine.Received = true;

        // The string given to Assert.Throws is only the message NUnit prints if the assertion
        // fails; it is not compared with the exception's text. The exception must be exactly
        // ArgumentException, not a subclass.
        Assert.Throws<ArgumentException>(() => docLine.Add(), "O anexo é obrigatório na entrega do documento.");
    }

    [Test]
    public void Obrigatorio_Definir_Uma_Medicao_No_Documento_Da_Medicao()
    {
        var setting = Factory.DBContractOne.CreateObject<Setting>();
        var documentoDoContrato = Factory.DBContractOne.CreateObject<ContractDocument>();
        documentoDoContrato.Description = "Documento necessidade de anexo";
        documentoDoContrato.NeedAttach = true;
        documentoDoContrato.Id = 20;

        var docLine = Factory.DBContractOne.CreateObject<MeasurementDocument>();
        docLine.FillByContract(documentoDoContrato, setting);
        // MeasurementId is left at its default here, and Add must still throw ArgumentException.
        docLine.Comments = "Teste";
        Assert.Throws<ArgumentException>(() => docLine.Add(), "O id da medição é obrigatório.");
    }

    [Test]
    public void Deve_Ser_Obrigatorio_Anexo_Na_Entrega_Quando_Contrato_Exigir()
    {
        var setting = Factory.DBContractOne.CreateObject<Setting>();
        var documentoDoContrato = Factory.DBContractOne.CreateObject<ContractDocument>();
        documentoDoContrato.Description = "Documento necessidade de anexo";
        documentoDoContrato.NeedAttach = true;
        documentoDoContrato.Id = 20;

        var docLine = Factory.DBContractOne.CreateObject<MeasurementDocument>();
        docLine.FillByContract(documentoDoContrato, setting);
        docLine.Received = true;
        docLine.MeasurementId = 2;

        // FillByContract must copy NeedAttach and the document id 20 into ContractDocumentId
        // before Add is tried.
        Assert.IsTrue(docLine.NeedAttach);
        Assert.IsTrue(docLine.ContractDocumentId != 0);
        Assert.AreEqual(20, docLine.ContractDocumentId);

        Assert.Throws<ArgumentException>(() => docLine.Add(), "O anexo é obrigatório na entrega do documento.");
    }

    [Test]
    public void Deve_Salvar_Um_Arquivo_No_Banco_De_Dados_Quando_Um_Caminho_For_Informado()
    {
        var setting = Factory.DBContractOne.CreateObject<Setting>();
        var documentoDoContrato = Factory.DBContractOne.CreateObject<ContractDocument>();
        documentoDoContrato.Description = "Documento necessidade de anexo";
        documentoDoContrato.NeedAttach = true;
        documentoDoContrato.Id = 20;

        var docLine = Factory.DBContractOne.CreateObject<MeasurementDocument>();
        docLine.FillByContract(documentoDoContrato, setting);
        docLine.MeasurementId = 2;
        // The path is built under the working directory, so Arquivos\doument_medicao.conf must
        // exist there at run time or ReadAllBytes below throws before Add is reached.
        docLine.FileName = Path.Combine(Environment.CurrentDirectory, "Arquivos\\doument_medicao.conf");
        docLine.Received = true;
        
        var measurementLineDocAttach = Factory.DBContractOne.CreateObject<MeasurementDocumentAttach>();
        var fileStream = File.ReadAllBytes(docLine.FileName);
        measurementLineDocAttach.Archive = new MemoryStream(fileStream);
        measurementLineDocAttach.FileName = "Arquivos\\doument_medicao.conf";
        measurementLineDocAttach.ExtensionFile = ".conf";
        // The attachment carries the bytes as a MemoryStream plus a relative name and extension,
        // and is put into Attachments before Add. The lookup by measurementLineDocAttach.Id below
        // depends on Add having stored it.
        docLine.Attachments.Add(measurementLineDocAttach);
        
        docLine.Add();
        var docLineInDb = Factory.DBContractOne.GetByKey<MeasurementDocument>(docLine.Id);
        var docAttach = Factory.DBContractOne.GetByKey<MeasurementDocumentAttach>(measurementLineDocAttach.Id);
        
        // After Add the stored document keeps no FileName, while the attachment holds a nonzero
        // ArchiveId that must resolve to an Archive record with that same id.
        Assert.IsTrue(string.IsNullOrEmpty(docLineInDb.FileName));
        Assert.IsTrue(docAttach.ArchiveId != 0);

        var file = Factory.DBContractOne.GetByKey<Archive>(docAttach.ArchiveId, "Arquivo");
        Assert.AreEqual(docAttach.ArchiveId, file.Id);
    }
    
    [Test]
    public void Deve_Remover_Arquivo_No_Banco_De_Dados_Quando_Remover_Documento_Que_Tiver_Anexo()
    {
        var setting = Factory.DBContractOne.CreateObject<Setting>();
        var documentoDoContrato = Factory.DBContractOne.CreateObject<ContractDocument>();
        documentoDoContrato.Description = "Documento necessidade de anexo";
        documentoDoContrato.NeedAttach = true;
        documentoDoContrato.Id = 20;

        var docLine = Factory.DBContractOne.CreateObject<MeasurementDocument>();
        docLine.FillByContract(documentoDoContrato, setting);
        docLine.MeasurementId = 2;
        docLine.FileName = Path.Combine(Environment.CurrentDirectory, "Arquivos\\doument_medicao.conf");

        // This time the path is set on the document itself, with no attachment and Received unset.
        // Add must succeed and leave an ArchiveId on the stored row, which is read back before
        // Remove.
        docLine.Add();
        var docLineDb = Factory.DBContractOne.GetByKey<MeasurementDocument>(docLine.Id);
        var archiveId = docLineDb.ArchiveId;
        docLineDb.Remove();

        // Once the document is removed its archive must be gone too, so saving it to the temp
        // folder must throw exactly System.Exception.
        Assert.Throws<Exception>(() => ArchiveService.SaveFileAt(archiveId, Path.GetTempPath(), true));
    }

#endregion

}
