/*
 * One tally row, pairing a file name and message type with an integer amount.
 */
using Torralix.KbbFileChecker.Base;

namespace Torralix.KbbFileChecker.Models
{
    public class DataCheckResultNumbers
    {
        public string FileName { get; set; }
        public string MessageType { get; set; }
        public int Amount { get; set; }
    }
}
