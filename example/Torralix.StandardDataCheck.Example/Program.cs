/*
 * Command-line counterpart of the desktop check. It takes the customer and deposit file paths and
 * an optional authorised-persons path, and runs them all through one DataCheckHandler. It then
 * writes every entry as a semicolon-separated line to standard output, followed by one count line
 * per file.
 */
using System;
using System.Collections.Generic;
using Torralix.StandardDataCheck;
using Torralix.StandardDataCheck.Enums;

namespace Torralix.StandardDataCheck.Example
{
    /// <summary>
    /// Checks a customer file, a deposit file and, optionally, an authorised-persons file the way the
    /// desktop program does, and prints every entry found.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            // Fewer than two paths print the usage to standard error and exit with 2; arguments
            // beyond the third are ignored.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: Torralix.StandardDataCheck.Example.exe <KBBUgyfel.csv> <KBBBetet.csv> [KBBRendelkezo.csv]");
                return 2;
            }

            // InitDataCheck comes first and ComplexCheck after every file; the customer file is
            // checked before the deposit file, whose unknown KBBs the tests expect as ERR006.
            var handler = new DataCheckHandler();
            handler.InitDataCheck();
            handler.CheckFile(args[0], FileLoadTypeEnum.KBBPartner);
            handler.CheckFile(args[1], FileLoadTypeEnum.KBBDeposit);
            if (args.Length > 2)
                handler.CheckFile(args[2], FileLoadTypeEnum.KBBRendelkezo);
            handler.ComplexCheck();

            Console.WriteLine("file;Type;messageType;KBB;RowNumber;ColumnNumber;Message;ErrorValue;ExpectedValue");
            Print("KBBUgyfel", handler.PartnerErrors);
            Print("KBBBetet", handler.DepositErrors);
            Print("KBBRendelkezo", handler.RendelkezoErrors);

            Console.WriteLine($"KBBUgyfel: {handler.PartnerErrors.Count} entries");
            Console.WriteLine($"KBBBetet: {handler.DepositErrors.Count} entries");
            Console.WriteLine($"KBBRendelkezo: {handler.RendelkezoErrors.Count} entries");
            // Exit code 0 means the run finished, also when entries were found.
            return 0;
        }

        /// <summary>
        /// Fields follow the heading line printed first; a null RowNumber or ColumnNumber, as on
        /// file-wide entries, prints as an empty field.
        /// </summary>
        static void Print(string file, List<DataCheckError> entries)
        {
            foreach (var e in entries)
            {
                Console.WriteLine($"{file};{e.Type};{e.messageType};{e.KBB};{e.RowNumber};{e.ColumnNumber};{e.Message};{e.ErrorValue};{e.ExpectedValue}");
            }
        }
    }
}
