/*
 * Checks whether a string is a valid Brazilian CPF number. It first tests the layout, then strips
 * the separators and rejects strings made of one repeated digit. It then recomputes both check
 * digits from weighted mod-11 sums and compares them with the last two digits.
 */
using System;
using System.Linq;

namespace LicenseControlShared.Models
{
public static class ServicoVerificacaoDeCpf
{
    public static bool EhUmCPF(string cpf)
    {
        if (string.IsNullOrWhiteSpace(cpf))
        {
            return false;
        }

        if (!_estaNoPadraoCPF(cpf))
        {
            return false;
        }

        cpf = _removerCaracteresEspeciais(cpf);

        // A run of one repeated digit such as 11111111111 would pass the checksum, so it is
        // rejected here.
        if (_ehUmaSequenciaDeNumeros(cpf))
        {
            return false;
        }

        return _validarCPF(cpf);
    }

    private static bool _estaNoPadraoCPF(string cpf)
    {
        // The dots and the dash are each optional on their own, so "123.456789-09" also matches.
        string padraoRegexCPF = @"^\d{3}\.?\d{3}\.?\d{3}-?\d{2}$";
        return System.Text.RegularExpressions.Regex.IsMatch(cpf, padraoRegexCPF);
    }

    private static string _removerCaracteresEspeciais(string cpf)
    {
        return (cpf ?? String.Empty).Replace(".", String.Empty).Replace("-", String.Empty);
    }

    private static bool _ehUmaSequenciaDeNumeros(string cpf)
    {
        return cpf.All(c => c == cpf[0]);
    }

    private static bool _validarCPF(string cpf)
    {
        string primeiroDigitoValidador = _calcularPrimeiroDigitoValidador(cpf);
        string segundoDigitoValidador = _calcularSegundoDigitoValidador(cpf, primeiroDigitoValidador);
        string digitosValidadores = primeiroDigitoValidador + segundoDigitoValidador;

        // This works because, after stripping, the string is exactly eleven digits.
        return cpf.EndsWith(digitosValidadores);
    }

    private static string _calcularPrimeiroDigitoValidador(string cpf)
    {
        int[] arrayPeso = new int[] { 10, 9, 8, 7, 6, 5, 4, 3, 2 };

        return _calcularDigitoValidador(cpf.Substring(0, 9).Select(x => x.ToString()).ToArray(), arrayPeso)
            .ToString();
    }

    private static string _calcularSegundoDigitoValidador(string cpf, string primeiroDigitoValidador)
    {
        int[] arrayPeso = new int[] { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 };

        // The nine base digits plus the first check digit get weights 11 down to 2.
        return _calcularDigitoValidador((cpf.Substring(0, 9) + primeiroDigitoValidador).Select(x => x.ToString()).ToArray(), arrayPeso)
            .ToString();
    }

    private static int _calcularDigitoValidador(string[] arrayCpf, int[] arrayPeso)
    {
        int somaValidador = 0;

        for (int i = 0; i < arrayPeso.Length; i++)
        {
            somaValidador += int.Parse(arrayCpf[i]) * arrayPeso[i];
        }

        int resto = somaValidador % 11;

        // A remainder of 0 or 1 gives digit 0. Otherwise the digit is 11 minus the remainder, so a
        // remainder of 4 gives 7.
        if (resto >= 2)
        {
            return 11 - resto;
        }
        else
        {
            return 0;
        }
    }
}
}
