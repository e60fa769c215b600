/*
 * Handles document types stored in an add-on-prefixed table, mapped with Id as an identity key.
 * Reads filter through GetTable inside Get, and writes go through the base repository. Update
 * re-reads the row afterwards so the caller gets its stored state.
 */
using ContractOne.Domain;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Settings.TypesDocuments;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Settings.TypesDocuments;

public class TypeDocumentRepository(IConnectionControl connectionControl) : BaseRepository<TypeDocument>(connectionControl), ITypeDocumentRepository
{
    public List<TypeDocument> GetAll()
    {
        return GetAll(null);
    }

    public TypeDocument? GetById(int id)
    {
        // ToList materializes the matches before FirstOrDefault, so the first row is picked in
        // memory; an unknown id gives null.
        return Get(db => GetTable<TypeDocument>(db).Where(typeDocument => typeDocument.Id == id).ToList().FirstOrDefault());
    }

    public int Create(TypeDocument typeDocument)
    {
        // Returns whatever int the base Add yields for the new row.
        return Add(typeDocument, null);
    }

    public TypeDocument? Update(TypeDocument typeDocument)
    {
        Update(typeDocument, null);

        // A second round trip to the database; it yields null if no row with that Id exists after
        // the update.
        return GetById(typeDocument.Id);
    }

    public void Delete(TypeDocument typeDocument)
    {
        Remove(null, typeDocument);
    }

    public List<TypeDocument> GetByDescription(string? description)
    {
        return Get(db =>
        {
            var typeDocuments = GetTable<TypeDocument>(db);

            // A null description returns every type; otherwise TypeDocumentFilter.GetByDescription
            // builds the predicate.
            if (description is null) 
                return typeDocuments.ToList();
            
            return typeDocuments
                .Where(TypeDocumentFilter.GetByDescription(description!)).ToList();
        });
    }
    
    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        // The table name is the prefixed literal "TypeDocument", and Id is both primary key and
        // identity.
        var tableName = AddonHelper.AddonPrefix("TypeDocument");
        
        fluentMappingBuilder.Entity<TypeDocument>()
            .HasTableName(tableName)
            .HasPrimaryKey(x => x.Id)
            .HasIdentity(x => x.Id);
    }
}
