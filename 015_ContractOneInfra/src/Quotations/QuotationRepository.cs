using ContractOne.DI.Factory;
using ContractOne.DI.Supply.Quotations;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Quotations;

/// <summary>
/// Repositorio responsavel por todas as operaçãoes que precisam acessar o banco de dados com objetivo de persistir os dados 
/// em relação a cotacao de fornecedor, criada manualmente, ou seja cotaçoa que não foi criada através do portal do fornecedor
/// e sim internamente, ou seja aquele que está com a sessao do suplier nula
/// </summary>    
public class QuotationRepository : IQuotationRepository
{   

    /// <summary>
    /// Responsavel por retornar um objeto do tipo Quotation do capamento do banco de dados atraves do id 
    /// informado.
    /// </summary>
    public Quotation? Get(int id)
    {
        // Returns the quotation header only; contacts are loaded on their own by GetContactPerson.
        var quotation = DBContractOne.CreateObject<Quotation>();
        TableQuery tqQuotation = new TableQuery(quotation);
        tqQuotation.Where.Add(new QueryParam(quotation.Collumns[Quotation.FieldsName.Id], id));

        return quotation.FillCollection<Quotation>(tqQuotation).FirstOrDefault();
    }

    /// <summary>
    /// Responsavel por buscar todos os contatos do fornecedor na tabela QuotationContactPerson
    /// </summary>
    public List<QuotationContactPerson> GetContactPerson(int id)
    {
        QuotationContactPerson quotationContact =
            DBContractOne.CreateObject<QuotationContactPerson>();

        TableQuery tqContactPerson = new TableQuery(quotationContact);
        // The id is the quotation id, not a contact id; an empty list means the quotation has no
        // contacts.
        tqContactPerson.Where.Add(new QueryParam(quotationContact.Collumns[QuotationContactPerson.FieldsName.QuotationId], id));

        return quotationContact.FillCollection<QuotationContactPerson>(tqContactPerson);
    }

    /// <summary>
    /// Persistence is done by the entity itself; the repository only forwards, so errors from the
    /// save reach the caller unchanged.
    /// </summary>
    public void Add(Quotation quotation)
    {
        quotation.Add();        
    }

    public void Update(Quotation quotation)
    {
        quotation.Update();
    }

    public void Remove(Quotation quotation)
    {
        // Only the quotation is removed here; contacts are not removed by this method.
        quotation.Remove();
    }
}
