/*
 * Reads dashboard statistics by user id, and dashboard data or settings by user.
 */
using ContractOne.Web.Models;

namespace ContractOne.Domain.Services.Tiles
{
    public interface IDashBoardService
    {
        DashBoardStatistic GetStatistics(int userId);
        DashBoard GetDashboard(int userid, string userName);
        DashBoard GetDashBoardSettings(string usercode);
    }
}
