/*
 * Reads delimited text such as CSV from a TextReader and exposes it through IDataReader. The
 * constructor reads the first row at once to fix the column count and names, and takes a
 * per-column type of string, decimal, date or datetime from an optional ":type" suffix on header
 * names. Each Read call pulls one row through GetNextRow. GetNextRow gathers fields from
 * GetNextItem, which takes characters from a 4096-char buffer that GetNextChar refills;
 * end-of-line and end-of-stream flags shared by these steps mark where rows and input end. The
 * typed getters then parse the current row's strings with invariant-culture formats.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace Torralix.StandardDataCheck
{

    /// <summary>
    /// Handles reading of delimited text files, providing a 
    /// common interface similar to other ADO.NET readers
    /// 
    /// Resources
    /// http://www.rfc-editor.org/rfc/rfc4180.txt
    /// </summary>
    class CsvDataReader:IDataReader, IImportStream
    {
        /// <summary>
        /// Type codes stored per column in _columnTypes; the getters treat any code other than
        /// these four as string.
        /// </summary>
        private static class GenericReaderTypes
        {
            public const int String = 0;
            public const int Decimal = 1;
            public const int Date = 2;
            public const int DateTime = 3;
        }

        /// <summary>
        /// Set once GetNextChar finds no more input and never cleared, so every later read sees end
        /// of stream.
        /// </summary>
        private bool _isEOS = false;
        /// <summary>
        /// Set by GetNextItem when a field ends at a line break; the next GetNextItem call clears
        /// it and returns null, which is how GetNextRow learns that the row is over.
        /// </summary>
        private bool _isEOL = false;
        /// <summary>
        /// Read buffer of 4096 chars; _pos is the next char to hand out and _length is how many
        /// chars the last ReadBlock filled.
        /// </summary>
        private char[] _buffer = new char[0x1000];
        private int _pos = 0;
        private int _length = 0;
        private bool _handleEmptyStringAsNull;
        /// <summary>
        /// While true, GetNextRow removes every '\0' char from each field.
        /// </summary>
        private bool _replaceNulls = true;
        private char _separator;
        /// <summary>
        /// Null means no quoting, because a char never equals a null qualifier; fields are then
        /// split only on the separator and line breaks.
        /// </summary>
        private char? _qualifier;
        private bool _hasHeaderRow;
        /// <summary>
        /// True only until GetNextRow has handed the first row back once as a data record.
        /// </summary>
        private bool _returnColumns;

        private TextReader _stream;

        #region Properties

        /// <summary>
        /// Without a header row these are the first data row's values, in the same array that
        /// GetNextRow returns as the first record.
        /// </summary>
        public string[] ColumnNames
        {
            get
            {
                return _columns;
            }
        }

        public char Separator
        {
            get 
            { 
                return _separator; 
            }
        }

        public char? Qualifier
        {
            get
            {
                return _qualifier;
            }
        }
        
        public bool HasHeaderRow
        {
            get 
            { 
                return _hasHeaderRow; 
            }
        }
        
        #endregion

        /// <summary>
        /// Opens the file as UTF-8; the reader keeps the StreamReader and closes it in Close or
        /// Dispose.
        /// </summary>
        public CsvDataReader(string fileName, char separator, char? qualifier = null,
            bool hasHeaderRow = true, bool handleEmptyStringAsNull = false)
            : this(new StreamReader(fileName, Encoding.UTF8), separator, qualifier, hasHeaderRow, handleEmptyStringAsNull)
        {
        }

        public CsvDataReader(TextReader stream, char separator, char? qualifier = null,
            bool hasHeaderRow = true, bool handleEmptyStringAsNull = false)
        {
            _handleEmptyStringAsNull = handleEmptyStringAsNull;
            _stream = stream;
            _separator = separator;
            _qualifier = qualifier;
            _hasHeaderRow = hasHeaderRow;

            // The first row gives the column count and names. Without a header row it is a data
            // row, and _returnColumns makes GetNextRow hand it out again as the first record. An
            // empty file gives no columns and no record.
            _columns = GetNextRow() ?? new string[0];
            _columnTypes = new int[_columns.Length];

            // If no headers in the file, return them
            _returnColumns = !hasHeaderRow && _columns.Length > 0;

            for (int i = 0; i < _columns.Length; i++)
            {
                // Is column header type specified? A data row keeps its colons.
                if (hasHeaderRow && _columns[i].Contains(":"))
                {
                    // For example, header "Amount:decimal" gives name "Amount" and type Decimal,
                    // while "Amount:money" or "Amount:" gives string.
                    var segments = _columns[i].Split(':');
                    _columns[i] = segments[0];
                    if (string.Equals("decimal", segments[1], StringComparison.OrdinalIgnoreCase))
                        _columnTypes[i] = GenericReaderTypes.Decimal;
                    else if (string.Equals("date", segments[1], StringComparison.OrdinalIgnoreCase))
                        _columnTypes[i] = GenericReaderTypes.Date;
                    else if (string.Equals("datetime", segments[1], StringComparison.OrdinalIgnoreCase))
                        _columnTypes[i] = GenericReaderTypes.DateTime;
                    else
                        _columnTypes[i] = GenericReaderTypes.String;
                }
                else
                {
                    _columnTypes[i] = GenericReaderTypes.String;
                }
            }

            // Lookups ignore case. Without a header row the keys are "0", "1", and so on. Add
            // throws on duplicate names, and the reader then closes its stream.
            _indexes = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);

            try
            {
                for (int i = 0; i < _columns.Length; i++)
                    _indexes.Add(hasHeaderRow ? _columns[i] : i.ToString(), i);
            }
            catch (ArgumentException)
            {
                Close();
                throw;
            }
        }

        #region IDataReader Members

        /// <summary>
        /// Later calls do nothing because _stream is already null; IsClosed reads the same null.
        /// </summary>
        public void Close()
        {
            if (_stream != null)
            {
                _stream.Close();
                _stream = null;
            }
        }

        public int Depth
        {
            get { return 0; }
        }

        /// <summary>
        /// Builds an empty DataTable whose columns match the reader's names and types; Date and
        /// DateTime both map to DateTime.
        /// </summary>
        public DataTable GetSchemaTable()
        {
            DataTable dt = new DataTable();

            for (int i = 0; i < _columns.Length; i++)
            {
                // Without a header row the columns are named like their lookup keys.
                var name = _hasHeaderRow ? _columns[i] : i.ToString();
                if (_columnTypes[i] == GenericReaderTypes.String)
                    dt.Columns.Add(name, typeof(string));
                else if (_columnTypes[i] == GenericReaderTypes.Decimal)
                    dt.Columns.Add(name, typeof(decimal));
                else if (_columnTypes[i] == GenericReaderTypes.Date)
                    dt.Columns.Add(name, typeof(DateTime));
                else if (_columnTypes[i] == GenericReaderTypes.DateTime)
                    dt.Columns.Add(name, typeof(DateTime));
            }

            return dt;
        }

        public bool IsClosed
        {
            get { return _stream == null; }
        }

        public bool NextResult()
        {
            return false;
        }

        /// <summary>
        /// Returns false once GetNextRow yields null, which happens only when the input has no
        /// further field.
        /// </summary>
        public bool Read()
        {
            _currentValues = GetNextRow();
            
            if (_currentValues == null)
                return false;

            return true;
        }

        public int RecordsAffected
        {
            get { return 0; }
        }

        #endregion

        #region IDataRecord Members

        /// <summary>
        /// The count comes from the first row; later rows may hold more or fewer fields, and the
        /// getters index the current row directly.
        /// </summary>
        public int FieldCount
        {
            get { return _columns.Length; }
        }

        public bool GetBoolean(int i)
        {
            throw new NotImplementedException();
        }

        public byte GetByte(int i)
        {
            throw new NotImplementedException();
        }

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            throw new NotImplementedException();
        }

        public char GetChar(int i)
        {
            throw new NotImplementedException();
        }

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            throw new NotImplementedException();
        }

        public IDataReader GetData(int i)
        {
            throw new NotImplementedException();
        }

        public string GetDataTypeName(int i)
        {
            if (_columnTypes[i] == GenericReaderTypes.String)
                return "System.String";
            else if(_columnTypes[i] == GenericReaderTypes.Decimal)
                return "System.Decimal";
            else if(_columnTypes[i] == GenericReaderTypes.Date)
                return "System.DateTime";
            else if(_columnTypes[i] == GenericReaderTypes.DateTime)
                return "System.DateTime";
            else
                return "System.String";
        }

        /// <summary>
        /// A Date column must match "yyyy-MM-dd" and a DateTime column "yyyy-MM-dd HH:mm:ss"
        /// exactly; other columns give DateTime.MinValue without reading the field.
        /// </summary>
        public DateTime GetDateTime(int i)
        {
            if(_columnTypes[i] == GenericReaderTypes.Date)
                return DateTime.ParseExact(_currentValues[i], "yyyy-MM-dd", _dtfi);
            else if (_columnTypes[i] == GenericReaderTypes.DateTime)
                return DateTime.ParseExact(_currentValues[i], "yyyy-MM-dd HH:mm:ss", _dtfi);
            else
                return DateTime.MinValue;
        }

        /// <summary>
        /// Parses only decimal-typed columns, with the invariant format so '.' is the decimal point
        /// whatever the thread culture; other columns give 0.
        /// </summary>
        public decimal GetDecimal(int i)
        {
            if(_columnTypes[i] == GenericReaderTypes.Decimal)
                return decimal.Parse(_currentValues[i], _nfi);
            else
                return 0.0m;
        }

        public double GetDouble(int i)
        {
            if(_columnTypes[i] == GenericReaderTypes.Decimal)
                return double.Parse(_currentValues[i], _nfi);
            else
                return 0d;
        }

        public Type GetFieldType(int i)
        {
            if(_columnTypes[i] == GenericReaderTypes.String)
                return typeof(string);
            else if (_columnTypes[i] == GenericReaderTypes.Decimal)
                return typeof(decimal);
            else if (_columnTypes[i] == GenericReaderTypes.Date)
                return typeof(DateTime);
            else if (_columnTypes[i] == GenericReaderTypes.DateTime)
                return typeof(DateTime);
            else
                return typeof(string);
        }

        public float GetFloat(int i)
        {
            if(_columnTypes[i] == GenericReaderTypes.Decimal)
                return (float)decimal.Parse(_currentValues[i], _nfi);
            else
                return 0f;
        }

        public Guid GetGuid(int i)
        {
            throw new NotImplementedException();
        }

        public short GetInt16(int i)
        {
            if(_columnTypes[i] == GenericReaderTypes.Decimal)
                return short.Parse(_currentValues[i], _nfi);
            else
                return 0;
        }

        /// <summary>
        /// int.Parse uses the default integer style, so a decimal-column value such as "12.5"
        /// throws FormatException instead of rounding.
        /// </summary>
        public int GetInt32(int i)
        {
            if(_columnTypes[i] == GenericReaderTypes.Decimal)
                return int.Parse(_currentValues[i], _nfi);
            else
                return 0;
        }

        public long GetInt64(int i)
        {
            if(_columnTypes[i] == GenericReaderTypes.Decimal)
                return long.Parse(_currentValues[i], _nfi);
            else
                return 0L;
        }

        /// <summary>
        /// Without a header row this returns the first row's value for the column, not the "0", "1"
        /// key that GetOrdinal expects.
        /// </summary>
        public string GetName(int i)
        {
            return _columns[i];
        }

        /// <summary>
        /// Returns -1 for an unknown name instead of throwing; the lookup ignores case.
        /// </summary>
        public int GetOrdinal(string name)
        {
            if (_indexes.ContainsKey(name))
                return _indexes[name];
            else
                return -1;
        }

        /// <summary>
        /// An empty field becomes null only when handleEmptyStringAsNull was set; otherwise it
        /// comes back as "".
        /// </summary>
        public string GetString(int i)
        {
            if (String.IsNullOrEmpty(_currentValues[i]) && _handleEmptyStringAsNull)
                return null;

            return _currentValues[i];
        }

        /// <summary>
        /// With the empty-as-null flag off, an empty field in a decimal, date or datetime column
        /// reaches the parser and throws FormatException.
        /// </summary>
        public object GetValue(int i)
        {
            if (String.IsNullOrEmpty(_currentValues[i]) && _handleEmptyStringAsNull)
                return DBNull.Value;

            if (_columnTypes[i] == GenericReaderTypes.Decimal)
                return decimal.Parse(_currentValues[i], _nfi);
            else if (_columnTypes[i] == GenericReaderTypes.Date)
                return DateTime.ParseExact(_currentValues[i], "yyyy-MM-dd", _dtfi);
            else if (_columnTypes[i] == GenericReaderTypes.DateTime)
                return DateTime.ParseExact(_currentValues[i], "yyyy-MM-dd HH:mm:ss", _dtfi);
            else
                return _currentValues[i];
        }

        public int GetValues(object[] values)
        {
            return 0;
        }

        public bool IsDBNull(int i)
        {
            if (_currentValues != null && String.IsNullOrEmpty(_currentValues[i]) && _handleEmptyStringAsNull)
                return true;

            return false;
        }

        /// <summary>
        /// An unknown name yields DBNull rather than an exception.
        /// </summary>
        public object this[string name]
        {
            get 
            {
                if (!_indexes.ContainsKey(name))
                    return DBNull.Value;

                return this.GetValue(_indexes[name]);
            }
        }

        /// <summary>
        /// The range check uses the current row's field count, so an ordinal past the end of a
        /// short row gives DBNull.
        /// </summary>
        public object this[int i]
        {
            get 
            {
                if (i < 0 || i >= _currentValues.Length)
                    return DBNull.Value;

                return this.GetValue(i);
            }
        }

        #endregion

        private string[] _columns;
        private int[] _columnTypes;
        private Dictionary<string, int> _indexes;
        private string[] _currentValues;

        /// <summary>
        /// For example, input a,"b,c" followed by CRLF yields ["a", "b,c"]; the next call starts
        /// after the line break.
        /// </summary>
        public string[] GetNextRow()
        {
            if (_returnColumns)
            {
                _returnColumns = false;
                return _columns;
            }

            List<string> parsed = new List<string>();
            string nextItem;

            // Stops when GetNextItem returns null, either after a line break through _isEOL or at
            // end of stream with nothing pending.
            while ((nextItem = GetNextItem()) != null)
            {
                if (_replaceNulls)
                    parsed.Add(nextItem.Replace("\0", ""));
                else
                    parsed.Add(nextItem);
            }

            // Null only when the first field already hit end of stream; a blank line still gives a
            // row holding one "" field.
            return parsed.Count > 0 ? parsed.ToArray() : null;
        }

        /// <summary>
        /// Invariant formats, so parsing does not follow the current thread's culture.
        /// </summary>
        NumberFormatInfo _nfi = CultureInfo.InvariantCulture.NumberFormat;
        DateTimeFormatInfo _dtfi = CultureInfo.InvariantCulture.DateTimeFormat;

        private string GetNextItem()
        {
            // Consumes the end-of-line mark left by the previous field, so the row ends here and
            // the next call starts a new row.
            if (_isEOL)
            {
                _isEOL = false;
                return null;
            }

            bool isQualed = false;
            bool isFirst = true;
            bool hasQualedQual = false;
            StringBuilder sb = new StringBuilder();

            while (true)
            {
                char ch = GetNextChar(true);

                // Text gathered before end of stream is returned as the last field; with nothing
                // gathered, null ends the row, so a separator directly before end of stream adds
                // no empty field.
                if (_isEOS)
                    return sb.Length > 0 ? sb.ToString() : null;

                // Inside an open quoted field the separator is kept as data; after the closing
                // qualifier it ends the field again.
                if ((hasQualedQual || !isQualed) && ch == _separator)
                    return sb.ToString();

                // A line break inside an open quoted field is kept as data. Before any content it
                // ends the field at once, which is how a blank line gives a single "" field.
                if ((isFirst || hasQualedQual || !isQualed) && (ch == '\n' || ch == '\r'))
                {
                    _isEOL = true;
                    // Peeks so a CRLF pair counts as one break; a lone '\r' or '\n' also ends the
                    // line.
                    if (ch == '\r' && GetNextChar(false) == '\n') GetNextChar(true);
                    return sb.ToString();
                }

                // Spaces before the first content char are dropped; later spaces, trailing ones
                // included, are kept.
                if (isFirst && ch == ' ')
                    continue;

                // A qualifier counts only as the first non-space char; one appearing later in an
                // unquoted field is plain text.
                if (isFirst && ch == _qualifier)
                {
                    isQualed = true;
                    isFirst = false;
                    continue;
                }

                if (isFirst)
                {
                    isFirst = false;
                    sb.Append(ch);
                    continue;
                }

                if (ch == _qualifier && isQualed)
                {
                    // A doubled qualifier inside quotes yields one: "a""b" gives a"b. The peek
                    // checks the second one and the eat consumes it.
                    if (GetNextChar(false) == _qualifier)
                    {
                        // Escaped Qualifier
                        sb.Append(GetNextChar(true));
                        continue;
                    }

                    // not escaped, move on.
                    hasQualedQual = true;
                    continue;
                }

                sb.Append(ch);
            }
        }

        /// <summary>
        /// Returns the next char, refilling the buffer once it is used up; eat=false peeks without
        /// advancing. At end of input it returns '\0' and sets _isEOS, which callers check before
        /// using the char.
        /// </summary>
        private char GetNextChar(bool eat)
        {
            if (_pos >= _length)
            {
                // ReadBlock fills until the buffer is full or input ends, so a count of 0 means
                // end of stream.
                _length = _stream.ReadBlock(_buffer, 0, _buffer.Length);

                if (_length == 0)
                {
                    _isEOS = true;
                    return '\0';
                }

                _pos = 0;
            }

            if (eat)
                return _buffer[_pos++];
            else
                return _buffer[_pos];
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closing the stream is the only cleanup, and it runs only when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Close();
            }
        }
    }
}
