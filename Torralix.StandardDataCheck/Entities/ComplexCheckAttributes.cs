using System;
using System.Collections.Generic;

namespace Torralix.StandardDataCheck.Entities {
    /// <summary>
    /// Ez az osztály egy soron belül a többi soron túlmutató összevetésekhez megkívánt attribútumokat (oszlopokat) tartalmazza.
    /// Kezelése:
    /// Az első sor beolvasásakor minden attribútumot üres értékre kell beállítani. Ha az adott sorban nem kitöltött az 
    /// adott attribútum, akkor a tárolt értéket reset-elni kell, mert egy adott szűrő azonosítóra tartozó sorokat 
    /// dolgozunk fel, feltételezve, hogy ez egy termék alszámla.
    /// Ha értéket tartalmaz, akkor a tárolási változót frissítjük az új értékre.
    /// Csak azokat az attribútumokat kell tárolni, amelyek ahhoz szükségesek, hogy megbízható módon képesek legyünk az adott rekord validálására
    /// </summary>

    class ComplexCheckAttributes {

        /// <summary>
        /// The holder's KBB value, set when a new holder is met. Nullable members start as null, so
        /// fields not yet read from a row stay empty until the first row sets them.
        /// </summary>
        public string KBB { get; set; }
        /// <summary>
        /// Source row number, kept so a cross-row finding can be reported against a row.
        /// </summary>
        public int RowNum { get; set; }
        
        #region Partner

        /// <summary>
        /// A partner által elhelyezett és betétállományhoz tartozó betétszámlák száma 
        /// </summary>
        public int NumOfDeposit { get; set; }

        /// <summary>
        /// A partneradatlaphoz tartozó rendelkező személyek száma
        /// </summary>
        public int NumOfRendelkezo { get; set; }

        /// <summary>
        /// Termékjogviszony típusát definiálja
        /// </summary>
        public long? PartnerTypeId { get; set; }

        /// <summary>
        /// Adóazonosító jel
        /// </summary>
        public string PartnerTaxIdentifierNumber { get; set; }
        /// <summary>
        /// partner összevont betét tőkeösszegét tartalmazza
        /// </summary>
        public decimal? PartnerSumCapital { get; set; }
        /// <summary>
        /// partner összevont betét kamatösszegét tartalmazza
        /// </summary>
        public decimal? PartnerSumInterest { get; set; }
        /// <summary>
        /// A partner lakáscélú hitelének zárolt összege
        /// </summary>
        public decimal? PartnerLakasceluHitelZaroltOsszeg { get; set; }
        /// <summary>
        /// A partner pénzmosási miatt zárolt összege
        /// </summary>
        public decimal? PartnerPenzmosasMiattiZaroltOsszeg { get; set; }
        /// <summary>
        /// A partner egyéb miatt zárolt összege.
        /// </summary>
        public decimal? PartnerEgyebZaroltOsszeg { get; set; }

        /// <summary>
        /// Adószám
        /// </summary>
        public string PartnerTaxNumber { get; set; }

        /// <summary>
        /// Személyazonosító okmány száma
        /// </summary>
        public string PartnerSzemelyAzonositoOkmanySzam { get; set; }
        /// <summary>
        /// Korábbi név
        /// </summary>
        public string PartnerPreviousName { get; set; }
        /// <summary>
        /// Partner anyja neve
        /// </summary>
        public string PartnerMotherName { get; set; }
        /// <summary>
        /// Partner születési dátuma
        /// </summary>
        public DateTime? PartnerBirthDate { get; set; }
        /// <summary>
        /// Partner születési hely
        /// </summary>
        public string PartnerBirthPlace { get; set; }
        #endregion
        #region Deposit

        #region Szabályozáshoz szükséges property-k

        /// <summary>
        /// betétszámla tőkeösszegét tartalmazza.
        /// </summary>
        public decimal? DepositCapital { get; set; }

        /// <summary>
        /// betétszámla kamatösszegét tartalmazza.
        /// </summary>
        public decimal? DepositInterest { get; set; }
        /// <summary>
        /// betétszámla lakáscélú hitelének zárolt összegét tartalmazza.
        /// </summary>
        public decimal? DepositLakasceluHitelZaroltOsszeg { get; set; }
        /// <summary>
        /// betétszámla pénzmosási célú zárolt összegét tartalmazza.
        /// </summary>
        public decimal? DepositPenzmosasMiattiZaroltOsszeg { get; set; }
        /// <summary>
        /// betétszámla egyéb okból zárolt összegét tartalmazza.
        /// </summary>
        public decimal? DepositEgyebZaroltOsszeg { get; set; }
        #endregion
        #region parnerblokk ellenőrzéséhez
        /// <summary>
        /// A partner betéddaraboinak listája a konzisztencia ellenőrzéséhez
        /// </summary>
        public List<ImportKBBDeposit> Deposits { get; set; }

        #endregion
        #endregion
    }
}
