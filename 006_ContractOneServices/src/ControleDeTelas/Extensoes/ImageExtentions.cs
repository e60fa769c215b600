using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ContractOne.Services.ControleDeTelas.Extensoes
{
    public static class ImageExtentions
    {
        public static byte[] ImageToByteArray(this System.Drawing.Image imageIn)
        {
            // A null image yields an empty array, not null, so callers can always write the
            // result.
            if (imageIn == null) return new byte[0];
            using (var ms = new MemoryStream())
            {
                // Always re-encodes as PNG, whatever the source format, so the bytes round-trip
                // through ByteArrayToImage.
                imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }

        public static System.Drawing.Image ByteArrayToImage(this byte[] byteArrayIn)
        {
            // Null or empty input returns null instead of throwing.
            if (byteArrayIn == null || byteArrayIn.Length == 0) return null;
            var ms = new MemoryStream(byteArrayIn);
            {
                // The stream is not disposed here, since GDI+ may need the stream open for the
                // image's lifetime.
                var ret = System.Drawing.Image.FromStream(ms);
                return ret;
            }
        }

        /// <summary>
        /// An image written as Base64 text (e.g. a button glyph held in the code).
        /// </summary>
        public static System.Drawing.Image Base64ToImage(this string base64) =>
            string.IsNullOrEmpty(base64) ? null : System.Convert.FromBase64String(base64).ByteArrayToImage();

    }
}
