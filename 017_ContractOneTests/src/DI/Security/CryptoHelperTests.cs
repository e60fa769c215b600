using ContractOne.DI.Security;
using ContractOne.DI.Security.Exeptions;

namespace ContractOne.Tests.DI.Security;

[TestFixture]
public class CryptoHelperTests
{
    /// <summary>
    /// This only checks that the output differs from the input. The round trip is covered by the
    /// decrypt cases below.
    /// </summary>
    [Test]
    [TestCase("Rm9vYmFyMTIz")]              // "Foobar123"
    [TestCase("VGKucR5qCCLdk17fHG==")]      // "Test_password"
    [TestCase("m8^wTn0VxXrL")]              // Senha com símbolos e letras
    [TestCase("UqL@7dH9oK$w")]              // Senha forte
    [TestCase("P9vBx6CzN%fJ")]              // Senha forte
    [TestCase("Zp4Qw@5aF3Ht")]              // Senha alfanumérica com símbolo
    [TestCase("A2^sJ9oXjM3B")]              // Senha com símbolo e números
    public void EncryptString_DeveCriptografar_QuandoNaoEstiverVazio(string encryptString)
    {
        // Arrange
        string senhaCriptografada = CryptoHelper.EncryptString(encryptString);

        // Assert
        Assert.That(encryptString, Is.Not.EqualTo(senhaCriptografada));
    }

    /// <summary>
    /// These are fixed ciphertext/plaintext pairs. Changing the key, IV or cipher settings in
    /// CryptoHelper makes every case fail.
    /// </summary>
    [Test]
    [TestCase("8HkJeeY2YAsoNVW5Ybtzhw==", "Rm9vYmFyMTIz")]                           // "Foobar123"
    [TestCase("vTLt2nrAFdx9HVkZh8lJykpm1WBdaUBISHvvvJpGCgN=", "VGKucR5qCCLdk17fHG==")]           // "Test_password"
    [TestCase("XOP2MME45cqtuSUKnIJS5g==", "m8^wTn0VxXrL")]                           // Senha com símbolos e letras
    [TestCase("vC644MM4WJ9JtSHEUDdOSw==", "UqL@7dH9oK$w")]                           // Senha forte
    [TestCase("RfuSLVmnD6Np7qsDAtHZtg==", "P9vBx6CzN%fJ")]                           // Senha forte
    [TestCase("JZvW+p5r1h6YLqTCC6m1Qw==", "Zp4Qw@5aF3Ht")]                           // Senha alfanumérica com símbolo
    [TestCase("l1kIiGt5Uco8x3ugQn6Rnw==", "A2^sJ9oXjM3B")]                           // Senha com símbolo e números
    public void DecryptString_DeveDescriptografarCriptografar_QuandoNaoEstiverVazio(string encryptString, string valorEsperado)
    {
        // Arrange
        string stringDescriptoGrafada = CryptoHelper.DecryptString(encryptString);

        // Assert
        Assert.That(stringDescriptoGrafada, Is.EqualTo(valorEsperado));
    }


    /// <summary>
    /// These are the plaintexts from the encrypt test. Passing them to DecryptString directly must
    /// raise PasswordIsNotBase64Exception rather than return text.
    /// </summary>
    [Test]
    [TestCase("VGKucR5qCCLdk17fHG==")]      // "Test_password"
    [TestCase("Rm9vYmFyMTIz")]              // "Foobar123"
    [TestCase("m8^wTn0VxXrL")]              // Senha com símbolos e letras
    [TestCase("UqL@7dH9oK$w")]              // Senha forte
    [TestCase("P9vBx6CzN%fJ")]              // Senha forte
    [TestCase("Zp4Qw@5aF3Ht")]              // Senha alfanumérica com símbolo
    [TestCase("A2^sJ9oXjM3B")]              // Senha com símbolo e números
    public void DecryptString_DeveDarErroAoDescrittografar_QuandoNaoEstiverVazio(string encryptString)
    {
        // Assert
        Assert.Throws<PasswordIsNotBase64Exception>(() => CryptoHelper.DecryptString(encryptString));
    }

    /// <summary>
    /// An empty value must pass through without an exception.
    /// </summary>
    [Test]
    public void DecryptString_NaoDeveRetornarErro_QuandoEstiverVazia()
    {
        // Arrange
        string encryptString = "";

        // Assert
        Assert.DoesNotThrow(() => CryptoHelper.DecryptString(encryptString));
    }
}
