/*
 * Tests FileHelper in two groups: size checks in megabytes (IsBiggerThan and ValidFileLenght) and
 * file writers (SaveToTempFile, SaveXml and SaveFile). SetUp gives each test a new FileHelper and
 * a unique folder path under the system temp directory. That folder is not created in SetUp, so
 * the writer tests can check that the helper creates it, and TearDown deletes it recursively.
 * SaveToTempFile writes straight into the temp directory, outside that folder, so its test removes
 * its own file. The size tests pass byte counts as multiples of 1,048,576 and expect a strict
 * "greater than limit megabytes" comparison.
 */
using System.Xml;
using System.Xml.Linq;
using ContractOne.Domain.Helpers.FileHelpers;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Helpers.FileHelpers;

[TestFixture]
public class FileHelperTests
{
    // ---------------------------------------------------------------
    // Estado compartilhado
    // ---------------------------------------------------------------

    private const int BYTES_POR_MEGABYTE = 1024 * 1024;

    /// <summary>
    /// Replaced in SetUp before every test, so no instance state carries over from one test to the
    /// next.
    /// </summary>
    private FileHelper _sut;
    private string     _pastaDeTeste;

    // ---------------------------------------------------------------
    // SetUp / TearDown
    // ---------------------------------------------------------------

    [SetUp]
    public void Setup()
    {
        _sut           = new FileHelper();
        // The "N" format gives 32 hex digits with no hyphens, and the new GUID per test keeps
        // repeated or overlapping runs from sharing a folder.
        _pastaDeTeste  = Path.Combine(Path.GetTempPath(), $"FileHelperTests_{Guid.NewGuid():N}");
    }

    [TearDown]
    public void TearDown()
    {
        // Garante que nenhuma pasta de teste fique poluindo o TEMP,
        // sobrevivendo entre execuções do test runner.
        if (Directory.Exists(_pastaDeTeste))
            Directory.Delete(_pastaDeTeste, recursive: true);
    }

    // ---------------------------------------------------------------
    // IsBiggerThan
    // ---------------------------------------------------------------

    [Test]
    public void IsBiggerThan_DeveRetornarFalso_QuandoTamanhoIgualAoLimite()
    {
        // A condição é "maior que", portanto um tamanho exatamente igual ao limite não excede.
        int tamanhoDaAmostra = BYTES_POR_MEGABYTE;

        // 1,048,576 bytes against a limit of 1 MB sits exactly on the boundary and is expected to
        // return false.
        bool resultado = _sut.IsBiggerThan(tamanhoDaAmostra, 1);

        Assert.That(resultado, Is.False);
    }

    [Test]
    public void IsBiggerThan_DeveRetornarFalso_QuandoTamanhoMenorQueOLimite()
    {
        // One byte against a 1 MB limit is far below the boundary.
        bool resultado = _sut.IsBiggerThan(1, 1);

        Assert.That(resultado, Is.False);
    }

    [Test]
    public void IsBiggerThan_DeveRetornarVerdadeiro_QuandoTamanhoMaiorQueOLimite()
    {
        // 2,097,152 bytes is twice the 1 MB limit, so the result is true.
        int tamanhoDaAmostra = BYTES_POR_MEGABYTE * 2;

        bool resultado = _sut.IsBiggerThan(tamanhoDaAmostra, 1);

        Assert.That(resultado, Is.True);
    }

    [Test]
    public void IsBiggerThan_DeveRetornarVerdadeiro_QuandoLimiteForZeroEArquivoTiverMaisDeUmMegabyte()
    {
        // Com limite 0, basta o arquivo ter mais de 0 MB (ou seja, qualquer coisa > 0 bytes).
        int tamanhoDaAmostra = BYTES_POR_MEGABYTE;

        bool resultado = _sut.IsBiggerThan(tamanhoDaAmostra, 0);

        Assert.That(resultado, Is.True);
    }

    // ---------------------------------------------------------------
    // ValidFileLenght
    // ---------------------------------------------------------------

    [Test]
    public void ValidFileLenght_NaoDeveLancarExcecao_QuandoTamanhoDentroDoLimite()
    {
        int tamanho = BYTES_POR_MEGABYTE;

        // Exactly 1 MB against a limit of 1 must be accepted, the same boundary the IsBiggerThan
        // tests set.
        Assert.That(() => _sut.ValidFileLenght(tamanho, 1), Throws.Nothing);
    }

    [Test]
    public void ValidFileLenght_DeveLancarExcecao_QuandoTamanhoExcedeOLimite()
    {
        int tamanho = BYTES_POR_MEGABYTE * 2;

        // Throws.TypeOf requires exactly System.Exception, so throwing a subclass such as
        // ArgumentException would make this test fail. The message must also be non-empty.
        Assert.That(
            () => _sut.ValidFileLenght(tamanho, 1),
            Throws.TypeOf<Exception>().With.Message.Not.Empty);
    }

    // ---------------------------------------------------------------
    // SaveToTempFile
    // ---------------------------------------------------------------

    [Test]
    public void SaveToTempFile_DeveGravarConteudoNaPastaTemporariaERetornarOCaminho()
    {
        // A GUID file name avoids clashes in the shared temp directory, which TearDown does not
        // clean.
        string nomeDoArquivo = $"{Guid.NewGuid():N}.txt";

        string caminho = _sut.SaveToTempFile("conteudo de teste", nomeDoArquivo);

        // The finally block runs even when an assertion fails, so a failed test still removes the
        // file.
        try
        {
            Assert.Multiple(() =>
            {
                // The returned path must match Path.GetTempPath() combined with the file name
                // exactly, with no subfolder.
                Assert.That(caminho, Is.EqualTo(Path.Combine(Path.GetTempPath(), nomeDoArquivo)));
                Assert.That(File.Exists(caminho), Is.True);
                Assert.That(File.ReadAllText(caminho), Is.EqualTo("conteudo de teste"));
            });
        }
        finally
        {
            // Limpa o arquivo que o SUT criou diretamente no TEMP do SO.
            if (File.Exists(caminho))
                File.Delete(caminho);
        }
    }

    // ---------------------------------------------------------------
    // SaveXml
    // ---------------------------------------------------------------

    [Test]
    public void SaveXml_DeveCriarODiretorioEGravarOXml_QuandoDiretorioNaoExiste()
    {
        // The folder does not exist yet, so SaveXml must create it before writing.
        _sut.SaveXml(_pastaDeTeste, "documento.xml", "<raiz><item>1</item></raiz>");

        string caminho = Path.Combine(_pastaDeTeste, "documento.xml");

        Assert.Multiple(() =>
        {
            Assert.That(Directory.Exists(_pastaDeTeste), Is.True);
            Assert.That(File.Exists(caminho), Is.True);
            // Reloading the file shows that well-formed XML was written, with its root element
            // named "raiz".
            Assert.That(XDocument.Load(caminho).Root.Name.LocalName, Is.EqualTo("raiz"));
        });
    }

    [Test]
    public void SaveXml_DeveGravarOXml_QuandoDiretorioJaExiste()
    {
        // Creating the folder first checks that an existing directory is not treated as an error.
        Directory.CreateDirectory(_pastaDeTeste);

        _sut.SaveXml(_pastaDeTeste, "documento.xml", "<raiz />");

        Assert.That(File.Exists(Path.Combine(_pastaDeTeste, "documento.xml")), Is.True);
    }

    [Test]
    public void SaveXml_DeveLancarExcecao_QuandoConteudoNaoForUmXmlValido()
    {
        // "<raiz>" is never closed, and the test expects exactly XmlException. TearDown deletes
        // the folder whether or not the helper created it before failing.
        Assert.That(
            () => _sut.SaveXml(_pastaDeTeste, "documento.xml", "<raiz>"),
            Throws.TypeOf<XmlException>());
    }

    // ---------------------------------------------------------------
    // SaveFile
    // ---------------------------------------------------------------

    [Test]
    public void SaveFile_DeveCriarODiretorioEGravarOConteudo_QuandoDiretorioNaoExiste()
    {
        _sut.SaveFile(_pastaDeTeste, "arquivo.txt", "linha 1");

        string caminho = Path.Combine(_pastaDeTeste, "arquivo.txt");

        Assert.Multiple(() =>
        {
            Assert.That(Directory.Exists(_pastaDeTeste), Is.True);
            // The content is read back in full, so nothing may be added around "linha 1".
            Assert.That(File.ReadAllText(caminho), Is.EqualTo("linha 1"));
        });
    }

    [Test]
    public void SaveFile_DeveSobrescreverOConteudo_QuandoDiretorioEArquivoJaExistem()
    {
        Directory.CreateDirectory(_pastaDeTeste);

        _sut.SaveFile(_pastaDeTeste, "arquivo.txt", "conteudo antigo");
        // The second write to the same name must replace the file's content, not add to it. So
        // only "conteudo novo" may remain.
        _sut.SaveFile(_pastaDeTeste, "arquivo.txt", "conteudo novo");

        Assert.That(File.ReadAllText(Path.Combine(_pastaDeTeste, "arquivo.txt")),
            Is.EqualTo("conteudo novo"));
    }
}
