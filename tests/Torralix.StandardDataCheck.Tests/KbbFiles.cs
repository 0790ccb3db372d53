/*
 * Builds rows of the three delivery files from defaults that the tests treat as clean, joining
 * cells with semicolons, text quoted by Q and dates and amounts bare. A test can override single
 * cells by 1-based column. Write stores lines in a folder made per instance, Check writes and
 * checks all files of one run, and Dispose deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Torralix.StandardDataCheck.Enums;

namespace Torralix.StandardDataCheck.Tests
{
    /// <summary>
    /// Writes delivery files in Windows-1250 to a temporary folder and checks them the way the
    /// desktop program does.
    /// </summary>
    public sealed class KbbFiles : IDisposable
    {
        /// <summary>
        /// Column counts and titles must match these headers exactly; the header test breaks them
        /// to draw ERR027 and ERR028, and the row builders place cells in this order.
        /// </summary>
        public const string PartnerHeader = "KBB azonosító;Típus 1;Típus 2;Név;Cég teljes neve;Születési név;Anyja neve;Születési idő/alapítás ideje;Születési hely;Adóilletőség;Sz. az. sz.;Sz. az. típus;Cégjegyzékszám;Nyilvántartási szám;Adóazonosító jel;Adószám;Ország;Irányítószám;Település;Cím;Összes tőke;Összes kamat;Pénzmosás miatti zárolt összeg;Szerződéses kötelezettség fedezeteként zárolt összeg;Egyéb zárolt összeg;OBA kártalanítási kötelezettség;Lejárt tartozás;Konszolidált összeg";
        public const string DepositHeader = "KBB azonosító;Ország/Fióktelep kódja;Számlaszám;Ügyletazonosító;Betétnyitás dátuma;Terméktípus;Biztosítási jogcím;Biztosítási jogcím alapja;Betét devizaneme;Betét deviza tőkeösszege;Betét deviza kamatösszege;Betét tőkeösszege;Betét kamatösszege;Pénzmosás miatti zárolt összeg;Szerződéses kötelezettség fedezeteként zárolt összeg;Egyéb zárolt összeg";
        public const string RendelkezoHeader = "KBB azonosító;Rendelkezés módja;Név;Születési név;Anyja neve;Születési idő;Születési hely;Irányítószám;Település;Cím;Telefonszám";

        /// <summary>
        /// A fresh Guid-named folder per instance, so instances never share files.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public KbbFiles()
        {
            Directory.CreateDirectory(folder);
        }

        /// <summary>
        /// Inner quote marks are not doubled, so values containing one must be written raw.
        /// </summary>
        public static string Q(string value) => "\"" + value + "\"";

        /// <summary>
        /// A resident private person (M/T) whose identity fields are unique to its KBB. Changes are
        /// 1-based column numbers with raw cell text.
        /// </summary>
        public static string Partner(string kbb, string capital = "1000.00", params (int column, string value)[] changes)
        {
            // 28 cells; capital fills columns 21 (Összes tőke), 26 and 28, and a change to one of
            // these replaces only that cell.
            return Row(new[] { Q(kbb), Q("M"), Q("T"), Q("Kiss Anna"), Q(""), Q("Kiss " + kbb), Q("Nagy Mária"), "1980.01.02", Q("Budapest"), Q("HU"), Q(kbb + "AB"), Q("I"), Q(""), Q(""), Q(""), Q(""), Q("HU"), Q("1051"), Q("Budapest"), Q("Fő utca 1."), capital, "0", "0", "0", "0", capital, "0", capital }, changes);
        }

        /// <summary>
        /// A company (C/T) with registration and tax numbers.
        /// </summary>
        public static string Company(string kbb)
        {
            // All amounts are 0, so tests pair a company with a deposit of 0.
            return Row(new[] { Q(kbb), Q("C"), Q("T"), Q("Minta Kft"), Q("Minta Kereskedelmi Kft"), Q(""), Q(""), "2001.01.01", Q(""), Q("HU"), Q(""), Q(""), Q("0109123456"), Q(""), Q(""), Q("12345678-1-42"), Q("HU"), Q("1051"), Q("Budapest"), Q("Fő utca 1."), "0", "0", "0", "0", "0", "0", "0", "0" }, new (int, string)[0]);
        }

        public static string Deposit(string kbb, string capital = "1000.00", string account = null, params (int column, string value)[] changes)
        {
            // 16 cells, with capital in columns 10 and 12. Two deposits of one KBB on the default
            // account repeat account, deal id and claim E000 and draw WAR016, so tests give a
            // separate account such as A2. The account comes before changes and must be passed
            // positionally.
            return Row(new[] { Q(kbb), Q("HU"), Q(account ?? "1170-" + kbb), Q("D-" + kbb), "2015.03.04", Q("F"), Q("E000"), Q(""), Q("HUF"), capital, "0", capital, "0", "0", "0", "0" }, changes);
        }

        public static string Rendelkezo(string kbb, params (int column, string value)[] changes)
        {
            return Row(new[] { Q(kbb), Q("Önálló"), Q("Nagy Péter"), Q("Nagy Péter"), Q("Kiss Ilona"), "1960.01.01", Q("Pécs"), Q("7621"), Q("Pécs"), Q("Király u. 3."), Q("+3612345678") }, changes);
        }

        static string Row(string[] cells, (int column, string value)[] changes)
        {
            // Changes overwrite the freshly built array in order, so a later change to the same
            // column wins; a column outside 1 to the cell count throws IndexOutOfRangeException.
            foreach (var change in changes)
                cells[change.column - 1] = change.value;
            return string.Join(";", cells);
        }

        public string Write(string name, IEnumerable<string> lines)
        {
            var path = Path.Combine(folder, name);
            // Every line, the last one included, ends with CRLF; the quoted-value test strips it
            // to get a file without a final line end.
            File.WriteAllBytes(path, Encoding.GetEncoding(1250).GetBytes(string.Concat(lines.Select(l => l + "\r\n"))));
            return path;
        }

        /// <summary>
        /// InitDataCheck, the customer file, the deposit file, the authorised-persons file when
        /// given, then ComplexCheck.
        /// </summary>
        public DataCheckHandler Check(IEnumerable<string> partners, IEnumerable<string> deposits, IEnumerable<string> rendelkezok = null,
            string partnerHeader = PartnerHeader, string rendelkezoHeader = RendelkezoHeader)
        {
            var handler = new DataCheckHandler();
            handler.InitDataCheck();
            // File names are fixed, so each Check on one instance overwrites the previous files,
            // as the tolerance test expects.
            handler.CheckFile(Write("001KBBUgyfel20261214.csv", new[] { partnerHeader }.Concat(partners)), FileLoadTypeEnum.KBBPartner);
            handler.CheckFile(Write("001KBBBetet20261214.csv", new[] { DepositHeader }.Concat(deposits)), FileLoadTypeEnum.KBBDeposit);
            if (rendelkezok != null)
                handler.CheckFile(Write("001KBBRendelkezo20261214.csv", new[] { rendelkezoHeader }.Concat(rendelkezok)), FileLoadTypeEnum.KBBRendelkezo);
            // ComplexCheck runs after every file has been read, as the sum comparisons cover both
            // files.
            handler.ComplexCheck();
            return handler;
        }

        public void Dispose()
        {
            // The recursive delete removes the written files together with the folder.
            Directory.Delete(folder, true);
        }
    }
}
