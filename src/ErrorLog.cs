/*
 * Writes plain-text validation and processing logs next to the executable. The constructor picks
 * one of three fixed files from a type string, initializeFile overwrites that file with a header,
 * logError appends one row entry per call, and finalizeFile appends a footer. Calls must go in
 * that order, because initializeFile discards anything already logged. Each call opens and closes
 * the file itself, so no handle is held between calls.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;

namespace ProductImageGenerator
{
    public class ErrorLog
    {
        #region ATTRIBUTES AND PROPERTIES
        #region CONST STRING ERROR FILES
        /// <summary>
        /// Directory of the running assembly. The file-name constants start with a backslash, so
        /// plain concatenation yields a full path.
        /// </summary>
        static readonly string errorFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        static readonly string errorFileNameCSV = "\\CSVErrors.txt";
        static readonly string errorFileNameProcessing = "\\ProcessErrors.txt";
        static readonly string errorFileNameFallback = "\\GeneralErrors.txt";
        #endregion CONST STRING ERROR FILES
        #region CONST STRING FILE FORMATS
        static readonly string errorFileCSVHeaderFormat = "Validating CSV FILE: {0}" + Environment.NewLine + "Started at {1}";
        static readonly string errorFileProcessingHeaderFormat = "Processing CSV FILE: {0}" + Environment.NewLine + "Started at {1}";
        static readonly string errorFileFallbackHeaderFormat = "Logging actions on CSV FILE: {0}" + Environment.NewLine + "Started at {1}";
        static readonly string errorFileFooterFormat = "{0}" + Environment.NewLine + "Completed at {1}";
        static readonly string errorFileLineFormat = "Row {0} - {1}";
        #endregion CONST STRING FILE FORMATS
        #region TYPE HANDLING STRINGS
        public const string ERROR_FILE_TYPE_VALIDATE = "VALIDATE";
        public const string ERROR_FILE_TYPE_PROCESS = "PROCESS";
        string currentFilePath = "";
        string currentFileType = "";
        #endregion
        
        public string CurrentFilePath
        {
            get
            {
                return currentFilePath;
            }
        }
        #endregion ATTRIBUTES AND PROPERTIES

        #region CONSTRUCTORS
        /// <summary>
        /// Any fileType other than the two constants, null included, selects GeneralErrors.txt. The
        /// type is also kept so that initializeFile writes the matching header.
        /// </summary>
        public ErrorLog(string fileType)
        {
            switch (fileType)
            {
                case ERROR_FILE_TYPE_VALIDATE:
                    currentFilePath = errorFilePath + errorFileNameCSV;
                    break;
                case ERROR_FILE_TYPE_PROCESS:
                    currentFilePath = errorFilePath + errorFileNameProcessing;
                    break;
                default:
                    currentFilePath = errorFilePath + errorFileNameFallback;
                    break;
            }
            currentFileType = fileType;
        }
        #endregion CONSTRUCTORS


        public void initializeFile(string fileName, DateTime timeStamp)
        {
            string headerContent = "";
            // Switches on the type stored by the constructor, so the header always matches the
            // file chosen there. {1} renders the timestamp in the current culture's default
            // DateTime format.
            switch (currentFileType)
            {
                case ERROR_FILE_TYPE_VALIDATE:
                    headerContent = string.Format(errorFileCSVHeaderFormat, fileName, timeStamp);
                    break;
                case ERROR_FILE_TYPE_PROCESS:
                    headerContent = string.Format(errorFileProcessingHeaderFormat, fileName, timeStamp);
                    break;
                default:
                    headerContent = string.Format(errorFileFallbackHeaderFormat, fileName, timeStamp);
                    break;
            }
            File.WriteAllText(currentFilePath, headerContent); //resets or creates new file with header content
        }

        /// <summary>
        /// fileLine is written as given. ProductFile passes its zero-based row index, where row 0
        /// is the CSV header.
        /// </summary>
        public void logError(int fileLine, string errorMessage)
        {
            // The newline goes before each entry rather than after it, so every entry starts on
            // its own line below the header and the file never ends with a newline.
            string errorLine = Environment.NewLine + string.Format(errorFileLineFormat, fileLine, errorMessage);
            File.AppendAllText(currentFilePath, errorLine);
        }

        /// <summary>
        /// Needs the header from initializeFile first. AppendAllText would otherwise create a file
        /// holding only the footer.
        /// </summary>
        public void finalizeFile(string fileName, DateTime timeStamp)
        {
            string endDateLine = Environment.NewLine + string.Format(errorFileFooterFormat, fileName, timeStamp);
            File.AppendAllText(currentFilePath, endDateLine);
        }

    }
}
