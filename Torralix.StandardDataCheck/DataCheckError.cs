/*
 * Holds one data-check failure as settable properties, with nullable row and column numbers that
 * can stay unset when an error has no position.
 */
using System;

namespace Torralix.StandardDataCheck
{
    /// <summary>
    /// Error with information about linenumber, value and expected value
    /// </summary>
    public class DataCheckError
    {
        public string Message { get; set; }

        public int? RowNumber { get; set; }
        public int? ColumnNumber { get; set; }
        public string KBB { get; set; }

        public string ErrorValue { get; set; }
        public string ExpectedValue { get; set; }

        public DataCheckType Type { get; set; }
        public string messageType { get; set; }

        public DataCheckError()
        { 

        }
    }
}
