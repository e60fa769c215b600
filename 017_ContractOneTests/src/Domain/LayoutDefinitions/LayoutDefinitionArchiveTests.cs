/*
 * Checks LayoutDefinitionArchive's defaults, its settable properties and how its File byte array
 * pairs with its FileMemory stream. SetFileMemory takes either a MemoryStream, which is kept by
 * reference while its bytes are copied into File, or a Base64 string, which is decoded into both
 * File and a stream. ClearFileMemory drops only the stream. GetFileMemoryFromFile rebuilds the
 * stream from File, giving an empty stream when File is null. Each test creates its own instance,
 * so no state is shared between tests.
 */
using ContractOne.Domain.LayoutDefinitions;

using NUnit.Framework;

namespace ContractOne.Tests.Domain.LayoutDefinitions
{
    [TestFixture]
    public class LayoutDefinitionArchiveTests
    {
        /// <summary>
        /// Five-byte payload used directly as stream content and, Base64-encoded, as string input.
        /// </summary>
        private static readonly byte[] ConteudoDoArquivo = [1, 2, 3, 4, 5];

        [Test]
        public void LayoutDefinitionArchive_DeveIniciarComValoresPadrao_QuandoInstanciado()
        {
            var sut = new LayoutDefinitionArchive();

            Assert.Multiple(() =>
            {
                // A fresh instance has Id 0 and null in every other checked property, so File and
                // FileMemory stay unset until SetFileMemory runs.
                Assert.That(sut.Id, Is.EqualTo(0));
                Assert.That(sut.File, Is.Null);
                Assert.That(sut.FileMemory, Is.Null);
                Assert.That(sut.UpdatedAt, Is.Null);
                Assert.That(sut.UpdatedBy, Is.Null);
            });
        }

        [Test]
        public void LayoutDefinitionArchive_DevePreencherPropriedades_QuandoValoresForemAtribuidos()
        {
            var atualizadoEm = new DateTime(2026, 3, 10, 8, 0, 0);
            var sut = new LayoutDefinitionArchive
            {
                Id = 15,
                UpdatedAt = atualizadoEm,
                UpdatedBy = "manager",
            };

            Assert.Multiple(() =>
            {
                Assert.That(sut.Id, Is.EqualTo(15));
                Assert.That(sut.UpdatedAt, Is.EqualTo(atualizadoEm));
                Assert.That(sut.UpdatedBy, Is.EqualTo("manager"));
            });
        }

        [Test]
        public void SetFileMemory_DevePreencherArquivoEMemoria_QuandoMemoryStreamForInformado()
        {
            var sut = new LayoutDefinitionArchive();
            var stream = new MemoryStream(ConteudoDoArquivo);

            sut.SetFileMemory(stream);

            Assert.Multiple(() =>
            {
                Assert.That(sut.FileMemory, Is.SameAs(stream));
                // FileMemory keeps the caller's instance while File holds its bytes.
                Assert.That(sut.File, Is.EqualTo(ConteudoDoArquivo));
            });
        }

        [Test]
        public void SetFileMemory_DeveGravarArquivoVazio_QuandoMemoryStreamForVazio()
        {
            var sut = new LayoutDefinitionArchive();
            // Zero-length stream: File must become an empty array, not stay null.
            var stream = new MemoryStream();

            sut.SetFileMemory(stream);

            Assert.Multiple(() =>
            {
                Assert.That(sut.FileMemory, Is.SameAs(stream));
                Assert.That(sut.File, Is.Empty);
            });
        }

        [Test]
        public void SetFileMemory_DevePreencherArquivoEMemoria_QuandoBase64ForInformado()
        {
            var sut = new LayoutDefinitionArchive();
            // Encodes the payload here so the round trip is checked without a hard-coded string.
            var base64 = Convert.ToBase64String(ConteudoDoArquivo);

            sut.SetFileMemory(base64);

            Assert.Multiple(() =>
            {
                Assert.That(sut.File, Is.EqualTo(ConteudoDoArquivo));
                Assert.That(sut.FileMemory, Is.Not.Null);
                // The new stream must hold the same decoded bytes as File.
                Assert.That(sut.FileMemory.ToArray(), Is.EqualTo(ConteudoDoArquivo));
            });
        }

        [Test]
        public void SetFileMemory_DeveLancarFormatException_QuandoBase64ForInvalido()
        {
            var sut = new LayoutDefinitionArchive();

            // Malformed Base64 must surface as FormatException straight from SetFileMemory.
            var result = Assert.Throws<FormatException>(() => sut.SetFileMemory("nao-e-base64!!!"));

            Assert.That(result, Is.Not.Null);
        }

        [Test]
        public void SetFileMemory_DeveLancarArgumentNullException_QuandoBase64ForNulo()
        {
            var sut = new LayoutDefinitionArchive();

            // The cast selects the string overload; a null input must throw ArgumentNullException
            // rather than produce an empty archive.
            Assert.That(() => sut.SetFileMemory((string)null!), Throws.TypeOf<ArgumentNullException>());
        }

        [Test]
        public void GetFileMemoryFromFile_DeveCriarMemoryStreamComOConteudoDoArquivo_QuandoArquivoEstiverPreenchido()
        {
            var sut = new LayoutDefinitionArchive();
            sut.SetFileMemory(new MemoryStream(ConteudoDoArquivo));
            // Set then clear leaves File filled and FileMemory null, the state
            // GetFileMemoryFromFile rebuilds from.
            sut.ClearFileMemory();

            sut.GetFileMemoryFromFile();

            Assert.Multiple(() =>
            {
                Assert.That(sut.FileMemory, Is.Not.Null);
                Assert.That(sut.FileMemory.ToArray(), Is.EqualTo(ConteudoDoArquivo));
            });
        }

        [Test]
        public void GetFileMemoryFromFile_DeveCriarMemoryStreamVazio_QuandoArquivoForNulo()
        {
            var sut = new LayoutDefinitionArchive();

            // File is still null on a fresh instance, yet the resulting stream must be non-null
            // with Length 0.
            sut.GetFileMemoryFromFile();

            Assert.Multiple(() =>
            {
                Assert.That(sut.FileMemory, Is.Not.Null);
                Assert.That(sut.FileMemory.Length, Is.EqualTo(0));
            });
        }

        [Test]
        public void ClearFileMemory_DeveLimparApenasAMemoria_QuandoChamado()
        {
            var sut = new LayoutDefinitionArchive();
            sut.SetFileMemory(new MemoryStream(ConteudoDoArquivo));

            sut.ClearFileMemory();

            Assert.Multiple(() =>
            {
                Assert.That(sut.FileMemory, Is.Null);
                // ClearFileMemory nulls only the stream; File keeps the bytes so the stream can be
                // rebuilt later.
                Assert.That(sut.File, Is.EqualTo(ConteudoDoArquivo));
            });
        }
    }
}
