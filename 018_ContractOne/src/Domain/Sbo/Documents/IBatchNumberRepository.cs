namespace ContractOne.Domain.Sbo.Documents;

/// <summary>
/// Repository of the batch numbers (BatchNumber, table OIBT). Its callers call no member of it.
/// </summary>
public interface IBatchNumberRepository
{
}
