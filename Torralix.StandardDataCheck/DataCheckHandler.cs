/*
 * Validates semicolon-separated partner, deposit and Rendelkezo import files row by row, then
 * cross-checks partners against their deposits. Callers run InitDataCheck, then CheckFile once per
 * file with the partner file first, then ComplexCheck. CheckFile reads the header and each data
 * row through CsvStream, checks the fields against the FieldsMeta column metadata and the code
 * tables, and builds an import entity. Every finding goes into the shared errors buffer, which is
 * copied into the public list for its type when a file or the cross-check ends. Partner rows seed
 * complexCheckAttributesDir by KBB, and deposit and Rendelkezo rows add counts and totals to it.
 */
using Torralix.StandardDataCheck.Entities;
using Torralix.StandardDataCheck.Enums;
using Torralix.StandardDataCheck.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Torralix.StandardDataCheck
{
    /// <summary>
    /// One instance keeps state across calls. The cross-file dictionary lives from one
    /// InitDataCheck to the next, while FieldsMeta and the errors buffer are rebuilt on each
    /// CheckFile, so one handler should serve a whole partner, deposit and Rendelkezo session.
    /// </summary>
    public class DataCheckHandler
    {
        /// <summary>
        /// Set to 3 at the start of each CheckFile and passed only to the FieldsMeta constructor.
        /// </summary>
        long kbbVersionId;

        /// <summary>
        /// Allows an optional leading minus and digits, nothing else. "-42" matches, but "+42" and
        /// " 42" do not, even though int.TryParse with its default style accepts both.
        /// </summary>
        Regex integerPattern = new Regex(@"(^-?[0-9][0-9]*$)");
        /// <summary>
        /// Allows an optional minus, digits, an optional dot and at most two decimal digits. "12",
        /// "12.", "12.5" and "-0.99" match, while "12.345", "1,000" and ".5" do not.
        /// </summary>
        Regex decimalPattern = new Regex(@"(^-?[0-9][0-9]*\.?[0-9]?[0-9]?$)");
        /// <summary>
        /// Accepts yyyy.MM.dd with literal dots, so "2020.01.31" passes and "2020-01-31" does not.
        /// </summary>
        Regex dateTimePattern = new Regex(@"(^[0-9]{4}\.[0-9]{2}\.[0-9]{2}$)");
        /// <summary>
        /// Allows one of H, L, A or K followed by exactly three digits, or the literal E000 or
        /// N000. Matching is case-sensitive, so "K042" passes and both "k042" and "E001" fail.
        /// </summary>
        Regex acceptPlaceCodeCodePattern = new Regex(@"(^[HLAK][0-9][0-9][0-9]$)|(^E000$)|(^N000$)");
        /// <summary>
        /// The lookahead refuses values made only of whitespace and dots, and the body allows only
        /// ASCII letters and digits. "AB12" passes; "AB-12" and "AB 12" fail.
        /// </summary>
        Regex registrationNumberPattern = new Regex(@"^(?![\s.]+$)[a-zA-Z0-9]*$");
        /// <summary>
        /// Requires exactly four digits with a non-zero first digit. "1051" passes; "0123" and
        /// "10510" fail.
        /// </summary>
        Regex zipPattern = new Regex(@"^[1-9][0-9]{3}$");

        /// <summary>
        /// Working buffer that every log helper appends to. CheckFile and ComplexCheck replace it,
        /// and it stays null until one of them runs, so no check may log before that.
        /// </summary>
        List<DataCheckError> errors;
        /// <summary>
        /// Public result lists, one per file type. CheckFile replaces only the list for the type it
        /// loads, and ComplexCheck appends to PartnerErrors and DepositErrors, so the results for
        /// the other types survive between calls.
        /// </summary>
        public List<DataCheckError> PartnerErrors;
        public List<DataCheckError> DepositErrors;
        public List<DataCheckError> RendelkezoErrors;

        /// <summary>
        /// Rebuilt by each CheckFile. Every position, width and Hungarian-name lookup in the class
        /// goes through it, keyed by file type, section and field name.
        /// </summary>
        public FieldsMeta FieldsMeta { get; private set; }
        /// <summary>
        /// These code tables are loaded once when the handler is built. The Check* lookup methods
        /// map an upper-cased cell to a record Id, and the entity-level rules find records by Code
        /// or by Name.
        /// </summary>
        List<CodeTableRecord> currencies = CodeTables.Currencies();
        List<CodeTableRecord> productTypes = CodeTables.ProductTypes();
        List<CodeTableRecord> partnerTypes = CodeTables.PartnerTypes();
        List<CodeTableRecord> partnerSubTypes = CodeTables.PartnerSubTypes();
        List<CodeTableRecord> countries = CodeTables.Countries();
        List<CodeTableRecord> szemelyAzonositoOkmanyTipusok = CodeTables.SzemelyAzonositoOkmanyTipusok();

        /// <summary>
        /// Reset to NotSet before each row and assigned nowhere else, so every metadata lookup in
        /// this class runs against the NotSet section.
        /// </summary>
        DetailedMetaSection currentSectionInDetailedFile;
        /// <summary>
        /// Selects the header literals, the row parser and the target error list. GetKbbEntity and
        /// CheckHeader throw for any value they do not handle.
        /// </summary>
        FileLoadTypeEnum currentFileLoadType;
        // partner, deposit
        Dictionary<string, ComplexCheckAttributes> complexCheckAttributesDir;

        /// <summary>
        /// Must run before any CheckFile. It creates complexCheckAttributesDir, whose null would
        /// make the first row that reaches the dictionary throw, and it clears all three error
        /// lists. It is also the only place the dictionary is emptied, so a second partner load
        /// without it finds every KBB already present and logs ERR005 for each row.
        /// </summary>
        public void InitDataCheck()
        {
            PartnerErrors = new List<DataCheckError>();
            DepositErrors = new List<DataCheckError>();
            RendelkezoErrors = new List<DataCheckError>();
            complexCheckAttributesDir = new Dictionary<string, ComplexCheckAttributes>();
        }

        /// <summary>
        /// Runs the cross-file checks on the dictionary that earlier CheckFile calls filled. Both
        /// the partner file and the deposit file must therefore be loaded first, or every partner
        /// gets ERR008 for lacking deposits.
        /// </summary>
        public List<DataCheckError> ComplexCheck()
        {
            // Fresh buffer for the partner-level findings: sum mismatches, missing deposits,
            // tax-identifier rules and duplicate values.
            errors = new List<DataCheckError>();

            // Runs once per registered partner. A partner with no counted deposits gets ERR008,
            // and its per-field sum comparison is skipped.
            foreach (var partnerDeposit in complexCheckAttributesDir)
            {
                CheckPartnerSumDepositSum(partnerDeposit);
            }

            // Compares file-wide totals, with a wider tolerance than the per-partner comparison
            // above.
            CheckPartnerSumDepositSumForAll();

            // Both checks read only the partner snapshots and the deposit lists stored in the
            // dictionary, not the files.
            CheckPartnerTaxIdentificationNumber();
            CheckKBBPartners();
            // Partner-level findings go to PartnerErrors. The buffer is then swapped so that the
            // deposit duplicate check lands separately in DepositErrors.
            PartnerErrors.AddRange(errors);
            errors = new List<DataCheckError>();
            CheckKBBDeposits();
            DepositErrors.AddRange(errors);
            // Returns only the deposit duplicate entries held in the second buffer. The
            // partner-level findings are reachable through PartnerErrors.
            return errors;
        }

        /// <summary>
        /// Loads and checks one file of the given type and appends its findings to the matching
        /// public list. The parsed entities are not kept here; what remains is the logged findings
        /// and the dictionary updates made by the row parsers.
        /// </summary>
        public void CheckFile(string selectedFilePath, FileLoadTypeEnum fileType)
        {
            currentFileLoadType = fileType;
            // A new buffer per file keeps this file's findings apart from earlier calls until they
            // are copied out at the end.
            errors = new List<DataCheckError>();

            kbbVersionId = 3;

            // Clears only the list for this type, so loading a deposit file again replaces the
            // earlier deposit findings and leaves the partner findings intact.
            switch (currentFileLoadType)
            {
                case FileLoadTypeEnum.KBBPartner:
                    PartnerErrors = new List<DataCheckError>();
                    break;

                case FileLoadTypeEnum.KBBDeposit:
                    DepositErrors = new List<DataCheckError>();
                    break;

                case FileLoadTypeEnum.KBBRendelkezo:
                    RendelkezoErrors = new List<DataCheckError>();
                    break;

                default:
                    break;
            }


            // Built per file from the version id. The field-count gate, the width check and all
            // position lookups below depend on it.
            FieldsMeta = new FieldsMeta(kbbVersionId);

            // Reads semicolon-separated cells with the Windows-1250 code page, which the accented
            // header literals below are compared against.
            using (CsvStream csvReader = new CsvStream(selectedFilePath, ';', Encoding.GetEncoding(1250)))
            {
                // Each item carries the cell text and whether it was quoted. Each row is expected
                // to end with two extra items, the raw line and then its row number as text, which
                // is why lengths are reduced by 2 throughout.
                ImportItem[] inputRow;
                inputRow = csvReader.GetNextRow();
                // The first row is always treated as the header, even when it is null for an empty
                // file. Data rows are read afterwards whatever the header check found.
                CheckHeader(inputRow);
                inputRow = csvReader.GetNextRow();

                while (inputRow != null)
                {
                    currentSectionInDetailedFile = DetailedMetaSection.NotSet;

                    // The returned entity is not stored; the call matters for the findings it logs
                    // and the dictionary updates it makes.
                    GetKbbEntity(inputRow);

                    inputRow = csvReader.GetNextRow();
                }
            }

            // Copies the buffered findings into the list cleared above. Any other file type would
            // already have thrown in CheckHeader.
            switch (currentFileLoadType)
            {
                case FileLoadTypeEnum.KBBPartner:
                    PartnerErrors.AddRange(errors);
                    break;

                case FileLoadTypeEnum.KBBDeposit:
                    DepositErrors.AddRange(errors);
                    break;

                case FileLoadTypeEnum.KBBRendelkezo:
                    RendelkezoErrors.AddRange(errors);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Partner, deposit and authorised-person rows are supported. Any other type throws, and so
        /// does CheckHeader before the first data row is read.
        /// </summary>
        private IEntity GetKbbEntity(ImportItem[] inputRow)
        {
            IEntity retVal;

            switch (currentFileLoadType)
            {
                case FileLoadTypeEnum.KBBPartner:
                    retVal = GetKBBPartner(inputRow);
                    break;

                case FileLoadTypeEnum.KBBDeposit:
                    retVal = GetKBBDeposit(inputRow);
                    break;

                case FileLoadTypeEnum.KBBRendelkezo:
                    // Rendelkezo rows are checked as plain strings, since no quoting rule is
                    // applied to them.
                    retVal = GetKBBRendelkezo(inputRow.Select(s => s.Item).ToArray());
                    break;

                default:
                    throw new NotImplementedException($"File type is not implemented: {currentFileLoadType}");
            }

            return retVal;
        }

        /// <summary>
        /// Each type-specific check builds its expected names in file column order and hands them
        /// to the generic overload below.
        /// </summary>
        private void CheckHeader(ImportItem[] inputRow)
        {
            switch (currentFileLoadType)
            {
                case FileLoadTypeEnum.KBBPartner:
                    CheckKBBPartnerHeader(inputRow);
                    break;

                case FileLoadTypeEnum.KBBDeposit:
                    CheckKBBDepositHeader(inputRow);
                    break;

                case FileLoadTypeEnum.KBBRendelkezo:
                    CheckKBBRendelkezoHeader(inputRow);
                    break;

                default:
                    throw new NotImplementedException($"File type is not implemented: {currentFileLoadType}");
            }
        }

        private void CheckKBBPartnerHeader(ImportItem[] inputRow)
        {
            // Holds 28 expected names in column order, so a partner header row needs 30 items once
            // the two trailing ones are counted.
            string[] header = new string[] {
                    "KBB azonosító" ,
                    "Típus 1",
                    "Típus 2",
                    "Név",
                    "Cég teljes neve",
                    "Születési név",
                    "Anyja neve",
                    "Születési idő/alapítás ideje",
                    "Születési hely",
                    "Adóilletőség",
                    "Sz. az. sz.",
                    "Sz. az. típus",
                    "Cégjegyzékszám",
                    "Nyilvántartási szám",
                    "Adóazonosító jel",
                    "Adószám",
                    "Ország",
                    "Irányítószám",
                    "Település",
                    "Cím",
                    "Összes tőke",
                    "Összes kamat",
                    "Pénzmosás miatti zárolt összeg",
                    "Szerződéses kötelezettség fedezeteként zárolt összeg",
                    "Egyéb zárolt összeg",
                    "OBA kártalanítási kötelezettség",
                    "Lejárt tartozás",
                    "Konszolidált összeg",

                };

            CheckHeader(inputRow, header);
        }

        private void CheckKBBDepositHeader(ImportItem[] inputRow)
        {
            // Holds 16 expected names, so a deposit header row needs 18 items in total.
            string[] header = new string[] {
                    "KBB azonosító" ,
                    "Ország/Fióktelep kódja",
                    "Számlaszám",
                    "Ügyletazonosító",
                    "Betétnyitás dátuma",
                    "Terméktípus",
                    "Biztosítási jogcím",
                    "Biztosítási jogcím alapja",
                    "Betét devizaneme",
                    "Betét deviza tőkeösszege",
                    "Betét deviza kamatösszege",
                    "Betét tőkeösszege",
                    "Betét kamatösszege",
                    "Pénzmosás miatti zárolt összeg",
                    "Szerződéses kötelezettség fedezeteként zárolt összeg",
                    "Egyéb zárolt összeg",
                };

            CheckHeader(inputRow, header);
        }

        private void CheckKBBRendelkezoHeader(ImportItem[] inputRow)
        {
            // The authorised-persons header in column order.
            string[] header = new string[] {
                    "KBB azonosító" ,
                    "Rendelkezés módja",
                    "Név",
                    "Születési név",
                    "Anyja neve",
                    "Születési idő",
                    "Születési hely",
                    "Irányítószám",
                    "Település",
                    "Cím",
                    "Telefonszám",
                };

            // Passes 11 names, so a Rendelkezo header row must hold 13 items.
            CheckHeader(inputRow, header);
        }

        /// <summary>
        /// A missing header is reported at row 1 with no KBB. Otherwise a wrong column count gives
        /// a single ERR027 and skips the name comparison, while a right count compares each name
        /// exactly, including case and accents.
        /// </summary>
        private void CheckHeader(ImportItem[] inputRow, string[] header)
        {
            if (inputRow == null)
            {
                // An empty file has no header row at all.
                AddDataImportLogEntry(DataCheckType.Error, "ERR027", string.Format(Messages.ERR027, header.Length), null, 1);
            }
            else if ((inputRow.Length - 2) != header.Length)
            {
                // Reported at column 1 of the header row; the KBB slot holds the header's first
                // cell, and the row number comes from its last item. A partner header of 29 items
                // has 27 named cells against the 28 expected, so it gives one ERR027.
                AddDataImportErrorLogEntry("ERR027", string.Format(Messages.ERR027, header.Length), inputRow.Select(s => s.Item).ToArray(), 0, null);
            }
            else
            {
                for (int numHeader = 0; numHeader < header.Length; numHeader++)
                {
                    // Each mismatching cell gets its own ERR028 at its 1-based column, so a header
                    // shifted by one column produces one entry per misplaced name.
                    if (inputRow[numHeader].Item != header[numHeader])
                    {
                        AddDataImportErrorLogEntry("ERR028 " + header[numHeader], string.Format(Messages.ERR028, inputRow[numHeader].Item, header[numHeader]), inputRow.Select(s => s.Item).ToArray(), numHeader, null);
                    }
                }
            }
        }

        /// <summary>
        /// Parses one partner row in stages: column-count gate, field format checks, warnings,
        /// width check, entity build, entity-level rule checks, and finally registration of the KBB
        /// in the cross-file dictionary.
        /// </summary>
        private IEntity GetKBBPartner(ImportItem[] row)
        {
            ImportKBBPartner partner = null;

            // Collects format failures from the field checks. The entity-level checks later set
            // SyntaxError on the built entity directly.
            bool hasSyntaxError = false;
            DateTime? parsedBirthDate = null;
            decimal? parsedSumCapital = null;
            decimal? parsedSumInterest = null;
            decimal? parsedCompensationLimit = null;
            decimal? parsedDeduction = null;
            decimal? parsedConsolidatedSum = null;
            long? parsedKbbPartnerTypeId = null;
            long? parsedKbbPartnerSubTypeId = null;
            long? parsedKbbPartnerCountry = null;
            long? parsedKbbPartnerAdoilletoseg = null;
            long? parsedKbbPartnerSzemelyAzonositoOkmanyTipusId = null;

            decimal? parsedPenzmosasMiattiZaroltOsszeg = null;
            decimal? parsedLakasceluHitelZaroltOsszeg = null;
            decimal? parsedEgyebZaroltOsszeg = null;

            // Plain cell texts for the value checks. The original items in row are still needed
            // for the quote checks, which read the Quoted flag.
            string[] inputRow = row.Select(s => s.Item).ToArray();
            // Compares the number of defined fields with the row minus its two trailing items. On
            // a mismatch no field is read, since every position would be off, and a stub entity
            // carrying only the row data is returned.
            if (FieldsMeta.Fields[currentFileLoadType][DetailedMetaSection.NotSet].Count != inputRow.Count() - 2)
            {
                // Cuts the raw line to 1500 characters for the error value, compared with 500 for
                // deposit rows.
                AddDataImportFieldNumberErrorLogEntry(inputRow, 1500);
                return new ImportKBBPartner()
                {
                    FileLoadId = -1,
                    RowInSourceFile = int.Parse(inputRow[inputRow.Length - 1]),
                    OriginalRow = inputRow[inputRow.Length - 2],
                    SyntaxError = true
                };
            }

            // The birth date is optional here and must be unquoted; an empty, unquoted cell passes
            // both checks.
            if (!CheckDateTimeValue(inputRow, FieldsMeta.KbbPartnerBirthDate, false, out parsedBirthDate)) hasSyntaxError = true;
            if (!CheckItemQuoted(row, FieldsMeta.KbbPartnerBirthDate, false)) hasSyntaxError = true;

            // Type and subtype are required and resolved to code table Ids. An unknown code gives
            // ERR014 and leaves the Id null, which the entity-level rules then see.
            if (!CheckPartnerType(inputRow, FieldsMeta.KbbPartnerTypeId, true, out parsedKbbPartnerTypeId)) hasSyntaxError = true;
            if (!CheckPartnerSubType(inputRow, FieldsMeta.KbbPartnerSubTypeId, true, out parsedKbbPartnerSubTypeId)) hasSyntaxError = true;

            // Checks the format only. An empty registration number passes here, and the company
            // rules later decide whether one was needed.
            if (!CheckPartnerRegistrationNumberFormat(inputRow, FieldsMeta.KbbPartnerRegistrationNumber, false)) hasSyntaxError = true;

            // Tax residency and country are both resolved against the countries table and are
            // optional at this stage. Their emptiness is reported separately further down.
            if (!CheckNationality(inputRow, FieldsMeta.KbbPartnerAdoilletoseg, false, out parsedKbbPartnerAdoilletoseg)) hasSyntaxError = true;
            if (!CheckNationality(inputRow, FieldsMeta.KbbPartnerOrszag, false, out parsedKbbPartnerCountry)) hasSyntaxError = true;
            if (!CheckSzemelyAzonositoOkmanyTipus(inputRow, FieldsMeta.KbbPartnerSzemelyAzonositoOkmanyTipusId, false, out parsedKbbPartnerSzemelyAzonositoOkmanyTipusId)) hasSyntaxError = true;

            // All eight amounts are required and must not be negative. A value like "1,234.5"
            // still parses to 1234.5 and is kept, but it logs ERR011 for failing the two-decimal
            // pattern.
            if (!CheckDecimalValue(inputRow, FieldsMeta.KbbPartnerSumCapital, true, false, out parsedSumCapital)) hasSyntaxError = true;
            if (!CheckDecimalValue(inputRow, FieldsMeta.KbbPartnerSumInterest, true, false, out parsedSumInterest)) hasSyntaxError = true;
            if (!CheckDecimalValue(inputRow, FieldsMeta.KbbPartnerCompensationLimit, true, false, out parsedCompensationLimit)) hasSyntaxError = true;
            if (!CheckDecimalValue(inputRow, FieldsMeta.KbbPartnerDeduction, true, false, out parsedDeduction)) hasSyntaxError = true;
            if (!CheckDecimalValue(inputRow, FieldsMeta.KbbPartnerConsolidatedSum, true, false, out parsedConsolidatedSum)) hasSyntaxError = true;

            if (!CheckDecimalValue(inputRow, FieldsMeta.KbbPartnerPenzmosasMiattiZaroltOsszeg, true, false, out parsedPenzmosasMiattiZaroltOsszeg)) hasSyntaxError = true;
            if (!CheckDecimalValue(inputRow, FieldsMeta.KbbPartnerSzerzodesesKotelezettsegFedezetenkentZaroltOsszeg, true, false, out parsedLakasceluHitelZaroltOsszeg)) hasSyntaxError = true;
            if (!CheckDecimalValue(inputRow, FieldsMeta.KbbPartnerEgyebZaroltOsszeg, true, false, out parsedEgyebZaroltOsszeg)) hasSyntaxError = true;

            // Only KBB and name must be present as plain strings; the other text fields may be
            // empty.
            if (!CheckStringValue(inputRow, FieldsMeta.KbbPartnerKBB, true)) hasSyntaxError = true;
            if (!CheckStringValue(inputRow, FieldsMeta.KbbPartnerName, true)) hasSyntaxError = true;

            // Every text-typed field that the metadata defines for partners must be quoted; an
            // unquoted cell gives ERR020.
            foreach (var textTypeField in FieldsMeta.GetTextTypeFields(FileLoadTypeEnum.KBBPartner, DetailedMetaSection.NotSet))
            {
                if (!CheckItemQuoted(row, textTypeField, true)) hasSyntaxError = true;
            }

            // The full company name warning applies only to the type whose code table Name is
            // "Cég". First throws if the table has no such record.
            if (parsedKbbPartnerTypeId == this.partnerTypes.First(x => x.Name == "Cég").Id) WarnEmptyValue(inputRow, FieldsMeta.KbbPartnerCegTeljesNeve);
            // These only log. The ERR009 entries for an empty tax residency or country do not set
            // the row's SyntaxError.
            WarnEmptyValue(inputRow, FieldsMeta.KbbPartnerBirthDate);
            ErrorEmptyValue(inputRow, FieldsMeta.KbbPartnerAdoilletoseg);
            ErrorEmptyValue(inputRow, FieldsMeta.KbbPartnerOrszag);

            WarnOneWordValue(inputRow, FieldsMeta.KbbPartnerName);
            WarnOneWordValue(inputRow, FieldsMeta.KbbPartnerPreviousName);
            WarnOneWordValue(inputRow, FieldsMeta.KbbPartnerMotherName);

            // Removes hyphens from the tax number in place, before the width check and before the
            // value is stored. "12345678-1-12" is therefore measured, and later compared for
            // duplicates, as "12345678112".
            inputRow[FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerTaxNumber)] = inputRow[FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerTaxNumber)].Replace("-", "");

            // Runs on the modified row, so widths count the stripped tax number.
            if (!CheckRowColumnsWidth(ref inputRow)) hasSyntaxError = true;

            // The row number comes from the last item and the raw line from the one before it.
            // Coded and numeric fields take the parsed values from above; the rest are the cell
            // texts as read.
            partner = new ImportKBBPartner()
            {
                FileLoadId = -1,
                RowInSourceFile = int.Parse(inputRow[inputRow.Length - 1]),
                OriginalRow = inputRow[inputRow.Length - 2],
                SyntaxError = hasSyntaxError,

                KBB = inputRow[FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerKBB)],
                TypeId = parsedKbbPartnerTypeId,
                SubTypeId = parsedKbbPartnerSubTypeId,
                Name = inputRow[FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerName)],

                PreviousName = inputRow[FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerPreviousName)],
                MotherName = inputRow[FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerMotherName)],

                BirthDate = parsedBirthDate,

                BirthPlace = inputRow[FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerBirthPlace)],
                RegistrationNumber = inputRow[FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerRegistrationNumber)],
                CompanyRegistrationNumber = inputRow[FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerCompanyRegistrationNumber)],
                TaxIdentifierNumber = inputRow[FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerTaxIdentifierNumber)],
                TaxNumber = inputRow[FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerTaxNumber)],
                Zipcode = inputRow[FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerZipcode)],
                Town = inputRow[FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerTown)],
                Address = inputRow[FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerAddress)],

                SumCapital = parsedSumCapital,
                SumInterest = parsedSumInterest,
                CompensationLimit = parsedCompensationLimit,
                Deduction = parsedDeduction,
                ConsolidatedSum = parsedConsolidatedSum,

                CegTeljesNeve = inputRow[FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerCegTeljesNeve)],
                Adoilletoseg = parsedKbbPartnerAdoilletoseg,
                SzemelyAzonositoOkmanySzam = inputRow[FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerSzemelyAzonositoOkmanySzam)],
                SzemelyAzonositoOkmanyTipusId = parsedKbbPartnerSzemelyAzonositoOkmanyTipusId,
                Orszag = parsedKbbPartnerCountry,
                PenzmosasMiattiZaroltOsszeg = parsedPenzmosasMiattiZaroltOsszeg,
                LakasceluHitelZaroltOsszeg = parsedLakasceluHitelZaroltOsszeg,
                EgyebZaroltOsszeg = parsedEgyebZaroltOsszeg,

            };

            partner.Eho = 0;

            // The entity-level rules follow, and each false result sets SyntaxError.
            // CheckSelfEmployed, CheckFoundations, CheckOtherData and CheckCompanyDeduction always
            // return true, so nothing they log ever sets the flag.
            if (!CheckPartnerType(partner))
                partner.SyntaxError = true;

            if (!CheckPreviousName(partner))
                partner.SyntaxError = true;

            if (!CheckPartnerCompanyRegistrationNumber(partner))
                partner.SyntaxError = true;

            if (!CheckPartnerTaxNumber(partner))
                partner.SyntaxError = true;

            if (!CheckPartnerAddress(partner))
                partner.SyntaxError = true;

            if (!CheckZipCode(partner))
                partner.SyntaxError = true;

            if (!CheckSelfEmployed(partner))
                partner.SyntaxError = true;

            if (!CheckFoundations(partner))
                partner.SyntaxError = true;

            if (!CheckOtherData(partner))
                partner.SyntaxError = true;

            if (!CheckCompanyDeduction(partner))
                partner.SyntaxError = true;

            // Warning only, so its outcome does not affect SyntaxError.
            CheckPartnerNameLength(partner);

            // A KBB that is empty or wider than the column limit is not registered. It has already
            // failed the width check, and later rows that refer to it cannot find it in the
            // dictionary.
            var maxKBBLength = this.FieldsMeta.Fields[FileLoadTypeEnum.KBBPartner][DetailedMetaSection.NotSet][FieldsMeta.KbbPartnerKBB].MaxWidth;
            if (!string.IsNullOrEmpty(partner.KBB) && partner.KBB.Length <= maxKBBLength)
            {
                // The first row for a KBB wins. A repeat keeps the first snapshot and logs ERR005
                // at the repeating row.
                if (!this.complexCheckAttributesDir.ContainsKey(partner.KBB))
                {
                    // Stores a snapshot of the partner values that ComplexCheck needs. The deposit
                    // counters start at zero and each matching deposit row raises them.
                    this.complexCheckAttributesDir.Add(partner.KBB, new ComplexCheckAttributes()
                    {
                        KBB = partner.KBB,
                        RowNum = partner.RowInSourceFile,
                        PartnerTypeId = partner.TypeId,
                        PartnerTaxIdentifierNumber = partner.TaxIdentifierNumber,
                        PartnerTaxNumber = partner.TaxNumber,
                        PartnerSzemelyAzonositoOkmanySzam = partner.SzemelyAzonositoOkmanySzam,
                        PartnerPreviousName = partner.PreviousName,
                        PartnerMotherName = partner.MotherName,
                        PartnerBirthDate = partner.BirthDate,
                        PartnerBirthPlace = partner.BirthPlace,
                        PartnerSumCapital = partner.SumCapital,
                        PartnerSumInterest = partner.SumInterest,
                        PartnerLakasceluHitelZaroltOsszeg = partner.LakasceluHitelZaroltOsszeg,
                        PartnerPenzmosasMiattiZaroltOsszeg = partner.PenzmosasMiattiZaroltOsszeg,
                        PartnerEgyebZaroltOsszeg = partner.EgyebZaroltOsszeg,
                        NumOfDeposit = 0,
                        DepositCapital = 0,
                        DepositInterest = 0,
                        DepositLakasceluHitelZaroltOsszeg = 0,
                        DepositPenzmosasMiattiZaroltOsszeg = 0,
                        DepositEgyebZaroltOsszeg = 0,
                        NumOfRendelkezo = 0,
                        Deposits = new List<ImportKBBDeposit>(),
                    });
                }
                else
                {
                    AddDataImportLogEntry(DataCheckType.Error, "ERR005", Messages.ERR005, partner.KBB, partner.RowInSourceFile);
                }
            }

            return partner;
        }

        /// <summary>
        /// Parses one deposit row in the same stages as the partner parser: column-count gate,
        /// field checks, conditional requirements, width check, entity build, a blocked-amount
        /// rule, and then accumulation into the partner's dictionary entry.
        /// </summary>
        private IEntity GetKBBDeposit(ImportItem[] row)
        {
            ImportKBBDeposit deposit = null;

            bool hasSyntaxError = false;
            DateTime? parsedBetetNyitasDatuma = null;
            decimal? capital = null;
            decimal? interest = null;
            decimal? foreignCapital = null;
            decimal? foreignInterest = null;
            decimal? kamatjovedelemAdoOsszeg = null;
            decimal? kamatjovedelemAdoMertek = null;
            decimal? parsedPenzmosasMiattiZaroltOsszeg = null;
            decimal? parsedLakasceluHitelZaroltOsszeg = null;
            decimal? parsedEgyebZaroltOsszeg = null;
            long? parsedDepositTypeId = null;
            long? parsedBranchCountryCode = null;
            long? parsedDevizanem = null;

            string[] inputRow = row.Select(s => s.Item).ToArray();
            // Cuts the raw line to 500 characters for the count error.
            if (FieldsMeta.Fields[currentFileLoadType][DetailedMetaSection.NotSet].Count != inputRow.Count() - 2)
            {
                AddDataImportFieldNumberErrorLogEntry(inputRow, 500);
                return new ImportKBBDeposit()
                {
                    FileLoadId = -1,
                    RowInSourceFile = int.Parse(inputRow[inputRow.Length - 1]),
                    OriginalRow = inputRow[inputRow.Length - 2],
                    SyntaxError = true
                };
            }

            // The opening date is required and must be unquoted.
            if (!CheckDateTimeValue(inputRow, FieldsMeta.KbbDepositBetetNyitasDatuma, true, out parsedBetetNyitasDatuma)) hasSyntaxError = true;
            if (!CheckItemQuoted(row, FieldsMeta.KbbDepositBetetNyitasDatuma, false)) hasSyntaxError = true;

            // Product type, branch country, currency and accept place code are all required. The
            // first three are resolved to Ids; the last is only checked against its pattern.
            if (!CheckProductType(inputRow, FieldsMeta.KbbDepositProductTypeId, true, out parsedDepositTypeId)) hasSyntaxError = true;
            if (!CheckNationality(inputRow, FieldsMeta.KbbDepositBranchCountryCode, true, out parsedBranchCountryCode)) hasSyntaxError = true;
            if (!CheckCurrency(inputRow, FieldsMeta.KbbDepositDevizanem, true, out parsedDevizanem)) hasSyntaxError = true;
            if (!CheckDepositAcceptPlaceCodeCode(inputRow, FieldsMeta.KbbDepositDepositAcceptPlaceCodeCode, true)) hasSyntaxError = true;

            // All seven amounts are required and must not be negative. An unparseable amount stays
            // null and later counts as 0 in the partner totals.
            if (!CheckDecimalValue(inputRow, FieldsMeta.KbbDepositCapital, true, false, out capital)) hasSyntaxError = true;
            if (!CheckDecimalValue(inputRow, FieldsMeta.KbbDepositInterest, true, false, out interest)) hasSyntaxError = true;
            if (!CheckDecimalValue(inputRow, FieldsMeta.KbbDepositForeignCapital, true, false, out foreignCapital)) hasSyntaxError = true;
            if (!CheckDecimalValue(inputRow, FieldsMeta.KbbDepositForeignInterest, true, false, out foreignInterest)) hasSyntaxError = true;
            if (!CheckDecimalValue(inputRow, FieldsMeta.KbbDepositPenzmosasMiattiZaroltOsszeg, true, false, out parsedPenzmosasMiattiZaroltOsszeg)) hasSyntaxError = true;
            if (!CheckDecimalValue(inputRow, FieldsMeta.KbbDepositSzerzodesesKotelezettsegFedezetenkentZaroltOsszeg, true, false, out parsedLakasceluHitelZaroltOsszeg)) hasSyntaxError = true;
            if (!CheckDecimalValue(inputRow, FieldsMeta.KbbDepositEgyebZaroltOsszeg, true, false, out parsedEgyebZaroltOsszeg)) hasSyntaxError = true;


            // Every text-typed deposit field must be quoted.
            foreach (var textTypeField in FieldsMeta.GetTextTypeFields(FileLoadTypeEnum.KBBDeposit, DetailedMetaSection.NotSet))
            {
                if (!CheckItemQuoted(row, textTypeField, true)) hasSyntaxError = true;
            }

            if (!CheckStringValue(inputRow, FieldsMeta.KbbDepositKBB, true)) hasSyntaxError = true;
            if (!CheckStringValue(inputRow, FieldsMeta.KbbDepositAccountNumber, true)) hasSyntaxError = true;

            // Uses the raw cell, not the resolved Id, so the rule below runs on whatever text was
            // written, even a code the table does not hold.
            var depositTypeCode = inputRow[FieldsMeta.GetFieldPositionBy(currentFileLoadType, currentSectionInDetailedFile, FieldsMeta.KbbDepositProductTypeId)];
            // This is a substring test of the upper-cased code against "BOKTN". Product type codes
            // contained in that string require a deal ID, and a missing one gives ERR026.
            if ("BOKTN".Contains(depositTypeCode.ToUpper()))
            {
                // Logs ERR026 only; it does not set the row's SyntaxError.
                ErrorEmptyDepositDealID(inputRow, FieldsMeta.KbbDepositDealID);
            }

            var depositAcceptPlaceCodeCode = inputRow[FieldsMeta.GetFieldPositionBy(currentFileLoadType, currentSectionInDetailedFile, FieldsMeta.KbbDepositDepositAcceptPlaceCodeCode)];
            // An accept place code that starts with H or A requires the accept place field: "H123"
            // needs it and "K042" does not. The emptiness test comes first because First throws on
            // an empty string. The resulting ERR031 does not set SyntaxError.
            if (!string.IsNullOrEmpty(depositAcceptPlaceCodeCode) && @"HA".Contains(depositAcceptPlaceCodeCode.First()))
            {
                ErrorEmptyDepositAcceptPlaceCode(inputRow, FieldsMeta.KbbDepositDepositAcceptPlaceCode);
            }

            if (!CheckRowColumnsWidth(ref inputRow)) hasSyntaxError = true;

            // Built from the cell texts and the parsed values; the row number and the raw line
            // come from the two trailing items.
            deposit = new ImportKBBDeposit()
            {
                FileLoadId = -1,
                RowInSourceFile = int.Parse(inputRow[inputRow.Length - 1]),
                OriginalRow = inputRow[inputRow.Length - 2],
                SyntaxError = hasSyntaxError,


                KBB = inputRow[FieldsMeta.GetFieldPositionBy(currentFileLoadType, currentSectionInDetailedFile, FieldsMeta.KbbDepositKBB)],
                AccountNumber = inputRow[FieldsMeta.GetFieldPositionBy(currentFileLoadType, currentSectionInDetailedFile, FieldsMeta.KbbDepositAccountNumber)],
                DealID = inputRow[FieldsMeta.GetFieldPositionBy(currentFileLoadType, currentSectionInDetailedFile, FieldsMeta.KbbDepositDealID)],
                ProductTypeId = parsedDepositTypeId,
                DepositAcceptPlaceCode = inputRow[FieldsMeta.GetFieldPositionBy(currentFileLoadType, currentSectionInDetailedFile, FieldsMeta.KbbDepositDepositAcceptPlaceCode)],
                Capital = capital,
                Interest = interest,
                BranchCountryCode = parsedBranchCountryCode,
                BetetNyitasDatuma = parsedBetetNyitasDatuma,
                Devizanem = parsedDevizanem,
                ForeignCapital = foreignCapital,
                ForeignInterest = foreignInterest,
                KamatjovedelemAdoOsszeg = kamatjovedelemAdoOsszeg,
                KamatjovedelemAdoMertek = kamatjovedelemAdoMertek,
                PenzmosasMiattiZaroltOsszeg = parsedPenzmosasMiattiZaroltOsszeg,
                LakasceluHitelZaroltOsszeg = parsedLakasceluHitelZaroltOsszeg,
                EgyebZaroltOsszeg = parsedEgyebZaroltOsszeg,
                DepositAcceptPlaceCodeCode = inputRow[FieldsMeta.GetFieldPositionBy(currentFileLoadType, currentSectionInDetailedFile, FieldsMeta.KbbDepositDepositAcceptPlaceCodeCode)]
            };

            deposit.EhoOsszeg = 0;
            deposit.EhoAlap = 0;

            // Blocked amounts that exceed capital plus interest mark the row as faulty.
            if (!CheckDepositTokeKamatZarolas(deposit))
                deposit.SyntaxError = true;

            // Only KBBs within the deposit column's width are looked up. Longer ones have already
            // failed the width check and are not reported as unknown.
            var maxKBBLength = this.FieldsMeta.Fields[FileLoadTypeEnum.KBBDeposit][DetailedMetaSection.NotSet][FieldsMeta.KbbDepositKBB].MaxWidth;
            if (!string.IsNullOrEmpty(deposit.KBB) && deposit.KBB.Length <= maxKBBLength)
            {
                // Deposits are counted only if the partner file was loaded earlier in the session;
                // otherwise each deposit row gets ERR006. Rows with syntax errors are still
                // counted, and null amounts add 0, so deposits of 100.00 and 250.50 give a
                // DepositCapital of 350.50.
                if (this.complexCheckAttributesDir.ContainsKey(deposit.KBB))
                {
                    this.complexCheckAttributesDir[deposit.KBB].NumOfDeposit++;
                    this.complexCheckAttributesDir[deposit.KBB].DepositCapital += deposit.Capital.GetValueOrDefault();
                    this.complexCheckAttributesDir[deposit.KBB].DepositInterest += deposit.Interest.GetValueOrDefault();
                    this.complexCheckAttributesDir[deposit.KBB].DepositLakasceluHitelZaroltOsszeg += deposit.LakasceluHitelZaroltOsszeg.GetValueOrDefault();
                    this.complexCheckAttributesDir[deposit.KBB].DepositPenzmosasMiattiZaroltOsszeg += deposit.PenzmosasMiattiZaroltOsszeg.GetValueOrDefault();
                    this.complexCheckAttributesDir[deposit.KBB].DepositEgyebZaroltOsszeg += deposit.EgyebZaroltOsszeg.GetValueOrDefault();
                    this.complexCheckAttributesDir[deposit.KBB].Deposits.Add(deposit);
                }
                else
                {
                    AddDataImportLogEntry(DataCheckType.Error, "ERR006", Messages.ERR006, deposit.KBB, deposit.RowInSourceFile);
                }
            }

            return deposit;
        }

        /// <summary>
        /// Parses a row for the KBBRendelkezo type and counts it against its partner.
        /// </summary>
        private IEntity GetKBBRendelkezo(string[] inputRow)
        {
            ImportKBBRendelkezoSzemely rendelkezo = null;

            bool hasSyntaxError = false;
            DateTime? parsedBirthDate = null;

            // Applies the same count gate as the other parsers, with the same 1500-character cut
            // as partner rows.
            if (FieldsMeta.Fields[currentFileLoadType][DetailedMetaSection.NotSet].Count != inputRow.Count() - 2)
            {
                AddDataImportFieldNumberErrorLogEntry(inputRow, 1500);
                return new ImportKBBRendelkezoSzemely()
                {
                    FileLoadId = -1,
                    RowInSourceFile = int.Parse(inputRow[inputRow.Length - 1]),
                    OriginalRow = inputRow[inputRow.Length - 2],
                    SyntaxError = true
                };
            }

            // The birth date is optional, and unlike on partner rows no quoting rule applies to
            // it.
            if (!CheckDateTimeValue(inputRow, FieldsMeta.KbbRendelkezoBirthDate, false, out parsedBirthDate)) hasSyntaxError = true;

            // KBB, Name and RendelkezesModja must be present.
            if (!CheckStringValue(inputRow, FieldsMeta.KbbRendelkezoKBB, true)) hasSyntaxError = true;
            if (!CheckStringValue(inputRow, FieldsMeta.KbbRendelkezoName, true)) hasSyntaxError = true;
            if (!CheckStringValue(inputRow, FieldsMeta.KbbRendelkezoRendelkezesModja, true)) hasSyntaxError = true;

            WarnEmptyValue(inputRow, FieldsMeta.KbbPartnerPreviousName);
            WarnEmptyValue(inputRow, FieldsMeta.KbbPartnerMotherName);
            WarnEmptyValue(inputRow, FieldsMeta.KbbPartnerBirthDate);
            WarnEmptyValue(inputRow, FieldsMeta.KbbPartnerBirthPlace);

            if (!CheckRowColumnsWidth(ref inputRow)) hasSyntaxError = true;

            rendelkezo = new ImportKBBRendelkezoSzemely()
            {
                FileLoadId = -1,
                RowInSourceFile = int.Parse(inputRow[inputRow.Length - 1]),
                OriginalRow = inputRow[inputRow.Length - 2],
                SyntaxError = hasSyntaxError,


                KBB = inputRow[FieldsMeta.GetFieldPositionBy(currentFileLoadType, currentSectionInDetailedFile, FieldsMeta.KbbRendelkezoKBB)],
                RendelkezesModja = inputRow[FieldsMeta.GetFieldPositionBy(currentFileLoadType, currentSectionInDetailedFile, FieldsMeta.KbbRendelkezoRendelkezesModja)],
                Name = inputRow[FieldsMeta.GetFieldPositionBy(currentFileLoadType, currentSectionInDetailedFile, FieldsMeta.KbbRendelkezoName)],
                PreviousName = inputRow[FieldsMeta.GetFieldPositionBy(currentFileLoadType, currentSectionInDetailedFile, FieldsMeta.KbbRendelkezoPreviousName)],
                MotherName = inputRow[FieldsMeta.GetFieldPositionBy(currentFileLoadType, currentSectionInDetailedFile, FieldsMeta.KbbRendelkezoMotherName)],
                BirthDate = parsedBirthDate,
                BirthPlace = inputRow[FieldsMeta.GetFieldPositionBy(currentFileLoadType, currentSectionInDetailedFile, FieldsMeta.KbbRendelkezoBirthPlace)],
                Zipcode = inputRow[FieldsMeta.GetFieldPositionBy(currentFileLoadType, currentSectionInDetailedFile, FieldsMeta.KbbRendelkezoZipcode)],
                Town = inputRow[FieldsMeta.GetFieldPositionBy(currentFileLoadType, currentSectionInDetailedFile, FieldsMeta.KbbRendelkezoTown)],
                Address = inputRow[FieldsMeta.GetFieldPositionBy(currentFileLoadType, currentSectionInDetailedFile, FieldsMeta.KbbRendelkezoAddress)],
                Phone = inputRow[FieldsMeta.GetFieldPositionBy(currentFileLoadType, currentSectionInDetailedFile, FieldsMeta.KbbRendelkezoPhone)],
            };

            // There is no length gate here: the KBB is looked up exactly as read, and an unknown
            // one gives ERR006.
            if (this.complexCheckAttributesDir.ContainsKey(rendelkezo.KBB))
            {
                // Counted per partner. Only partners whose type is the record named "Cég" may have
                // Rendelkezo rows; any other type, including a null type Id, gives ERR007.
                this.complexCheckAttributesDir[rendelkezo.KBB].NumOfRendelkezo++;
                if (this.complexCheckAttributesDir[rendelkezo.KBB].PartnerTypeId != this.partnerTypes.First(x => x.Name == "Cég").Id)
                {
                    AddDataImportLogEntry(DataCheckType.Error, "ERR007", Messages.ERR007, rendelkezo.KBB, rendelkezo.RowInSourceFile);
                }
            }
            else
            {
                AddDataImportLogEntry(DataCheckType.Error, "ERR006", Messages.ERR006, rendelkezo.KBB, rendelkezo.RowInSourceFile);
            }

            return rendelkezo;
        }

        /// <summary>
        /// Checks every field defined for the current type against its MaxWidth. Each over-long
        /// cell gets its own ERR019 with the limit as expected value, so a 12-character value in a
        /// field 10 wide logs expected "10". Null cells are skipped.
        /// </summary>
        private bool CheckRowColumnsWidth(ref string[] inputRow)
        {
            bool retVal = true;

            foreach (var item in FieldsMeta.Fields[currentFileLoadType][currentSectionInDetailedFile])
            {
                var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, item.Key);

                if (inputRow[fieldIndex] == null) continue;
                else if (inputRow[fieldIndex].Length > item.Value.MaxWidth)
                {
                    string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, item.Key);
                    AddDataImportErrorLogEntry($"ERR019 {fieldHungarianName}", string.Format(Messages.ERR019, fieldHungarianName), inputRow, fieldIndex, item.Value.MaxWidth.ToString());
                    retVal = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Integer counterpart of the decimal check: it parses first, then applies the strict
        /// pattern, then the sign rule. "+5" parses to 5 but fails the pattern, so it logs ERR011
        /// while parsedValue still holds 5.
        /// </summary>
        private bool CheckIntegerValue(string[] inputRow, string fieldName, bool required, bool allowNegative, out int? parsedValue)
        {
            parsedValue = null;

            bool retVal = true;

            var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            if (!string.IsNullOrEmpty(inputRow[fieldIndex]))
            {

                // int.TryParse uses the current culture and tolerates surrounding whitespace,
                // which the pattern then refuses.
                if (int.TryParse(inputRow[fieldIndex], out var currentInt))
                {
                    parsedValue = currentInt;

                    if (!integerPattern.IsMatch(inputRow[fieldIndex]))
                    {
                        AddDataImportErrorLogEntry($"ERR011 {fieldHungarianName}", string.Format(Messages.ERR011, fieldHungarianName), inputRow, fieldIndex, null);
                        retVal = false;
                    }

                    if (!allowNegative && parsedValue < 0)
                    {
                        AddDataImportErrorLogEntry($"ERR010 {fieldHungarianName}", string.Format(Messages.ERR010, fieldHungarianName), inputRow, fieldIndex, null);
                        retVal = false;
                    }
                }
                else
                {
                    // Unparseable text gives E010 and no value.
                    retVal = false;
                    AddDataImportErrorLogEntry($"E010 {fieldHungarianName}", string.Format(Messages.E010, fieldHungarianName), inputRow, fieldIndex, null);
                }
            }
            else if (required)
            {
                // An empty required cell gives ERR009; an empty optional cell is accepted with a
                // null value.
                AddDataImportErrorLogEntry($"ERR009 {fieldHungarianName}", string.Format(Messages.ERR009, fieldHungarianName, inputRow[fieldIndex]), inputRow, fieldIndex, null);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Parses with the invariant culture, so the dot is always the decimal separator. The
        /// pattern then limits the shape, and the sign rule refuses negatives unless they are
        /// allowed. A pattern failure keeps the parsed value, so "12.345" logs ERR011 but still
        /// yields 12.345.
        /// </summary>
        private bool CheckDecimalValue(string[] inputRow, string fieldName, bool required, bool allowNegative, out decimal? parsedValue)
        {
            parsedValue = null;

            bool retVal = true;

            var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            if (!string.IsNullOrEmpty(inputRow[fieldIndex]))
            {
                // No whitespace style is allowed, so " 5" or "5 " fails to parse and gives E010
                // rather than ERR011.
                if (decimal.TryParse(inputRow[fieldIndex], System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands | System.Globalization.NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var currentDec))
                {
                    parsedValue = currentDec;

                    if (!decimalPattern.IsMatch(inputRow[fieldIndex]))
                    {
                        AddDataImportErrorLogEntry($"ERR011 {fieldHungarianName}", string.Format(Messages.ERR011, fieldHungarianName), inputRow, fieldIndex, null);
                        retVal = false;
                    }

                    // Every caller in this class passes false here, so "-3.50" parses and matches
                    // the pattern but still logs ERR010.
                    if (!allowNegative && parsedValue < 0)
                    {
                        AddDataImportErrorLogEntry($"ERR010 {fieldHungarianName}", string.Format(Messages.ERR010, fieldHungarianName), inputRow, fieldIndex, null);
                        retVal = false;
                    }
                }
                else
                {

                    retVal = false;
                    AddDataImportErrorLogEntry($"E010 {fieldHungarianName}", string.Format(Messages.E010, fieldHungarianName), inputRow, fieldIndex, null);
                }
            }
            else if (required)
            {
                AddDataImportErrorLogEntry($"ERR009 {fieldHungarianName}", string.Format(Messages.ERR009, fieldHungarianName, inputRow[fieldIndex]), inputRow, fieldIndex, null);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// The pattern is checked before any parsing, so "2020-01-31" gives ERR015 without a parse
        /// attempt.
        /// </summary>
        private bool CheckDateTimeValue(string[] inputRow, string fieldName, bool required, out DateTime? parsedValue)
        {
            parsedValue = null;

            bool retVal = true;
            var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            if (!string.IsNullOrEmpty(inputRow[fieldIndex]))
            {
                if (!dateTimePattern.IsMatch(inputRow[fieldIndex]))
                {
                    AddDataImportErrorLogEntry($"ERR015 {fieldHungarianName}", string.Format(Messages.ERR015, fieldHungarianName), inputRow, fieldIndex, null);
                    retVal = false;
                }
                else if (DateTime.TryParse(inputRow[fieldIndex], out var currentDate))
                {
                    parsedValue = currentDate;

                    // Years before 1753 are refused and the value is cleared, so "1700.01.01"
                    // gives ERR015 and a null date.
                    if (parsedValue.Value.Year < 1753 || parsedValue.Value.Year > 9999)
                    {
                        retVal = false;
                        AddDataImportErrorLogEntry($"ERR015 {fieldHungarianName}", string.Format(Messages.ERR015, fieldHungarianName), inputRow, fieldIndex, null);
                        parsedValue = null;
                    }
                }
                else
                {

                    // Reached when the text matches the pattern but DateTime.TryParse fails under
                    // the current culture. "2020.02.30", for instance, has the right shape but no
                    // such day, so it gets E010.
                    retVal = false;
                    AddDataImportErrorLogEntry($"E010 {fieldHungarianName}", string.Format(Messages.E010, fieldHungarianName), inputRow, fieldIndex, null);
                }
            }
            else if (required)
            {
                AddDataImportErrorLogEntry($"ERR009 {fieldHungarianName}", string.Format(Messages.ERR009, fieldHungarianName, inputRow[fieldIndex]), inputRow, fieldIndex, null);
                retVal = false;
            }

            return retVal;
        }

        private bool CheckYesNo(string[] inputRow, string fieldName, out bool? parsedValue)
        {
            parsedValue = null;

            bool retVal = true;
            var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            if (!string.IsNullOrEmpty(inputRow[fieldIndex]))
            {
                if (inputRow[fieldIndex].ToUpper() == "I") parsedValue = true;
                else if (inputRow[fieldIndex].ToUpper() == "N") parsedValue = false;
                else
                {
                    retVal = false;
                    AddDataImportErrorLogEntry($"E010 {fieldHungarianName}", string.Format(Messages.E010, fieldHungarianName), inputRow, fieldIndex, null);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Enforces presence only when required; an optional field never fails here.
        /// </summary>
        private bool CheckStringValue(string[] inputRow, string fieldName, bool required)
        {
            var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            if (required && string.IsNullOrEmpty(inputRow[fieldIndex]))
            {
                AddDataImportErrorLogEntry($"ERR009 {fieldHungarianName}", string.Format(Messages.ERR009, fieldHungarianName, inputRow[fieldIndex]), inputRow, fieldIndex, null);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Logs ERR009 for an empty cell but returns nothing, so callers cannot mark the row as
        /// faulty from it.
        /// </summary>
        private void ErrorEmptyValue(string[] inputRow, string fieldName)
        {
            var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            if (string.IsNullOrEmpty(inputRow[fieldIndex]))
            {
                AddDataImportErrorLogEntry($"ERR009 {fieldHungarianName}", string.Format(Messages.ERR009, fieldHungarianName, inputRow[fieldIndex]), inputRow, fieldIndex, null);
            }
        }

        /// <summary>
        /// Uses the same emptiness test as ErrorEmptyValue but logs a WAR004 warning.
        /// </summary>
        private void WarnEmptyValue(string[] inputRow, string fieldName)
        {
            var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            if (string.IsNullOrEmpty(inputRow[fieldIndex]))
            {
                AddDataImportWarningLogEntry($"WAR004 {fieldHungarianName}", string.Format(Messages.WAR004, fieldHungarianName, inputRow[fieldIndex]), inputRow, fieldIndex, null);
            }
        }

        /// <summary>
        /// Warns when a non-empty value contains no space. "Kovács" gives WAR005; "Kovács Anna"
        /// does not.
        /// </summary>
        private void WarnOneWordValue(string[] inputRow, string fieldName)
        {
            var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            if (!string.IsNullOrEmpty(inputRow[fieldIndex]) && !inputRow[fieldIndex].Contains(" "))
            {
                AddDataImportWarningLogEntry($"WAR005 {fieldHungarianName}", string.Format(Messages.WAR005, fieldHungarianName, inputRow[fieldIndex]), inputRow, fieldIndex, null);
            }
        }

        /// <summary>
        /// Upper-cases the cell and looks it up by Code in the currencies table. A match yields its
        /// Id, an unknown code gives ERR014, and an empty cell gives ERR009 only when required.
        /// </summary>
        private bool CheckCurrency(string[] inputRow, string fieldName, bool required, out long? parsedValue)
        {
            parsedValue = null;
            var retVal = true;
            var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            var currency = inputRow[fieldIndex].ToUpper();

            if (required && string.IsNullOrEmpty(currency))
            {
                AddDataImportErrorLogEntry($"ERR009 {fieldHungarianName}", string.Format(Messages.ERR009, fieldHungarianName, inputRow[fieldIndex]), inputRow, fieldIndex, null);
                return false;
            }

            if (!string.IsNullOrEmpty(currency))
            {
                // When several records share a code, the first one's Id is used.
                if (currencies.Select(s => s.Code).Contains(currency)) parsedValue = currencies.First(p => p.Code == currency).Id;
                else
                {
                    retVal = false;
                    AddDataImportErrorLogEntry($"ERR014 {fieldHungarianName}", string.Format(Messages.ERR014, fieldHungarianName), inputRow, fieldIndex, null);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Follows the same lookup pattern as CheckCurrency, against the product type table.
        /// </summary>
        private bool CheckProductType(string[] inputRow, string fieldName, bool required, out long? parsedValue)
        {
            parsedValue = null;
            var retVal = true;
            var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            var productType = inputRow[fieldIndex].ToUpper();

            if (required && string.IsNullOrEmpty(productType))
            {
                AddDataImportErrorLogEntry($"ERR009 {fieldHungarianName}", string.Format(Messages.ERR009, fieldHungarianName, inputRow[fieldIndex]), inputRow, fieldIndex, null);
                return false;
            }

            if (!string.IsNullOrEmpty(productType))
            {
                if (productTypes.Select(s => s.Code).Contains(productType)) parsedValue = productTypes.First(p => p.Code == productType).Id;
                else
                {
                    retVal = false;
                    AddDataImportErrorLogEntry($"ERR014 {fieldHungarianName}", string.Format(Messages.ERR014, fieldHungarianName), inputRow, fieldIndex, null);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Here the required flag means the cell must be quoted. With true, an unquoted cell gives
        /// ERR020; with false, a quoted cell gives ERR025. Text fields pass true and date fields
        /// pass false, so dates must be written unquoted.
        /// </summary>
        private bool CheckItemQuoted(ImportItem[] inputRow, string fieldName, bool required)
        {
            bool retVal = true;

            var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            if (!inputRow[fieldIndex].Quoted && required)
            {
                retVal = false;
                AddDataImportErrorLogEntry($"ERR020 {fieldHungarianName}", string.Format(Messages.ERR020, fieldHungarianName), inputRow.Select(s => s.Item).ToArray(), fieldIndex, null);
            }
            else if (inputRow[fieldIndex].Quoted && !required)
            {
                retVal = false;
                AddDataImportErrorLogEntry($"ERR025 {fieldHungarianName}", string.Format(Messages.ERR025, fieldHungarianName), inputRow.Select(s => s.Item).ToArray(), fieldIndex, null);
            }

            return retVal;

        }

        /// <summary>
        /// Follows the same lookup against partner types. The Id it returns drives every type rule
        /// later in GetKBBPartner.
        /// </summary>
        private bool CheckPartnerType(string[] inputRow, string fieldName, bool required, out long? parsedValue)
        {
            parsedValue = null;
            var retVal = true;
            var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            var partnerType = inputRow[fieldIndex].ToUpper();

            if (required && string.IsNullOrEmpty(partnerType))
            {
                AddDataImportErrorLogEntry($"ERR009 {fieldHungarianName}", string.Format(Messages.ERR009, fieldHungarianName, inputRow[fieldIndex]), inputRow, fieldIndex, null);
                return false;
            }

            if (!string.IsNullOrEmpty(partnerType))
            {
                if (partnerTypes.Select(s => s.Code).Contains(partnerType)) parsedValue = partnerTypes.First(p => p.Code == partnerType).Id;
                else
                {
                    retVal = false;
                    AddDataImportErrorLogEntry($"ERR014 {fieldHungarianName}", string.Format(Messages.ERR014, fieldHungarianName), inputRow, fieldIndex, null);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Follows the same lookup against partner subtypes; several entity-level rules compare
        /// this Id with specific subtype codes.
        /// </summary>
        private bool CheckPartnerSubType(string[] inputRow, string fieldName, bool required, out long? parsedValue)
        {
            parsedValue = null;
            var retVal = true;
            var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            var partnerSubType = inputRow[fieldIndex].ToUpper();

            if (required && string.IsNullOrEmpty(partnerSubType))
            {
                AddDataImportErrorLogEntry($"ERR009 {fieldHungarianName}", string.Format(Messages.ERR009, fieldHungarianName, inputRow[fieldIndex]), inputRow, fieldIndex, null);
                return false;
            }

            if (!string.IsNullOrEmpty(partnerSubType))
            {
                if (partnerSubTypes.Select(s => s.Code).Contains(partnerSubType)) parsedValue = partnerSubTypes.First(p => p.Code == partnerSubType).Id;
                else
                {
                    retVal = false;
                    AddDataImportErrorLogEntry($"ERR014 {fieldHungarianName}", string.Format(Messages.ERR014, fieldHungarianName), inputRow, fieldIndex, null);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Follows the same lookup against the countries table. It serves tax residency, country
        /// and branch country alike.
        /// </summary>
        private bool CheckNationality(string[] inputRow, string fieldName, bool required, out long? parsedValue)
        {
            parsedValue = null;
            var retVal = true;
            var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            var nationality = inputRow[fieldIndex].ToUpper();

            if (required && string.IsNullOrEmpty(nationality))
            {
                AddDataImportErrorLogEntry($"ERR009 {fieldHungarianName}", string.Format(Messages.ERR009, fieldHungarianName, inputRow[fieldIndex]), inputRow, fieldIndex, null);
                return false;
            }

            if (!string.IsNullOrEmpty(nationality))
            {
                if (countries.Select(s => s.Code).Contains(nationality)) parsedValue = countries.First(p => p.Code == nationality).Id;
                else
                {
                    retVal = false;
                    AddDataImportErrorLogEntry($"ERR014 {fieldHungarianName}", string.Format(Messages.ERR014, fieldHungarianName), inputRow, fieldIndex, null);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Follows the same lookup against the identity document type table.
        /// </summary>
        private bool CheckSzemelyAzonositoOkmanyTipus(string[] inputRow, string fieldName, bool required, out long? parsedValue)
        {
            parsedValue = null;
            var retVal = true;
            var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            var szemelyAzonositoOkmanyTipus = inputRow[fieldIndex].ToUpper();

            if (required && string.IsNullOrEmpty(szemelyAzonositoOkmanyTipus))
            {
                AddDataImportErrorLogEntry($"ERR009 {fieldHungarianName}", string.Format(Messages.ERR009, fieldHungarianName, inputRow[fieldIndex]), inputRow, fieldIndex, null);
                return false;
            }

            if (!string.IsNullOrEmpty(szemelyAzonositoOkmanyTipus))
            {
                if (szemelyAzonositoOkmanyTipusok.Select(s => s.Code).Contains(szemelyAzonositoOkmanyTipus)) parsedValue = szemelyAzonositoOkmanyTipusok.First(p => p.Code == szemelyAzonositoOkmanyTipus).Id;
                else
                {
                    retVal = false;
                    AddDataImportErrorLogEntry($"ERR014 {fieldHungarianName}", string.Format(Messages.ERR014, fieldHungarianName), inputRow, fieldIndex, null);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Presence is checked first, then the pattern. A present value that fails the pattern,
        /// such as "E001", gives ERR014.
        /// </summary>
        private bool CheckDepositAcceptPlaceCodeCode(string[] inputRow, string fieldName, bool required)
        {
            var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            var acceptPlaceCodeCode = inputRow[fieldIndex];

            if (required && string.IsNullOrEmpty(acceptPlaceCodeCode))
            {
                AddDataImportErrorLogEntry($"ERR009 {fieldHungarianName}", string.Format(Messages.ERR009, fieldHungarianName, acceptPlaceCodeCode), inputRow, fieldIndex, null);
                return false;
            }

            if (!string.IsNullOrEmpty(acceptPlaceCodeCode))
            {
                if (!acceptPlaceCodeCodePattern.IsMatch(acceptPlaceCodeCode))
                {
                    AddDataImportErrorLogEntry($"ERR014 {fieldHungarianName}", string.Format(Messages.ERR014, fieldHungarianName), inputRow, fieldIndex, null);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Presence is enforced only when required, and the only call here passes false. A present
        /// value must match registrationNumberPattern or it logs ERR014.
        /// </summary>
        private bool CheckPartnerRegistrationNumberFormat(string[] inputRow, string fieldName, bool required)
        {
            var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            var partnerRegistrationNumber = inputRow[fieldIndex];

            if (required && string.IsNullOrEmpty(partnerRegistrationNumber))
            {
                AddDataImportErrorLogEntry($"ERR009 {fieldHungarianName}", string.Format(Messages.ERR009, fieldHungarianName, partnerRegistrationNumber), inputRow, fieldIndex, null);
                return false;
            }

            if (!string.IsNullOrEmpty(partnerRegistrationNumber))
            {
                if (registrationNumberPattern.IsMatch(partnerRegistrationNumber)) { }
                else
                {
                    AddDataImportErrorLogEntry($"ERR014 {fieldHungarianName}", string.Format(Messages.ERR014, fieldHungarianName), inputRow, fieldIndex, null);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Applies only to the type named "Cég" with an empty registration number. Subtype T then
        /// gets an ERR009 error and a false result; subtype K gets only a WAR004 warning and the
        /// result stays true.
        /// </summary>
        private bool CheckPartnerRegistrationNumber(ImportKBBPartner partner)
        {
            bool retVal = true;

            var fieldRegistrationNumber = this.FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerRegistrationNumber);

            if (partner.TypeId == this.partnerTypes.First(x => x.Name == "Cég").Id && string.IsNullOrEmpty(partner.RegistrationNumber))
            {
                var lineIndex = this.FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerRegistrationNumber);

                if (partner.SubTypeId == this.partnerSubTypes.FirstOrDefault(w => w.Code == "T").Id)
                {
                    AddDataImportLogEntry(DataCheckType.Error, "ERR009 " + fieldRegistrationNumber, string.Format(Messages.ERR009, fieldRegistrationNumber), partner.KBB, partner.RowInSourceFile, lineIndex + 1);
                    retVal = false;
                }

                if (partner.SubTypeId == this.partnerSubTypes.FirstOrDefault(w => w.Code == "K").Id)
                {
                    AddDataImportLogEntry(DataCheckType.Warning, "WAR004 " + fieldRegistrationNumber, string.Format(Messages.WAR004, fieldRegistrationNumber), partner.KBB, partner.RowInSourceFile, lineIndex + 1);
                    //Nem muszáj minden esetben megadni. Pl. agrárkamara tagozat esetén nincs is ilyen meghatározva.
                }
            }

            return retVal;
        }

        /// <summary>
        /// Companies need either a registration number or a company registration number, except for
        /// subtype Z. The ERR030 column points at the company registration number field.
        /// </summary>
        private bool CheckPartnerCompanyRegistrationNumber(ImportKBBPartner partner)
        {
            bool retVal = true;

            var fieldCompanyRegistrationNumber = this.FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerCompanyRegistrationNumber);

            // All four conditions must hold. A company of subtype V with both numbers empty gets
            // ERR030 and false, and filling in just the registration number is enough to pass.
            if (partner.TypeId == this.partnerTypes.First(x => x.Name == "Cég").Id
                && partner.SubTypeId != this.partnerSubTypes.FirstOrDefault(w => w.Code == "Z").Id
                && string.IsNullOrEmpty(partner.RegistrationNumber)
                && string.IsNullOrEmpty(partner.CompanyRegistrationNumber))
            {
                var lineIndex = this.FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerCompanyRegistrationNumber);
                AddDataImportLogEntry(DataCheckType.Error, "ERR030 " + fieldCompanyRegistrationNumber, Messages.ERR030, partner.KBB, partner.RowInSourceFile, lineIndex + 1);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Applies only when the country resolves to code HU. A present zip must match zipPattern,
        /// and the town and zip are cross-checked against a Budapest prefix. Town "Budapest XIII."
        /// with zip "2000" warns WAR010 at the zip column; town "Szeged" with zip "1137" warns
        /// WAR015 at the town column.
        /// </summary>
        private bool CheckZipCode(ImportKBBPartner partner)
        {
            bool retVal = true;

            var fieldZipcode = this.FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerZipcode);
            var lineIndexZipcode = this.FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerZipcode);

            if (partner.Orszag.HasValue && this.countries.FirstOrDefault(c => c.Id == partner.Orszag)?.Code == "HU")
            {
                // Only the format failure returns false; the two Budapest rules are warnings.
                if (!string.IsNullOrEmpty(partner.Zipcode) && !zipPattern.IsMatch(partner.Zipcode))
                {
                    AddDataImportLogEntry(DataCheckType.Error, "ERR029", Messages.ERR029, partner.KBB, partner.RowInSourceFile, lineIndexZipcode + 1);
                    retVal = false;
                }

                // Lower-cases the town with the current culture and tests only its start, so
                // "BUDAPEST" and "Budapesti" both count as Budapest.
                if (!string.IsNullOrEmpty(partner.Town) && partner.Town.ToLower().StartsWith("budapest") && !partner.Zipcode.StartsWith("1"))
                {
                    AddDataImportLogEntry(DataCheckType.Warning, "WAR010 " + fieldZipcode, Messages.WAR010, partner.KBB, partner.RowInSourceFile, lineIndexZipcode + 1);
                }

                if (!string.IsNullOrEmpty(partner.Town) && !partner.Town.ToLower().StartsWith("budapest") && partner.Zipcode.StartsWith("1"))
                {
                    var fieldMegnevezes = this.FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerTown);
                    var lineIndexMegnevezes = this.FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerTown);
                    AddDataImportLogEntry(DataCheckType.Warning, "WAR015 " + fieldMegnevezes, Messages.WAR015, partner.KBB, partner.RowInSourceFile, lineIndexMegnevezes + 1);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Looks for self-employed markers as substrings of the lower-cased name or full company
        /// name, so "Kiss János e.v." matches through "e.v". A match with any subtype other than V
        /// warns WAR011. A second rule warns WAR012 when a V subtype has "egyéni ügyvéd" in either
        /// name.
        /// </summary>
        private bool CheckSelfEmployed(ImportKBBPartner partner)
        {
            bool retVal = true;

            string[] selfEmployed = { "e.v", "ev.", "e.v.", "e. v.", "váll.", "vállalkozó" };

            var fieldMegnevezes = this.FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerName);
            var lineIndexMegnevezes = this.FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerName);

            if (selfEmployed.Any(a => partner.Name.ToLower().Contains(a) || partner.CegTeljesNeve.ToLower().Contains(a)) && partner.SubTypeId != this.partnerSubTypes.FirstOrDefault(w => w.Code == "V").Id)
            {
                AddDataImportLogEntry(DataCheckType.Warning, "WAR011 " + fieldMegnevezes, Messages.WAR011, partner.KBB, partner.RowInSourceFile, lineIndexMegnevezes + 1);
            }

            if ((partner.CegTeljesNeve.ToLower().Contains("egyéni ügyvéd") || partner.Name.ToLower().Contains("egyéni ügyvéd")) && partner.SubTypeId == this.partnerSubTypes.FirstOrDefault(w => w.Code == "V").Id)
            {
                AddDataImportLogEntry(DataCheckType.Warning, "WAR012 " + fieldMegnevezes, Messages.WAR012, partner.KBB, partner.RowInSourceFile, lineIndexMegnevezes + 1);
            }

            return retVal;
        }

        /// <summary>
        /// Warns WAR018 at most once. The name is checked first and reported at its own column;
        /// only when the name does not end with "alap" is the full company name checked and
        /// reported at its column.
        /// </summary>
        private bool CheckFoundations(ImportKBBPartner partner)
        {
            bool retVal = true;

            var fieldMegnevezes = this.FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerName);
            var lineIndexMegnevezes = this.FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerName);

            if (partner.Name.ToLower().EndsWith("alap"))
            {
                AddDataImportLogEntry(DataCheckType.Warning, "WAR018 " + fieldMegnevezes, string.Format(Messages.WAR018, fieldMegnevezes), partner.KBB, partner.RowInSourceFile, lineIndexMegnevezes + 1);
            }
            else if (partner.CegTeljesNeve.ToLower().EndsWith("alap"))
            {
                fieldMegnevezes = this.FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerCegTeljesNeve);
                lineIndexMegnevezes = this.FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerCegTeljesNeve);
                AddDataImportLogEntry(DataCheckType.Warning, "WAR018 " + fieldMegnevezes, string.Format(Messages.WAR018, fieldMegnevezes), partner.KBB, partner.RowInSourceFile, lineIndexMegnevezes + 1);
            }

            return retVal;
        }

        /// <summary>
        /// For partners with type code M and subtype code T, seven identity fields are required,
        /// and each missing one logs ERR009 at its column. The overload is chosen by value type:
        /// strings must be non-empty, while the date and the document type Id must be non-null.
        /// </summary>
        private bool CheckOtherData(ImportKBBPartner partner)
        {
            bool retVal = true;

            var magánSzemélyType = this.partnerTypes.FirstOrDefault(w => w.Code == "M").Id;
            var magánSzemélyLakos = this.partnerSubTypes.FirstOrDefault(w => w.Code == "T").Id;

            if (partner.TypeId == magánSzemélyType && partner.SubTypeId == magánSzemélyLakos)
            {

                this.CheckOtherRequired(partner, partner.Name, FieldsMeta.KbbPartnerName);
                this.CheckOtherRequired(partner, partner.PreviousName, FieldsMeta.KbbPartnerPreviousName);
                this.CheckOtherRequired(partner, partner.MotherName, FieldsMeta.KbbPartnerMotherName);
                // BirthDate is null both when the cell was empty and when it failed to parse, so a
                // malformed date here gets both its format error and ERR009.
                this.CheckOtherRequired(partner, partner.BirthDate, FieldsMeta.KbbPartnerBirthDate);
                this.CheckOtherRequired(partner, partner.BirthPlace, FieldsMeta.KbbPartnerBirthPlace);
                this.CheckOtherRequired(partner, partner.SzemelyAzonositoOkmanySzam, FieldsMeta.KbbPartnerSzemelyAzonositoOkmanySzam);
                this.CheckOtherRequired(partner, partner.SzemelyAzonositoOkmanyTipusId, FieldsMeta.KbbPartnerSzemelyAzonositoOkmanyTipusId);
            }

            return retVal;
        }

        /// <summary>
        /// Warns WAR013 for partners with type code C whose name or full company name contains any
        /// keyword as a substring and whose deduction is not zero. Because the keywords match
        /// anywhere, "alatt" inside a longer word also counts.
        /// </summary>
        private bool CheckCompanyDeduction(ImportKBBPartner partner)
        {
            bool retVal = true;

            String[] keywords = { "fa.", "f.a", "f.a.", "f. a.", "kta", "k.t.a", "k.t.a.", "v.a.", "számolás alatt", "alatt" };

            var fieldMegnevezes = this.FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerDeduction);
            var lineIndexMegnevezes = this.FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerDeduction);

            var companyTypeId = this.partnerTypes.FirstOrDefault(w => w.Code == "C").Id;

            // Under lifted nullable comparison a null Deduction also counts as not zero.
            if (partner.TypeId == companyTypeId
                && keywords.Any(a => partner.Name.ToLower().Contains(a) || partner.CegTeljesNeve.ToLower().Contains(a))
                && partner.Deduction != 0)
            {
                AddDataImportLogEntry(DataCheckType.Warning, "WAR013 " + fieldMegnevezes, Messages.WAR013, partner.KBB, partner.RowInSourceFile, lineIndexMegnevezes + 1);
            }

            return retVal;
        }

        /// <summary>
        /// The three overloads share one message format; only the emptiness test differs by value
        /// type.
        /// </summary>
        private void CheckOtherRequired(ImportKBBPartner partner, string value, string fieldName)
        {
            if (string.IsNullOrEmpty(value))
            {
                var fieldMegnevezes = this.FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

                var lineIndexMegnevezes = this.FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
                AddDataImportLogEntry(DataCheckType.Error, "ERR009 " + fieldMegnevezes, string.Format(Messages.ERR009, fieldMegnevezes), partner.KBB, partner.RowInSourceFile, lineIndexMegnevezes + 1);
            }
        }

        private void CheckOtherRequired(ImportKBBPartner partner, DateTime? value, string fieldName)
        {
            if (!value.HasValue)
            {
                var fieldMegnevezes = this.FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

                var lineIndexMegnevezes = this.FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
                AddDataImportLogEntry(DataCheckType.Error, "ERR009 " + fieldMegnevezes, string.Format(Messages.ERR009, fieldMegnevezes), partner.KBB, partner.RowInSourceFile, lineIndexMegnevezes + 1);
            }
        }

        private void CheckOtherRequired(ImportKBBPartner partner, long? value, string fieldName)
        {
            if (!value.HasValue)
            {
                var fieldMegnevezes = this.FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

                var lineIndexMegnevezes = this.FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
                AddDataImportLogEntry(DataCheckType.Error, "ERR009 " + fieldMegnevezes, string.Format(Messages.ERR009, fieldMegnevezes), partner.KBB, partner.RowInSourceFile, lineIndexMegnevezes + 1);
            }
        }

        /// <summary>
        /// Requires a tax number for the type named "Cég" unless the subtype is K, N or Z, judged
        /// on the hyphen-stripped value. A missing one logs ERR009 at the tax number column and
        /// returns false.
        /// </summary>
        private bool CheckPartnerTaxNumber(ImportKBBPartner partner)
        {
            bool retVal = true;

            var fieldTaxNumber = this.FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerTaxNumber);

            if (partner.TypeId == this.partnerTypes.First(x => x.Name == "Cég").Id && partner.SubTypeId != this.partnerSubTypes.FirstOrDefault(w => w.Code == "K").Id && partner.SubTypeId != this.partnerSubTypes.FirstOrDefault(w => w.Code == "N").Id
                && partner.SubTypeId != this.partnerSubTypes.FirstOrDefault(w => w.Code == "Z").Id && string.IsNullOrEmpty(partner.TaxNumber))
            {
                //minden esetben kötelező, ha cég, kivéve költségvetési szerv és civil szervezet (KTJ Törvény 14. § (2) és (3)
                var lineIndexMegnevezes = this.FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerTaxNumber);
                AddDataImportLogEntry(DataCheckType.Error, "ERR009 " + fieldTaxNumber, string.Format(Messages.ERR009, fieldTaxNumber), partner.KBB, partner.RowInSourceFile, lineIndexMegnevezes + 1);
                retVal = false;

            }

            return retVal;
        }

        /// <summary>
        /// For every subtype except L, zip, town and address are each required. Each empty one logs
        /// its own ERR009, so three empty fields give three entries and a single false result.
        /// </summary>
        private bool CheckPartnerAddress(ImportKBBPartner partner)
        {
            bool retVal = true;

            if (partner.SubTypeId != this.partnerSubTypes.FirstOrDefault(w => w.Code == "L").Id)
            {
                if (string.IsNullOrEmpty(partner.Zipcode))
                {
                    this.CheckPartnerAddress(partner, FieldsMeta.KbbPartnerZipcode);
                    retVal = false;
                }
                if (string.IsNullOrEmpty(partner.Town))
                {
                    this.CheckPartnerAddress(partner, FieldsMeta.KbbPartnerTown);
                    retVal = false;
                }
                if (string.IsNullOrEmpty(partner.Address))
                {
                    this.CheckPartnerAddress(partner, FieldsMeta.KbbPartnerAddress);
                    retVal = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Logs ERR009 at the named field's 1-based column.
        /// </summary>
        private void CheckPartnerAddress(ImportKBBPartner partner, string fieldName)
        {

            var fieldMegnevezes = this.FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            var lineIndexMegnevezes = this.FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            AddDataImportLogEntry(DataCheckType.Error, "ERR009 " + fieldMegnevezes, string.Format(Messages.ERR009, fieldMegnevezes), partner.KBB, partner.RowInSourceFile, lineIndexMegnevezes + 1);

        }

        /// <summary>
        /// Warns WAR006 when tax residency resolves to HU and the name is shorter than 6
        /// characters, passing the name as the error value. "Kiss" warns; "Nagy Éva" does not.
        /// </summary>
        private void CheckPartnerNameLength(ImportKBBPartner partner)
        {
            if (this.countries.FirstOrDefault(c => c.Id == partner.Adoilletoseg)?.Code == "HU" && !string.IsNullOrEmpty(partner.Name) && partner.Name.Length < 6)
            {
                var lineIndexMegnevezes = this.FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerName);
                AddDataImportLogEntry(DataCheckType.Warning, "WAR006", Messages.WAR006, partner.KBB, partner.RowInSourceFile, lineIndexMegnevezes + 1, partner.Name);
            }
        }

        /// <summary>
        /// Subtypes O, H, G, A and L belong only to type M, and V, N and Z only to type C. A
        /// mismatch gets ERR021 or ERR022, reported at the subtype column.
        /// </summary>
        private bool CheckPartnerType(ImportKBBPartner partner)
        {
            bool retVal = true;
            // A type Id that resolves to no record yields a null code, which differs from both "M"
            // and "C". A listed subtype with an unknown type therefore also gets an error.
            List<string> privatePerson = new List<string>() { "O", "H", "G", "A", "L" };
            List<string> company = new List<string>() { "V", "N", "Z" };

            // a rendszerben nem létező esetet vizsgáljuk, ez programozási hiba
            if (this.partnerSubTypes.Any(x => x.Id == partner.SubTypeId && privatePerson.Contains(x.Code))
                   && this.partnerTypes.FirstOrDefault(x => x.Id == partner.TypeId)?.Code != "M")
            {
                var fieldSubType = this.FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerSubTypeId);
                AddDataImportLogEntry(DataCheckType.Error, "ERR021", Messages.ERR021, partner.KBB, partner.RowInSourceFile, fieldSubType + 1);
                retVal = false;
            }

            // a rendszerben nem létező esetet vizsgáljuk, ez programozási hiba
            if (this.partnerSubTypes.Any(x => x.Id == partner.SubTypeId && company.Contains(x.Code))
                   && this.partnerTypes.FirstOrDefault(x => x.Id == partner.TypeId)?.Code != "C")
            {
                var fieldSubType = this.FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerSubTypeId);
                AddDataImportLogEntry(DataCheckType.Error, "ERR022", Messages.ERR022, partner.KBB, partner.RowInSourceFile, fieldSubType + 1);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Requires a previous name for subtypes coded E or V, and for type code M with any subtype
        /// other than T. Since CheckOtherData covers M with T, every type M partner ends up needing
        /// one. Type M with subtype O and an empty previous name gives ERR009 and false.
        /// </summary>
        private bool CheckPreviousName(ImportKBBPartner partner)
        {
            bool retVal = true;

            List<string> person = new List<string>() { "E", "V" };

            var typeId = this.partnerTypes.FirstOrDefault(w => w.Code == "M").Id;
            var subTypeId = this.partnerSubTypes.FirstOrDefault(w => w.Code == "T").Id;

            if ((this.partnerSubTypes.Any(x => x.Id == partner.SubTypeId && person.Contains(x.Code))
                || (partner.TypeId == typeId && partner.SubTypeId != subTypeId))
                && string.IsNullOrEmpty(partner.PreviousName))
            {
                var fieldMaidenName = this.FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerPreviousName);
                var fieldMaidenNameHUN = this.FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerPreviousName);
                AddDataImportLogEntry(DataCheckType.Error, "ERR009 " + fieldMaidenNameHUN, string.Format(Messages.ERR009, fieldMaidenNameHUN), partner.KBB, partner.RowInSourceFile, fieldMaidenName + 1);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Logs ERR026 for an empty deal ID without marking the row as faulty.
        /// </summary>
        private void ErrorEmptyDepositDealID(string[] inputRow, string fieldName)
        {
            var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            if (string.IsNullOrEmpty(inputRow[fieldIndex]))
            {
                AddDataImportErrorLogEntry("ERR026", string.Format(Messages.ERR026, fieldHungarianName, inputRow[fieldIndex]), inputRow, fieldIndex, null);
            }
        }

        /// <summary>
        /// Logs ERR031 for an empty accept place field, also without marking the row.
        /// </summary>
        private void ErrorEmptyDepositAcceptPlaceCode(string[] inputRow, string fieldName)
        {
            var fieldIndex = FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);
            string fieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(this.currentFileLoadType, this.currentSectionInDetailedFile, fieldName);

            if (string.IsNullOrEmpty(inputRow[fieldIndex]))
            {
                AddDataImportErrorLogEntry("ERR031", Messages.ERR031, inputRow, fieldIndex, null);
            }
        }

        /// <summary>
        /// Sums the three blocked amounts and compares them with capital plus interest. Blocked
        /// amounts of 100 + 50 + 0 = 150 against 100 + 20 = 120 give ERR018 at the money-laundering
        /// column. If any operand is null the sum is null and the comparison is false, so nothing
        /// is logged.
        /// </summary>
        private bool CheckDepositTokeKamatZarolas(ImportKBBDeposit deposit)
        {
            bool retVal = true;

            decimal? zarolasOsszeg = deposit.PenzmosasMiattiZaroltOsszeg + deposit.LakasceluHitelZaroltOsszeg + deposit.EgyebZaroltOsszeg;
            decimal? betetOsszeg = deposit.Capital + deposit.Interest;

            if (zarolasOsszeg > betetOsszeg)
            {
                var lineIndexZaroltOsszeg = this.FieldsMeta.GetFieldPositionBy(this.currentFileLoadType, this.currentSectionInDetailedFile, FieldsMeta.KbbDepositPenzmosasMiattiZaroltOsszeg);
                AddDataImportLogEntry(DataCheckType.Error, "ERR018", Messages.ERR018, deposit.KBB, deposit.RowInSourceFile, lineIndexZaroltOsszeg + 1);
                retVal = false;
            }

            return retVal;
        }

        #region Check kBB KBBPartner Deposit

        /// <summary>
        /// Compares one partner's declared totals with the sums of its deposits field by field,
        /// allowing a difference of up to 5.00. 1000.00 against 1004.99 passes; against 1005.01 it
        /// logs ERR017 with the deposit sum as error value and the partner value as expected. A
        /// partner without deposits gets only ERR008.
        /// </summary>
        private void CheckPartnerSumDepositSum(KeyValuePair<string, ComplexCheckAttributes> partnerDeposit)
        {
            if (!CheckDepositForPartner(partnerDeposit)) return;

            // GetValueOrDefault turns missing values into 0, so a partner capital that failed to
            // parse compares as 0 against its deposits.
            var tokedifference = Math.Abs(partnerDeposit.Value.PartnerSumCapital.GetValueOrDefault() - partnerDeposit.Value.DepositCapital.GetValueOrDefault());
            if (tokedifference > 5.00m)
            {
                // The names are looked up in the partner and deposit layouts with the section left
                // by the last row, which is NotSet. The entry carries the KBB and partner row but
                // no column.
                string partnerFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBPartner, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerSumCapital);
                string depositFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBDeposit, this.currentSectionInDetailedFile, FieldsMeta.KbbDepositCapital);
                AddDataImportLogEntry(DataCheckType.Error, "ERR017 " + partnerFieldHungarianName, string.Format(Messages.ERR017, partnerFieldHungarianName, depositFieldHungarianName), partnerDeposit.Key, partnerDeposit.Value.RowNum, null, $"{partnerDeposit.Value.DepositCapital}", $"{partnerDeposit.Value.PartnerSumCapital}");
            }

            var kamatdifference = Math.Abs((partnerDeposit.Value.PartnerSumInterest.GetValueOrDefault() - partnerDeposit.Value.DepositInterest.GetValueOrDefault()));
            if (kamatdifference > 5.00m)
            {
                string partnerFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBPartner, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerSumInterest);
                string depositFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBDeposit, this.currentSectionInDetailedFile, FieldsMeta.KbbDepositInterest);
                AddDataImportLogEntry(DataCheckType.Error, "ERR017 " + partnerFieldHungarianName, string.Format(Messages.ERR017, partnerFieldHungarianName, depositFieldHungarianName), partnerDeposit.Key, partnerDeposit.Value.RowNum, null, $"{partnerDeposit.Value.DepositInterest}", $"{partnerDeposit.Value.PartnerSumInterest}");
            }

            var masdifference = Math.Abs(partnerDeposit.Value.PartnerPenzmosasMiattiZaroltOsszeg.GetValueOrDefault() - partnerDeposit.Value.DepositPenzmosasMiattiZaroltOsszeg.GetValueOrDefault());
            if (masdifference > 5.00m)
            {
                string partnerFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBPartner, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerPenzmosasMiattiZaroltOsszeg);
                string depositFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBDeposit, this.currentSectionInDetailedFile, FieldsMeta.KbbDepositPenzmosasMiattiZaroltOsszeg);
                AddDataImportLogEntry(DataCheckType.Error, "ERR017 " + partnerFieldHungarianName, string.Format(Messages.ERR017, partnerFieldHungarianName, depositFieldHungarianName), partnerDeposit.Key, partnerDeposit.Value.RowNum, null, $"{partnerDeposit.Value.DepositPenzmosasMiattiZaroltOsszeg}", $"{partnerDeposit.Value.PartnerPenzmosasMiattiZaroltOsszeg}");
            }

            var lhdifference = Math.Abs(partnerDeposit.Value.PartnerLakasceluHitelZaroltOsszeg.GetValueOrDefault() - partnerDeposit.Value.DepositLakasceluHitelZaroltOsszeg.GetValueOrDefault());
            if (lhdifference > 5.00m)
            {
                string partnerFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBPartner, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerSzerzodesesKotelezettsegFedezetenkentZaroltOsszeg);
                string depositFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBDeposit, this.currentSectionInDetailedFile, FieldsMeta.KbbDepositSzerzodesesKotelezettsegFedezetenkentZaroltOsszeg);
                AddDataImportLogEntry(DataCheckType.Error, "ERR017 " + partnerFieldHungarianName, string.Format(Messages.ERR017, partnerFieldHungarianName, depositFieldHungarianName), partnerDeposit.Key, partnerDeposit.Value.RowNum, null, $"{partnerDeposit.Value.DepositLakasceluHitelZaroltOsszeg}", $"{partnerDeposit.Value.PartnerLakasceluHitelZaroltOsszeg}");
            }

            var egdifference = Math.Abs(partnerDeposit.Value.PartnerEgyebZaroltOsszeg.GetValueOrDefault() - partnerDeposit.Value.DepositEgyebZaroltOsszeg.GetValueOrDefault());
            if (egdifference > 5.00m)
            {
                string partnerFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBPartner, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerEgyebZaroltOsszeg);
                string depositFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBDeposit, this.currentSectionInDetailedFile, FieldsMeta.KbbDepositEgyebZaroltOsszeg);
                AddDataImportLogEntry(DataCheckType.Error, "ERR017 " + partnerFieldHungarianName, string.Format(Messages.ERR017, partnerFieldHungarianName, depositFieldHungarianName), partnerDeposit.Key, partnerDeposit.Value.RowNum, null, $"{partnerDeposit.Value.DepositEgyebZaroltOsszeg}", $"{partnerDeposit.Value.PartnerEgyebZaroltOsszeg}");
            }

        }

        /// <summary>
        /// Matches each partner's tax identifier against the presence of a deposit whose product
        /// type has code S. An identifier without such a deposit warns WAR014, and such a deposit
        /// without an identifier warns WAR017. These entries carry only the KBB, with no row.
        /// </summary>
        private void CheckPartnerTaxIdentificationNumber()
        {
            var startAccountId = productTypes.FirstOrDefault(w => w.Code == "S").Id;
            foreach (var partner in this.complexCheckAttributesDir)
            {
                if (!string.IsNullOrEmpty(partner.Value.PartnerTaxIdentifierNumber) && !partner.Value.Deposits.Any(a => a.ProductTypeId == startAccountId))
                {
                    AddDataImportLogEntry(DataCheckType.Warning, "WAR014", Messages.WAR014, partner.Value.KBB);
                }

                if (string.IsNullOrEmpty(partner.Value.PartnerTaxIdentifierNumber) && partner.Value.Deposits.Any(a => a.ProductTypeId == startAccountId))
                {
                    AddDataImportLogEntry(DataCheckType.Warning, "WAR017", Messages.WAR017, partner.Value.KBB);
                }
            }
        }

        /// <summary>
        /// Finds values shared by two or more registered partners and logs one entry per partner
        /// involved, ordered by the shared value. Tax identifiers warn WAR019, tax numbers are
        /// ERR033 errors, and document numbers warn WAR020. Comparison is exact, so a difference in
        /// case or spacing hides a duplicate.
        /// </summary>
        private void CheckKBBPartners()
        {

            // Tax identifiers "A1", "A1" and "B2" form the group A1 with count 2, so the two
            // partners holding A1 each get WAR019.
            var duplicatedPartnerTaxIdentifierNumbers = this.complexCheckAttributesDir.Where(w => !string.IsNullOrEmpty(w.Value.PartnerTaxIdentifierNumber)).Select(s => s.Value.PartnerTaxIdentifierNumber).GroupBy(g => g).Select(s => new { PartnerTaxIdentifierNumber = s.Key, Count = s.Count() }).Where(w => w.Count > 1).Select(s => s.PartnerTaxIdentifierNumber).ToList();
            foreach (var partner in this.complexCheckAttributesDir.Where(w => duplicatedPartnerTaxIdentifierNumbers.Contains(w.Value.PartnerTaxIdentifierNumber)).OrderBy(w => w.Value.PartnerTaxIdentifierNumber).ToList())
            {
                AddDataImportLogEntry(DataCheckType.Warning, "WAR019", Messages.WAR019, partner.Value.KBB, null, null, string.Format(Messages.INF001, partner.Value.PartnerTaxIdentifierNumber, this.partnerTypes.FirstOrDefault(w => w.Id == partner.Value.PartnerTypeId)?.Code));
            }

            // Duplicate tax numbers are errors; the ERR023 text, filled in with the number,
            // becomes the error value.
            var duplicatedPartnerTaxNumbers = this.complexCheckAttributesDir.Where(w => !string.IsNullOrEmpty(w.Value.PartnerTaxNumber)).Select(s => s.Value.PartnerTaxNumber).GroupBy(g => g).Select(s => new { PartnerTaxNumber = s.Key, Count = s.Count() }).Where(w => w.Count > 1).Select(s => s.PartnerTaxNumber).ToList();
            foreach (var partner in this.complexCheckAttributesDir.Where(w => duplicatedPartnerTaxNumbers.Contains(w.Value.PartnerTaxNumber)).OrderBy(w => w.Value.PartnerTaxNumber).ToList())
            {
                AddDataImportLogEntry(DataCheckType.Error, "ERR033", Messages.ERR033, partner.Value.KBB, null, null, string.Format(Messages.ERR023, partner.Value.PartnerTaxNumber));
            }

            var duplicatedPartnerSzemelyAzonositoOkmanySzamList = this.complexCheckAttributesDir.Where(w => !string.IsNullOrEmpty(w.Value.PartnerSzemelyAzonositoOkmanySzam)).Select(s => s.Value.PartnerSzemelyAzonositoOkmanySzam).GroupBy(g => g).Select(s => new { PartnerSzemelyAzonositoOkmanySzam = s.Key, Count = s.Count() }).Where(w => w.Count > 1).Select(s => s.PartnerSzemelyAzonositoOkmanySzam).ToList();
            foreach (var partner in this.complexCheckAttributesDir.Where(w => duplicatedPartnerSzemelyAzonositoOkmanySzamList.Contains(w.Value.PartnerSzemelyAzonositoOkmanySzam)).OrderBy(w => w.Value.PartnerSzemelyAzonositoOkmanySzam).ToList())
            {
                AddDataImportLogEntry(DataCheckType.Warning, "WAR020", Messages.WAR020, partner.Value.KBB, null, null, string.Format(Messages.INF002, partner.Value.PartnerSzemelyAzonositoOkmanySzam, this.partnerTypes.FirstOrDefault(w => w.Id == partner.Value.PartnerTypeId)?.Code));
            }

            // Partners with type code M are grouped by lower-cased previous name, mother name and
            // birth place together with the birth date, and every partner in a group of two or
            // more gets WAR021. Two null birth dates count as equal.
            var personId = this.partnerTypes.FirstOrDefault(w => w.Code == "M").Id;

            //Dupla 4T szűrés. Partner teljes neve null lehet.
            var duplicated4TList = this.complexCheckAttributesDir
                .Where(w => w.Value.PartnerTypeId == personId)
                                .Select(s => new
                                {
                                    PartnerPreviousName = s.Value.PartnerPreviousName.ToLower(),
                                    PartnerMotherName = s.Value.PartnerMotherName.ToLower(),
                                    PartnerBirthDate = s.Value.PartnerBirthDate,
                                    PartnerBirthPlace = s.Value.PartnerBirthPlace.ToLower()
                                }).GroupBy(g => new
                                {
                                    g.PartnerPreviousName,
                                    g.PartnerMotherName,
                                    g.PartnerBirthDate,
                                    g.PartnerBirthPlace
                                }).Select(s => new
                                {
                                    s.Key.PartnerPreviousName,
                                    s.Key.PartnerMotherName,
                                    s.Key.PartnerBirthDate,
                                    s.Key.PartnerBirthPlace,
                                    Count = s.Count()
                                }).Where(w => w.Count > 1).ToList();
            // Each partner whose four values match a duplicated group is reported with those
            // values formatted through WAR009, the date shown as a short date string or left
            // empty.
            foreach (var partner in this.complexCheckAttributesDir.Where(w => duplicated4TList.Any(a =>
                                        a.PartnerPreviousName == w.Value.PartnerPreviousName?.ToLower()
                                        && a.PartnerMotherName == w.Value.PartnerMotherName?.ToLower()
                                        && a.PartnerBirthDate == w.Value.PartnerBirthDate
                                        && a.PartnerBirthPlace == w.Value.PartnerBirthPlace?.ToLower())))
            {
                AddDataImportLogEntry(DataCheckType.Warning, "WAR021", Messages.WAR021, partner.Value.KBB, null, null, string.Format(Messages.WAR009, partner.Value.PartnerPreviousName, partner.Value.PartnerMotherName, partner.Value.PartnerBirthDate.HasValue ? partner.Value.PartnerBirthDate.Value.ToShortDateString() : string.Empty, partner.Value.PartnerBirthPlace));
            }
        }

        /// <summary>
        /// Pairwise form of the duplicate checks for one partner. It scans the whole dictionary for
        /// another KBB with the same tax identifier (WAR007), tax number (ERR023) or document
        /// number (WAR008), or, for type M, the same four identity values (WAR009).
        /// </summary>
        private void CheckKBBPartners(KeyValuePair<string, ComplexCheckAttributes> partner)
        {
            if (!string.IsNullOrEmpty(partner.Value.PartnerTaxIdentifierNumber) && this.complexCheckAttributesDir.Any(a => a.Value.PartnerTaxIdentifierNumber == partner.Value.PartnerTaxIdentifierNumber && a.Key != partner.Key))
            {
                AddDataImportLogEntry(DataCheckType.Warning, "WAR007 " + partner.Value.PartnerTaxIdentifierNumber, string.Format(Messages.WAR007, partner.Value.PartnerTaxIdentifierNumber), partner.Value.KBB);
            }

            if (!string.IsNullOrEmpty(partner.Value.PartnerTaxNumber) && this.complexCheckAttributesDir.Any(a => a.Value.PartnerTaxNumber == partner.Value.PartnerTaxNumber && a.Key != partner.Key))
            {
                AddDataImportLogEntry(DataCheckType.Error, "ERR023 " + partner.Value.PartnerTaxNumber, string.Format(Messages.ERR023, partner.Value.PartnerTaxNumber), partner.Value.KBB);
            }

            if (!string.IsNullOrEmpty(partner.Value.PartnerSzemelyAzonositoOkmanySzam) && this.complexCheckAttributesDir.Any(a => a.Value.PartnerSzemelyAzonositoOkmanySzam == partner.Value.PartnerSzemelyAzonositoOkmanySzam && a.Key != partner.Key))
            {
                AddDataImportLogEntry(DataCheckType.Warning, "WAR008 " + partner.Value.PartnerSzemelyAzonositoOkmanySzam, string.Format(Messages.WAR008, partner.Value.PartnerSzemelyAzonositoOkmanySzam), partner.Value.KBB);
            }

            var personId = this.partnerTypes.FirstOrDefault(w => w.Code == "M").Id;
            if (partner.Value.PartnerTypeId == personId
                    && this.complexCheckAttributesDir.Any(a => a.Key != partner.Key && a.Value.PartnerTypeId == partner.Value.PartnerTypeId
                    && a.Value.PartnerPreviousName.ToLower() == partner.Value.PartnerPreviousName.ToLower()
                    && a.Value.PartnerMotherName.ToLower() == partner.Value.PartnerMotherName.ToLower()
                    && a.Value.PartnerBirthDate == partner.Value.PartnerBirthDate
                    && a.Value.PartnerBirthPlace.ToLower() == partner.Value.PartnerBirthPlace.ToLower()))
            {
                AddDataImportLogEntry(DataCheckType.Warning, "WAR009 " + partner.Value.PartnerPreviousName, string.Format(
                    Messages.WAR009
                    , partner.Value.PartnerPreviousName
                    , partner.Value.PartnerMotherName
                    , partner.Value.PartnerBirthDate.Value.ToShortDateString()
                    , partner.Value.PartnerBirthPlace), partner.Value.KBB);
            }
        }

        /// <summary>
        /// Runs the duplicate-deposit check for each partner; ComplexCheck routes these entries to
        /// DepositErrors.
        /// </summary>
        private void CheckKBBDeposits()
        {
            foreach (var partner in this.complexCheckAttributesDir)
            {
                CheckKBBDeposits(partner);
            }
        }

        /// <summary>
        /// Groups one partner's deposits by account number, deal ID and accept place code. Each
        /// group seen more than once logs one WAR016, so three identical deposits give one warning,
        /// not two.
        /// </summary>
        private void CheckKBBDeposits(KeyValuePair<string, ComplexCheckAttributes> partner)
        {
            var errorItems = partner.Value.Deposits.GroupBy(g => new { g.AccountNumber, g.DealID, g.DepositAcceptPlaceCodeCode })
                                        .Select(s => new
                                        {
                                            s.Key.AccountNumber,
                                            s.Key.DealID,
                                            s.Key.DepositAcceptPlaceCodeCode,
                                            Count = s.Count()
                                        }).Where(w => w.Count > 1).ToList();

            errorItems.ForEach(account =>
            {
                AddDataImportLogEntry(DataCheckType.Warning, "WAR016 " + partner.Key, string.Format(Messages.WAR016, partner.Key, account.AccountNumber, account.DealID, account.DepositAcceptPlaceCodeCode), partner.Value.KBB);
            });
        }

        /// <summary>
        /// Adds up the partner and deposit totals over all registered partners, counting nulls as
        /// 0. It logs ERR016 for each field whose totals differ by more than 25.00, with an empty
        /// KBB and no row. Partners without deposits still add their declared totals here.
        /// </summary>
        private void CheckPartnerSumDepositSumForAll()
        {
            decimal partnerSumCapital = 0;
            decimal depositSumCapital = 0;
            decimal partnerSumInterest = 0;
            decimal depositSumInterest = 0;
            decimal partnerPenzmosasMiattiZaroltOsszeg = 0;
            decimal depositPenzmosasMiattiZaroltOsszeg = 0;
            decimal partnerLakasceluHitelZaroltOsszeg = 0;
            decimal depositLakasceluHitelZaroltOsszeg = 0;
            decimal partnerEgyebZaroltOsszeg = 0;
            decimal depositEgyebZaroltOsszeg = 0;

            foreach (var partner in this.complexCheckAttributesDir)
            {
                partnerSumCapital += partner.Value.PartnerSumCapital.GetValueOrDefault();
                depositSumCapital += partner.Value.DepositCapital.GetValueOrDefault();
                partnerSumInterest += partner.Value.PartnerSumInterest.GetValueOrDefault();
                depositSumInterest += partner.Value.DepositInterest.GetValueOrDefault();
                partnerPenzmosasMiattiZaroltOsszeg += partner.Value.PartnerPenzmosasMiattiZaroltOsszeg.GetValueOrDefault();
                depositPenzmosasMiattiZaroltOsszeg += partner.Value.DepositPenzmosasMiattiZaroltOsszeg.GetValueOrDefault();
                partnerLakasceluHitelZaroltOsszeg += partner.Value.PartnerLakasceluHitelZaroltOsszeg.GetValueOrDefault();
                depositLakasceluHitelZaroltOsszeg += partner.Value.DepositLakasceluHitelZaroltOsszeg.GetValueOrDefault();
                partnerEgyebZaroltOsszeg += partner.Value.PartnerEgyebZaroltOsszeg.GetValueOrDefault();
                depositEgyebZaroltOsszeg += partner.Value.DepositEgyebZaroltOsszeg.GetValueOrDefault();

            }

            var tokedifferenceAll = Math.Abs(partnerSumCapital - depositSumCapital);
            if (tokedifferenceAll > 25.00m)
            {
                string partnerFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBPartner, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerSumCapital);
                string depositFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBDeposit, this.currentSectionInDetailedFile, FieldsMeta.KbbDepositCapital);
                AddDataImportLogEntry(DataCheckType.Error, "ERR016 " + partnerFieldHungarianName, string.Format(Messages.ERR016, partnerFieldHungarianName, depositFieldHungarianName), "", null, null, $"{depositSumCapital}", $"{partnerSumCapital}");
            }

            var kamatdifferenceAll = Math.Abs((partnerSumInterest - depositSumInterest));
            if (kamatdifferenceAll > 25.00m)
            {
                string partnerFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBPartner, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerSumInterest);
                string depositFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBDeposit, this.currentSectionInDetailedFile, FieldsMeta.KbbDepositInterest);
                AddDataImportLogEntry(DataCheckType.Error, "ERR016 " + partnerFieldHungarianName, string.Format(Messages.ERR016, partnerFieldHungarianName, depositFieldHungarianName), "", null, null, $"{depositSumInterest}", $"{partnerSumInterest}");
            }

            var masdifferenceAll = Math.Abs(partnerPenzmosasMiattiZaroltOsszeg - depositPenzmosasMiattiZaroltOsszeg);
            if (masdifferenceAll > 25.00m)
            {
                string partnerFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBPartner, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerPenzmosasMiattiZaroltOsszeg);
                string depositFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBDeposit, this.currentSectionInDetailedFile, FieldsMeta.KbbDepositPenzmosasMiattiZaroltOsszeg);
                AddDataImportLogEntry(DataCheckType.Error, "ERR016 " + partnerFieldHungarianName, string.Format(Messages.ERR016, partnerFieldHungarianName, depositFieldHungarianName), "", null, null, $"{depositPenzmosasMiattiZaroltOsszeg}", $"{partnerPenzmosasMiattiZaroltOsszeg}");
            }

            var lhdifferenceAll = Math.Abs(partnerLakasceluHitelZaroltOsszeg - depositLakasceluHitelZaroltOsszeg);
            if (lhdifferenceAll > 25.00m)
            {
                string partnerFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBPartner, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerSzerzodesesKotelezettsegFedezetenkentZaroltOsszeg);
                string depositFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBDeposit, this.currentSectionInDetailedFile, FieldsMeta.KbbDepositSzerzodesesKotelezettsegFedezetenkentZaroltOsszeg);
                AddDataImportLogEntry(DataCheckType.Error, "ERR016 " + partnerFieldHungarianName, string.Format(Messages.ERR016, partnerFieldHungarianName, depositFieldHungarianName), "", null, null, $"{depositLakasceluHitelZaroltOsszeg}", $"{partnerLakasceluHitelZaroltOsszeg}");
            }

            var egdifferenceAll = Math.Abs(partnerEgyebZaroltOsszeg - depositEgyebZaroltOsszeg);
            if (egdifferenceAll > 25.00m)
            {
                string partnerFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBPartner, this.currentSectionInDetailedFile, FieldsMeta.KbbPartnerEgyebZaroltOsszeg);
                string depositFieldHungarianName = FieldsMeta.GetFieldHungarianNameBy(FileLoadTypeEnum.KBBDeposit, this.currentSectionInDetailedFile, FieldsMeta.KbbDepositEgyebZaroltOsszeg);
                AddDataImportLogEntry(DataCheckType.Error, "ERR016 " + partnerFieldHungarianName, string.Format(Messages.ERR016, partnerFieldHungarianName, depositFieldHungarianName), "", null, null, $"{depositEgyebZaroltOsszeg}", $"{partnerEgyebZaroltOsszeg}");
            }
        }

        /// <summary>
        /// Returns false with ERR008 at the partner's row when no deposit was counted for it.
        /// </summary>
        private bool CheckDepositForPartner(KeyValuePair<string, ComplexCheckAttributes> partnerDeposit)
        {
            if (partnerDeposit.Value.NumOfDeposit < 1)
            {
                AddDataImportLogEntry(DataCheckType.Error, "ERR008", Messages.ERR008, partnerDeposit.Key, partnerDeposit.Value.RowNum);
                return false;
            }
            return true;
        }
        #endregion

        #region Hibaüzenet jelentéshez

        /// <summary>
        /// These wrappers fix the severity. The row-based overload below pulls the KBB, row number
        /// and error value out of the row itself.
        /// </summary>
        private void AddDataImportErrorLogEntry(string messageType, string message, string[] inputRow, int columnIndex, string expected)
        {
            AddDataImportLogEntry(DataCheckType.Error, messageType, message, inputRow, columnIndex, expected);
        }

        private void AddDataImportWarningLogEntry(string messageType, string message, string[] inputRow, int columnIndex, string expected)
        {
            AddDataImportLogEntry(DataCheckType.Warning, messageType, message, inputRow, columnIndex, expected);
        }

        /// <summary>
        /// Takes the KBB from the first cell, the row number from the last item and the error value
        /// from the flagged cell. The column is shifted to 1-based, so index 0 is reported as
        /// column 1.
        /// </summary>
        private void AddDataImportLogEntry(DataCheckType type, string messageType, string message, string[] inputRow, int columnIndex, string expected)
        {
            AddDataImportLogEntry(type, messageType, message, inputRow[0], int.Parse(inputRow[inputRow.Length - 1]), columnIndex + 1, inputRow[columnIndex], expected);
        }

        /// <summary>
        /// Central sink: every finding becomes one DataCheckError in the current buffer. Column
        /// numbers given here are already 1-based, which is why the entity-level checks pass their
        /// position plus 1.
        /// </summary>
        private void AddDataImportLogEntry(DataCheckType type, string messageType, string message, string kbb, int? rownum = null, int? columnNum = null, string error = null, string expected = null)
        {
            errors.Add(new DataCheckError()
            {
                Type = type,
                messageType = messageType,
                KBB = kbb,
                RowNumber = rownum,
                ColumnNumber = columnNum,
                Message = message,
                ErrorValue = error,
                ExpectedValue = expected
            });
        }

        /// <summary>
        /// Used when a row's item count does not match the layout. The raw line, cut to
        /// maxErrorValueLength characters, becomes the error value, so a 2000-character line with a
        /// limit of 500 keeps its first 500, while a null or empty line is kept as it is. No KBB or
        /// column is set.
        /// </summary>
        private void AddDataImportFieldNumberErrorLogEntry(string[] inputRow, int maxErrorValueLength)
        {
            var error = inputRow[inputRow.Length - 2];
            var fittedError = string.IsNullOrEmpty(error) ? error : error.Substring(0, Math.Min(error.Length, maxErrorValueLength));
            errors.Add(new DataCheckError()
            {
                Type = DataCheckType.Error,
                messageType = "ERR001",
                RowNumber = int.Parse(inputRow[inputRow.Length - 1]),
                Message = Messages.ERR001,
                ErrorValue = fittedError
            });
        }
        #endregion
    }
}
