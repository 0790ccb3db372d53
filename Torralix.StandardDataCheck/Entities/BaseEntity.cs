/*
 * Abstract IEntity base; each subclass must supply Id, IsConstant and OpFlag itself.
 */
namespace Torralix.StandardDataCheck.Entities
{
    public abstract class BaseEntity : IEntity
    {
        public abstract long Id { get; set; }
        public abstract bool IsConstant { get; }
        public abstract string OpFlag { get; set; }
    }
}
