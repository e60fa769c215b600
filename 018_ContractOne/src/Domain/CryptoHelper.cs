using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using ContractOne.Domain.Security.Exeptions;

namespace ContractOne.Domain;

public class CryptoHelper
{
    private static string _secretKey = "CHANGE_ME_32_CHARACTER_SECRETKEY"; // the same placeholder as 010's copy, which writes the passwords this one reads

    /// <summary>
    /// Criptografa o texto usando AES-256.
    /// </summary>
    /// Descrição: 
    /// Método para criptografar uma string usando o algoritmo AES (Advanced Encryption Standard) com uma chave fixa.
    /// É utilizado um vetor de inicialização (IV) fixo de 16 bytes zerados.
    /// 
    /// O texto de entrada é criptografado no modo de operação CBC (Cipher Block Chaining),
    /// onde o bloco criptografado anterior é utilizado para modificar o próximo bloco a ser criptografado. 
    /// O resultado final é convertido para uma string em Base64, para possibilitar o armazenamento e a transmissão do 
    /// texto criptografado.
    public static string EncryptString(string plainText)
    {
        // Se o texto for vazio ou nulo, retornamos uma string vazio.
        if (string.IsNullOrEmpty(plainText))
            return string.Empty;
        
        byte[] iv = new byte[16];  // O vetor de inicialização (IV) para o modo CBC.

        // Configura a criptografia AES.
        byte[] encrypted;
        using (Aes aesAlg = Aes.Create())
        {
            aesAlg.Key = Encoding.UTF8.GetBytes(_secretKey);  // A chave de criptografia.
            aesAlg.IV = iv;  // O IV para criptografia.

            var encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

            using (var msEncrypt = new MemoryStream())
            {
                using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                using (var swEncrypt = new StreamWriter(csEncrypt))
                {
                    swEncrypt.Write(plainText);
                }

                encrypted = msEncrypt.ToArray();
            }
        }

        return Convert.ToBase64String(encrypted);
    }

    /// <summary>
    /// Descriptografa o texto usando AES-256.
    /// </summary>
    /// Descrição: 
    /// Método para descriptografar um texto que foi criptografado previamente com o algoritmo AES. O processo é o inverso do método 
    /// de criptografia, utilizando o mesmo IV fixo e a chave secreta para desencriptografar os dados.
    /// 
    /// O texto criptografado é fornecido em Base64, e o método de descriptografia converte o texto de volta para sua forma original.
    /// 
    /// O método retorna o texto descriptografado como string, ou seja, a forma original do texto antes de ser criptografado.
    public static string DecryptString(string cipherText)
    {
        // Se o texto for vazio ou nulo, retornamos uma string vazia.
        if (string.IsNullOrEmpty(cipherText))
            return string.Empty;
        
        try
        {
            byte[] iv = new byte[16];  // O vetor de inicialização (IV) para o modo CBC.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = Encoding.UTF8.GetBytes(_secretKey);  // A chave de criptografia.
                aesAlg.IV = iv;  // O IV para descriptografia.

                var decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                using (var msDecrypt = new MemoryStream(cipherBytes))
                using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                using (var srDecrypt = new StreamReader(csDecrypt))
                {
                    return srDecrypt.ReadToEnd();
                }
            }
        }
        catch (Exception)
        {
            // Texto que não é Base64 ou não foi criptografado com esta chave.
            throw new PasswordIsNotBase64Exception();
        }
    }

    public static bool IsItBase64(string input)
    {
        Regex base64Regex = new Regex(@"^([A-Za-z0-9+/]{4})*([A-Za-z0-9+/]{3}=|[A-Za-z0-9+/]{2}==)?$");
        return base64Regex.IsMatch(input);
    }

}
