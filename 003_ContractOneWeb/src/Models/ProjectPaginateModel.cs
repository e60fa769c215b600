/*
 * Paging request and result for projects, with Take and Skip, Like text, a Qtd value and the page
 * of projects. Take defaults to 0 here.
 */
namespace ContractOne.Web.Models
{
    public class ProjectPaginateModel
    {
        public int Take { get; set; }
        public string? Like { get; set; }
        public int Skip { get; set; }
        public int Qtd { get; set; }
        public List<ContractOne.Domain.BusinessOne.Projects.Project>? projects { get; set; }

        public ProjectPaginateModel()
        {
        }
    }
}
