/*
 * Stores temporary documents and their lines, tied together by ProcessId, and clears them again.
 * Add writes the header through the base class, then gives each line the header's ProcessId and
 * inserts the lines inside one Execute callback. Delete removes rows from both tables by ProcessId
 * with raw SQL, and DeleteIfExist runs Delete only when GetBy finds a header.
 */
using ContractOne.Domain;
using ContractOne.Domain.ScriptsApproval.DocumentsTemp;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace ContractOne.Infra.ScriptsApproval
{
    public class DocumentTempRepository : BaseRepository<DocumentTemp>, IDocumentTempRepository
    {
        public DocumentTempRepository(IConnectionControl connectionControl) : base(connectionControl)
        {

        }
        public IEnumerable<DocumentTemp> GetBy(DocumentTemp docTemp) => GetListBy(x => x.ProcessId == docTemp.ProcessId);
        public void Add(DocumentTemp docTemp)
        {
            Execute((db) =>
             {
                 base.Add(docTemp);
                 // Each line takes the header's ProcessId before it is inserted, so Delete, which
                 // filters the line table on ProcessId, removes the lines with their header.
                 docTemp.LinesTemp.ForEach(l => l.ProcessId = docTemp.ProcessId);
                 foreach (var l in docTemp.LinesTemp)
                 {
                     db.Insert(l);
                 }

             });
        }

        public void Delete(DocumentTemp docTemp)
        {
            Execute((db) =>
            {
                var sqlT0 = $"delete from \"IV_C1_DocumentTemp\" where \"ProcessId\"={docTemp.ProcessId}";
                db.Execute(sqlT0);
                var sqlT1 = $"delete from \"IV_C1_LineTemp\" where \"ProcessId\"={docTemp.ProcessId}";
                db.Execute(sqlT1);

            });
        }
        public void DeleteIfExist(DocumentTemp docTemp)
        {
            // Only header rows are checked, so lines stored under a ProcessId that has no header
            // row are left in place.
            var has = GetBy(docTemp).Any();
            if (has)
            {
                Delete(docTemp);
            }
        }
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {

        }
    }
}
