namespace ContractOne.Domain.Security.Settings.FinancialIndexes;


/// <summary>
/// Classe responsável por registrar os tipos de categoria referente aos indices
/// </summary>
public class IndexCategory
{
    ///<summary>
    ///ID da categoria
    ///</summary>
    public int ID { get; set; }

    ///<summary>
    ///Descrição da categoria
    ///</summary>
    public string Description { get; set; }
}
