/*
 * Paging and lookup filter for documents, with Take defaulting to 100 and Skip to 0.
 */
namespace ContractOne.Web.Models.Documents
{
    public class FilterDocumentsModel
    {
        public int Take { get; set; } = 100;

        public FilterDocumentsModel()
        {
        }

        public int Skip { get; set; }

        public int Page { get; set; }
        
        public bool IsDraft { get; set; }
        
        public int DocEntry { get; set; }

        public int ObjType { get; set; }
        
        public string? Comments { get; internal set; }

        /// <summary>
        /// Steps relative to the current values rather than computing them from Page. Page 1 resets
        /// to Take 100, Skip 0. Page above 1 adds 100 to both, so from 100/0 one call gives 200/100
        /// and another gives 300/200. Page 0 or below subtracts 100 from both.
        /// </summary>
        public void Paginate()
        {
            if ( Page > 1)
            {
                Take += 100;
                Skip += 100;
            }
            else if (Page == 1)
            {
                Take = 100;
                Skip = 0;
            }
            else
            {
                Take -= 100;
                Skip -= 100; 
            }
        }
    }
}
