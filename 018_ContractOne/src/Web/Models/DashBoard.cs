/*
 * View models for a dashboard: a DashBoard holds its tiles, a separate settings tile list and an
 * actionsScope flag, and each Tile carries display strings, a number with its unit, a route and a
 * flag for numeric content.
 */
using System.Collections.Generic;

namespace ContractOne.Web.Models
{
    public class DashBoard
    {
        public List<Tile> TileCollection { get; set; }

        public List<Tile> Settings { get; set; }

        public bool actionsScope { get; set; }

        /// <summary>
        /// Leaves both lists null.
        /// </summary>
        public DashBoard()
        {

        }

        /// <summary>
        /// Keeps the given list itself rather than a copy and starts Settings empty.
        /// </summary>
        public DashBoard(List<Tile> Tiles)
        {
            this.actionsScope = false;
            this.TileCollection = Tiles;
            this.Settings = new List<Tile>();
        }

    }

    public class Tile
    {
        public string icon { get; set; }

        public string type { get; set; }

        public int number { get; set; }

        public string numberUnit { get; set; }

        public string title { get; set; }

        public string info { get; set; }

        public string infoState { get; set; }

        public string route { get; set; }

        public bool HasNumericContent { get; set; }

        public Tile()
        {
            HasNumericContent = false;
        }

    }
}
