/*
 * Identifies the kind of a loaded file by a long-backed code running from one to twelve.
 */
namespace Torralix.StandardDataCheck.Enums
{
    public enum FileLoadTypeEnum : long
    {
        /// <summary>
        /// Egyedi környezet metaadat előállítása, minden fájlból feltöltődik
        /// </summary>
        DetailedEnvironment = 1,
        /// <summary>
        /// Analitikus fájl
        /// </summary>
        DetailedAnalytic = 2,

        #region  Indítás
        /// <summary>
        /// These codes continue the detailed types without a gap, so each file kind has a distinct
        /// number.
        /// </summary>
        KBBPartner = 3,
        KBBDeposit = 4,
        BondMaster = 5,
        BondOwner = 6,
        KBBRendelkezo = 7,
        #endregion
        #region Első kiírás
        /// <summary>
        /// Codes eight to twelve form a second region, and the enum ends at twelve.
        /// </summary>
        CBPIFF = 8,
        CBPCIFF = 9,
        PartnerInsurance_Funds = 10,
        PartnerInsurance_Institutions = 11,
        PartnerInsurance_MAK = 12
        #endregion
    }
}
