using System;

namespace Torralix.StandardDataCheck.Entities
{
    /// <summary>
    /// One deposit row of a KBBDeposit file. The amounts are nullable, so null marks an unfilled
    /// column and 0 marks a filled zero.
    /// </summary>
    class ImportKBBDeposit : BaseEntity
    {
        /// <summary>
        /// Import rows are never constants, so they can always be saved and changed.
        /// </summary>
        public override bool IsConstant => false;

        public override string OpFlag { get; set; }
        public string AccountNumber { get; set; }
        /// <summary>
        /// A betétlekötés kezdő dátuma
        /// </summary>
        public DateTime? BetetNyitasDatuma { get; set; }
        /// <summary>
        /// The single blocked amount. The holder record has three separate blocking reasons, which
        /// this field can be checked against.
        /// </summary>
        public decimal? BlockedAmount { get; set; }
        /// <summary>
        /// Ebből lesz származtatva a szerződött fiók
        /// </summary>
        public long? BranchCountryCode { get; set; }
        public decimal? Capital { get; set; }
        /// <summary>
        /// A nullable int, so null marks a missing order number, unlike an entered zero.
        /// </summary>
        public int? CompensationOrderNumber { get; set; }
        /// <summary>
        /// Termékjogviszony-azonosító
        /// </summary>
        public string DealID { get; set; }

        /// <summary>
        /// Szerződött fiók telephelye
        /// </summary>
        public string DepositAcceptPlaceCode { get; set; }

        /// <summary>
        /// Szerződött fiók telephelyének a kódja
        /// </summary>
        public string DepositAcceptPlaceCodeCode { get; set; }

        /// <summary>
        /// Devizanem
        /// </summary>
        public long? Devizanem { get; set; }

        /// <summary>
        /// Egyéb zárolás miatt zárolt összeg
        /// </summary>
        public decimal? EgyebZaroltOsszeg { get; set; }

        /// <summary>
        /// EhoAlap is the base and EhoOsszeg the amount calculated on it. They stay separate so the
        /// two can be checked against each other.
        /// </summary>
        public decimal? EhoAlap { get; set; }

        public decimal? EhoOsszeg { get; set; }

        /// <summary>
        /// Fájl-letöltés egyedi azonosítója
        /// </summary>
        public long FileLoadId { get; set; }

        /// <summary>
        /// Idegen valuta esetén a tőkeösszeg
        /// </summary>
        public decimal? ForeignCapital { get; set; }
        /// <summary>
        /// Idegen valuta esetén a kamatösszeg
        /// </summary>
        public decimal? ForeignInterest { get; set; }
        /// <summary>
        /// Elsődleges kulcs
        /// </summary>
        public override long Id { get; set; }

        /// <summary>
        /// Kamatösszeg
        /// </summary>
        public decimal? Interest { get; set; }

        /// <summary>
        /// Év közben megszűnő betét kamatjövedelmet terhelő adójának mértéke
        /// </summary>
        public decimal? KamatjovedelemAdoMertek { get; set; }

        /// <summary>
        /// Év közben megszűnő betét kamatjövedelmet terhelő adójának összege
        /// </summary>
        public decimal? KamatjovedelemAdoOsszeg { get; set; }

        /// <summary>
        /// Links the deposit to its holder. Rows with the same KBB make up one holder block.
        /// </summary>
        public string KBB { get; set; }

        /// <summary>
        /// Lakáscélú hitel miatt zárolt összeg
        /// </summary>
        public decimal? LakasceluHitelZaroltOsszeg { get; set; }

        /// <summary>
        /// Az adatfájl eredeti sora
        /// </summary>
        public string OriginalRow { get; set; }

        /// <summary>
        /// Pénzmosási miatt zárolt összeg
        /// </summary>
        public decimal? PenzmosasMiattiZaroltOsszeg { get; set; }

        /// <summary>
        /// Termék típusa
        /// </summary>
        public long? ProductTypeId { get; set; }
        /// <summary>
        /// The 1-based or 0-based position in the file is set by the reader. This value and
        /// OriginalRow let a message point back to the exact input line.
        /// </summary>
        public int RowInSourceFile { get; set; }
        /// <summary>
        /// Set when the row failed parsing, so later content checks can skip or flag it.
        /// </summary>
        public bool SyntaxError { get; set; }
        /// <summary>
        /// Sums of TaxOnInterest over a holder's deposits relate to SumTaxOnInterest on the holder
        /// record.
        /// </summary>
        public decimal? TaxOnInterest { get; set; }
    }
}
