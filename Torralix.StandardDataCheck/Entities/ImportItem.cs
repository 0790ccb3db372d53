/*
 * One parsed field value, with a flag recording whether it was quoted.
 */
namespace Torralix.StandardDataCheck.Entities
{
    public class ImportItem
    {
        public string Item { get; set; }
        public bool Quoted { get; set; }
    }
}
