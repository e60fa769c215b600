/*
 * Tests both SaveFileInDirectory overloads of DirectoryHelper, one taking a byte array and one
 * taking a string. Each test uses Path.GetTempFileName to get a file name, passes the temp folder
 * (or an empty folder) and that name to the helper, and removes the file in a finally block. The
 * success tests check that the combined path exists on disk. The failure tests check that an empty
 * destination raises DestinationPathNotFoundException.
 */
using ContractOne.DI.Exceptions;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using NUnit.Framework;
using System.Text;

namespace ContractOne.Tests.DI.Helpers.DirectoryManagementHelper
{
    [TestFixture]
    public class DirectoryHelperTests
    {
        [Test]
        public void DeveSalvarArquivoBytesEmDiretorio()
        {
            //Arrange
            string pastaDeDestino = System.IO.Path.GetTempPath();
            // GetTempFileName creates an empty file in the temp folder and returns its full path.
            // Only the bare name is handed to the helper, and the helper joins it with the
            // destination folder, so the save targets a name that is already on disk.
            string enderecoENomeDoArquivo = System.IO.Path.GetTempFileName();
            string nomeDoArquivo = System.IO.Path.GetFileName(enderecoENomeDoArquivo);
            string conteudo = "teste";
            byte[] arquivo = Encoding.ASCII.GetBytes(conteudo);
            var sut = new DirectoryHelper();

            try
            {
                //Act
                sut.SaveFileInDirectory(pastaDeDestino, nomeDoArquivo, arquivo);

                //Assert
                Assert.That(System.IO.File.Exists(enderecoENomeDoArquivo), Is.True);
            }
            finally
            {
                // The delete runs in finally, so the temp file is removed whether the assertion
                // passes or the save throws.
                System.IO.File.Delete(enderecoENomeDoArquivo);
            }
        }

        [Test]
        public void DeveGerarErroAoSalvarArquivoBytesEmDiretorioSeInformarCaminhoInvalido()
        {
            //Arrange
            string pastaDeDestino = "";            
            // An empty string is the invalid destination. The temp file is still created here,
            // only so the name has a real file behind it that the finally block then deletes.
            string enderecoENomeDoArquivo = System.IO.Path.GetTempFileName();
            string nomeDoArquivo = System.IO.Path.GetFileName(enderecoENomeDoArquivo);
            string conteudo = "teste";
            byte[] arquivo = Encoding.ASCII.GetBytes(conteudo);
            var sut = new DirectoryHelper();

            //Assert
            try
            {
                // Throws.TypeOf matches the exact type, so a subclass of
                // DestinationPathNotFoundException, or a raw System.IO exception, would fail the
                // test.
                Assert.That(() => sut.SaveFileInDirectory(pastaDeDestino, nomeDoArquivo, arquivo), Throws.TypeOf<DestinationPathNotFoundException>());
            }
            finally
            {
                System.IO.File.Delete(enderecoENomeDoArquivo);
            }
        }

        [Test]
        public void DeveSalvarArquivoTextoEmDiretorio()
        {
            //Arrange
            string pastaDeDestino = System.IO.Path.GetTempPath();
            // This test mirrors the byte-array one, but passes the text content straight to the
            // string overload with no encoding step.
            string enderecoENomeDoArquivo = System.IO.Path.GetTempFileName();
            string nomeDoArquivo = System.IO.Path.GetFileName(enderecoENomeDoArquivo);
            string conteudo = "teste";
            var sut = new DirectoryHelper();

            try
            {
                //Act
                sut.SaveFileInDirectory(pastaDeDestino, nomeDoArquivo, conteudo);

                //Assert
                Assert.That(System.IO.File.Exists(enderecoENomeDoArquivo), Is.True);
            }
            finally
            {
                System.IO.File.Delete(enderecoENomeDoArquivo);
            }
        }

        [Test]
        public void DeveGerarErroAoSalvarArquivoTextoEmDiretorioSeInformarCaminhoInvalido()
        {
            //Arrange
            string pastaDeDestino = "";
            string enderecoENomeDoArquivo = System.IO.Path.GetTempFileName();
            string nomeDoArquivo = System.IO.Path.GetFileName(enderecoENomeDoArquivo);
            string conteudo = "teste";
            var sut = new DirectoryHelper();

            //Assert
            try
            {
                // The string overload must reject the empty folder with the same exception type as
                // the byte overload.
                Assert.That(() => sut.SaveFileInDirectory(pastaDeDestino, nomeDoArquivo, conteudo), Throws.TypeOf<DestinationPathNotFoundException>());
            }
            finally
            {
                System.IO.File.Delete(enderecoENomeDoArquivo);
            }
        }
    }
}
