namespace Torralix.StandardDataCheck.Entities
{
    public interface IEntity
    {
        /// <summary>
        /// The primary key of the stored record.
        /// </summary>
        long Id { get; set; }

        /// <summary>
        /// Konstans érték-e. Ha igen, akkor kell tiltani a mentését, és módosítását.
        /// </summary>
        bool IsConstant { get; }

        /// <summary>
        /// A text operation marker shared by every entity.
        /// </summary>
        string OpFlag { get; set; }
    }
}
