/*
 * Gathers the result of checking one Kbb file: the individual check entries, per-file message
 * tallies, and the file's name, hash and application version. Error and warning totals are derived
 * from the entry list on each read.
 */
using Torralix.KbbFileChecker.Base;
using Torralix.StandardDataCheck;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torralix.KbbFileChecker.Models
{
    public class DataCheckResult
    {
        /// <summary>
        /// Holds warnings as well as errors; ErrorCount and WarningCount split it by Type.
        /// </summary>
        public List<DataCheckError> KbbCheckErrors { get; set; } = new List<DataCheckError>();
        /// <summary>
        /// All three lists start empty rather than null, so counting works before anything is
        /// added.
        /// </summary>
        public List<DataCheckResultNumbers> KbbCheckErrorNumbers { get; set; } = new List<DataCheckResultNumbers>();
        public List<DataCheckResultNumbers> KbbCheckWarningNumbers { get; set; } = new List<DataCheckResultNumbers>();
        public string ApplicationVersion { get; set; }
        public string KbbFileName { get; set; }
        public string KbbFileHash { get; set; }
        /// <summary>
        /// Recounted on every access, so it always matches the current contents of KbbCheckErrors.
        /// </summary>
        public int ErrorCount
        {
            get { return KbbCheckErrors.Count(x => x.Type == DataCheckType.Error); }
        }
        public int WarningCount
        {
            get { return KbbCheckErrors.Count(x => x.Type == DataCheckType.Warning); }
        }
    }
}
