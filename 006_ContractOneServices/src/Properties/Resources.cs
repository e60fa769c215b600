/*
 * Exposes two embedded images through a ResourceManager created on first use. Each property looks
 * up its resource by name on every read and casts it, so a resource of another type throws and a
 * missing one gives null.
 */
namespace ContractOne.Services.Properties
{
    /// <summary>
    /// The images the administration screen shows, read from Resources/Properties.Resources.resx
    /// (blank placeholders).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("ContractOne.Services.Properties.Resources", typeof(Resources).Assembly);

        internal static System.Drawing.Bitmap contract_preto => (System.Drawing.Bitmap)ResourceManager.GetObject("contract_preto");

        internal static System.Drawing.Icon IxreNiaIcon => (System.Drawing.Icon)ResourceManager.GetObject("IxreNiaIcon");
    }
}
