/*
 * Drives DataCheckHandler through KbbFiles on small delivery files and asserts the entries it
 * reports: message code, KBB, row, column, message, and found and expected values. Rows count the
 * header as row 1, so the first data row is row 2, and columns are 1-based. Each test starts from
 * KbbFiles defaults and changes a few cells, so the asserted entries trace back to those cells.
 * xUnit creates a new instance per test and disposes it afterwards, so each test writes into its
 * own temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Torralix.StandardDataCheck.Enums;
using Xunit;
using static Torralix.StandardDataCheck.Tests.KbbFiles;

namespace Torralix.StandardDataCheck.Tests
{
    public class DataCheckHandlerTests : IDisposable
    {
        readonly KbbFiles files = new KbbFiles();

        public void Dispose() => files.Dispose();

        /// <summary>
        /// Assert.Single fails on zero or several matches, so each lookup also proves the entry is
        /// not repeated for that code and KBB.
        /// </summary>
        static DataCheckError Single(List<DataCheckError> entries, string messageType, string kbb)
        {
            return Assert.Single(entries, e => e.messageType == messageType && e.KBB == kbb);
        }

        [Fact]
        public void CustomerFileReportsTheRowAndColumnOfAnEmptyRequiredField()
        {
            // K2 lands on row 3 with capital 0 and an empty Név in column 4. K1's 1000.00 matches
            // its one deposit of 1000.00, so K1 draws nothing.
            var handler = files.Check(new[] { Partner("K1"), Partner("K2", "0", (4, Q(""))) }, new[] { Deposit("K1") });

            Assert.DoesNotContain(handler.PartnerErrors, e => e.KBB == "K1");
            // First rather than Single: K2 has no deposit, which in the tolerance test draws
            // ERR008 as well.
            var error = handler.PartnerErrors.First(e => e.messageType == "ERR009 Név");
            Assert.Equal(DataCheckType.Error, error.Type);
            Assert.Equal("K2", error.KBB);
            Assert.Equal(3, error.RowNumber);
            Assert.Equal(4, error.ColumnNumber);
            Assert.Equal("A(z) Név mező kitöltése kötelező.", error.Message);
        }

        [Fact]
        public void DepositFileReportsAnUnknownCurrency()
        {
            // The two deposits, 1000.00 and 500.00 on a separate account A2, add up to the
            // customer's 1500.00. That leaves the unknown currency in column 9 of row 3 as the
            // only entry.
            var handler = files.Check(new[] { Partner("K1", "1500.00") }, new[] { Deposit("K1"), Deposit("K1", "500.00", "A2", (9, Q("XYZ"))) });

            var error = Assert.Single(handler.DepositErrors);
            Assert.Equal("ERR014 Betét devizaneme", error.messageType);
            Assert.Equal(3, error.RowNumber);
            Assert.Equal(9, error.ColumnNumber);
            Assert.Equal("XYZ", error.ErrorValue);
        }

        [Fact]
        public void AuthorisedPersonsFileIsCheckedAgainstItsLayout()
        {
            // A company with zero amounts and one zero deposit is used because a private customer
            // with an authorised person draws ERR007 in another test. The second row empties
            // column 2 and puts 21 digits in the phone column 11.
            var handler = files.Check(new[] { Company("K1") }, new[] { Deposit("K1", "0") },
                new[] { Rendelkezo("K1"), Rendelkezo("K1", (2, Q("")), (11, Q(new string('1', 21)))) });

            // The expected order puts the column-2 entry before the column-11 one of the same row.
            Assert.Equal(new[] { "ERR009 Rendelkezés módja", "ERR019 Telefonszám" }, handler.RendelkezoErrors.Select(e => e.messageType));
            Assert.All(handler.RendelkezoErrors, e => Assert.Equal(3, e.RowNumber));
            Assert.Equal(new int?[] { 2, 11 }, handler.RendelkezoErrors.Select(e => e.ColumnNumber));
        }

        [Fact]
        public void ComplexCheckComparesCustomerTotalsWithTheirDeposits()
        {
            // K1's deposits 600.00 + 400.00 equal its 1000.00, while K2's single 400.00 is 100
            // short of its 500.00. The file totals differ the same way, 1400 against 1500.
            var handler = files.Check(new[] { Partner("K1"), Partner("K2", "500.00") }, new[] { Deposit("K1", "600.00"), Deposit("K1", "400.00", "A2"), Deposit("K2", "400.00") });

            Assert.Equal(new[] { "ERR017 Összes tőke", "ERR016 Összes tőke" }, handler.PartnerErrors.Select(e => e.messageType));
            var error = handler.PartnerErrors[0];
            Assert.Equal("K2", error.KBB);
            Assert.Equal(3, error.RowNumber);
            // Both values are compared as parsed decimals, the deposit sum against the customer's
            // capital, not as text.
            Assert.Equal(400m, decimal.Parse(error.ErrorValue));
            Assert.Equal(500m, decimal.Parse(error.ExpectedValue));
            Assert.Empty(handler.DepositErrors);
        }

        [Fact]
        public void HeaderMustHaveEveryColumnWithItsExactTitle()
        {
            // The customer header loses its last title, leaving 27 columns while every row keeps
            // 28; the authorised-persons header renames column 11.
            var handler = files.Check(new[] { Partner("K1") }, new[] { Deposit("K1") }, new[] { Rendelkezo("K1") },
                PartnerHeader.Substring(0, PartnerHeader.LastIndexOf(';')), RendelkezoHeader.Replace("Telefonszám", "Telefon"));

            // Header entries carry the first header cell, KBB azonosító, in their KBB field, which
            // is why the lookup uses that text.
            var count = Single(handler.PartnerErrors, "ERR027", "KBB azonosító");
            Assert.Equal("A fejléc oszlopszáma nem megfelelő, elvárt oszlopszám: 28.", count.Message);
            var title = Single(handler.RendelkezoErrors, "ERR028 Telefonszám", "KBB azonosító");
            Assert.Equal("A fejléc Telefon oszlopneve nem megfelelő, elvárt oszlopnév: Telefonszám.", title.Message);
            Assert.Equal(11, title.ColumnNumber);
            Assert.Equal("Telefon", title.ErrorValue);
        }

        [Fact]
        public void RowWithWrongFieldCountIsReportedOnceAndNotRegistered()
        {
            // Cutting at the last semicolon leaves 27 cells in K1's row.
            var shortRow = Partner("K1").Substring(0, Partner("K1").LastIndexOf(';'));
            var handler = files.Check(new[] { shortRow }, new[] { Deposit("K1") });

            var error = Assert.Single(handler.PartnerErrors);
            Assert.Equal("ERR001", error.messageType);
            Assert.Equal(2, error.RowNumber);
            // ErrorValue is the raw row with its quote marks removed.
            Assert.Equal(shortRow.Replace("\"", ""), error.ErrorValue);
            // The short row is not registered as a customer, so K1's deposit draws ERR006 as for
            // an unknown KBB.
            Single(handler.DepositErrors, "ERR006", "K1");
        }

        [Fact]
        public void FieldRulesReportEachBrokenCell()
        {
            // Each customer breaks one rule, with capital 0 and no deposits. Their other entries,
            // such as ERR008, do not disturb lookups by code and KBB.
            var handler = files.Check(new[]
            {
                Partner("K1", "0", (20, Q(""))),
                Partner("K2", "abc"),
                Partner("K3", "1,000.00"),
                Partner("K4", "0", (22, "-5")),
                Partner("K5", "0", (10, Q("XX"))),
                Partner("K6", "0", (8, "02/01/1980")),
                Partner("K7", "0", (4, Q("Kiss " + new string('a', 96)))),
                Partner("K8", "0", (20, "Fő utca 1.")),
                Partner("K9", "0", (8, Q("1980.01.02"))),
                Partner("K10", "0", (8, "1980-05-01")),
            }, new string[0]);

            Single(handler.PartnerErrors, "ERR009 Cím", "K1");
            // Non-numeric capital draws E010, and 1,000.00 with a thousands separator draws
            // ERR011. Each is expected once for Összes tőke, although the capital also fills
            // columns 26 and 28.
            Single(handler.PartnerErrors, "E010 Összes tőke", "K2");
            Single(handler.PartnerErrors, "ERR011 Összes tőke", "K3");
            // A negative interest of -5 in column 22 draws ERR010.
            Single(handler.PartnerErrors, "ERR010 Összes kamat", "K4");
            Single(handler.PartnerErrors, "ERR014 Adóilletőség", "K5");
            Single(handler.PartnerErrors, "ERR015 Születési idő/alapítás ideje", "K6");
            // K7's name is "Kiss " plus 96 letters, 101 characters, one over the 100 given as
            // ExpectedValue.
            Assert.Equal("100", Single(handler.PartnerErrors, "ERR019 Név", "K7").ExpectedValue);
            // The default address is quoted; written without quotes it draws ERR020.
            Single(handler.PartnerErrors, "ERR020 Cím", "K8");
            // The default date 1980.01.02 is unquoted. In quotes it draws ERR025, while the
            // layouts 02/01/1980 and 1980-05-01 draw ERR015 at column 8.
            Single(handler.PartnerErrors, "ERR025 Születési idő/alapítás ideje", "K9");
            Assert.Equal(8, Single(handler.PartnerErrors, "ERR015 Születési idő/alapítás ideje", "K10").ColumnNumber);
        }

        [Fact]
        public void PartnerTypeRulesCheckSubtypesAndHungarianAddresses()
        {
            var handler = files.Check(new[]
            {
                Partner("K1", "0", (2, Q("C")), (3, Q("O"))),
                Partner("K2", "0", (3, Q("V"))),
                Partner("K3", "0", (18, Q("0123")), (19, Q("Pécs"))),
                Partner("K4", "0", (18, Q("9021"))),
                Partner("K5", "0", (19, Q("Győr"))),
                Partner("K6", "0", (17, Q("AT")), (18, Q("0123")), (19, Q("Wien"))),
            }, new string[0]);

            // A company (C) with subtype O is reported at column 3, and its empty Nyilvántartási
            // szám at column 14.
            Assert.Equal(3, Single(handler.PartnerErrors, "ERR021", "K1").ColumnNumber);
            Assert.Equal(14, Single(handler.PartnerErrors, "ERR030 Nyilvántartási szám", "K1").ColumnNumber);
            Single(handler.PartnerErrors, "ERR022", "K2");
            Single(handler.PartnerErrors, "ERR029", "K3");
            // Changing only the postal code or only the town of the default Budapest address gives
            // a warning on the changed column.
            Assert.Equal(18, Single(handler.PartnerErrors, "WAR010 Irányítószám", "K4").ColumnNumber);
            Assert.Equal(19, Single(handler.PartnerErrors, "WAR015 Település", "K5").ColumnNumber);
            // With country AT in column 17, the same postal code and a foreign town draw nothing
            // but ERR008, the entry expected for a customer without a deposit.
            Assert.DoesNotContain(handler.PartnerErrors, e => e.KBB == "K6" && e.messageType != "ERR008");
        }

        [Fact]
        public void RepeatedKbbKeepsTheFirstCustomer()
        {
            // The second K1 on row 3 has capital 5000.00. Had it replaced the first, the 1000.00
            // deposit would miss it and draw ERR017.
            var handler = files.Check(new[] { Partner("K1"), Partner("K1", "5000.00") }, new[] { Deposit("K1") });

            Assert.Equal(3, Single(handler.PartnerErrors, "ERR005", "K1").RowNumber);
            Assert.DoesNotContain(handler.PartnerErrors, e => e.messageType.StartsWith("ERR017"));
        }

        [Fact]
        public void DepositsAndAuthorisedPersonsNeedTheirCustomer()
        {
            // K1 is a private person and K2 a company; K3 appears only in the deposit and
            // authorised-persons files.
            var handler = files.Check(new[] { Partner("K1"), Company("K2") }, new[] { Deposit("K1"), Deposit("K2", "0"), Deposit("K3") },
                new[] { Rendelkezo("K1"), Rendelkezo("K2"), Rendelkezo("K3") });

            Assert.Equal(4, Single(handler.DepositErrors, "ERR006", "K3").RowNumber);
            // The private customer's authorised person draws ERR007 and the company's draws
            // nothing, hence a count of two.
            Assert.Equal(2, Single(handler.RendelkezoErrors, "ERR007", "K1").RowNumber);
            Assert.Equal(4, Single(handler.RendelkezoErrors, "ERR006", "K3").RowNumber);
            Assert.Equal(2, handler.RendelkezoErrors.Count);
        }

        [Fact]
        public void DepositRulesCheckBlockedAmountsAndDealId()
        {
            var handler = files.Check(new[] { Partner("K1", "2000.00", (23, "60"), (24, "30"), (25, "20")), Partner("K2", "100.00", (23, "60"), (24, "30"), (25, "15")) },
                new[]
                {
                    Deposit("K1", "100.00", "A1", (13, "5"), (14, "60"), (15, "30"), (16, "20")),
                    Deposit("K1", "1900.00", "A2", (6, Q("B")), (4, Q(""))),
                    Deposit("K2", "100.00", "A3", (13, "5"), (14, "60"), (15, "30"), (16, "15")),
                    Deposit("K1", "0", "A4", (6, Q("b")), (4, Q(""))),
                });

            // Row 2 blocks 60 + 30 + 20 = 110 against 100.00 capital and 5 interest. K2's row 4
            // blocks 60 + 30 + 15 = 105 and draws nothing. Capitals balance at 100 + 1900 + 0 =
            // 2000 for K1 and 100 for K2, and each customer's blocked columns 23 to 25 equal its
            // deposits' columns 14 to 16.
            var blocked = Single(handler.DepositErrors, "ERR018", "K1");
            Assert.Equal(2, blocked.RowNumber);
            Assert.Equal(14, blocked.ColumnNumber);
            // Rows 3 and 5 empty the deal id in column 4, with product type B and b; both are
            // expected as ERR026.
            Assert.Equal(new int?[] { 3, 5 }, handler.DepositErrors.Where(e => e.messageType == "ERR026").Select(e => e.RowNumber));
            Assert.DoesNotContain(handler.DepositErrors, e => e.KBB == "K2");
        }

        [Fact]
        public void SumsAreComparedWithTheirTolerances()
        {
            // K1 to K5 each hold 1000.00 against a 995.00 deposit, a 5.00 gap, and the file totals
            // are 5000 against 4975, a 25.00 gap. K6 has capital 0 and no deposit.
            var partners = new[] { Partner("K1"), Partner("K2"), Partner("K3"), Partner("K4"), Partner("K5"), Partner("K6", "0") };
            var deposits = new List<string> { Deposit("K1", "995.00"), Deposit("K2", "995.00"), Deposit("K3", "995.00"), Deposit("K4", "995.00"), Deposit("K5", "995.00") };

            var withinTolerance = files.Check(partners, deposits);
            // Neither gap draws an entry; only K6's missing deposit gives ERR008.
            Assert.Equal(new[] { "ERR008" }, withinTolerance.PartnerErrors.Select(e => e.messageType));
            Assert.Equal("K6", withinTolerance.PartnerErrors[0].KBB);

            // Lowering one deposit by 0.01 makes the gaps 5.01 and 25.01, and both sum checks
            // fire. The same KbbFiles rewrites the same file names, so the second Check reads the
            // new deposits.
            deposits[4] = Deposit("K5", "994.99");
            var beyondTolerance = files.Check(partners, deposits);
            Single(beyondTolerance.PartnerErrors, "ERR017 Összes tőke", "K5");
            var fileWide = Single(beyondTolerance.PartnerErrors, "ERR016 Összes tőke", "");
            // The file-wide entry belongs to no row and has an empty KBB.
            Assert.Null(fileWide.RowNumber);
            Assert.Equal(4974.99m, decimal.Parse(fileWide.ErrorValue));
            Assert.Equal(5000m, decimal.Parse(fileWide.ExpectedValue));
        }

        [Fact]
        public void SharedIdentifiersAndRepeatedDepositsAreReported()
        {
            // Defaults give each customer its own tax id, birth name (Kiss plus KBB) and Sz. az.
            // sz. (KBB plus AB), so only the overrides clash. K2 shares K1's tax id and K1AB, K3
            // shares K1's tax number and birth name, and K4 repeats that birth name and the birth
            // place in upper case.
            var handler = files.Check(new[]
            {
                Partner("K1", "0", (15, Q("8123456789")), (16, Q("11111111"))),
                Partner("K2", "0", (15, Q("8123456789")), (11, Q("K1AB"))),
                Partner("K3", "0", (16, Q("11111111")), (6, Q("Kiss K1"))),
                Partner("K4", "0", (6, Q("KISS K1")), (9, Q("BUDAPEST"))),
                Partner("K5", "0"),
            }, new[] { Deposit("K1", "0"), Deposit("K1", "0"), Deposit("K2", "0"), Deposit("K3", "0"), Deposit("K4", "0"), Deposit("K5", "0") });

            var codes = handler.PartnerErrors.Where(e => e.messageType.StartsWith("WAR019") || e.messageType.StartsWith("ERR033") || e.messageType.StartsWith("WAR020") || e.messageType.StartsWith("WAR021"))
                .Select(e => e.messageType + " " + e.KBB);
            // Entries are expected grouped by code, with KBBs ascending in each group; K4 in the
            // WAR021 group shows that case is ignored there.
            Assert.Equal(new[] { "WAR019 K1", "WAR019 K2", "ERR033 K1", "ERR033 K3", "WAR020 K1", "WAR020 K2", "WAR021 K1", "WAR021 K3", "WAR021 K4" }, codes);
            Assert.Equal("Adóazonosító jel: 8123456789, típus: M", Single(handler.PartnerErrors, "WAR019", "K2").ErrorValue);
            Assert.Equal("Ismétlődő adószám: 11111111", Single(handler.PartnerErrors, "ERR033", "K3").ErrorValue);
            // The two K1 deposits share the default account, deal id and claim E000, which gives
            // one WAR016; all amounts are 0, so the sums agree.
            var deposit = Assert.Single(handler.DepositErrors);
            Assert.Equal("WAR016 K1", deposit.messageType);
            Assert.Equal("A(z) K1 ügyfélnél a számlaszám (1170-K1), az ügyletazonosító (D-K1) és a biztosítási jogcím (E000) együtt többször szerepel.", deposit.Message);
        }

        [Fact]
        public void QuotedValueKeepsSeparatorAndDoubledQuote()
        {
            // The cell is written raw because Q would not double the inner quote: it is quoted,
            // with a doubled quote and a semicolon inside.
            var handler = files.Check(new[] { Partner("K1", "1000.00", (6, "\"Kiss\"\"Anna;Bt\"")) }, new[] { Deposit("K1") });

            var warning = Assert.Single(handler.PartnerErrors);
            Assert.Equal("WAR005 Születési név", warning.messageType);
            // The value comes back unquoted, with one quote mark and the semicolon kept inside it.
            Assert.Equal("Kiss\"Anna;Bt", warning.ErrorValue);

            // The file loses its final CRLF, yet its last row is still read: K077's missing
            // customer gives ERR006, and the empty phone column draws nothing. The
            // authorised-persons list was still empty, as the first Check wrote no such file.
            var withoutLineEnd = files.Write("001KBBRendelkezo20261214.csv", new[] { RendelkezoHeader, Rendelkezo("K077", (11, Q(""))) });
            var bytes = File.ReadAllBytes(withoutLineEnd);
            File.WriteAllBytes(withoutLineEnd, bytes.Take(bytes.Length - 2).ToArray());
            handler.CheckFile(withoutLineEnd, FileLoadTypeEnum.KBBRendelkezo);
            Assert.Equal("ERR006", Assert.Single(handler.RendelkezoErrors).messageType);
        }
    }
}
