/*
 * Splits delimited text into rows of ImportItem values, reading the source in 4096-character
 * blocks. GetNextRow pulls items from GetNextItem until it gets null, which marks the end of a
 * line or of the stream. GetNextItem in turn pulls characters from GetNextChar, which can also
 * peek without consuming. The EOL and afterSeparator flags carry state between item calls, so rows
 * must be read in order through GetNextRow on one instance. Each returned row ends with two extra
 * items: the cleaned values rejoined by the separator, and the running row number.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using Torralix.StandardDataCheck.Entities;

namespace Torralix.StandardDataCheck
{
    internal class CsvStream : IImportCsvStream, IDisposable
    {
        #region Constructors

        /// <summary>
        /// Dispose closes this reader, so the instance takes over its lifetime.
        /// </summary>
        public CsvStream(TextReader stream, char separator)
        {
            this.stream = stream;
            this.separator = separator;

        }
        public CsvStream(string path, char separator, Encoding encoding)
            : this(new StreamReader(path, encoding), separator)
        {

        }

        #endregion

        #region Fields

        private TextReader stream;

        /// <summary>
        /// When set, NUL characters are stripped from each item after trimming.
        /// </summary>
        private bool replaceNulls = true;
        /// <summary>
        /// Incremented on every null item in GetNextRow, including the final call at end of stream,
        /// so the first row is numbered 1.
        /// </summary>
        private int currentRowNumber = 0;
        /// <summary>
        /// Once the reader returns no more characters this stays true; nothing clears it.
        /// </summary>
        private Boolean EOS = false;
        /// <summary>
        /// Set when an item ended at a line break, so the next GetNextItem call returns null and
        /// closes the row.
        /// </summary>
        private Boolean EOL = false;
        /// <summary>
        /// Records that the previous item ended at a separator, so an empty value at end of stream
        /// is still emitted.
        /// </summary>
        private Boolean afterSeparator = false;
        private char[] buffer = new char[4096];
        /// <summary>
        /// pos is the next unread index in buffer; length is how many characters the last refill
        /// produced.
        /// </summary>
        private int pos = 0, length = 0;
        private char separator;

        #endregion

        #region Properties
        public bool ReplaceNulls
        {
            get { return replaceNulls; }
            set { replaceNulls = value; }
        }

        public Boolean EndOfStream
        {
            get { return EOS; }
        }

        public char Separator { get { return separator; } }
        #endregion

        #region Methods
        public void Dispose()
        {
            stream.Dispose();
        }

        /// <summary>
        /// Returns null only when no item comes before the row end, which happens after the last
        /// line. Example with ',': the line a, "b""c" ,d gives the items a, b"c and d, then a,b"c,d
        /// and 1. Trimming removes the space read after the closing quote.
        /// </summary>
        public ImportItem[] GetNextRow()
        {
            var items = new List<ImportItem>();
            while (true)
            {
                var item = GetNextItem();
                if (item == null)
                {
                    currentRowNumber++;
                    if (items.Count == 0)
                    {
                        return null;
                    }
                    else
                    {
                        // Built from the already trimmed and cleaned values, so it can differ from
                        // the raw line.
                        items.Add(new ImportItem() { Item = string.Join(separator.ToString(), items.Select(s => s.Item).ToArray()) });
                        items.Add(new ImportItem() { Item = currentRowNumber.ToString() });
                        return items.ToArray();
                    }
                }
                else
                {
                    item.Item = item.Item.Trim();
                    item.Item = (replaceNulls) ? item.Item.Replace("\x0000", "") : item.Item;
                    items.Add(item);
                }
            }
        }

        private ImportItem GetNextItem()
        {
            // The previous call ended a line, so the row end is reported once and the flag is
            // cleared.
            if (EOL)
            {
                EOL = false;
                return null;
            }
            bool followsSeparator = afterSeparator;
            afterSeparator = false;
            bool isQuoted = false;
            bool valueBegin = true;
            bool justCommitedQuote = false;
            StringBuilder b = new StringBuilder();
            while (true)
            {
                var nextChar = GetNextChar(true);
                if (EOS)
                {
                    // At end of stream a value after a separator is kept even when empty, so "a,"
                    // yields two items.
                    return (b.Length > 0 || followsSeparator) ? new ImportItem() { Item = b.ToString(), Quoted = isQuoted } : null;
                    //nothing or value or null after last separator                   
                }
                if ((justCommitedQuote || !isQuoted) && nextChar == separator) // if this is an unqouted value or just after quoted one, then separator is... a separator
                {
                    afterSeparator = true;
                    return new ImportItem() { Item = b.ToString(), Quoted = isQuoted };
                }
                // Line breaks inside an open quoted value are kept as data. They end the item only
                // before any content, outside quotes, or after the closing quote.
                if ((valueBegin || justCommitedQuote || !isQuoted) && (nextChar == '\n' || nextChar == '\r'))
                {
                    EOL = true;
                    // A \r\n pair is consumed as one break. Otherwise the leftover \n would
                    // produce an extra empty row, and peeking keeps a lone \r from eating the next
                    // line's first character.
                    if (nextChar == '\r' && GetNextChar(false) == '\n')
                        GetNextChar(true); // eating \r and \n together
                    return new ImportItem() { Item = b.ToString(), Quoted = isQuoted };
                }

                // Spaces before the value or its opening quote are dropped.
                if (valueBegin && nextChar == ' ')
                {
                    //wait for next character
                }
                else if (valueBegin && nextChar == '"')
                {
                    isQuoted = true;
                    valueBegin = false;
                }
                else if (valueBegin)
                {
                    valueBegin = false;
                    b.Append(nextChar);
                }
                else if (nextChar == '"' & isQuoted)
                {
                    // A doubled quote inside a quoted value adds one literal quote. Any other next
                    // character means this quote closed the value.
                    if (GetNextChar(false) == '"')
                        b.Append(GetNextChar(true));
                    else
                        justCommitedQuote = true;
                }
                else
                    b.Append(nextChar);

            }
        }

        /// <summary>
        /// With eat false it returns the current character without advancing, which gives callers
        /// one character of lookahead. It refills the buffer when it runs out; at the end it sets
        /// EOS and returns '\0'.
        /// </summary>
        private char GetNextChar(bool eat)
        {
            if (pos >= length)
            {
                length = stream.ReadBlock(buffer, 0, buffer.Length);
                if (length == 0)
                {
                    EOS = true;
                    return '\0';
                }
                pos = 0;
            }
            if (eat)
                return buffer[pos++];
            else
                return buffer[pos];
        }

        #endregion
    }
}
