/*
 * Holds one partner row from an import file as a mutable entity: identity, personal, address and
 * contact fields, summed and blocked amounts, and markers for the source row and file load.
 * IsConstant is fixed to false, so IEntity's rule against saving or changing constants never
 * applies to it.
 */
using System;

namespace Torralix.StandardDataCheck.Entities
{
    class ImportKBBPartner : BaseEntity
    {
        public override bool IsConstant => false;

        public override string OpFlag { get; set; }
        public string Address { get; set; }

        /// <summary>
        /// This code, like Nationality, Orszag, TypeId and SubTypeId, is nullable, so an absent
        /// value stays null rather than becoming zero.
        /// </summary>
        public long? Adoilletoseg { get; set; }
        public DateTime? BirthDate { get; set; }
        public string BirthPlace { get; set; }
        public string CegTeljesNeve { get; set; }
        public string CompanyRegistrationNumber { get; set; }
        /// <summary>
        /// Kártalanítási limit
        /// </summary>
        public decimal? CompensationLimit { get; set; }
        public decimal? ConsolidatedSum { get; set; }
        public decimal? Deduction { get; set; }
        public string DrivingLicenceNumber { get; set; }
        public decimal? EgyebZaroltOsszeg { get; set; }
        public decimal? Eho { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// FileLoadId is not nullable, so every row carries a load id, which is zero unless set.
        /// </summary>
        public long FileLoadId { get; set; }
        public override long Id { get; set; }
        public string IdentityCardNumber { get; set; }
        public decimal? KamatjovedelemAdo { get; set; }
        /// <summary>
        /// The same KBB property appears on ImportKBBDeposit, ImportKBBRendelkezoSzemely and
        /// ComplexCheckAttributes.
        /// </summary>
        public string KBB { get; set; }
        public string KSHNumber { get; set; }
        public decimal? LakasceluHitelZaroltOsszeg { get; set; }
        public string MotherName { get; set; }
        public string Name { get; set; }
        public long? Nationality { get; set; }
        /// <summary>
        /// OriginalRow and RowInSourceFile tie the parsed values back to their line in the source.
        /// </summary>
        public string OriginalRow { get; set; }
        public long? Orszag { get; set; }
        public string PassportNumber { get; set; }
        public decimal? PenzmosasMiattiZaroltOsszeg { get; set; }
        public string Phone { get; set; }
        public string PreviousName { get; set; }
        public string RegistrationNumber { get; set; }
        public int RowInSourceFile { get; set; }
        /// <summary>
        /// The Sum amounts are nullable decimals, so an empty field stays distinct from a real zero
        /// total.
        /// </summary>
        public decimal? SumBlockedAmount { get; set; }
        public decimal? SumCapital { get; set; }
        public decimal? SumInterest { get; set; }
        public decimal? SumTaxOnInterest { get; set; }
        /// <summary>
        /// SyntaxError is a plain bool, false until something sets it.
        /// </summary>
        public bool SyntaxError { get; set; }
        public string SzemelyAzonositoOkmanySzam { get; set; }
        public long? SzemelyAzonositoOkmanyTipusId { get; set; }
        public string TaxIdentifierNumber { get; set; }
        public string TaxNumber { get; set; }
        public string Town { get; set; }
        public long? TypeId { get; set; }
        public long? SubTypeId { get; set; }
        public string Zipcode { get; set; }
    }
}
