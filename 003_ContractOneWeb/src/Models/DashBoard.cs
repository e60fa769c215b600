/*
 * Dashboard payload: the given tile list is used as passed, without copying. Settings starts empty
 * and actionsScope starts false.
 */
namespace ContractOne.Web.Models
{
    public class DashBoard
    {
        public DashBoard(List<Tile> Tiles)
        {
            actionsScope = false;
            TileCollection = Tiles;
            Settings = new List<Tile>();
        }

        public List<Tile> TileCollection { get; set; }

        public List<Tile> Settings { get; set; }

        public bool actionsScope { get; set; }
    }
}
