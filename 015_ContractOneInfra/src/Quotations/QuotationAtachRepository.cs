using ContractOne.DI.Archives;
using ContractOne.DI.Factory;
using ContractOne.DI.Supply.Quotations;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Quotations;

/// <summary>
/// Repositorio responsavel por todas as operaçãoes que precisam acessar o banco de dados com objetivo de persistir os dados 
/// em relação aos anexos do fornecedor, ou seja os arquivos que o supplier pode enviar ao efetuar o envio da cotaçao no portal do mesmo
/// </summary>  
public class QuotationAtachRepository : IQuotationAtachRepository
{
    /// <summary>
    /// Retorna um anexo do fornecedor
    /// </summary>
    public QuotationSupplyAttach? Get(int id)
    {
        QuotationSupplyAttach quotationAttach = DBContractOne.CreateObject<QuotationSupplyAttach>();

        TableQuery tqQuotationAttach = new TableQuery(quotationAttach);
        // The filter is on the quotation supply id, not the attachment's own id, so this returns
        // the first attachment of that quotation supply, or null.
        tqQuotationAttach.Where.Add(new QueryParam(quotationAttach.Collumns[QuotationSupplyAttach.FieldsName.QuotationSupplyId], id));

        return quotationAttach.FillCollection<QuotationSupplyAttach>(tqQuotationAttach).FirstOrDefault();
    }

    /// <summary>
    /// Busca os documentos de anexo do fornecedor
    /// </summary>
    public List<QuotationSupplyAttach>? GetAttachDocments(int supplierId)
    {
        QuotationSupplyAttach quotationAttach = DBContractOne.CreateObject<QuotationSupplyAttach>();

        TableQuery tqQuotationAttach = new TableQuery(quotationAttach);
        // Same filter as Get, but every attachment of the quotation supply is returned; an empty
        // list means none were sent.
        tqQuotationAttach.Where.Add(new QueryParam(quotationAttach.Collumns[QuotationSupplyAttach.FieldsName.QuotationSupplyId], supplierId));

        return quotationAttach.FillCollection<QuotationSupplyAttach>(tqQuotationAttach);
    }

    /// <summary>
    /// Recupera o arquivo gerado na tabela archive
    /// </summary>
    public List<Archive> GetArchive(int id)
    {
        Archive archive = DBContractOne.CreateObject<Archive>();

        TableQuery tqArchive = new TableQuery(archive);
        // Filter on the archive's own id, so at most one file is expected even though a list is
        // returned.
        tqArchive.Where.Add(new QueryParam(archive.Collumns[Archive.FieldsName.Id], id));

        return archive.FillCollection<Archive>(tqArchive);
    }

    /// <summary>
    /// Adicionar
    /// </summary>
    public void Add(QuotationSupplyAttach attachments)
    {
        // The attachment saves itself; the archive file it points to is not created here.
        attachments.Add();
    }

    /// <summary>
    /// Atualizar
    /// </summary>
    public void Update(QuotationSupplyAttach attachments)
    {
        attachments.Update();
    }

    /// <summary>
    /// Remover
    /// </summary>
    public void Remove(QuotationSupplyAttach attachments)
    {
        // Only the attachment row is removed; the archive file it points to is not removed by this
        // method.
        attachments.Remove();
    }
}
