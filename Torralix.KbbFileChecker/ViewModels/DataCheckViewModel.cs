/*
 * Validates, checks and reports on up to three KBB CSV files (partner, deposit and the optional
 * Rendelkezo file) behind a WPF window. Each path setter checks that the file exists and that its
 * name fits the expected pattern, then sets a flag, swaps a pair of icons and prepends a line to a
 * shared log. The DataCheck command opens a dialog whose opened handler runs a fixed pipeline on
 * background tasks: load each file into the shared DataCheckHandler, run its complex check, then
 * write a SHA-256 file, error and warning CSVs, and a PDF report next to the input files. The
 * three DataCheckResult fields carry results from that pipeline to the report, so the
 * GenerateReport command renders whatever the last check left in them.
 */
using Torralix.KbbFileChecker.Models;
using Torralix.KbbFileChecker.Views;
using Torralix.StandardDataCheck;
using Torralix.StandardDataCheck.Enums;
using MaterialDesignThemes.Wpf;
using Microsoft.Reporting.WinForms;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Torralix.KbbFileChecker.Base;
using Resources = Torralix.StandardDataCheck.Resources;

namespace Torralix.KbbFileChecker.ViewModels
{
    public class DataCheckViewModel : ObservableObject
    {
        /// <summary>
        /// Created by DataCheckExecute and read by DataCheckingDialogOpenedEventHandler to update
        /// the progress text, spinner and closing button, so the handler depends on
        /// DataCheckExecute assigning it first.
        /// </summary>
        private DataCheckingDialog dataCheckingDialog;
        private string applicationVersionText;

        private string kbbPartnerFilePath;
        private string kbbDepositFilePath;
        private string kbbRendelkezoFilePath;
        private string dataCheckResultText;
        /// <summary>
        /// One handler instance is shared by every check; it collects errors across the LoadFile
        /// and ComplexCheck calls and is reset before and after each run.
        /// </summary>
        private DataCheckHandler TheDataCheckHandler = new DataCheckHandler();

        /// <summary>
        /// Each file has a validity flag plus two visibilities for the right and wrong icons; the
        /// setters keep the two icons opposite, and the flags gate the commands below.
        /// </summary>
        private bool kbbPartnerFilePathRight = false;
        private Visibility kbbPartnerFilePathRightIconVisibility = Visibility.Collapsed;
        private Visibility kbbPartnerFilePathWrongIconVisibility = Visibility.Visible;

        private bool kbbDepositFilePathRight = false;
        private Visibility kbbDepositFilePathRightIconVisibility = Visibility.Collapsed;
        private Visibility kbbDepositFilePathWrongIconVisibility = Visibility.Visible;

        private bool kbbRendelkezoFilePathRight = false;
        private Visibility kbbRendelkezoFilePathRightIconVisibility = Visibility.Collapsed;
        private Visibility kbbRendelkezoFilePathWrongIconVisibility = Visibility.Visible;

        /// <summary>
        /// Filled with the partner and deposit results only while a PDF is being built, then
        /// cleared, so it never carries rows from one report into the next on success.
        /// </summary>
        private List<DataCheckResult> dataCheckResults = new List<DataCheckResult>();
        /// <summary>
        /// Per-file results that persist after a check finishes, which lets GenerateReport render
        /// the most recent run; InitDataCheck replaces them with fresh objects.
        /// </summary>
        private DataCheckResult partnerCheckResult = new DataCheckResult();
        private DataCheckResult depositCheckResult = new DataCheckResult();
        private DataCheckResult rendelkezoCheckResult = new DataCheckResult();

        public DataCheckViewModel()
        {
            InitDataCheck();

            var asm = Assembly.GetExecutingAssembly();
            Version ver = asm.GetName().Version;
            ApplicationVersionText = ver.ToString();
        }

        /// <summary>
        /// Replaces the three result objects instead of reusing them, so lists attached in an
        /// earlier run are not mixed with the new run's numbers.
        /// </summary>
        private void InitDataCheck()
        {
            dataCheckResults.Clear();
            partnerCheckResult = new DataCheckResult();
            depositCheckResult = new DataCheckResult();
            rendelkezoCheckResult = new DataCheckResult();
            TheDataCheckHandler.InitDataCheck();
        }

        #region GETTERS & SETTERS

        public string ApplicationVersionText
        {
            get { return applicationVersionText; }
            set { SetAndNotify(ref applicationVersionText, value, () => ApplicationVersionText); }
        }

        public string KbbPartnerFilePath
        {
            get { return kbbPartnerFilePath; }
            set
            {
                // The value is stored and announced before validation, so the bound text box shows
                // even a rejected path.
                SetAndNotify(ref kbbPartnerFilePath, value, () => KbbPartnerFilePath);
                // A path is accepted only if the file exists and its name matches the KBBUgyfel
                // pattern in CheckKbbFileName; File.Exists returns false for null or empty input,
                // so clearing lands in the else branch.
                if (File.Exists(value) && CheckKbbFileName(value, "KBBUgyfel"))
                {
                    KbbPartnerFilePathRight = true;
                    KbbPartnerFilePathRightIconVisibility = Visibility.Visible;
                    KbbPartnerFilePathWrongIconVisibility = Visibility.Collapsed;

                    // The log is built newest-first by putting the new line in front of the
                    // existing text.
                    DataCheckResultText = $"{DateTime.Now}: Sikeres Ügyfél fájl megadás ... {Environment.NewLine}{DataCheckResultText}";
                }
                else
                {
                    KbbPartnerFilePathRight = false;
                    KbbPartnerFilePathRightIconVisibility = Visibility.Collapsed;
                    KbbPartnerFilePathWrongIconVisibility = Visibility.Visible;
                    // An empty value, as set by ClearFilePath, resets the icons without writing a
                    // log line.
                    if (!string.IsNullOrEmpty(value))
                    {
                        // A name ending in ".csv" that still failed gets ERR003, any other path
                        // gets ERR002; the check is case-sensitive, so ".CSV" falls into the
                        // ERR002 branch.
                        if (value.EndsWith(".csv"))
                            DataCheckResultText = $"{DateTime.Now}: Sikertelen Ügyfél fájl megadás: {Resources.Messages.ERR003} {Environment.NewLine}{DataCheckResultText}";
                        else
                            DataCheckResultText = $"{DateTime.Now}: Sikertelen Ügyfél fájl megadás: {Resources.Messages.ERR002} {Environment.NewLine}{DataCheckResultText}";
                    }
                }
            }
        }

        public bool KbbPartnerFilePathRight
        {
            get { return kbbPartnerFilePathRight; }
            set { SetAndNotify(ref kbbPartnerFilePathRight, value, () => KbbPartnerFilePathRight); }
        }

        public Visibility KbbPartnerFilePathRightIconVisibility
        {
            get { return kbbPartnerFilePathRightIconVisibility; }
            set { SetAndNotify(ref kbbPartnerFilePathRightIconVisibility, value, () => KbbPartnerFilePathRightIconVisibility); }
        }

        public Visibility KbbPartnerFilePathWrongIconVisibility
        {
            get { return kbbPartnerFilePathWrongIconVisibility; }
            set { SetAndNotify(ref kbbPartnerFilePathWrongIconVisibility, value, () => KbbPartnerFilePathWrongIconVisibility); }
        }

        public string KbbDepositFilePath
        {
            get { return kbbDepositFilePath; }
            set
            {
                SetAndNotify(ref kbbDepositFilePath, value, () => KbbDepositFilePath);
                // Same validation and logging as the partner path, with the KBBBetet pattern.
                if (File.Exists(value) && CheckKbbFileName(value, "KBBBetet"))
                {
                    KbbDepositFilePathRight = true;
                    KbbDepositFilePathRightIconVisibility = Visibility.Visible;
                    KbbDepositFilePathWrongIconVisibility = Visibility.Collapsed;

                    DataCheckResultText = $"{DateTime.Now}: Sikeres Betét fájl megadás ... {Environment.NewLine}{DataCheckResultText}";
                }
                else
                {
                    KbbDepositFilePathRight = false;
                    KbbDepositFilePathRightIconVisibility = Visibility.Collapsed;
                    KbbDepositFilePathWrongIconVisibility = Visibility.Visible;
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.EndsWith(".csv"))
                            DataCheckResultText = $"{DateTime.Now}: Sikertelen Betét fájl megadás: {Resources.Messages.ERR003} {Environment.NewLine}{DataCheckResultText}";
                        else
                            DataCheckResultText = $"{DateTime.Now}: Sikertelen Betét fájl megadás: {Resources.Messages.ERR002} {Environment.NewLine}{DataCheckResultText}";
                    }
                }
            }
        }

        public bool KbbDepositFilePathRight
        {
            get { return kbbDepositFilePathRight; }
            set { SetAndNotify(ref kbbDepositFilePathRight, value, () => KbbDepositFilePathRight); }
        }

        public Visibility KbbDepositFilePathRightIconVisibility
        {
            get { return kbbDepositFilePathRightIconVisibility; }
            set { SetAndNotify(ref kbbDepositFilePathRightIconVisibility, value, () => KbbDepositFilePathRightIconVisibility); }
        }

        public Visibility KbbDepositFilePathWrongIconVisibility
        {
            get { return kbbDepositFilePathWrongIconVisibility; }
            set { SetAndNotify(ref kbbDepositFilePathWrongIconVisibility, value, () => KbbDepositFilePathWrongIconVisibility); }
        }

        public string KbbRendelkezoFilePath
        {
            get { return kbbRendelkezoFilePath; }
            set
            {
                SetAndNotify(ref kbbRendelkezoFilePath, value, () => KbbRendelkezoFilePath);
                // Same validation and logging as the partner path, with the KBBRendelkezo pattern.
                if (File.Exists(value) && CheckKbbFileName(value, "KBBRendelkezo"))
                {
                    KbbRendelkezoFilePathRight = true;
                    KbbRendelkezoFilePathRightIconVisibility = Visibility.Visible;
                    KbbRendelkezoFilePathWrongIconVisibility = Visibility.Collapsed;

                    DataCheckResultText = $"{DateTime.Now}: Sikeres Rendelkező fájl megadás ... {Environment.NewLine}{DataCheckResultText}";
                }
                else
                {
                    KbbRendelkezoFilePathRight = false;
                    KbbRendelkezoFilePathRightIconVisibility = Visibility.Collapsed;
                    KbbRendelkezoFilePathWrongIconVisibility = Visibility.Visible;
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.EndsWith(".csv"))
                            DataCheckResultText = $"{DateTime.Now}: Sikertelen Rendelkező fájl megadás: {Resources.Messages.ERR003} {Environment.NewLine}{DataCheckResultText}";
                        else
                            DataCheckResultText = $"{DateTime.Now}: Sikertelen Rendelkező fájl megadás: {Resources.Messages.ERR002} {Environment.NewLine}{DataCheckResultText}";
                    }
                }
            }
        }

        public bool KbbRendelkezoFilePathRight
        {
            get { return kbbRendelkezoFilePathRight; }
            set { SetAndNotify(ref kbbRendelkezoFilePathRight, value, () => KbbRendelkezoFilePathRight); }
        }

        public Visibility KbbRendelkezoFilePathRightIconVisibility
        {
            get { return kbbRendelkezoFilePathRightIconVisibility; }
            set { SetAndNotify(ref kbbRendelkezoFilePathRightIconVisibility, value, () => KbbRendelkezoFilePathRightIconVisibility); }
        }

        public Visibility KbbRendelkezoFilePathWrongIconVisibility
        {
            get { return kbbRendelkezoFilePathWrongIconVisibility; }
            set { SetAndNotify(ref kbbRendelkezoFilePathWrongIconVisibility, value, () => KbbRendelkezoFilePathWrongIconVisibility); }
        }

        /// <summary>
        /// The shared log shown in the window; most writers prepend to it, while the catch blocks
        /// in the check and report methods overwrite it.
        /// </summary>
        public string DataCheckResultText
        {
            get { return dataCheckResultText; }
            set { SetAndNotify(ref dataCheckResultText, value, () => DataCheckResultText); }
        }

        #endregion

        #region COMMANDS

        #region OPEN PARTNER FILE

        private void OpenPartnerFileExecute()
        {
            var fileDialog = new OpenFileDialog();
            // The suggested name is only a starting point in the dialog; it does not itself fit
            // the pattern CheckKbbFileName requires, since it lacks the KBB part and the eight
            // trailing digits.
            fileDialog.FileName = "000Ugyfel.csv";
            fileDialog.DefaultExt = ".csv";
            fileDialog.Filter = "CSV fájlok (.csv)|*.csv";
            if (fileDialog.ShowDialog() == true)
            {
                // Assigning through the property, not the field, runs the validation and icon
                // updates.
                KbbPartnerFilePath = fileDialog.FileName;
            }
        }

        private bool CanOpenPartnerFileExecute()
        {
            return true;
        }

        public ICommand OpenPartnerFile
        {
            get { return new RelayCommand(OpenPartnerFileExecute, CanOpenPartnerFileExecute); }
        }

        #endregion

        #region OPEN DEPOSIT FILE

        private void OpenDepositFileExecute()
        {
            var fileDialog = new OpenFileDialog();
            fileDialog.FileName = "000Betet.csv";
            fileDialog.DefaultExt = ".csv";
            fileDialog.Filter = "CSV fájlok (.csv)|*.csv";
            if (fileDialog.ShowDialog() == true)
            {
                KbbDepositFilePath = fileDialog.FileName;
            }
        }

        private bool CanOpenDepositFileExecute()
        {
            return true;
        }

        public ICommand OpenDepositFile
        {
            get { return new RelayCommand(OpenDepositFileExecute, CanOpenDepositFileExecute); }
        }

        #endregion

        #region OPEN RENDELKEZO FILE

        private void OpenRendelkezoFileExecute()
        {
            var fileDialog = new OpenFileDialog();
            fileDialog.DefaultExt = ".csv";
            fileDialog.FileName = "000Rendelkezo.csv";
            fileDialog.Filter = "CSV fájlok (.csv)|*.csv";
            if (fileDialog.ShowDialog() == true)
            {
                KbbRendelkezoFilePath = fileDialog.FileName;
            }
        }

        private bool CanOpenRendelkezoFileExecute()
        {
            return true;
        }

        public ICommand OpenRendelkezoFile
        {
            get { return new RelayCommand(OpenRendelkezoFileExecute, CanOpenRendelkezoFileExecute); }
        }

        #endregion

        #region CLEAR FILE

        /// <summary>
        /// The command parameter picks which path to empty; any string other than the three cases
        /// does nothing.
        /// </summary>
        private void ClearFilePathExecute(string file)
        {
            switch (file)
            {
                case "Partner":
                    KbbPartnerFilePath = "";
                    break;
                case "Deposit":
                    KbbDepositFilePath = "";
                    break;
                case "Rendelkezo":
                    KbbRendelkezoFilePath = "";
                    break;
            }
        }

        private bool CanClearFilePathExecute(string file)
        {
            return true;
        }

        public ICommand ClearFilePath
        {
            get { return new RelayCommand<string>(ClearFilePathExecute, CanClearFilePathExecute); }
        }

        #endregion

        #region DATACHECK

        /// <summary>
        /// Shows the progress dialog under the "RootDialog" host; the real work starts in the
        /// opened handler, and the await returns only once the dialog is closed.
        /// </summary>
        private async void DataCheckExecute()
        {
            try
            {
                dataCheckingDialog = new DataCheckingDialog();
                await DialogHost.Show(dataCheckingDialog, "RootDialog", DataCheckingDialogOpenedEventHandler);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs the whole check in order: reset, load partner, load deposit, optionally load
        /// Rendelkezo, complex check, then per-file hash and error files, then the PDF report.
        /// </summary>
        private async void DataCheckingDialogOpenedEventHandler(object sender, DialogOpenedEventArgs eventargs)
        {
            try
            {
                // Clears results from any earlier run before new errors are gathered.
                InitDataCheck();

                DataCheckResultText = $"{DateTime.Now}: Ügyfél fájl ellenőrzés indítása ... {Environment.NewLine}{DataCheckResultText}";
                dataCheckingDialog.Message.Text = "Ügyfél fájl ellenőrzés ...";
                // File loading runs on the thread pool; the continuation after each await resumes
                // on the UI context, so the dialog controls are updated from the UI thread.
                await Task.Run(() => LoadFile(KbbPartnerFilePath, FileLoadTypeEnum.KBBPartner));
                DataCheckResultText = $"{DateTime.Now}: Ügyfél fájl ellenőrzés vége ... {Environment.NewLine}{DataCheckResultText}";

                DataCheckResultText = $"{DateTime.Now}: Betét fájl ellenőrzés indítása ... {Environment.NewLine}{DataCheckResultText}";
                dataCheckingDialog.Message.Text = "Betét fájl ellenőrzés ...";
                await Task.Run(() => LoadFile(KbbDepositFilePath, FileLoadTypeEnum.KBBDeposit));
                DataCheckResultText = $"{DateTime.Now}: Betét fájl ellenőrzés vége ... {Environment.NewLine}{DataCheckResultText}";

                // The Rendelkezo file is optional; CanDataCheckExecute needs only partner and
                // deposit, so this step is skipped unless that path was validated.
                if (KbbRendelkezoFilePathRight)
                {
                    DataCheckResultText = $"{DateTime.Now}: Rendelkező fájl ellenőrzés indítása ... {Environment.NewLine}{DataCheckResultText}";
                    dataCheckingDialog.Message.Text = "Rendelkező fájl ellenőrzés ...";
                    await Task.Run(() => LoadFile(KbbRendelkezoFilePath, FileLoadTypeEnum.KBBRendelkezo));
                    DataCheckResultText = $"{DateTime.Now}: Rendelkező fájl ellenőrzés vége ... {Environment.NewLine}{DataCheckResultText}";
                }

                DataCheckResultText = $"{DateTime.Now}: Ügyfél és Betét complex ellenőrzés indítása ... {Environment.NewLine}{DataCheckResultText}";
                dataCheckingDialog.Message.Text = "Complex ellenőrzés ...";
                // Runs after every file has been loaded, so it sees the data of all loaded files
                // in the handler.
                await Task.Run(() => TheDataCheckHandler.ComplexCheck());
                DataCheckResultText = $"{DateTime.Now}: Complex ellenőrzés vége ... {Environment.NewLine}{DataCheckResultText}";

                DataCheckResultText = $"{DateTime.Now}: Hash fájlok és Hibafájlok készítése ... {Environment.NewLine}{DataCheckResultText}";
                dataCheckingDialog.Message.Text = "Hash fájlok és Hibafájlok készítése ...";

                partnerCheckResult.ApplicationVersion = ApplicationVersionText;
                partnerCheckResult.KbbFileName = Path.GetFileName(KbbPartnerFilePath);
                partnerCheckResult.KbbCheckErrors = TheDataCheckHandler.PartnerErrors;
                // Fresh lists must exist before CreateErrorFile, which appends per-type counts to
                // them and would fail on null.
                partnerCheckResult.KbbCheckErrorNumbers = new List<DataCheckResultNumbers>();
                partnerCheckResult.KbbCheckWarningNumbers = new List<DataCheckResultNumbers>();

                // The hash returned by CreateCheckSumFile is stored on the result for the report,
                // while the .sha file is written beside the input.
                await Task.Run(() => partnerCheckResult.KbbFileHash = CreateCheckSumFile(new FileInfo(KbbPartnerFilePath)));
                await Task.Run(() => CreateErrorFile(new FileInfo(KbbPartnerFilePath), partnerCheckResult));

                depositCheckResult.ApplicationVersion = ApplicationVersionText;
                depositCheckResult.KbbFileName = Path.GetFileName(KbbDepositFilePath);
                depositCheckResult.KbbCheckErrors = TheDataCheckHandler.DepositErrors;
                depositCheckResult.KbbCheckErrorNumbers = new List<DataCheckResultNumbers>();
                depositCheckResult.KbbCheckWarningNumbers = new List<DataCheckResultNumbers>();

                await Task.Run(() => depositCheckResult.KbbFileHash = CreateCheckSumFile(new FileInfo(KbbDepositFilePath)));
                await Task.Run(() => CreateErrorFile(new FileInfo(KbbDepositFilePath), depositCheckResult));

                if (KbbRendelkezoFilePathRight)
                {
                    rendelkezoCheckResult.ApplicationVersion = ApplicationVersionText;
                    rendelkezoCheckResult.KbbFileName = Path.GetFileName(KbbRendelkezoFilePath);
                    rendelkezoCheckResult.KbbCheckErrors = TheDataCheckHandler.RendelkezoErrors;
                    rendelkezoCheckResult.KbbCheckErrorNumbers = new List<DataCheckResultNumbers>();
                    rendelkezoCheckResult.KbbCheckWarningNumbers = new List<DataCheckResultNumbers>();

                    await Task.Run(() => rendelkezoCheckResult.KbbFileHash = CreateCheckSumFile(new FileInfo(KbbRendelkezoFilePath)));
                    await Task.Run(() => CreateErrorFile(new FileInfo(KbbRendelkezoFilePath), rendelkezoCheckResult));
                }

                DataCheckResultText = $"{DateTime.Now}: Hash fájlok és Hibafájlok kész ... {Environment.NewLine}{DataCheckResultText}";
                dataCheckingDialog.Message.Text = "Riport generálás ...";

                // The report goes into the partner file's folder; the deposit path is used only if
                // the partner path is null.
                await Task.Run(() => GeneratePdfReport(new FileInfo(KbbPartnerFilePath ?? KbbDepositFilePath)));

                dataCheckingDialog.Message.Text = "Ellenőrzés befejeződött!";
                // Stopping the spinner and enabling the close button lets the user dismiss the
                // dialog, which completes the await in DataCheckExecute.
                dataCheckingDialog.CheckFileProgress.IsIndeterminate = false;
                dataCheckingDialog.ClosingButton.IsEnabled = true;

                // The handler is reset, but the three result objects are kept so GenerateReport
                // can still render this run.
                TheDataCheckHandler.InitDataCheck();
            }
            catch (Exception ex)
            {
                // Any failure in the pipeline replaces the log with the exception text and unlocks
                // the dialog so it can be closed.
                DataCheckResultText = ex.Message + " " + ex.StackTrace;
                dataCheckingDialog.Message.Text = "Hiba történt a feldolgozás közben!";
                dataCheckingDialog.CheckFileProgress.IsIndeterminate = false;
                dataCheckingDialog.ClosingButton.IsEnabled = true;
            }
        }

        private bool CanDataCheckExecute()
        {
            // Both mandatory files must have passed validation; the Rendelkezo file is not
            // required.
            return KbbPartnerFilePathRight && KbbDepositFilePathRight;
        }

        public ICommand DataCheck
        {
            get { return new RelayCommand(DataCheckExecute, CanDataCheckExecute); }
        }

        #endregion

        #region GENERATE HASH

        /// <summary>
        /// Writes a .sha file for each validated path, synchronously on the UI thread, without
        /// running any data check.
        /// </summary>
        private void GenerateHashExecute()
        {
            if (KbbPartnerFilePathRight)
            {
                var fileInfo = new FileInfo(KbbPartnerFilePath);
                CreateCheckSumFile(fileInfo);
            }
            if (KbbDepositFilePathRight)
            {
                var fileInfo = new FileInfo(KbbDepositFilePath);
                CreateCheckSumFile(fileInfo);
            }
            if (KbbRendelkezoFilePathRight)
            {
                var fileInfo = new FileInfo(KbbRendelkezoFilePath);
                CreateCheckSumFile(fileInfo);
            }
        }

        private bool CanGenerateHashExecute()
        {
            // Enabled when at least one of partner or deposit is valid; Rendelkezo alone does not
            // enable it.
            return KbbPartnerFilePathRight || KbbDepositFilePathRight;
        }

        public ICommand GenerateHash
        {
            get { return new RelayCommand(GenerateHashExecute, CanGenerateHashExecute); }
        }

        #endregion

        #region GENERATE REPORT

        private void GenerateReportExecute()
        {
            // Uses the partner file's folder when that path is valid, otherwise the deposit
            // file's; the report contents come from the last completed check, or from the empty
            // results set by InitDataCheck if none has run.
            GeneratePdfReport(new FileInfo(KbbPartnerFilePathRight ? KbbPartnerFilePath : KbbDepositFilePath));
        }

        private bool CanGenerateReportExecute()
        {
            return KbbPartnerFilePathRight || KbbDepositFilePathRight;
        }

        public ICommand GenerateReport
        {
            get { return new RelayCommand(GenerateReportExecute, CanGenerateReportExecute); }
        }

        #endregion

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Matches only the file name, ignoring case: three digits, the type text, eight digits and
        /// ".csv". For fileType "KBBBetet", "042KBBBetet12345678.csv" matches, while "000Betet.csv"
        /// and "042KBBBetet1234567.csv" do not.
        /// </summary>
        private bool CheckKbbFileName(string value, string fileType)
        {
            var filename = Path.GetFileName(value);
            var re = new Regex("^[0-9]{3}" + fileType + "[0-9]{8}\\.csv$", RegexOptions.IgnoreCase);
            Match m = re.Match(filename);
            return m.Success;
        }

        /// <summary>
        /// Runs on a background task; the handler keeps the parsed data and errors for ComplexCheck
        /// and the error lists read afterwards.
        /// </summary>
        private void LoadFile(string selectedFilePath, FileLoadTypeEnum fileType)
        {
            TheDataCheckHandler.CheckFile(selectedFilePath, fileType);
        }

        /// <summary>
        /// Writes the file's SHA-256 into a sibling .sha file and returns the hex string so the
        /// caller can store it on the result.
        /// </summary>
        private string CreateCheckSumFile(FileInfo file)
        {
            DataCheckResultText = "\t\tHash file generálása (" + file.Name + ") ... " + Environment.NewLine + DataCheckResultText;
            var hashFilePath = file.DirectoryName + "\\" + Path.GetFileNameWithoutExtension(file.Name) + ".sha";
            int i = 0;
            // An existing hash file is never overwritten: for "a.csv" the names tried are "a.sha",
            // then "a.1.sha", "a.2.sha" and so on.
            while (File.Exists(hashFilePath))
            {
                i++;
                hashFilePath = $"{file.DirectoryName}\\{Path.GetFileNameWithoutExtension(file.Name)}.{i}.sha";
            }
            string hash;
            using (FileStream fileStream = file.OpenRead())
            using (StreamWriter streamWriter = File.CreateText(hashFilePath))
            {
                hash = GetSha256HashString(fileStream);
                // Hash, two spaces, then the file name: the layout read by common sha256sum-style
                // checkers.
                streamWriter.WriteLine(hash + "  " + file.Name);
            }
            return hash;
        }

        /// <summary>
        /// Hashes the stream in chunks, finishing on the chunk that brings the bytes read up to the
        /// stream's Length, so the stream must report its length.
        /// </summary>
        private static string GetSha256HashString(Stream streamIn)
        {
            string resultString;
            using (SHA256Managed sha256 = new SHA256Managed())
            {
                int numberOfBytesRead;
                long numberOfBytesProcessed = 0;
                // An 8 MiB buffer: a 20 MiB file is read as 8, 8 and 4 MiB, and the third read
                // reaches Length and calls TransformFinalBlock.
                byte[] buffer = new byte[8 * 1024 * 1024];
                while ((numberOfBytesRead = streamIn.Read(buffer, 0, buffer.Length)) != 0)
                {
                    if (numberOfBytesProcessed + numberOfBytesRead == streamIn.Length)
                    {
                        sha256.TransformFinalBlock(buffer, 0, numberOfBytesRead);
                    }
                    else
                    {
                        sha256.TransformBlock(buffer, 0, numberOfBytesRead, buffer, 0);
                    }

                    numberOfBytesProcessed += numberOfBytesRead;
                }
                // An empty stream gives no chunk, so its final block is processed here.
                if (numberOfBytesProcessed == 0)
                {
                    sha256.TransformFinalBlock(buffer, 0, 0);
                }
                // The 32-byte digest becomes 64 upper-case hex characters once BitConverter's
                // dashes are removed.
                resultString = BitConverter.ToString(sha256.Hash).Replace("-", String.Empty);
                sha256.Clear();
            }
            return resultString;
        }

        /// <summary>
        /// Splits the result's errors into Error and Warning lists and writes each to its own
        /// semicolon-separated CSV, grouped by messageType, while recording a count per group on
        /// the result for the report.
        /// </summary>
        private string CreateErrorFile(FileInfo file, DataCheckResult checkResult)
        {
            var errors = checkResult.KbbCheckErrors;
            var kbbErrors = errors.Where(x => x.Type == DataCheckType.Error).ToList();
            var kbbWarnings = errors.Where(x => x.Type == DataCheckType.Warning).ToList();

            DataCheckResultText = "\t\tHiba file generálása (" + file.Name + ") ... " + Environment.NewLine + DataCheckResultText;

            // The output names follow the input's base name, and an existing name gets ".1", ".2"
            // and so on before ".csv", in the same way as the hash files.
            var errorCsvPath = file.DirectoryName + "\\" + Path.GetFileNameWithoutExtension(file.Name) + "_error_win1250.csv";
            var warningCsvPath = file.DirectoryName + "\\" + Path.GetFileNameWithoutExtension(file.Name) + "_warning_win1250.csv";

            int i = 0;
            while (File.Exists(errorCsvPath))
            {
                i++;
                errorCsvPath = $"{file.DirectoryName}\\{Path.GetFileNameWithoutExtension(file.Name)}_error_win1250.{i}.csv";
            }
            i = 0;
            while (File.Exists(warningCsvPath))
            {
                i++;
                warningCsvPath = $"{file.DirectoryName}\\{Path.GetFileNameWithoutExtension(file.Name)}_warning_win1250.{i}.csv";
            }
            int countErrors;
            string selectMessageType;

            // Code page 1250 (Windows-1250) is used for both CSVs, as the "_win1250" suffix in
            // their names records.
            using (var sw = new StreamWriter(errorCsvPath, false, Encoding.GetEncoding(1250)))
            {
                sw.WriteLine("Típus;KBB;Sor;Oszlop;Üzenet;Hibás érték;Elvárt érték;");

                // Each distinct messageType forms a group in first-seen order; with types A, A, B
                // the file has two rows under A with a count of 2, then one row under B with a
                // count of 1.
                foreach (var messageType in kbbErrors.Select(x => x.messageType).Distinct().ToList())
                {
                    countErrors = 0;
                    selectMessageType = messageType;
                    foreach (var dataCheckError in kbbErrors.Where(x => x.messageType == messageType).ToList())
                    {
                        if (countErrors == 0)
                        {
                            // Every group has at least one entry, so the recorded label is always
                            // the Message of the group's first entry, not the messageType itself.
                            selectMessageType = dataCheckError.Message;
                        }
                        sw.WriteLine($"{dataCheckError.messageType};{dataCheckError.KBB};{dataCheckError.RowNumber};{dataCheckError.ColumnNumber};{dataCheckError.Message};{dataCheckError.ErrorValue};{dataCheckError.ExpectedValue};");
                        countErrors++;
                    }
                    // The summary row is padded with leading semicolons so its text falls in the
                    // message column.
                    sw.WriteLine($";;;;A {file.Name} állomány {countErrors} hibát tartalmaz az \"{messageType}\" típusból!;;");
                    sw.WriteLine();
                    checkResult.KbbCheckErrorNumbers.Add(new DataCheckResultNumbers { FileName = errorCsvPath, MessageType = selectMessageType, Amount = countErrors });
                }
                sw.WriteLine();
                // The overall total comes from checkResult.ErrorCount rather than from the group
                // counts summed here.
                sw.WriteLine($";;;;A {file.Name} állomány összesen {checkResult.ErrorCount} hibát tartalmaz!;;;");
                sw.Close();

                // With no errors a single zero-count placeholder is added, so the list handed to
                // the report is never empty.
                if(checkResult.KbbCheckErrorNumbers.Count == 0)
                {
                    checkResult.KbbCheckErrorNumbers.Add(new DataCheckResultNumbers { FileName = errorCsvPath, MessageType = "Nincs hiba!", Amount = 0 });
                }
            }

            using (var sw = new StreamWriter(warningCsvPath, false, Encoding.GetEncoding(1250)))
            {
                sw.WriteLine("Típus;KBB;Sor;Oszlop;Üzenet;Hibás érték;Elvárt érték;");

                // The warnings file is built exactly like the errors file, from the Warning-typed
                // entries and WarningCount.
                foreach (var messageType in kbbWarnings.Select(x => x.messageType).Distinct().ToList())
                {
                    countErrors = 0;
                    selectMessageType = messageType;
                    foreach (var dataCheckError in kbbWarnings.Where(x => x.messageType == messageType).ToList())
                    {
                        if (countErrors == 0)
                        {
                            selectMessageType = dataCheckError.Message;
                        }
                        sw.WriteLine($"{dataCheckError.messageType};{dataCheckError.KBB};{dataCheckError.RowNumber};{dataCheckError.ColumnNumber};{dataCheckError.Message};{dataCheckError.ErrorValue};{dataCheckError.ExpectedValue};");
                        countErrors++;
                    }
                    sw.WriteLine($";;;;A {file.Name} állomány {countErrors} figyelmeztetést tartalmaz a \"{messageType}\" típusból!;;");
                    sw.WriteLine();
                    checkResult.KbbCheckWarningNumbers.Add(new DataCheckResultNumbers { FileName = warningCsvPath, MessageType = selectMessageType, Amount = countErrors });
                }
                sw.WriteLine();
                sw.WriteLine($";;;;A {file.Name} állomány összesen {checkResult.WarningCount} figyelmeztetést tartalmaz!;;;");
                sw.Close();

                if (checkResult.KbbCheckWarningNumbers.Count == 0)
                {
                    checkResult.KbbCheckWarningNumbers.Add(new DataCheckResultNumbers { FileName = warningCsvPath, MessageType = "Nincs figyelmeztetés!", Amount = 0 });
                }
            }

            // Only the error CSV name is returned; the callers in this class ignore it.
            return Path.GetFileName(errorCsvPath);
        }

        /// <summary>
        /// Renders the KbbFileCheckReport.rdlc local report to PDF from the partner and deposit
        /// results and writes it into the given file's folder.
        /// </summary>
        private void GeneratePdfReport(FileInfo file)
        {
            LocalReport report = null;
            try
            {
                string directoryName = file.DirectoryName;
                // One report name per day, with ".1", ".2" and so on added when a file already
                // exists, so earlier reports are kept.
                string path = $"{Path.Combine(directoryName, "kbbCheckRiport")}_{DateTime.Today:yyyy.MM.dd}.pdf";
                int i = 0;
                while (File.Exists(path))
                {
                    i++;
                    path = $"{Path.Combine(directoryName, "kbbCheckRiport")}_{DateTime.Today:yyyy.MM.dd}.{i}.pdf";
                }
                DataCheckResultText = $"{DateTime.Now}: PDF riport generálása ({path}) ... {Environment.NewLine}{DataCheckResultText}";
                // A page height of 8.5 inches and width of 11 inches gives a landscape letter
                // page, with fonts not embedded.
                string strArgs = "<DeviceInfo><PageHeight>8.5in</PageHeight><PageWidth>11in</PageWidth><EmbedFonts>None</EmbedFonts></DeviceInfo>",
                    mimeType, encoding, extension;
                Warning[] warnings;
                string[] streams;
                report = new LocalReport();
                // The report definition is looked up in a Reports folder beside the executing
                // assembly, falling back to the C drive root when that directory is null.
                report.ReportPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? "C:\\", @"Reports", @"KbbFileCheckReport.rdlc");

                report.EnableExternalImages = true;

                // Only the partner and deposit results are fed into the report; Rendelkezo results
                // are written to files but not added here.
                dataCheckResults.Add(partnerCheckResult);
                dataCheckResults.Add(depositCheckResult);

                // These data source names must match the dataset names inside the .rdlc file, or
                // rendering will not find the data.
                report.DataSources.Add(new ReportDataSource("FileCheckResultDataSet", dataCheckResults));

                report.DataSources.Add(new ReportDataSource("PartnerErrors", partnerCheckResult.KbbCheckErrorNumbers));
                report.DataSources.Add(new ReportDataSource("PartnerWarnings", partnerCheckResult.KbbCheckWarningNumbers));
                report.DataSources.Add(new ReportDataSource("DepositErrors", depositCheckResult.KbbCheckErrorNumbers));
                report.DataSources.Add(new ReportDataSource("DepositWarnings", depositCheckResult.KbbCheckWarningNumbers));

                // Rendering produces the whole PDF in memory, and it is then written out in one
                // pass.
                byte[] bytes = report.Render("PDF", strArgs, out mimeType, out encoding, out extension, out streams, out warnings);

                using (var fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
                report.Dispose();
                DataCheckResultText = $"{DateTime.Now}: PDF riport generálása KÉSZ. {Environment.NewLine}{DataCheckResultText}";
                // Emptying the list after a successful render keeps the next report from repeating
                // these rows.
                dataCheckResults.Clear();
            }
            catch (Exception ex)
            {
                // On failure the report is disposed if it was created, and the log is replaced
                // with the error message and stack trace.
                report?.Dispose();
                DataCheckResultText = $"{DateTime.Now}: PDF riport generálása hibára futott. {Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}";
            }
        }

        #endregion
    }
}
