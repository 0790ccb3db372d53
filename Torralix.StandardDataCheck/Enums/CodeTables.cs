/*
 * Builds fixed lookup tables of Id, Code and Name triples for currencies, product types, partner
 * types, partner subtypes, countries and identity document types. Each public static method
 * creates a new List<CodeTableRecord> on every call, fills it with hard-coded records in ascending
 * Id order and returns it. The methods share no state and need no setup, so they can be called in
 * any order. Ids restart in each table, and the same Code can appear in more than one table, so a
 * record is only identified by its table together with its Id or Code.
 */
using System.Collections.Generic;

namespace Torralix.StandardDataCheck.Enums
{
    /// <summary>
    /// Stateless holder of the code tables. There are no fields or caches, so a caller who needs a
    /// table repeatedly must keep the returned list itself or pay for a rebuild on each call.
    /// </summary>
    public static class CodeTables
    {
        /// <summary>
        /// Returns the currency table with three-letter uppercase codes. Ids are not contiguous:
        /// 59, 60, 62, 66 to 69 and 74 come first, then 75 to 143 without gaps. That gives 77
        /// records, so neither Count nor a list index can stand in for an Id.
        /// </summary>
        public static List<CodeTableRecord> Currencies()
        {
            // A new list is made on every call, so a caller may add, remove or reorder entries
            // without changing what the next caller receives.
            List<CodeTableRecord> res = new List<CodeTableRecord>();

            // The first eight records carry descriptive Hungarian names with the code in
            // parentheses. For example, Id 59 has Code "GBP" and Name "Angol font (GBP)".
            res.Add(new CodeTableRecord() { Id = 59, Code = "GBP", Name = "Angol font (GBP)" });
            res.Add(new CodeTableRecord() { Id = 60, Code = "EUR", Name = "Euró (EUR)" });
            // Id 61 is skipped between EUR (60) and USD (62). A lookup by Id 61 finds nothing
            // rather than a neighbouring currency.
            res.Add(new CodeTableRecord() { Id = 62, Code = "USD", Name = "Amerikai dollár (USD)" });
            // Ids 63 to 65 are not used, so TRY follows USD with Id 66.
            res.Add(new CodeTableRecord() { Id = 66, Code = "TRY", Name = "Török líra (TRY)" });
            res.Add(new CodeTableRecord() { Id = 67, Code = "CZK", Name = "Cseh korona (CZK)" });
            res.Add(new CodeTableRecord() { Id = 68, Code = "MNT", Name = "Mongol tugrik (MNT)" });
            res.Add(new CodeTableRecord() { Id = 69, Code = "ZWR", Name = "Harmadik Zimbabwei Dollár (ZWR)" });
            // HUF takes Id 74 after a gap of 70 to 73. From here on, Ids rise by one per record.
            res.Add(new CodeTableRecord() { Id = 74, Code = "HUF", Name = "Magyar forint (HUF)" });
            // From this record onwards, Name is set to the same text as Code, so anything
            // displaying Name shows only the bare code, for example "AUD".
            res.Add(new CodeTableRecord() { Id = 75, Code = "AUD", Name = "AUD" });
            res.Add(new CodeTableRecord() { Id = 76, Code = "BGN", Name = "BGN" });
            res.Add(new CodeTableRecord() { Id = 77, Code = "BRL", Name = "BRL" });
            res.Add(new CodeTableRecord() { Id = 78, Code = "CAD", Name = "CAD" });
            res.Add(new CodeTableRecord() { Id = 79, Code = "CHF", Name = "CHF" });
            res.Add(new CodeTableRecord() { Id = 80, Code = "CNY", Name = "CNY" });
            res.Add(new CodeTableRecord() { Id = 81, Code = "DKK", Name = "DKK" });
            res.Add(new CodeTableRecord() { Id = 82, Code = "HKD", Name = "HKD" });
            res.Add(new CodeTableRecord() { Id = 83, Code = "HRK", Name = "HRK" });
            res.Add(new CodeTableRecord() { Id = 84, Code = "IDR", Name = "IDR" });
            res.Add(new CodeTableRecord() { Id = 85, Code = "ILS", Name = "ILS" });
            res.Add(new CodeTableRecord() { Id = 86, Code = "INR", Name = "INR" });
            res.Add(new CodeTableRecord() { Id = 87, Code = "ISK", Name = "ISK" });
            res.Add(new CodeTableRecord() { Id = 88, Code = "JPY", Name = "JPY" });
            res.Add(new CodeTableRecord() { Id = 89, Code = "KRW", Name = "KRW" });
            res.Add(new CodeTableRecord() { Id = 90, Code = "MXN", Name = "MXN" });
            res.Add(new CodeTableRecord() { Id = 91, Code = "MYR", Name = "MYR" });
            // Entries from AUD (75) to ZAR (103) are ordered alphabetically by Code, but that
            // order restarts at ATS (104). The list as a whole is ordered by Id only.
            res.Add(new CodeTableRecord() { Id = 92, Code = "NOK", Name = "NOK" });
            res.Add(new CodeTableRecord() { Id = 93, Code = "NZD", Name = "NZD" });
            res.Add(new CodeTableRecord() { Id = 94, Code = "PHP", Name = "PHP" });
            res.Add(new CodeTableRecord() { Id = 95, Code = "PLN", Name = "PLN" });
            res.Add(new CodeTableRecord() { Id = 96, Code = "RON", Name = "RON" });
            res.Add(new CodeTableRecord() { Id = 97, Code = "RSD", Name = "RSD" });
            res.Add(new CodeTableRecord() { Id = 98, Code = "RUB", Name = "RUB" });
            res.Add(new CodeTableRecord() { Id = 99, Code = "SEK", Name = "SEK" });
            res.Add(new CodeTableRecord() { Id = 100, Code = "SGD", Name = "SGD" });
            res.Add(new CodeTableRecord() { Id = 101, Code = "THB", Name = "THB" });
            res.Add(new CodeTableRecord() { Id = 102, Code = "UAH", Name = "UAH" });
            res.Add(new CodeTableRecord() { Id = 103, Code = "ZAR", Name = "ZAR" });
            // A second alphabetical run by Code starts here at Id 104 and runs to YUD at Id 143. A
            // caller that needs the whole list sorted by Code must sort it itself.
            res.Add(new CodeTableRecord() { Id = 104, Code = "ATS", Name = "ATS" });
            res.Add(new CodeTableRecord() { Id = 105, Code = "AUP", Name = "AUP" });
            res.Add(new CodeTableRecord() { Id = 106, Code = "BEF", Name = "BEF" });
            res.Add(new CodeTableRecord() { Id = 107, Code = "BGL", Name = "BGL" });
            res.Add(new CodeTableRecord() { Id = 108, Code = "CYN", Name = "CYN" });
            res.Add(new CodeTableRecord() { Id = 109, Code = "CSD", Name = "CSD" });
            res.Add(new CodeTableRecord() { Id = 110, Code = "CSK", Name = "CSK" });
            res.Add(new CodeTableRecord() { Id = 111, Code = "DDM", Name = "DDM" });
            res.Add(new CodeTableRecord() { Id = 112, Code = "DEM", Name = "DEM" });
            res.Add(new CodeTableRecord() { Id = 113, Code = "EEK", Name = "EEK" });
            res.Add(new CodeTableRecord() { Id = 114, Code = "EGP", Name = "EGP" });
            res.Add(new CodeTableRecord() { Id = 115, Code = "ESP", Name = "ESP" });
            res.Add(new CodeTableRecord() { Id = 116, Code = "FIM", Name = "FIM" });
            res.Add(new CodeTableRecord() { Id = 117, Code = "FRF", Name = "FRF" });
            res.Add(new CodeTableRecord() { Id = 118, Code = "GHP", Name = "GHP" });
            res.Add(new CodeTableRecord() { Id = 119, Code = "GRD", Name = "GRD" });
            res.Add(new CodeTableRecord() { Id = 120, Code = "IEP", Name = "IEP" });
            res.Add(new CodeTableRecord() { Id = 121, Code = "ITL", Name = "ITL" });
            res.Add(new CodeTableRecord() { Id = 122, Code = "KPW", Name = "KPW" });
            res.Add(new CodeTableRecord() { Id = 123, Code = "KWD", Name = "KWD" });
            res.Add(new CodeTableRecord() { Id = 124, Code = "LBP", Name = "LBP" });
            res.Add(new CodeTableRecord() { Id = 125, Code = "LTL", Name = "LTL" });
            res.Add(new CodeTableRecord() { Id = 126, Code = "LUF", Name = "LUF" });
            res.Add(new CodeTableRecord() { Id = 127, Code = "LVL", Name = "LVL" });
            res.Add(new CodeTableRecord() { Id = 128, Code = "NLG", Name = "NLG" });
            // Codes in this run, such as OAL, OBL, OFR and ORB, are stored exactly as written.
            // Matching against them only succeeds with the same three uppercase letters.
            res.Add(new CodeTableRecord() { Id = 129, Code = "OAL", Name = "OAL" });
            res.Add(new CodeTableRecord() { Id = 130, Code = "OBL", Name = "OBL" });
            res.Add(new CodeTableRecord() { Id = 131, Code = "OFR", Name = "OFR" });
            res.Add(new CodeTableRecord() { Id = 132, Code = "ORB", Name = "ORB" });
            res.Add(new CodeTableRecord() { Id = 133, Code = "PKR", Name = "PKR" });
            res.Add(new CodeTableRecord() { Id = 134, Code = "PTE", Name = "PTE" });
            res.Add(new CodeTableRecord() { Id = 135, Code = "ROL", Name = "ROL" });
            res.Add(new CodeTableRecord() { Id = 136, Code = "SDP", Name = "SDP" });
            res.Add(new CodeTableRecord() { Id = 137, Code = "SIT", Name = "SIT" });
            res.Add(new CodeTableRecord() { Id = 138, Code = "SKK", Name = "SKK" });
            res.Add(new CodeTableRecord() { Id = 139, Code = "SUR", Name = "SUR" });
            res.Add(new CodeTableRecord() { Id = 140, Code = "VND", Name = "VND" });
            res.Add(new CodeTableRecord() { Id = 141, Code = "XEU", Name = "XEU" });
            res.Add(new CodeTableRecord() { Id = 142, Code = "XTR", Name = "XTR" });
            // Last currency record; 143 is the highest currency Id. A new entry added after it
            // keeps the list in Id order only if it uses a higher Id.
            res.Add(new CodeTableRecord() { Id = 143, Code = "YUD", Name = "YUD" });

            // Returns the freshly built list. The caller owns it, and nothing here keeps a
            // reference to it.
            return res;
        }

        /// <summary>
        /// Returns the product type table: eight records with Ids 1 to 8 and single uppercase
        /// letter codes, each with a Hungarian Name.
        /// </summary>
        public static List<CodeTableRecord> ProductTypes()
        {
            // A fresh list per call, as in the other tables, so changes made by one caller stay
            // local.
            List<CodeTableRecord> res = new List<CodeTableRecord>();

            // Codes here are one letter each, and within this table no letter repeats. Several
            // letters, such as "B", "K", "O", "S", "N" and "G", also appear as codes in other
            // tables with other meanings.
            res.Add(new CodeTableRecord() { Id = 1, Code = "F", Name = "Folyószámla/forgalmazó számla" });
            res.Add(new CodeTableRecord() { Id = 2, Code = "B", Name = "Lekötött betét, megtakarítási betét" });
            res.Add(new CodeTableRecord() { Id = 3, Code = "K", Name = "Kötvény, letéti jegy" });
            // "T" here has Id 4, while in the partner subtype table "T" has Id 11. A Code must
            // always be resolved against the right table.
            res.Add(new CodeTableRecord() { Id = 4, Code = "T", Name = "Tartós betét" });
            res.Add(new CodeTableRecord() { Id = 5, Code = "O", Name = "Okiratos betét" });
            res.Add(new CodeTableRecord() { Id = 6, Code = "S", Name = "Start-számla" });
            res.Add(new CodeTableRecord() { Id = 7, Code = "N", Name = "Nyugdíj-előtakarékossági számla" });
            // Last product type, Id 8; Ids in this table are contiguous from 1.
            res.Add(new CodeTableRecord() { Id = 8, Code = "G", Name = "Gyámhatósági betét" });

            // Returns the list with eight entries in Id order.
            return res;
        }

        /// <summary>
        /// Returns the partner type table with exactly two records: Id 1 with Code "M" and Id 2
        /// with Code "C".
        /// </summary>
        public static List<CodeTableRecord> PartnerTypes()
        {
            // New list on each call; callers may change it freely.
            List<CodeTableRecord> res = new List<CodeTableRecord>();

            // Id 1 here and Id 1 in the product or subtype tables are unrelated. Ids are only
            // unique within one table.
            res.Add(new CodeTableRecord() { Id = 1, Code = "M", Name = "Magánszemély" });
            res.Add(new CodeTableRecord() { Id = 2, Code = "C", Name = "Cég" });

            // Returns both records in Id order.
            return res;
        }

        /// <summary>
        /// Returns the partner subtype table: eleven records with Ids 1 to 11 and single-letter
        /// uppercase codes that do not repeat within the table.
        /// </summary>
        public static List<CodeTableRecord> PartnerSubTypes()
        {
            // Fresh list per call, as with the other tables.
            List<CodeTableRecord> res = new List<CodeTableRecord>();

            // Subtype codes reuse letters found elsewhere. For example, "E" here is Id 1, while in
            // the identity document table "E" is Id 4.
            res.Add(new CodeTableRecord() { Id = 1, Code = "E", Name = "Elhunyt" });
            res.Add(new CodeTableRecord() { Id = 2, Code = "O", Name = "Örökös" });
            res.Add(new CodeTableRecord() { Id = 3, Code = "H", Name = "Haláleseti kedvezményezett" });
            // "G" is Id 4 here but Id 8 in the product type table. Mixing up tables when resolving
            // a letter yields a different record rather than a miss.
            res.Add(new CodeTableRecord() { Id = 4, Code = "G", Name = "Gyámolt/gondnokolt" });
            res.Add(new CodeTableRecord() { Id = 5, Code = "A", Name = "Ajándékozott" });
            res.Add(new CodeTableRecord() { Id = 6, Code = "K", Name = "Külföldi" });
            res.Add(new CodeTableRecord() { Id = 7, Code = "L", Name = "Lakcím nélküli" });
            // Id 8 with Code "V". The letters are not in alphabetical order; the list order
            // follows Id only.
            res.Add(new CodeTableRecord() { Id = 8, Code = "V", Name = "Egyéni vállalkozó" });
            res.Add(new CodeTableRecord() { Id = 9, Code = "N", Name = "Magyar, adószám nélküli szervezet" });
            res.Add(new CodeTableRecord() { Id = 10, Code = "Z", Name = "Nyilvántartási szám nélküli szervezet" });
            // Last subtype, Id 11 with Code "T". Ids are contiguous from 1 to 11.
            res.Add(new CodeTableRecord() { Id = 11, Code = "T", Name = "További egyéb" });

            // Returns eleven records in Id order.
            return res;
        }

        /// <summary>
        /// Returns the country table keyed by two-letter uppercase codes. Ids run from 1 to 249 in
        /// steps of one, and then a final record uses Id 255. Ids 250 to 254 have no record, so the
        /// highest Id is not the same as Count.
        /// </summary>
        public static List<CodeTableRecord> Countries()
        {
            // New list on every call. With about 250 records, rebuilding it repeatedly in a loop
            // costs an allocation each time.
            List<CodeTableRecord> res = new List<CodeTableRecord>();

            // The extra spaces after "Id = 1," only align the columns and do not affect the
            // values.
            res.Add(new CodeTableRecord() { Id = 1,   Code = "AF", Name = "Afganisztán" });
            res.Add(new CodeTableRecord() { Id = 2,   Code = "AX", Name = "Aland" });
            res.Add(new CodeTableRecord() { Id = 3,   Code = "AL", Name = "Albánia" });
            res.Add(new CodeTableRecord() { Id = 4,   Code = "DZ", Name = "Algéria" });
            res.Add(new CodeTableRecord() { Id = 5,   Code = "AS", Name = "Amerikai Szamoa" });
            res.Add(new CodeTableRecord() { Id = 6,   Code = "AD", Name = "Andorra" });
            res.Add(new CodeTableRecord() { Id = 7,   Code = "AO", Name = "Angola" });
            res.Add(new CodeTableRecord() { Id = 8,   Code = "AI", Name = "Anguilla" });
            res.Add(new CodeTableRecord() { Id = 9,   Code = "AQ", Name = "Antarktisz" });
            res.Add(new CodeTableRecord() { Id = 10,  Code = "AG", Name = "Antigua és Barbuda" });
            res.Add(new CodeTableRecord() { Id = 11,  Code = "AR", Name = "Argentína" });
            // The list is ordered by Id, not by Name. For example, Id 12 "Örményország" sits
            // between "Argentína" and "Aruba", so a caller that needs alphabetical display must
            // sort by Name itself.
            res.Add(new CodeTableRecord() { Id = 12,  Code = "AM", Name = "Örményország" });
            res.Add(new CodeTableRecord() { Id = 13,  Code = "AW", Name = "Aruba" });
            res.Add(new CodeTableRecord() { Id = 14,  Code = "AU", Name = "Ausztrália" });
            res.Add(new CodeTableRecord() { Id = 15,  Code = "AT", Name = "Ausztria" });
            res.Add(new CodeTableRecord() { Id = 16,  Code = "AZ", Name = "Azerbajdzsán" });
            res.Add(new CodeTableRecord() { Id = 17,  Code = "BS", Name = "Bahama-szigetek" });
            res.Add(new CodeTableRecord() { Id = 18,  Code = "BH", Name = "Bahrein" });
            res.Add(new CodeTableRecord() { Id = 19,  Code = "BD", Name = "Banglades" });
            res.Add(new CodeTableRecord() { Id = 20,  Code = "BB", Name = "Barbados" });
            res.Add(new CodeTableRecord() { Id = 21,  Code = "BY", Name = "Fehéroroszország" });
            res.Add(new CodeTableRecord() { Id = 22,  Code = "BE", Name = "Belgium" });
            res.Add(new CodeTableRecord() { Id = 23,  Code = "BZ", Name = "Belize" });
            res.Add(new CodeTableRecord() { Id = 24,  Code = "BJ", Name = "Benin" });
            res.Add(new CodeTableRecord() { Id = 25,  Code = "BM", Name = "Bermuda" });
            res.Add(new CodeTableRecord() { Id = 26,  Code = "BT", Name = "Bhután" });
            res.Add(new CodeTableRecord() { Id = 27,  Code = "BO", Name = "Bolívia" });
            res.Add(new CodeTableRecord() { Id = 28,  Code = "BQ", Name = "Bonaire, Saint Eustatius and Saba" });
            res.Add(new CodeTableRecord() { Id = 29,  Code = "BA", Name = "Bosznia-Hercegovina" });
            res.Add(new CodeTableRecord() { Id = 30,  Code = "BW", Name = "Botswana" });
            res.Add(new CodeTableRecord() { Id = 31,  Code = "BV", Name = "Bouvet-sziget" });
            res.Add(new CodeTableRecord() { Id = 32,  Code = "BR", Name = "Brazília" });
            res.Add(new CodeTableRecord() { Id = 33,  Code = "IO", Name = "Brit Indiai-óceáni Terület" });
            res.Add(new CodeTableRecord() { Id = 34,  Code = "BN", Name = "Brunei" });
            res.Add(new CodeTableRecord() { Id = 35,  Code = "BG", Name = "Bulgária" });
            res.Add(new CodeTableRecord() { Id = 36,  Code = "BF", Name = "Burkina Faso" });
            res.Add(new CodeTableRecord() { Id = 37,  Code = "BI", Name = "Burundi" });
            // Codes also do not follow the Id order alphabetically; "KH" at Id 38 comes between
            // "BI" and "CM". A binary search by Code therefore needs a sorted copy first.
            res.Add(new CodeTableRecord() { Id = 38,  Code = "KH", Name = "Kambodzsa" });
            res.Add(new CodeTableRecord() { Id = 39,  Code = "CM", Name = "Kamerun" });
            res.Add(new CodeTableRecord() { Id = 40,  Code = "CA", Name = "Kanada" });
            res.Add(new CodeTableRecord() { Id = 41,  Code = "CV", Name = "Zöld-foki Köztársaság" });
            res.Add(new CodeTableRecord() { Id = 42,  Code = "KY", Name = "Kajmán-szigetek" });
            res.Add(new CodeTableRecord() { Id = 43,  Code = "CF", Name = "Közép-Afrika" });
            res.Add(new CodeTableRecord() { Id = 44,  Code = "TD", Name = "Csád" });
            res.Add(new CodeTableRecord() { Id = 45,  Code = "CL", Name = "Chile" });
            res.Add(new CodeTableRecord() { Id = 46,  Code = "CN", Name = "Kína" });
            res.Add(new CodeTableRecord() { Id = 47,  Code = "CX", Name = "Karácsony-sziget" });
            res.Add(new CodeTableRecord() { Id = 48,  Code = "CC", Name = "Kókusz (Keeling)-szigetek" });
            res.Add(new CodeTableRecord() { Id = 49,  Code = "CO", Name = "Kolumbia" });
            res.Add(new CodeTableRecord() { Id = 50,  Code = "KM", Name = "Comore-szigetek" });
            res.Add(new CodeTableRecord() { Id = 51,  Code = "CG", Name = "Kongói Köztársaság\u00A0(Kongó)" });
            // Same non-breaking space before "(Zaire)". Matching by Code avoids depending on this
            // whitespace.
            res.Add(new CodeTableRecord() { Id = 52,  Code = "CD", Name = "Kongói Demokratikus Köztársaság\u00A0(Zaire)" });
            res.Add(new CodeTableRecord() { Id = 53,  Code = "CK", Name = "Cook-szigetek" });
            res.Add(new CodeTableRecord() { Id = 54,  Code = "CR", Name = "Costa Rica" });
            res.Add(new CodeTableRecord() { Id = 55,  Code = "CI", Name = "Elefántcsontpart" });
            res.Add(new CodeTableRecord() { Id = 56,  Code = "HR", Name = "Horvátország" });
            res.Add(new CodeTableRecord() { Id = 57,  Code = "CU", Name = "Kuba" });
            res.Add(new CodeTableRecord() { Id = 58,  Code = "CW", Name = "Curaçao" });
            res.Add(new CodeTableRecord() { Id = 59,  Code = "CY", Name = "Ciprus" });
            res.Add(new CodeTableRecord() { Id = 60,  Code = "CZ", Name = "Csehország" });
            res.Add(new CodeTableRecord() { Id = 61,  Code = "DK", Name = "Dánia" });
            res.Add(new CodeTableRecord() { Id = 62,  Code = "DJ", Name = "Dzsibuti" });
            res.Add(new CodeTableRecord() { Id = 63,  Code = "DM", Name = "Dominikai Közösség" });
            res.Add(new CodeTableRecord() { Id = 64,  Code = "DO", Name = "Dominikai Köztársaság" });
            res.Add(new CodeTableRecord() { Id = 65,  Code = "EC", Name = "Ecuador" });
            res.Add(new CodeTableRecord() { Id = 66,  Code = "EG", Name = "Egyiptom" });
            res.Add(new CodeTableRecord() { Id = 67,  Code = "SV", Name = "El Salvador" });
            res.Add(new CodeTableRecord() { Id = 68,  Code = "GQ", Name = "Egyenlítői-Guinea" });
            res.Add(new CodeTableRecord() { Id = 69,  Code = "ER", Name = "Eritrea" });
            res.Add(new CodeTableRecord() { Id = 70,  Code = "EE", Name = "Észtország" });
            res.Add(new CodeTableRecord() { Id = 71,  Code = "ET", Name = "Etiópia" });
            res.Add(new CodeTableRecord() { Id = 72,  Code = "FK", Name = "Falkland-szigetek" });
            res.Add(new CodeTableRecord() { Id = 73,  Code = "FO", Name = "Feröer" });
            res.Add(new CodeTableRecord() { Id = 74,  Code = "FJ", Name = "Fidzsi" });
            res.Add(new CodeTableRecord() { Id = 75,  Code = "FI", Name = "Finnország" });
            res.Add(new CodeTableRecord() { Id = 76,  Code = "FR", Name = "Franciaország" });
            res.Add(new CodeTableRecord() { Id = 77,  Code = "GF", Name = "Francia Guyana" });
            res.Add(new CodeTableRecord() { Id = 78,  Code = "PF", Name = "Francia Polinézia" });
            res.Add(new CodeTableRecord() { Id = 79,  Code = "TF", Name = "Francia déli és antarktiszi területek" });
            res.Add(new CodeTableRecord() { Id = 80,  Code = "GA", Name = "Gabon" });
            res.Add(new CodeTableRecord() { Id = 81,  Code = "GM", Name = "Gambia" });
            res.Add(new CodeTableRecord() { Id = 82,  Code = "GE", Name = "Grúzia" });
            // Id 83 holds Code "DE" with a Hungarian name. Codes and names are not derived from
            // each other, so a lookup must use whichever field the caller actually has.
            res.Add(new CodeTableRecord() { Id = 83,  Code = "DE", Name = "Németország" });
            res.Add(new CodeTableRecord() { Id = 84,  Code = "GH", Name = "Ghána" });
            res.Add(new CodeTableRecord() { Id = 85,  Code = "GI", Name = "Gibraltár" });
            res.Add(new CodeTableRecord() { Id = 86,  Code = "GR", Name = "Görögország" });
            res.Add(new CodeTableRecord() { Id = 87,  Code = "GL", Name = "Grönland" });
            res.Add(new CodeTableRecord() { Id = 88,  Code = "GD", Name = "Grenada" });
            res.Add(new CodeTableRecord() { Id = 89,  Code = "GP", Name = "Guadeloupe" });
            res.Add(new CodeTableRecord() { Id = 90,  Code = "GU", Name = "Guam" });
            res.Add(new CodeTableRecord() { Id = 91,  Code = "GT", Name = "Guatemala" });
            res.Add(new CodeTableRecord() { Id = 92,  Code = "GG", Name = "Guernsey" });
            res.Add(new CodeTableRecord() { Id = 93,  Code = "GN", Name = "Guinea" });
            res.Add(new CodeTableRecord() { Id = 94,  Code = "GW", Name = "Bissau-Guinea" });
            res.Add(new CodeTableRecord() { Id = 95,  Code = "GY", Name = "Guyana" });
            res.Add(new CodeTableRecord() { Id = 96,  Code = "HT", Name = "Haiti" });
            res.Add(new CodeTableRecord() { Id = 97,  Code = "HM", Name = "Heard-sziget és McDonald-szigetek" });
            res.Add(new CodeTableRecord() { Id = 98,  Code = "VA", Name = "Vatikán" });
            res.Add(new CodeTableRecord() { Id = 99,  Code = "HN", Name = "Honduras" });
            res.Add(new CodeTableRecord() { Id = 100, Code = "HK", Name = "Hongkong" });
            // Id 101 is Code "HU". Anything that resolves countries by Id must use this exact
            // value, since Ids are fixed literals rather than positions in the list.
            res.Add(new CodeTableRecord() { Id = 101, Code = "HU", Name = "Magyarország" });
            res.Add(new CodeTableRecord() { Id = 102, Code = "IS", Name = "Izland" });
            res.Add(new CodeTableRecord() { Id = 103, Code = "IN", Name = "India" });
            res.Add(new CodeTableRecord() { Id = 104, Code = "ID", Name = "Indonézia" });
            res.Add(new CodeTableRecord() { Id = 105, Code = "IR", Name = "Irán" });
            res.Add(new CodeTableRecord() { Id = 106, Code = "IQ", Name = "Irak" });
            res.Add(new CodeTableRecord() { Id = 107, Code = "IE", Name = "Írország" });
            res.Add(new CodeTableRecord() { Id = 108, Code = "IM", Name = "Isle of Man" });
            res.Add(new CodeTableRecord() { Id = 109, Code = "IL", Name = "Izrael" });
            res.Add(new CodeTableRecord() { Id = 110, Code = "IT", Name = "Olaszország" });
            res.Add(new CodeTableRecord() { Id = 111, Code = "JM", Name = "Jamaica" });
            res.Add(new CodeTableRecord() { Id = 112, Code = "JP", Name = "Japán" });
            res.Add(new CodeTableRecord() { Id = 113, Code = "JE", Name = "Jersey" });
            res.Add(new CodeTableRecord() { Id = 114, Code = "JO", Name = "Jordánia" });
            res.Add(new CodeTableRecord() { Id = 115, Code = "KZ", Name = "Kazahsztán" });
            res.Add(new CodeTableRecord() { Id = 116, Code = "KE", Name = "Kenya" });
            res.Add(new CodeTableRecord() { Id = 117, Code = "KI", Name = "Kiribati" });
            res.Add(new CodeTableRecord() { Id = 118, Code = "KP", Name = "Észak-Korea\u00A0(Koreai NDK)" });
            res.Add(new CodeTableRecord() { Id = 119, Code = "KR", Name = "Dél-Korea\u00A0(Koreai Köztársaság)" });
            res.Add(new CodeTableRecord() { Id = 120, Code = "KW", Name = "Kuvait" });
            res.Add(new CodeTableRecord() { Id = 121, Code = "KG", Name = "Kirgizisztán" });
            res.Add(new CodeTableRecord() { Id = 122, Code = "LA", Name = "Laosz" });
            res.Add(new CodeTableRecord() { Id = 123, Code = "LV", Name = "Lettország" });
            res.Add(new CodeTableRecord() { Id = 124, Code = "LB", Name = "Libanon" });
            res.Add(new CodeTableRecord() { Id = 125, Code = "LS", Name = "Lesotho" });
            res.Add(new CodeTableRecord() { Id = 126, Code = "LR", Name = "Libéria" });
            res.Add(new CodeTableRecord() { Id = 127, Code = "LY", Name = "Líbia" });
            res.Add(new CodeTableRecord() { Id = 128, Code = "LI", Name = "Liechtenstein" });
            res.Add(new CodeTableRecord() { Id = 129, Code = "LT", Name = "Litvánia" });
            res.Add(new CodeTableRecord() { Id = 130, Code = "LU", Name = "Luxemburg" });
            res.Add(new CodeTableRecord() { Id = 131, Code = "MO", Name = "Makaó" });
            res.Add(new CodeTableRecord() { Id = 132, Code = "MK", Name = "Macedónia" });
            res.Add(new CodeTableRecord() { Id = 133, Code = "MG", Name = "Madagaszkár" });
            res.Add(new CodeTableRecord() { Id = 134, Code = "MW", Name = "Malawi" });
            res.Add(new CodeTableRecord() { Id = 135, Code = "MY", Name = "Malajzia" });
            res.Add(new CodeTableRecord() { Id = 136, Code = "MV", Name = "Maldív-szigetek" });
            res.Add(new CodeTableRecord() { Id = 137, Code = "ML", Name = "Mali" });
            res.Add(new CodeTableRecord() { Id = 138, Code = "MT", Name = "Málta" });
            res.Add(new CodeTableRecord() { Id = 139, Code = "MH", Name = "Marshall-szigetek" });
            res.Add(new CodeTableRecord() { Id = 140, Code = "MQ", Name = "Martinique" });
            res.Add(new CodeTableRecord() { Id = 141, Code = "MR", Name = "Mauritánia" });
            res.Add(new CodeTableRecord() { Id = 142, Code = "MU", Name = "Mauritius" });
            res.Add(new CodeTableRecord() { Id = 143, Code = "YT", Name = "Mayotte" });
            res.Add(new CodeTableRecord() { Id = 144, Code = "MX", Name = "Mexikó" });
            res.Add(new CodeTableRecord() { Id = 145, Code = "FM", Name = "Mikronézia" });
            res.Add(new CodeTableRecord() { Id = 146, Code = "MD", Name = "Moldova" });
            res.Add(new CodeTableRecord() { Id = 147, Code = "MC", Name = "Monaco" });
            res.Add(new CodeTableRecord() { Id = 148, Code = "MN", Name = "Mongólia" });
            res.Add(new CodeTableRecord() { Id = 149, Code = "ME", Name = "Montenegró" });
            res.Add(new CodeTableRecord() { Id = 150, Code = "MS", Name = "Montserrat" });
            res.Add(new CodeTableRecord() { Id = 151, Code = "MA", Name = "Marokkó" });
            res.Add(new CodeTableRecord() { Id = 152, Code = "MZ", Name = "Mozambik" });
            res.Add(new CodeTableRecord() { Id = 153, Code = "MM", Name = "Mianmar" });
            res.Add(new CodeTableRecord() { Id = 154, Code = "NA", Name = "Namíbia" });
            res.Add(new CodeTableRecord() { Id = 155, Code = "NR", Name = "Nauru" });
            res.Add(new CodeTableRecord() { Id = 156, Code = "NP", Name = "Nepál" });
            res.Add(new CodeTableRecord() { Id = 157, Code = "NL", Name = "Hollandia" });
            res.Add(new CodeTableRecord() { Id = 158, Code = "NC", Name = "Új-Kaledónia" });
            res.Add(new CodeTableRecord() { Id = 159, Code = "NZ", Name = "Új-Zéland" });
            res.Add(new CodeTableRecord() { Id = 160, Code = "NI", Name = "Nicaragua" });
            res.Add(new CodeTableRecord() { Id = 161, Code = "NE", Name = "Niger" });
            res.Add(new CodeTableRecord() { Id = 162, Code = "NG", Name = "Nigéria" });
            res.Add(new CodeTableRecord() { Id = 163, Code = "NU", Name = "Niue" });
            res.Add(new CodeTableRecord() { Id = 164, Code = "NF", Name = "Norfolk-sziget" });
            res.Add(new CodeTableRecord() { Id = 165, Code = "MP", Name = "Északi-Mariana-szigetek" });
            res.Add(new CodeTableRecord() { Id = 166, Code = "NO", Name = "Norvégia" });
            res.Add(new CodeTableRecord() { Id = 167, Code = "OM", Name = "Omán" });
            res.Add(new CodeTableRecord() { Id = 168, Code = "PK", Name = "Pakisztán" });
            res.Add(new CodeTableRecord() { Id = 169, Code = "PW", Name = "Palau" });
            res.Add(new CodeTableRecord() { Id = 170, Code = "PS", Name = "Palesztina" });
            res.Add(new CodeTableRecord() { Id = 171, Code = "PA", Name = "Panama" });
            res.Add(new CodeTableRecord() { Id = 172, Code = "PG", Name = "Pápua Új-Guinea" });
            res.Add(new CodeTableRecord() { Id = 173, Code = "PY", Name = "Paraguay" });
            res.Add(new CodeTableRecord() { Id = 174, Code = "PE", Name = "Peru" });
            res.Add(new CodeTableRecord() { Id = 175, Code = "PH", Name = "Fülöp-szigetek" });
            res.Add(new CodeTableRecord() { Id = 176, Code = "PN", Name = "Pitcairn-szigetek" });
            res.Add(new CodeTableRecord() { Id = 177, Code = "PL", Name = "Lengyelország" });
            res.Add(new CodeTableRecord() { Id = 178, Code = "PT", Name = "Portugália" });
            res.Add(new CodeTableRecord() { Id = 179, Code = "PR", Name = "Puerto Rico" });
            res.Add(new CodeTableRecord() { Id = 180, Code = "QA", Name = "Katar" });
            res.Add(new CodeTableRecord() { Id = 181, Code = "RE", Name = "Réunion" });
            res.Add(new CodeTableRecord() { Id = 182, Code = "RO", Name = "Románia" });
            res.Add(new CodeTableRecord() { Id = 183, Code = "RU", Name = "Oroszország" });
            res.Add(new CodeTableRecord() { Id = 184, Code = "RW", Name = "Ruanda" });
            res.Add(new CodeTableRecord() { Id = 185, Code = "BL", Name = "Saint-Barthélemy" });
            res.Add(new CodeTableRecord() { Id = 186, Code = "SH", Name = "Szent Ilona" });
            res.Add(new CodeTableRecord() { Id = 187, Code = "KN", Name = "Saint Kitts és Nevis" });
            res.Add(new CodeTableRecord() { Id = 188, Code = "LC", Name = "Saint Lucia" });
            res.Add(new CodeTableRecord() { Id = 189, Code = "MF", Name = "Saint-Martin" });
            res.Add(new CodeTableRecord() { Id = 190, Code = "PM", Name = "Saint-Pierre és Miquelon" });
            res.Add(new CodeTableRecord() { Id = 191, Code = "VC", Name = "Saint Vincent és a Grenadine-szigetek" });
            res.Add(new CodeTableRecord() { Id = 192, Code = "WS", Name = "Szamoa" });
            res.Add(new CodeTableRecord() { Id = 193, Code = "SM", Name = "San Marino" });
            res.Add(new CodeTableRecord() { Id = 194, Code = "ST", Name = "Sao Tomé és Príncipe" });
            res.Add(new CodeTableRecord() { Id = 195, Code = "SA", Name = "Szaúd-Arábia" });
            res.Add(new CodeTableRecord() { Id = 196, Code = "SN", Name = "Szenegál" });
            res.Add(new CodeTableRecord() { Id = 197, Code = "RS", Name = "Szerbia" });
            res.Add(new CodeTableRecord() { Id = 198, Code = "SC", Name = "Seychelle-szigetek" });
            res.Add(new CodeTableRecord() { Id = 199, Code = "SL", Name = "Sierra Leone" });
            res.Add(new CodeTableRecord() { Id = 200, Code = "SG", Name = "Szingapúr" });
            res.Add(new CodeTableRecord() { Id = 201, Code = "SX", Name = "Sint Maarten" });
            res.Add(new CodeTableRecord() { Id = 202, Code = "SK", Name = "Szlovákia" });
            res.Add(new CodeTableRecord() { Id = 203, Code = "SI", Name = "Szlovénia" });
            res.Add(new CodeTableRecord() { Id = 204, Code = "SB", Name = "Salamon-szigetek" });
            res.Add(new CodeTableRecord() { Id = 205, Code = "SO", Name = "Szomália" });
            res.Add(new CodeTableRecord() { Id = 206, Code = "ZA", Name = "Dél-afrikai Köztársaság" });
            res.Add(new CodeTableRecord() { Id = 207, Code = "GS", Name = "Déli-Georgia és Déli-Sandwich-szigetek" });
            // A few names, like this one, are in English rather than Hungarian. Name text is not
            // uniform in language, so it is best used for display only.
            res.Add(new CodeTableRecord() { Id = 208, Code = "SS", Name = "South Sudan" });
            res.Add(new CodeTableRecord() { Id = 209, Code = "ES", Name = "Spanyolország" });
            res.Add(new CodeTableRecord() { Id = 210, Code = "LK", Name = "Srí Lanka" });
            res.Add(new CodeTableRecord() { Id = 211, Code = "SD", Name = "Szudán" });
            res.Add(new CodeTableRecord() { Id = 212, Code = "SR", Name = "Suriname" });
            res.Add(new CodeTableRecord() { Id = 213, Code = "SJ", Name = "Svalbard\u00A0(Spitzbergák) és\u00A0Jan Mayen" });
            res.Add(new CodeTableRecord() { Id = 214, Code = "SZ", Name = "Szváziföld" });
            res.Add(new CodeTableRecord() { Id = 215, Code = "SE", Name = "Svédország" });
            res.Add(new CodeTableRecord() { Id = 216, Code = "CH", Name = "Svájc" });
            res.Add(new CodeTableRecord() { Id = 217, Code = "SY", Name = "Szíria" });
            res.Add(new CodeTableRecord() { Id = 218, Code = "TW", Name = "Tajvan" });
            res.Add(new CodeTableRecord() { Id = 219, Code = "TJ", Name = "Tádzsikisztán" });
            res.Add(new CodeTableRecord() { Id = 220, Code = "TZ", Name = "Tanzánia" });
            res.Add(new CodeTableRecord() { Id = 221, Code = "TH", Name = "Thaiföld" });
            res.Add(new CodeTableRecord() { Id = 222, Code = "TL", Name = "Kelet-Timor" });
            res.Add(new CodeTableRecord() { Id = 223, Code = "TG", Name = "Togo" });
            res.Add(new CodeTableRecord() { Id = 224, Code = "TK", Name = "Tokelau-szigetek" });
            res.Add(new CodeTableRecord() { Id = 225, Code = "TO", Name = "Tonga" });
            res.Add(new CodeTableRecord() { Id = 226, Code = "TT", Name = "Trinidad és Tobago" });
            res.Add(new CodeTableRecord() { Id = 227, Code = "TN", Name = "Tunézia" });
            res.Add(new CodeTableRecord() { Id = 228, Code = "TR", Name = "Törökország" });
            res.Add(new CodeTableRecord() { Id = 229, Code = "TM", Name = "Türkmenisztán" });
            res.Add(new CodeTableRecord() { Id = 230, Code = "TC", Name = "Turks- és Caicos-szigetek" });
            res.Add(new CodeTableRecord() { Id = 231, Code = "TV", Name = "Tuvalu" });
            res.Add(new CodeTableRecord() { Id = 232, Code = "UG", Name = "Uganda" });
            res.Add(new CodeTableRecord() { Id = 233, Code = "UA", Name = "Ukrajna" });
            res.Add(new CodeTableRecord() { Id = 234, Code = "AE", Name = "Egyesült Arab Emírségek" });
            res.Add(new CodeTableRecord() { Id = 235, Code = "GB", Name = "Egyesült Királyság" });
            res.Add(new CodeTableRecord() { Id = 236, Code = "US", Name = "Amerikai Egyesült Államok" });
            res.Add(new CodeTableRecord() { Id = 237, Code = "UM", Name = "Amerikai Csendes-óceáni szigetek" });
            res.Add(new CodeTableRecord() { Id = 238, Code = "UY", Name = "Uruguay" });
            res.Add(new CodeTableRecord() { Id = 239, Code = "UZ", Name = "Üzbegisztán" });
            res.Add(new CodeTableRecord() { Id = 240, Code = "VU", Name = "Vanuatu" });
            res.Add(new CodeTableRecord() { Id = 241, Code = "VE", Name = "Venezuela" });
            res.Add(new CodeTableRecord() { Id = 242, Code = "VN", Name = "Vietnam" });
            res.Add(new CodeTableRecord() { Id = 243, Code = "VG", Name = "Brit Virgin-szigetek" });
            res.Add(new CodeTableRecord() { Id = 244, Code = "VI", Name = "Amerikai Virgin-szigetek" });
            res.Add(new CodeTableRecord() { Id = 245, Code = "WF", Name = "Wallis és Futuna" });
            res.Add(new CodeTableRecord() { Id = 246, Code = "EH", Name = "Nyugat-Szahara" });
            res.Add(new CodeTableRecord() { Id = 247, Code = "YE", Name = "Jemen" });
            res.Add(new CodeTableRecord() { Id = 248, Code = "ZM", Name = "Zambia" });
            // Last record in the contiguous run, Id 249. The record after it uses Id 255, not 250.
            res.Add(new CodeTableRecord() { Id = 249, Code = "ZW", Name = "Zimbabwe" });
            // Id jumps from 249 to 255. Code "XK" is the only country record outside the 1 to 249
            // run, so any Id range check limited to 249 would reject it.
            res.Add(new CodeTableRecord() { Id = 255, Code = "XK", Name = "Koszovó" });

            // Returns the country list in Id order, ending with the Id 255 record.
            return res;
        }

        /// <summary>
        /// Returns the identity document type table under this method name: four records with Ids 1
        /// to 4 and single-letter uppercase codes "I", "U", "J" and "E".
        /// </summary>
        public static List<CodeTableRecord> SzemelyAzonositoOkmanyTipusok()
        {
            // A fresh list is made per call, consistent with the other tables.
            List<CodeTableRecord> res = new List<CodeTableRecord>();

            // Id 1 with Code "I". The missing space before the closing brace has no effect on the
            // value.
            res.Add(new CodeTableRecord() { Id = 1, Code = "I", Name = "Személyi azonosító igazolvány"});
            res.Add(new CodeTableRecord() { Id = 2, Code = "U", Name = "Útlevél" });
            res.Add(new CodeTableRecord() { Id = 3, Code = "J", Name = "Jogosítvány" });
            // Id 4 with Code "E" is the last entry. The same letter means Id 1 in the partner
            // subtype table, so the table must be known before the code is resolved.
            res.Add(new CodeTableRecord() { Id = 4, Code = "E", Name = "Egyéb" });

            // Returns the four records in Id order.
            return res;
        }
    }
}
