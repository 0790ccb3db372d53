/*
 * Tests CsvDataReader on a row without a header and on empty input. Without a header, columns are
 * named by zero-based index, "0" to "2", and the colon in 12:30 stays inside the first value.
 */
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace Torralix.StandardDataCheck.Tests
{
    public class CsvDataReaderTests
    {
        [Fact]
        public void RowsWithoutHeaderAndEmptyFilesAreRead()
        {
            using (var reader = new CsvDataReader(new StringReader("12:30;a;a\r\n"), ';', hasHeaderRow: false))
            {
                Assert.Equal(new[] { "0", "1", "2" }, reader.GetSchemaTable().Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.True(reader.Read());
                Assert.Equal("12:30", reader.GetString(0));
                Assert.False(reader.Read());
            }

            // Empty input yields no row, so Read is false at once.
            using (var reader = new CsvDataReader(new StringReader(""), ';'))
                Assert.False(reader.Read());
        }
    }
}
