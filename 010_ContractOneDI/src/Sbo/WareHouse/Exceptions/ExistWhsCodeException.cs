/*
 * Exception for a WhsCode (warehouse) value that is not valid, carrying a message localized
 * through i18n.
 */
using Obberel.DI;
using System;
using System.Resources;

namespace ContractOne.DI.Sbo.WareHouse.Exceptions;
public class ExistWhsCodeException : Exception
{
    public ExistWhsCodeException() : base(DefaultMessage) { }
    private static readonly string DefaultMessage = Common.Localizations.LanguageExtension.i18n("O campo WhsCode (Depósito) não está com um valor válido.");
}
