/*
 * Base for combo-box entries: a numeric Id and its display text.
 */
namespace ContractOne.Web.Models.ComboSelect
{
    public abstract class SelectCodeDescription
    {
        public int Id { get; set; }
        public string? Description { get; set; }
    }
}
