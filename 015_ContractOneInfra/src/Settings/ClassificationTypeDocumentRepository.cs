/*
 * Reads and writes ClassificationTypeDocument link records and answers related lookups by building
 * TableQuery objects on entity instances from DBContractOne. Simple lookups go through the static
 * DBContractOne.GetByKey and GetAll helpers with a single field/value pair. The join lookups start
 * from a root entity, attach joined TableQuery objects aliased T0 to T2, add a filter and read
 * rows through FillCollection, keeping the first row or null. Add and Update stamp the entity with
 * the database name held by this instance's DBContractOne before persisting, while Remove and
 * SaveLines delegate to the entity's own methods.
 */
using ContractOne.DI.Archives;
using ContractOne.DI.Archives.ArchivesDto;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Drafts;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.ClassificationsTypeDocuments;
using ContractOne.DI.Settings.TypesOfDocuments;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Settings
{
    public class ClassificationTypeDocumentRepository : IClassificationTypeDocumentRepository
    {
        /// <summary>
        /// Created once per repository and used only to read DataBaseName in Add and Update; the
        /// read methods go through static DBContractOne members instead.
        /// </summary>
        private readonly DBContractOne _db;

        public ClassificationTypeDocumentRepository()
        {
            _db = new DBContractOne();
        }

        public ClassificationTypeDocument GetByKey(int id)
        {
            return DBContractOne.GetByKey<ClassificationTypeDocument>(id);
        }

        public List<ClassificationTypeDocument> GetByTypeDocument(int typeDocumentId)
        {
            // Filters on the TypeDocumentId column only, so every classification linked to the
            // given type of document comes back.
            return DBContractOne.GetAll<ClassificationTypeDocument>(new KeyValuePair<string, object>(ClassificationTypeDocument.FieldsName.TypeDocumentId, typeDocumentId));
        }
        public List<ClassificationTypeDocument> GetByClassification(int classificationId)
        {
            return DBContractOne.GetAll<ClassificationTypeDocument>(new KeyValuePair<string, object>(ClassificationTypeDocument.FieldsName.ClassificationId, classificationId));
        }

        /// <summary>
        /// True when at least one Classification row has the given Id and a TypeId equal to
        /// contractTypeId; both conditions go into the same Where collection of one query.
        /// </summary>
        public bool HasClassificationLinkedToTheTypeOfContract(int classificationId, int contractTypeId)
        {
            var classification = DBContractOne.CreateObject<Classification>();
            var query = new TableQuery(classification, false);
            query.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.Id], classificationId));
            query.Where.Add(new QueryParam(classification.Collumns[Classification.FieldsName.TypeId], contractTypeId));
            string generator = SqlDialectFactory.Generator.GetSelectStatment(query).Item1;

            return classification
                .FillCollection<Classification>(query)
                .Any();
        }

        /// <summary>
        /// Walks from a TypeDocument back to its DraftDocument and that draft's Archive: Archive
        /// (T0) joins DraftDocument (T1) on Archive.Id = DraftDocument.ArchiveId, and DraftDocument
        /// joins TypeDocument (T2) on DraftDocument.Id = TypeDocument.DraftDocumentId.
        /// </summary>
        public MapDataToContractAtach GetMapDataToContractAtach(int TypeDocumentId)
        {
            var archive = DBContractOne.CreateObject<Archive>();
            var draftDocument = DBContractOne.CreateObject<DraftDocument>();
            var typeDocument = DBContractOne.CreateObject<TypeDocument>();

            var query = new TableQuery(archive, true, "T0");
            var query2 = new TableQuery(draftDocument, false, "T1");
            var query3 = new TableQuery(typeDocument, false, "T2");

            // Only draft-document columns are selected even though the query is rooted on Archive;
            // these five fields are what FillCollection maps into MapDataToContractAtach.
            query.Fields.Add(draftDocument.Collumns[DraftDocument.FieldsName.Type]);
            query.Fields.Add(draftDocument.Collumns[DraftDocument.FieldsName.Name]);
            query.Fields.Add(draftDocument.Collumns[DraftDocument.FieldsName.SignProviderId]);
            query.Fields.Add(draftDocument.Collumns[DraftDocument.FieldsName.SignProviderName]);
            query.Fields.Add(draftDocument.Collumns[DraftDocument.FieldsName.UseQuery]);

            query.Joins.Add(new Join(query2, new WhereCollection(
                new QueryParam(archive.Collumns[Archive.FieldsName.Id])
                {
                    Value1Column = new QueryParam(draftDocument.Collumns[DraftDocument.FieldsName.ArchiveId])
                }
            )));

            query.Joins.Add(new Join(query3, new WhereCollection(
                new QueryParam(draftDocument.Collumns[DraftDocument.FieldsName.Id])
                {
                    Value1Column = new QueryParam(typeDocument.Collumns[TypeDocument.FieldsName.DraftDocumentId])
                }
            )));

            query.Where.Add(new QueryParam(typeDocument.Collumns[TypeDocument.FieldsName.Id], TypeDocumentId));

            // Null when the query returns no row; if several rows match, only the first is used.
            return archive.FillCollection<MapDataToContractAtach>(query).FirstOrDefault();

        }

        /// <summary>
        /// Same join chain as GetMapDataToContractAtach, but rooted on DraftDocument (T0) with
        /// Archive as T1, and no Fields are added; rows are read into DraftDocument rather than a
        /// mapping type.
        /// </summary>
        public DraftDocument GetDraftDocument(int TypeDocumentId)
        {
            var archive = DBContractOne.CreateObject<Archive>();
            var draftDocument = DBContractOne.CreateObject<DraftDocument>();
            var typeDocument = DBContractOne.CreateObject<TypeDocument>();

            var query = new TableQuery(draftDocument, true, "T0");
            var query2 = new TableQuery(archive, false, "T1");
            var query3 = new TableQuery(typeDocument, false, "T2");


            query.Joins.Add(new Join(query2, new WhereCollection(
                new QueryParam(draftDocument.Collumns[DraftDocument.FieldsName.ArchiveId])
                {
                    Value1Column = new QueryParam(archive.Collumns[Archive.FieldsName.Id])
                }
            )));

            query.Joins.Add(new Join(query3, new WhereCollection(
                new QueryParam(draftDocument.Collumns[DraftDocument.FieldsName.Id])
                {
                    Value1Column = new QueryParam(typeDocument.Collumns[TypeDocument.FieldsName.DraftDocumentId])
                }
            )));

            query.Where.Add(new QueryParam(typeDocument.Collumns[TypeDocument.FieldsName.Id], TypeDocumentId));

            return draftDocument.FillCollection<DraftDocument>(query).FirstOrDefault();

        }

        public void Add(ClassificationTypeDocument classificationTypeDocument)
        {
            // DBName has to be set before Add so the entity is written to the database named by
            // this repository's DBContractOne instance.
            classificationTypeDocument.DBName = _db.DataBaseName;
            classificationTypeDocument.Add();
        }

        public void Update(ClassificationTypeDocument classificationTypeDocument)
        {
            classificationTypeDocument.DBName = _db.DataBaseName;
            classificationTypeDocument.Update();
        }

        public void Remove(ClassificationTypeDocument classificationTypeDocument)
        {
            // Only the Id of the argument is used: the stored record is reloaded by key, marked
            // Deleted and removed, so other values on the passed instance play no part.
            var classificationTypeDocumentDelete = GetByKey(classificationTypeDocument.Id);
            classificationTypeDocumentDelete.StateRecord = eState.Deleted;
            classificationTypeDocumentDelete.Remove();
        }

        public void SaveLines(List<ClassificationTypeDocument> classificationTypeDocuments)
        {
            // A blank entity created through the factory carries the batch call, and the whole
            // list is handed to its SaveLines at once.
            var obj = DBContractOne.CreateObject<ClassificationTypeDocument>();
            obj.SaveLines(classificationTypeDocuments);
        }
    }
}
