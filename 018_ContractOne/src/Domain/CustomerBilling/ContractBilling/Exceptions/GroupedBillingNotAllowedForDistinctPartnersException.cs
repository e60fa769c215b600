/*
 * Exception refusing grouped billing when an apportionment has distinct business partners. One
 * constructor names only the contract id. The other builds a text block listing every offending
 * apportionment with MonteMensagem and passes it to i18n under a key-style template name.
 */
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;

public class GroupedBillingNotAllowedForDistinctPartnersException : Exception
{
    public GroupedBillingNotAllowedForDistinctPartnersException(int contractId)
        : base(i18n(DefaultMessage, contractId))
    {
    }

    public GroupedBillingNotAllowedForDistinctPartnersException(IEnumerable<IGrouping<string, Apportionment>> itens)
        : base(i18n(DefaultMessageAndItens, MonteMensagem(itens)))
    {
    }

    /// <summary>
    /// Static, so it can run inside the base constructor call before the instance exists.
    /// </summary>
    private static string MonteMensagem(IEnumerable<IGrouping<string, Apportionment>> itens)
    {
        var parceiro = i18n("Parceiro");
        var contract = i18n("Contrato");
        var quebra = Environment.NewLine;
        
        // Starts with a line break, then writes one line per apportionment across all groups, with
        // the group key shown as the partner. For example, groups P1{A,B} and P2{C} give three
        // lines, and no groups give only the break.
        return $"{quebra}{string.Join(quebra, itens.SelectMany(g => g.Select(i => $"{i.ItemCode} – {i.ItemName} – {parceiro}: {g.Key} - {contract}: {i.ContractId}")))}";
    }


    public GroupedBillingNotAllowedForDistinctPartnersException(string message) : base(message)
    {
    }

    public GroupedBillingNotAllowedForDistinctPartnersException(string message, Exception innerException) : base(
        message, innerException)
    {
    }

    private static readonly string DefaultMessage =
        "Não é permitido faturamento agrupado para rateio com parceiros de negócio distintos. Contrato: [{0}].";
    
    private static readonly string DefaultMessageAndItens = $"GroupedBillingNotAllowedForDistinctPartners";
}
