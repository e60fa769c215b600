namespace ContractOne.Domain;

public class FilterDocumentsModel
{
    /// <summary>
    /// Quantidade de registros que serao retornados
    /// </summary>
    public int Take { get; set; } = 100;
    
    /// <summary>
    /// Numero de registo que seram ignorados
    /// </summary>
    public int Skip { get; set; }

    public int Page { get; set; }
    
    /// <summary>
    /// Filtro para retornar apenas os documentos em rascunho.
    /// </summary>
    public bool IsDraft { get; set; }

    /// <summary>
    /// Docentry do item a ser filtrado. 
    /// </summary>
    public int DocEntry { get; set; }
    
    /// <summary>
    /// Objtype do item a ser filtrado.
    /// </summary>
    public int ObjType { get; set; }
    
    /// <summary>
    /// Comentarios do documento.
    /// </summary>
    public string Comments { get; internal set; }

    public void Paginate()
    {
        if (Page > 1)
        {
            Take += 100;
            Skip += 100;
            return;
        }

        if (Page == 1)
        {
            Take = 100;
            Skip = 0;
            return;
        }

        Take -= 100;
        Skip -= 100;
    }
}
