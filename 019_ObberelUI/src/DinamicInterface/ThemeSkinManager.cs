namespace Obberel.UI.DinamicInterface
{
    /// <summary>Names of the looks (skins) the screens can take.</summary>
    public static class SAP10PL1AboveSkin
    {
        public const string FIORI_STYLE = "Fiori";
    }

    /// <summary>
    /// The look (skin) chosen for the add-on's screens. The WinForms replacement of the control
    /// library draws one look only, so the choice is kept and reported, not drawn.
    /// </summary>
    public class ThemeSkinManager
    {
        private static ThemeSkinManager _instance;

        public static ThemeSkinManager Instance => _instance ??= new ThemeSkinManager();

        public string CurrentSchema { get; private set; }

        public bool Applied { get; private set; }

        public void SetCurrentSchema(string schema, bool apply)
        {
            CurrentSchema = schema;
            Applied = apply;
        }
    }
}
