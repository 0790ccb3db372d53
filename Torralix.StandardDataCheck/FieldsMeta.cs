/*
 * Holds column descriptors for three delivery file types and answers lookups from them: which
 * columns are text, the 0-based index of a named column, and the Hungarian label of a column,
 * found either by name or by 1-based position. The constructor fills Fields once with MetaField
 * entries, so it must run before any lookup. Every lookup walks Fields by file type, then section,
 * then column key. The nested dictionaries are publicly reachable, so later changes made through
 * them show up in the lookups. MetaField carries one column's settings, and its second constructor
 * chains to the first with textType false and adds precision and scale.
 */
using Torralix.StandardDataCheck.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torralix.StandardDataCheck
{
    /// <summary>
    /// Column layout for the customer (KBBPartner), deposit (KBBDeposit) and authorised-persons
    /// (KBBRendelkezo) delivery files. Each column is keyed by its name constant within a file type
    /// and a section. Only the DetailedMetaSection.NotSet section is built, so lookups for any other
    /// section throw KeyNotFoundException.
    /// </summary>
    public class FieldsMeta
    {
        /// <summary>
        /// Column keys for the partner table. A key only works in the name-based lookups if the
        /// constructor adds it to that file type's table; any other string makes them throw
        /// KeyNotFoundException. Within one group the strings must differ, because Dictionary.Add
        /// throws ArgumentException on a duplicate key.
        /// </summary>
        public static readonly string KbbPartnerKBB = "KBB";
        public static readonly string KbbPartnerTypeId = "TypeId";
        public static readonly string KbbPartnerSubTypeId = "SubTypeId";
        public static readonly string KbbPartnerName = "Name";
        public static readonly string KbbPartnerCegTeljesNeve = "CegTeljesNeve";
        public static readonly string KbbPartnerPreviousName = "PreviousName";
        public static readonly string KbbPartnerMotherName = "MotherName";
        public static readonly string KbbPartnerBirthDate = "BirthDate";
        public static readonly string KbbPartnerBirthPlace = "BirthPlace";
        public static readonly string KbbPartnerNationality = "Nationality";
        public static readonly string KbbPartnerAdoilletoseg = "Adoilletoseg";
        public static readonly string KbbPartnerSzemelyAzonositoOkmanySzam = "SzemelyAzonositoOkmanySzam";
        public static readonly string KbbPartnerSzemelyAzonositoOkmanyTipusId = "SzemelyAzonositoOkmanyTipusId";
        public static readonly string KbbPartnerIdentityCardNumber = "IdentityCardNumber";
        public static readonly string KbbPartnerPassportNumber = "PassportNumber";
        public static readonly string KbbPartnerDrivingLicenceNumber = "DrivingLicenceNumber";
        public static readonly string KbbPartnerRegistrationNumber = "RegistrationNumber";
        public static readonly string KbbPartnerCompanyRegistrationNumber = "CompanyRegistrationNumber";
        public static readonly string KbbPartnerKSHNumber = "KSHNumber";
        public static readonly string KbbPartnerTaxIdentifierNumber = "TaxIdentifierNumber";
        public static readonly string KbbPartnerTaxNumber = "TaxNumber";
        public static readonly string KbbPartnerOrszag = "Orszag";
        public static readonly string KbbPartnerZipcode = "Zipcode";
        public static readonly string KbbPartnerTown = "Town";
        public static readonly string KbbPartnerAddress = "Address";
        public static readonly string KbbPartnerPhone = "Phone";
        public static readonly string KbbPartnerEmail = "Email";
        public static readonly string KbbPartnerSumCapital = "SumCapital";
        public static readonly string KbbPartnerSumInterest = "SumInterest";
        public static readonly string KbbPartnerSumBlockedAmount = "SumBlockedAmount";
        public static readonly string KbbPartnerPenzmosasMiattiZaroltOsszeg = "PenzmosasMiattiZaroltOsszeg";
        public static readonly string KbbPartnerSzerzodesesKotelezettsegFedezetenkentZaroltOsszeg = "SzerzodesesKotelezettsegFedezetenkentZaroltOsszeg";
        public static readonly string KbbPartnerEgyebZaroltOsszeg = "EgyebZaroltOsszeg";
        public static readonly string KbbPartnerCompensationLimit = "CompensationLimit";
        public static readonly string KbbPartnerSumTaxOnInterest = "SumTaxOnInterest";
        public static readonly string KbbPartnerKamatjovedelemAdo = "KamatjovedelemAdo";
        public static readonly string KbbPartnerEho = "Eho";
        public static readonly string KbbPartnerDeduction = "Deduction";
        public static readonly string KbbPartnerConsolidatedSum = "ConsolidatedSum";

        /// <summary>
        /// Deposit table keys. Strings shared with the partner group, such as "KBB" or
        /// "PenzmosasMiattiZaroltOsszeg", do not collide, because each file type gets its own inner
        /// dictionary.
        /// </summary>
        public static readonly string KbbDepositKBB = "KBB";
        public static readonly string KbbDepositBranchCountryCode = "BranchCountryCode";
        public static readonly string KbbDepositCompensationOrderNumber = "CompensationOrderNumber";
        public static readonly string KbbDepositAccountNumber = "AccountNumber";
        public static readonly string KbbDepositDealID = "DealID";
        public static readonly string KbbDepositBetetNyitasDatuma = "BetetNyitasDatuma";
        public static readonly string KbbDepositProductTypeId = "ProductTypeId";
        public static readonly string KbbDepositDepositAcceptPlaceCode = "DepositAcceptPlaceCode";
        public static readonly string KbbDepositDepositAcceptPlaceCodeCode = "DepositAcceptPlaceCodeCode";
        public static readonly string KbbDepositDevizanem = "Devizanem";
        public static readonly string KbbDepositForeignCapital = "ForeignCapital";
        public static readonly string KbbDepositForeignInterest = "ForeignInterest";
        public static readonly string KbbDepositCapital = "Capital";
        public static readonly string KbbDepositInterest = "Interest";
        public static readonly string KbbDepositTaxOnInterest = "TaxOnInterest";
        public static readonly string KbbDepositKamatjovedelemAdoOsszeg = "KamatjovedelemAdoOsszeg";
        public static readonly string KbbDepositKamatjovedelemAdoMertek = "KamatjovedelemAdoMertek";
        public static readonly string KbbDepositEhoOsszeg = "EhoOsszeg";
        public static readonly string KbbDepositEhoAlap = "EhoAlap";
        public static readonly string KbbDepositPenzmosasMiattiZaroltOsszeg = "PenzmosasMiattiZaroltOsszeg";
        public static readonly string KbbDepositSzerzodesesKotelezettsegFedezetenkentZaroltOsszeg = "SzerzodesesKotelezettsegFedezetenkentZaroltOsszeg";
        public static readonly string KbbDepositEgyebZaroltOsszeg = "EgyebZaroltOsszeg";
        public static readonly string KbbDepositBlockedAmount = "BlockedAmount";

        /// <summary>
        /// Authorised-person table keys. "Name", "Zipcode" and the other strings shared with the
        /// partner group live in the separate KBBRendelkezo table.
        /// </summary>
        public static readonly string KbbRendelkezoKBB = "KBB";
        public static readonly string KbbRendelkezoRendelkezesModja = "RendelkezesModja";
        public static readonly string KbbRendelkezoName = "Name";
        public static readonly string KbbRendelkezoPreviousName = "PreviousName";
        public static readonly string KbbRendelkezoMotherName = "MotherName";
        public static readonly string KbbRendelkezoBirthDate = "BirthDate";
        public static readonly string KbbRendelkezoBirthPlace = "BirthPlace";
        public static readonly string KbbRendelkezoZipcode = "Zipcode";
        public static readonly string KbbRendelkezoTown = "Town";
        public static readonly string KbbRendelkezoAddress = "Address";
        public static readonly string KbbRendelkezoPhone = "Phone";

        /// <summary>
        /// Builds the column tables. Each column's Order is its 1-based position in the delivery
        /// file, and the lookups below depend on it. The order in which columns are added does not
        /// matter. For example, DepositAcceptPlaceCodeCode is added with Order 7, before
        /// DepositAcceptPlaceCode with Order 8, and only Order decides their positions. Orders
        /// should stay unique and unbroken: 1..28 for partners, 1..16 for deposits and 1..11 for
        /// authorised persons.
        /// </summary>
        public FieldsMeta(long kbbVersion)
        {
            // The outer level is keyed by file type, the middle level by section, and the inner
            // level maps a column key to its MetaField. Only the three file types set below are
            // keys, so any other FileLoadTypeEnum value makes every lookup throw
            // KeyNotFoundException.
            Fields = new Dictionary<FileLoadTypeEnum, Dictionary<DetailedMetaSection, Dictionary<string, MetaField>>>();

            Fields[FileLoadTypeEnum.KBBPartner] = new Dictionary<DetailedMetaSection, Dictionary<string, MetaField>>();
            Fields[FileLoadTypeEnum.KBBDeposit] = new Dictionary<DetailedMetaSection, Dictionary<string, MetaField>>();
            Fields[FileLoadTypeEnum.KBBRendelkezo] = new Dictionary<DetailedMetaSection, Dictionary<string, MetaField>>();

            // The chained assignment stores the new inner dictionary under NotSet and also keeps a
            // local reference to it, so the Add calls below fill the same object that Fields
            // holds.
            var fldsKbbPartner = Fields[FileLoadTypeEnum.KBBPartner][DetailedMetaSection.NotSet] = new Dictionary<string, MetaField>();
            var fldsKbbDeposit = Fields[FileLoadTypeEnum.KBBDeposit][DetailedMetaSection.NotSet] = new Dictionary<string, MetaField>();
            var fldsKbbRendelkezo = Fields[FileLoadTypeEnum.KBBRendelkezo][DetailedMetaSection.NotSet] = new Dictionary<string, MetaField>();

            // Text columns use the first MetaField constructor. The number after Order is
            // MaxWidth, here 30, and Precision and Scale stay null.
            fldsKbbPartner.Add(KbbPartnerKBB, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerKBB, "KBB azonosító", 1, 30, textType: true));
            fldsKbbPartner.Add(KbbPartnerTypeId, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerTypeId, "Típus1", 2, 1, textType: true));
            fldsKbbPartner.Add(KbbPartnerSubTypeId, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerSubTypeId, "Típus2", 3, 1, textType: true));
            fldsKbbPartner.Add(KbbPartnerName, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerName, "Név", 4, 100, textType: true));
            fldsKbbPartner.Add(KbbPartnerCegTeljesNeve, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerCegTeljesNeve, "Cég teljes neve", 5, 200, textType: true));
            fldsKbbPartner.Add(KbbPartnerPreviousName, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerPreviousName, "Születési név", 6, 100, textType: true));
            fldsKbbPartner.Add(KbbPartnerMotherName, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerMotherName, "Anyja neve", 7, 100, textType: true));
            // Date columns pass textType: false without a precision. They are left out of
            // GetTextTypeFields, yet Precision stays null, so they are not amounts either.
            fldsKbbPartner.Add(KbbPartnerBirthDate, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerBirthDate, "Születési idő/alapítás ideje", 8, 10, textType: false));
            fldsKbbPartner.Add(KbbPartnerBirthPlace, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerBirthPlace, "Születési hely", 9, 60, textType: true));
            fldsKbbPartner.Add(KbbPartnerAdoilletoseg, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerAdoilletoseg, "Adóilletőség", 10, 2, textType: true));
            fldsKbbPartner.Add(KbbPartnerSzemelyAzonositoOkmanySzam, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerSzemelyAzonositoOkmanySzam, "Sz. az. sz.", 11, 20, textType: true));
            fldsKbbPartner.Add(KbbPartnerSzemelyAzonositoOkmanyTipusId, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerSzemelyAzonositoOkmanyTipusId, "Sz. az. típus", 12, 1, textType: true));
            fldsKbbPartner.Add(KbbPartnerRegistrationNumber, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerRegistrationNumber, "Cégjegyzékszám", 13, 40, textType: true));
            fldsKbbPartner.Add(KbbPartnerCompanyRegistrationNumber, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerCompanyRegistrationNumber, "Nyilvántartási szám", 14, 60, textType: true));
            fldsKbbPartner.Add(KbbPartnerTaxIdentifierNumber, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerTaxIdentifierNumber, "Adóazonosító jel", 15, 40, textType: true));
            fldsKbbPartner.Add(KbbPartnerTaxNumber, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerTaxNumber, "Adószám", 16, 40, textType: true));
            fldsKbbPartner.Add(KbbPartnerOrszag, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerOrszag, "Ország", 17, 2, textType: true));
            fldsKbbPartner.Add(KbbPartnerZipcode, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerZipcode, "Irányítószám", 18, 10, textType: true));
            fldsKbbPartner.Add(KbbPartnerTown, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerTown, "Település", 19, 40, textType: true));
            fldsKbbPartner.Add(KbbPartnerAddress, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerAddress, "Cím", 20, 100, textType: true));
            // Amount columns use the second constructor with MaxWidth 28, Precision 28 and Scale
            // 2, which forces TextType to false.
            fldsKbbPartner.Add(KbbPartnerSumCapital, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerSumCapital, "Összes tőke", 21, 28, 28, 2));
            fldsKbbPartner.Add(KbbPartnerSumInterest, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerSumInterest, "Összes kamat", 22, 28, 28, 2));
            fldsKbbPartner.Add(KbbPartnerPenzmosasMiattiZaroltOsszeg, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerPenzmosasMiattiZaroltOsszeg, "Pénzmosás miatti zárolt összeg", 23, 28, 28, 2));
            fldsKbbPartner.Add(KbbPartnerSzerzodesesKotelezettsegFedezetenkentZaroltOsszeg, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerSzerzodesesKotelezettsegFedezetenkentZaroltOsszeg, "Szerződéses kötelezettség fedezeteként zárolt összeg", 24, 28, 28, 2));
            fldsKbbPartner.Add(KbbPartnerEgyebZaroltOsszeg, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerEgyebZaroltOsszeg, "Egyéb zárolt összeg", 25, 28, 28, 2));
            fldsKbbPartner.Add(KbbPartnerCompensationLimit, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerCompensationLimit, "OBA kártalanítási kötelezettség", 26, 28, 28, 2));
            fldsKbbPartner.Add(KbbPartnerDeduction, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerDeduction, "Lejárt tartozás", 27, 28, 28, 2));
            fldsKbbPartner.Add(KbbPartnerConsolidatedSum, new MetaField(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet, KbbPartnerConsolidatedSum, "Konszolidált összeg", 28, 28, 28, 2));

            // The deposit table uses Orders 1..16 and ends with the three blocked-amount columns
            // at 14..16.
            fldsKbbDeposit.Add(KbbDepositKBB, new MetaField(FileLoadTypeEnum.KBBDeposit, DetailedMetaSection.NotSet, KbbDepositKBB, "KBB azonosító", 1, 30, textType: true));
            fldsKbbDeposit.Add(KbbDepositBranchCountryCode, new MetaField(FileLoadTypeEnum.KBBDeposit, DetailedMetaSection.NotSet, KbbDepositBranchCountryCode, "Ország/Fióktelep kódja", 2, 2, textType: true));
            fldsKbbDeposit.Add(KbbDepositAccountNumber, new MetaField(FileLoadTypeEnum.KBBDeposit, DetailedMetaSection.NotSet, KbbDepositAccountNumber, "Számlaszám", 3, 24, textType: true));
            fldsKbbDeposit.Add(KbbDepositDealID, new MetaField(FileLoadTypeEnum.KBBDeposit, DetailedMetaSection.NotSet, KbbDepositDealID, "Ügyletazonosító", 4, 24, textType: true));
            fldsKbbDeposit.Add(KbbDepositBetetNyitasDatuma, new MetaField(FileLoadTypeEnum.KBBDeposit, DetailedMetaSection.NotSet, KbbDepositBetetNyitasDatuma, "Betétnyitás dátuma ", 5, 10, textType: false));
            fldsKbbDeposit.Add(KbbDepositProductTypeId, new MetaField(FileLoadTypeEnum.KBBDeposit, DetailedMetaSection.NotSet, KbbDepositProductTypeId, "Terméktípus", 6, 1, textType: true));
            fldsKbbDeposit.Add(KbbDepositDepositAcceptPlaceCodeCode, new MetaField(FileLoadTypeEnum.KBBDeposit, DetailedMetaSection.NotSet, KbbDepositDepositAcceptPlaceCodeCode, "Biztosítási jogcím", 7, 4, textType: true));
            fldsKbbDeposit.Add(KbbDepositDepositAcceptPlaceCode, new MetaField(FileLoadTypeEnum.KBBDeposit, DetailedMetaSection.NotSet, KbbDepositDepositAcceptPlaceCode, "Biztosítási jogcím alapja", 8, 40, textType: true));
            fldsKbbDeposit.Add(KbbDepositDevizanem, new MetaField(FileLoadTypeEnum.KBBDeposit, DetailedMetaSection.NotSet, KbbDepositDevizanem, "Betét devizaneme", 9, 3, textType: true));
            fldsKbbDeposit.Add(KbbDepositForeignCapital, new MetaField(FileLoadTypeEnum.KBBDeposit, DetailedMetaSection.NotSet, KbbDepositForeignCapital, "Betét deviza tőkeösszege", 10, 28, 28, 2));
            fldsKbbDeposit.Add(KbbDepositForeignInterest, new MetaField(FileLoadTypeEnum.KBBDeposit, DetailedMetaSection.NotSet, KbbDepositForeignInterest, "Betét deviza kamatösszege", 11, 28, 28, 2));
            fldsKbbDeposit.Add(KbbDepositCapital, new MetaField(FileLoadTypeEnum.KBBDeposit, DetailedMetaSection.NotSet, KbbDepositCapital, "Betét tőkeösszege", 12, 28, 28, 2));
            fldsKbbDeposit.Add(KbbDepositInterest, new MetaField(FileLoadTypeEnum.KBBDeposit, DetailedMetaSection.NotSet, KbbDepositInterest, "Betét kamatösszege", 13, 28, 28, 2));
            fldsKbbDeposit.Add(KbbDepositPenzmosasMiattiZaroltOsszeg, new MetaField(FileLoadTypeEnum.KBBDeposit, DetailedMetaSection.NotSet, KbbDepositPenzmosasMiattiZaroltOsszeg, "Pénzmosás miatti zárolt összeg", 14, 28, 28, 2));
            fldsKbbDeposit.Add(KbbDepositSzerzodesesKotelezettsegFedezetenkentZaroltOsszeg, new MetaField(FileLoadTypeEnum.KBBDeposit, DetailedMetaSection.NotSet, KbbDepositSzerzodesesKotelezettsegFedezetenkentZaroltOsszeg, "Szerződéses kötelezettség fedezeteként zárolt összeg", 15, 28, 28, 2));
            fldsKbbDeposit.Add(KbbDepositEgyebZaroltOsszeg, new MetaField(FileLoadTypeEnum.KBBDeposit, DetailedMetaSection.NotSet, KbbDepositEgyebZaroltOsszeg, "Egyéb zárolt összeg", 16, 28, 28, 2));

            // The authorised-person table has only text columns and one date column. Every entry
            // uses the first constructor, so Precision and Scale stay null throughout this table.
            fldsKbbRendelkezo.Add(KbbRendelkezoKBB, new MetaField(FileLoadTypeEnum.KBBRendelkezo, DetailedMetaSection.NotSet, KbbRendelkezoKBB, "KBB azonosító", 1, 30, textType: true));
            fldsKbbRendelkezo.Add(KbbRendelkezoRendelkezesModja, new MetaField(FileLoadTypeEnum.KBBRendelkezo, DetailedMetaSection.NotSet, KbbRendelkezoRendelkezesModja, "Rendelkezés módja", 2, 100, textType: true));
            fldsKbbRendelkezo.Add(KbbRendelkezoName, new MetaField(FileLoadTypeEnum.KBBRendelkezo, DetailedMetaSection.NotSet, KbbRendelkezoName, "Név", 3, 100, textType: true));
            fldsKbbRendelkezo.Add(KbbRendelkezoPreviousName, new MetaField(FileLoadTypeEnum.KBBRendelkezo, DetailedMetaSection.NotSet, KbbRendelkezoPreviousName, "Születési név", 4, 100, textType: true));
            fldsKbbRendelkezo.Add(KbbRendelkezoMotherName, new MetaField(FileLoadTypeEnum.KBBRendelkezo, DetailedMetaSection.NotSet, KbbRendelkezoMotherName, "Anyja neve", 5, 100, textType: true));
            fldsKbbRendelkezo.Add(KbbRendelkezoBirthDate, new MetaField(FileLoadTypeEnum.KBBRendelkezo, DetailedMetaSection.NotSet, KbbRendelkezoBirthDate, "Születési idő", 6, 10, textType: false));
            fldsKbbRendelkezo.Add(KbbRendelkezoBirthPlace, new MetaField(FileLoadTypeEnum.KBBRendelkezo, DetailedMetaSection.NotSet, KbbRendelkezoBirthPlace, "Születési hely", 7, 60, textType: true));
            fldsKbbRendelkezo.Add(KbbRendelkezoZipcode, new MetaField(FileLoadTypeEnum.KBBRendelkezo, DetailedMetaSection.NotSet, KbbRendelkezoZipcode, "Irányítószám", 8, 10, textType: true));
            fldsKbbRendelkezo.Add(KbbRendelkezoTown, new MetaField(FileLoadTypeEnum.KBBRendelkezo, DetailedMetaSection.NotSet, KbbRendelkezoTown, "Település", 9, 40, textType: true));
            fldsKbbRendelkezo.Add(KbbRendelkezoAddress, new MetaField(FileLoadTypeEnum.KBBRendelkezo, DetailedMetaSection.NotSet, KbbRendelkezoAddress, "Cím", 10, 100, textType: true));
            fldsKbbRendelkezo.Add(KbbRendelkezoPhone, new MetaField(FileLoadTypeEnum.KBBRendelkezo, DetailedMetaSection.NotSet, KbbRendelkezoPhone, "Telefonszám", 11, 20, textType: true));

            // This is built with the same file-type and section nesting as Fields, but its
            // innermost level is a SortedList<int, int>.
            FieldWidths = new Dictionary<FileLoadTypeEnum, Dictionary<DetailedMetaSection, SortedList<int, int>>>();
        }

        /// <summary>
        /// The private setter fixes the outer reference after construction. The nested dictionaries
        /// and MetaField instances stay mutable, though, and every lookup below reads them live.
        /// </summary>
        public Dictionary<FileLoadTypeEnum, Dictionary<DetailedMetaSection, Dictionary<string, MetaField>>> Fields { get; private set; }

        /// <summary>
        /// A SortedList keeps its entries ordered by ascending int key, whatever order they are
        /// added in.
        /// </summary>
        public Dictionary<FileLoadTypeEnum, Dictionary<DetailedMetaSection, SortedList<int, int>>> FieldWidths { get; private set; }

        /// <summary>
        /// Returns the keys of columns whose TextType is true, in the inner dictionary's
        /// enumeration order rather than by Order. For KBBDeposit with NotSet that gives eight
        /// keys: the columns at Orders 1..4 and 6..9. BetetNyitasDatuma at 5 is a date, and the
        /// amounts at 10..16 are not text. A section other than NotSet throws KeyNotFoundException,
        /// and a table with no text columns gives an empty array.
        /// </summary>
        public string[] GetTextTypeFields(FileLoadTypeEnum fileType, DetailedMetaSection section)
        {
            return Fields[fileType][section].Where(w => w.Value.TextType).Select(s => s.Key).ToArray();
        }

        /// <summary>
        /// Turns the 1-based Order into a 0-based index. For example,
        /// KbbDepositDepositAcceptPlaceCode has Order 8, so the result is 7. A key missing from
        /// that table throws KeyNotFoundException rather than returning a sentinel value.
        /// </summary>
        public int GetFieldPositionBy(FileLoadTypeEnum fileType, DetailedMetaSection section, string name)
        {
            return Fields[fileType][section][name].Order - 1;
        }

        /// <summary>
        /// Looks the column up by key and returns its HungarianLabel, or the key itself when the
        /// label is null or empty. Every label set in the constructor is non-empty, so the fallback
        /// only applies to labels changed later through the public setter. A missing file type,
        /// section or key throws KeyNotFoundException.
        /// </summary>
        public string GetFieldHungarianNameBy(FileLoadTypeEnum fileType, DetailedMetaSection section, string name)
        {
            var hunName = Fields[fileType][section][name].HungarianLabel;
            if (string.IsNullOrEmpty(hunName))
                hunName = name;

            return hunName;
        }

        /// <summary>
        /// Finds a column by comparing position with Order directly, so position is 1-based, unlike
        /// the 0-based value GetFieldPositionBy returns; add one to that value before passing it
        /// here. For KBBPartner with NotSet, position 8 gives "Születési idő/alapítás ideje". An
        /// unmatched position returns an empty string instead of throwing, but an unknown file type
        /// or section still throws.
        /// </summary>
        public string GetFieldHungarianNameBy(FileLoadTypeEnum fileType, DetailedMetaSection section, int position)
        {
            var fields = Fields[fileType][section];
            var hunName = string.Empty;
            // The loop does not stop at the first match, so when two columns share an Order, the
            // last one enumerated decides the result. With unique Orders at most one entry
            // matches.
            foreach(var field in fields)
            {
                if(field.Value.Order == position)
                {
                    // The fallback here is the field's Name property, not the dictionary key used
                    // by the other overload. The constructor sets both to the same constant, so
                    // they only differ if Name is changed later.
                    if (!string.IsNullOrEmpty(field.Value.HungarianLabel))
                        hunName = field.Value.HungarianLabel;
                    else
                        hunName = field.Value.Name;
                }
            }

            return hunName;
        }
    }

    /// <summary>
    /// Describes one column: the file type and section it belongs to, its key, its display label,
    /// its 1-based position and its width, plus precision and scale for amounts. All properties
    /// have public setters, so an instance stored in Fields can be edited after construction, and
    /// the FieldsMeta lookups will reflect the change.
    /// </summary>
    public class MetaField
    {

        public FileLoadTypeEnum Type { get; set; }

        public DetailedMetaSection Section { get; set; }

        /// <summary>
        /// Holds the same string the FieldsMeta constructor uses as this column's dictionary key.
        /// The position-based label lookup falls back to this value.
        /// </summary>
        public string Name { get; set; }

        public string HungarianLabel { get; set; }

        /// <summary>
        /// A 1-based column position. GetFieldPositionBy subtracts one from it, while the
        /// position-based label lookup compares against it unchanged.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// The sixth constructor argument. For text and date columns built by FieldsMeta it ranges
        /// from 1 to 200; every amount column uses 28.
        /// </summary>
        public int MaxWidth { get; set; }

        /// <summary>
        /// Set only by the second constructor and null for text and date columns. A non-null value
        /// is therefore what tells an amount apart from a date, since both have TextType false.
        /// </summary>
        public int? Precision { get; set; }

        /// <summary>
        /// Also set only by the second constructor, so it is null exactly when Precision is null.
        /// Every amount column in FieldsMeta uses 2.
        /// </summary>
        public int? Scale { get; set; }

        /// <summary>
        /// True for free-text columns and false for dates and amounts. GetTextTypeFields filters on
        /// this flag alone.
        /// </summary>
        public bool TextType { get; set; }

        /// <summary>
        /// textType defaults to true, so calls that omit it create text columns. FieldsMeta passes
        /// false explicitly for its date columns.
        /// </summary>
        public MetaField(FileLoadTypeEnum type,
            DetailedMetaSection section,
            string name,
            string hungarianLabel,
            int order,
            int maxWidth,
            bool textType = true)
        {
            Type = type;
            Section = section;
            Name = name;
            HungarianLabel = hungarianLabel;
            Order = order;
            MaxWidth = maxWidth;
            TextType = textType;
        }

        /// <summary>
        /// Chains to the first constructor with textType false before storing precision and scale.
        /// Every column built this way is therefore non-text and carries both numeric settings.
        /// </summary>
        public MetaField(FileLoadTypeEnum type,
            DetailedMetaSection section,
            string name,
            string hungarianLabel,
            int order,
            int maxWidth,
            int precision,
            int scale)
            : this(type, section, name, hungarianLabel, order, maxWidth, textType: false)
        {
            Precision = precision;
            Scale = scale;
        }

    }
}
