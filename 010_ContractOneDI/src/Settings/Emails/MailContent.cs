namespace ContractOne.DI.Settings.Emails
{
    using System.Collections.Generic;

    /// <summary>
    /// Corpo da mensagem com o suporte a HTML e aos anexos embutidos.
    /// </summary>
    public class MailContent
    {
        public string To { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public bool IsHtml { get; set; }
        /// <summary>
        /// Read-only and created empty, so callers add images to the list and never replace it.
        /// </summary>
        public List<MailInlineImage> InlineImages { get; } = new List<MailInlineImage>();
    }

    /// <summary>
    /// Imagem embutida, referenciada no corpo HTML por <c>cid:identificador</c>.
    /// </summary>
    public class MailInlineImage
    {
        /// <summary>
        /// Must match the cid used in the HTML body, or the image shows as an attachment instead of
        /// inline.
        /// </summary>
        public string ContentId { get; set; }
        public byte[] Content { get; set; }
        public string MediaType { get; set; }
    }
}
