namespace ContractOne.Domain.Billings.BillingLines;

/// <summary>
/// Interface que representa as operações de repositório do modelo BillingLine.
/// </summary>
public interface IBillingLineRepository
{
    /// <summary>
    /// Reads and writes billing lines.
    /// </summary>
    BillingLine Get(int id);
    List<BillingLine> GetByBillingId(int billingId);
    /// <summary>
    /// Cria um novo registro na tabela BillingLine
    /// </summary>
    /// <param name="billingLine">Objeto que representa a fatura de parcela</param>
    void Add(BillingLine billingLine);
    /// <summary>
    /// Updates a line in place.
    /// </summary>
    void Update(BillingLine billingLine);
}
