/*
 * Paging filter for projects, with a Like text, Take defaulting to 100, and a slot for the
 * resulting project list.
 */
namespace ContractOne.Web.Models.Documents
{
    public class FilterProjectModel
    {
        public int Take { get; set; } = 100;
        public int Skip { get; set; }

        public int Page { get; set; }
        public int Qtd { get; set; }
        public string? Like { get; set; }

        public List<ContractOne.Domain.BusinessOne.Projects.Project>? projects { get; set; }


        /// <summary>
        /// Page 1 resets to 100/0. Page above 1 adds 100 to Take and Skip, so 100/0 becomes
        /// 200/100. Page 0 or below subtracts 100 from each.
        /// </summary>
        public void Paginate()
        {
            if (Page > 1)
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
