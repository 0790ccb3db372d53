/*
 * Holds one ImportKBBRendelkezoSzemely row from an import file: name, birth, address and contact
 * fields, RendelkezesModja, and markers for the source row, file load and syntax errors.
 * IsConstant is always false.
 */
using System;

namespace Torralix.StandardDataCheck.Entities
{
    class ImportKBBRendelkezoSzemely : BaseEntity
    {
        public override bool IsConstant => false;

        public override string OpFlag { get; set; }
        public string Address { get; set; }
        public DateTime? BirthDate { get; set; }
        public string BirthPlace { get; set; }
        public long FileLoadId { get; set; }
        public override long Id { get; set; }
        public string KBB { get; set; }
        public string MotherName { get; set; }
        public string Name { get; set; }
        public string OriginalRow { get; set; }
        public string Phone { get; set; }
        public string PreviousName { get; set; }
        /// <summary>
        /// RendelkezesModja is free text, not a numeric code like the partner's type ids.
        /// </summary>
        public string RendelkezesModja { get; set; }
        public int RowInSourceFile { get; set; }
        public bool SyntaxError { get; set; }
        public string Town { get; set; }
        public string Zipcode { get; set; }
    }
}
