/*
 * Exception for a WhsCode warehouse that is not linked to the correct branch, carrying a message
 * localized through i18n.
 */
using Obberel.DI;
using System;
using System.Resources;

namespace ContractOne.DI.Sbo.WareHouse.Exceptions;
public  class WrongMembershipWahrehouseException : Exception
{
	public WrongMembershipWahrehouseException() : base(DefaultMessage) { }
	private static readonly string DefaultMessage = Common.Localizations.LanguageExtension.i18n("O campo WhsCode (Depósito) não está vinculado à filial correta.");
}
