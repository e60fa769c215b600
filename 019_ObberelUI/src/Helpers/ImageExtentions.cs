namespace Obberel.UI
{
    public static class ImageExtentions
    {
        /// <summary>
        /// An image written as Base64 text (e.g. a button glyph held in the code); null for a blank text.
        /// </summary>
        public static System.Drawing.Image Base64ToImage(this string base64)
        {
            if (string.IsNullOrEmpty(base64)) return null;
            // The stream stays open: GDI+ reads from it for the image's lifetime.
            return System.Drawing.Image.FromStream(new System.IO.MemoryStream(System.Convert.FromBase64String(base64)));
        }
    }
}
