/*
 * Loads and validates a product CSV whose first three columns are ProductCode, ImageName and
 * ImageOrder. When the file exists, BeginValidation runs the work on a thread-pool task and then
 * raises ProcessComplete. validateCSVFile brackets loadFile with an ErrorLog header and footer.
 * loadFile splits each non-empty line on commas outside quotes, stores it through addToList,
 * checks row 0 as the header and each later row through the field checks, and counts faults until
 * faultTolerance or a row limit aborts the load. The row list and isFileValid are shared state
 * that the getters and isCSVFileValid read afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;



namespace ProductImageGenerator
{


    public class ProductFile
    {
        #region ATTRIBUTES AND PROPERTIES
        /// <summary>
        /// Lowercase names that the first three header cells must match after ToLower. Columns
        /// beyond the third are ignored.
        /// </summary>
        static readonly string[] headerNames = { "productcode", "imagename", "imageorder" };
        /// <summary>
        /// Allowed extensions, compared with EndsWith against the lowercased image name.
        /// </summary>
        static readonly string[] fileExtensions = { ".jpg", ".jpeg", ".png", ".gif" };
        const string invalidProductCodeChars = @"@#%&*{}:<>?+|'""";
        const string invalidFileNameChars = @"#%&*{}\/:<>?+|'""";
        private string productFilePath;
        List<ProductFileRow> fileRows;
        ErrorLog errorLog;
        private bool isFileValid;
        /// <summary>
        /// Messages built by the most recent call to each field check, which isRowValid reads for
        /// logging.
        /// </summary>
        private string lastProductCodeError;
        private string lastImageNameError;
        private string lastImageOrderError;
        /// <summary>
        /// The load aborts once faultCount reaches this value. A value of 0 or less aborts right
        /// after the header row.
        /// </summary>
        private int faultTolerance;
        /// <summary>
        /// Counts invalid rows and duplicate ProductCode/ImageOrder pairs within one load. loadFile
        /// resets it before reading.
        /// </summary>
        private int faultCount;

        public int NumberOfRows
        {
            get
            {
                return fileRows.Count - 1; //do not include header row
            }
        }
        #endregion ATTRIBUTES AND PROPERTIES


        public ProductFile(string filePath, int _faultTolerance)
        {
            productFilePath = filePath;
            isFileValid = false;
            faultTolerance = _faultTolerance;
        }

        /// <summary>
        /// If the file is missing, nothing is validated, isFileValid stays false and
        /// ProcessComplete still fires, synchronously. Otherwise the event is raised after the
        /// await, on the caller's synchronization context if one was captured.
        /// </summary>
        public async Task BeginValidation()
        {
            if (this.doesExist())
            {
                await Task.Run(() => validateCSVFile());
            }
            this.OnProcessComplete(EventArgs.Empty);
        }

        // Use this event to execute methods upon completion of csv validation
        public event EventHandler ProcessComplete;
        protected virtual void OnProcessComplete(EventArgs e)
        {
            ProcessComplete?.Invoke(this, e);
        }

        /// <summary>
        /// The header must be written first because initializeFile truncates the log. loadFile's
        /// errors are appended between the header and the footer.
        /// </summary>
        private async Task validateCSVFile()
        {
            //creates new file or overwrites existing
            errorLog = new ErrorLog(ErrorLog.ERROR_FILE_TYPE_VALIDATE);
            errorLog.initializeFile(productFilePath, DateTime.Now);

            await Task.Run(() => loadFile());

            errorLog.finalizeFile(productFilePath, DateTime.Now);
        }

        private void loadFile()
        {
            //Set permissions first
            System.Security.Permissions.FileIOPermission f =
            new
            System.Security.Permissions.FileIOPermission(System.Security.Permissions.PermissionState.None);
            // Demands read access to all local files. If the demand fails, its message is shown
            // and loading continues.
            f.AllLocalFiles = System.Security.Permissions.FileIOPermissionAccess.Read;
            try
            {
                f.Demand();
            }
            catch (System.Security.SecurityException s)
            {
                System.Windows.Forms.MessageBox.Show(s.Message);
            }
            // Set true before reading so that the field checks, which return false with a generic
            // message when isFileValid is false, run their real checks during the load.
            isFileValid = true;
            FileStream fs = new FileStream(productFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            StreamReader reader = new StreamReader(fs);
            int rowID = 0;
            faultCount = 0;
            fileRows = new List<ProductFileRow>(); //reset fileRow list.
            try
            {
                
                while (!reader.EndOfStream)
                {
                    string inputLine = reader.ReadLine();

                    // Empty lines are skipped without advancing rowID, so reported row numbers
                    // count only non-empty lines.
                    if (inputLine != "")
                    {
                        // Splits on commas that are followed by an even number of double quotes,
                        // that is, commas outside quoted fields. Example: A1,"big, red.jpg",2
                        // gives A1, "big, red.jpg" and 2, and the trims below strip the spaces and
                        // quotes to leave big, red.jpg.
                        Regex CSVParser = new Regex(",(?=(?:[^\"]*\"[^\"]*\")*(?![^\"]*\"))");
                        string[] values = CSVParser.Split(inputLine);
                        for(int i = 0; i < values.Length; i++)
                        {
                            values[i] = values[i].TrimStart(new char[] { ' ', '\"' });
                            values[i] = values[i].TrimEnd(new char[] { ' ', '\"' });
                        }
                        // Added before validation so that areHeadersValid and isRowValid can read
                        // the row by index. A line with fewer than three fields throws inside
                        // addToList, and the catch below ends the load.
                        addToList(values);
                        
                        // Row 0 must be the header. A bad header aborts the whole file instead of
                        // counting as a fault.
                        if (rowID == 0)
                        {
                            if (!this.areHeadersValid())
                            {
                                throw new Exception("Column headers are invalid, unable to import file. Please be sure your first three column headers are ProductCode, ImageName and ImageOrder, respectively.");
                            }
                        }
                        else if (!this.isRowValid(rowID)) 
                        {
                            this.errorLog.logError(rowID, "Row is not valid and cannot be processed.");
                            faultCount++;
                        }
                        // Checked after every line. With a tolerance of 10, the tenth fault,
                        // whether an invalid row or a duplicate, stops the load at that line.
                        if (faultCount >= faultTolerance) {
                            reader = null;
                            throw new Exception($"There were at least {faultTolerance} errors in your CSV file. Please review the file for errors similar to those listed above. Once your errors are corrected, please save your file and resubmit it for validation.");
                        }
                        rowID++;
                        // rowID counts the non-empty lines read so far. This fires on the 20,001st
                        // data row (header plus 20,001 rows gives 20,002), after that row was
                        // already added and checked, so 20,000 data rows pass.
                        if (rowID > 20001) 
                        { 
                            
                            reader = null;
                            throw new Exception("Maximum CSV file size exceeded. Please reduce to 20,000 rows or less.");
                        }
                    }
                }
                // Faults below the tolerance still mark the file invalid, though all rows stay
                // loaded.
                if (faultCount > 0) isFileValid = false;
            }
            catch (Exception e)
            {
                // Every abort ends up here, including the exception from a short line. The file is
                // marked invalid, and the full exception text with its stack trace is logged
                // against the row being read.
                isFileValid = false;
                this.errorLog.logError(rowID, e.ToString());
            }
            finally
            {
                fs.Dispose();
            }
            reader = null;
        }

        /// <summary>
        /// Index 0 is the header row. There is no bounds check here, unlike in the getters below.
        /// </summary>
        public ProductFileRow getRow(int rowID)
        {
            return fileRows[rowID];
        }

        public string getProductCode(int rowID)
        {
            if(rowID < fileRows.Count)
            {
                return getRow(rowID).productCode;
            }
            return "";
        }

        public string getImageName(int rowID)
        {
            if (rowID < fileRows.Count)
            {
                return getRow(rowID).imageName;
            }
            return "";
        }

        /// <summary>
        /// Empty, non-numeric and out-of-range values all come back as 1. For example, an empty
        /// cell or a rowID equal to the row count both give 1.
        /// </summary>
        public int getImageOrder(int rowID)
        {
            int imageOrder;
            if (rowID < fileRows.Count)
            {
                if (!int.TryParse(getRow(rowID).imageOrder, out imageOrder))
                {
                    imageOrder = 1;
                }
            }else
            {
                imageOrder = 1;
            }
            
            return imageOrder;
        }

        public bool doesExist()
        {
            return File.Exists(productFilePath);
        }

        public bool isCSVFileValid()
        {
            return isFileValid;
        }

        /// <summary>
        /// Runs all three checks even after one fails, so each problem is logged as its own line,
        /// and loadFile then adds a summary line. The row still counts as a single fault.
        /// </summary>
        public bool isRowValid(int rowId)
        {
            bool isValid = true;
            ProductFileRow thisRow = fileRows[rowId];
            if (!isProductCodeValid(thisRow.productCode))
            {
                this.errorLog.logError(rowId, lastProductCodeError);                
                isValid = false;
            }
            if (!isImageNameValid(thisRow.imageName))
            {
                this.errorLog.logError(rowId, lastImageNameError);
                isValid = false;
            }
            if (!isImageOrderValid(thisRow.imageOrder))
            {                
                this.errorLog.logError(rowId, lastImageOrderError);
                isValid = false;
            }            
            return isValid;
        }

        /// <summary>
        /// Requires isFileValid, which loadFile sets true before reading. Any exception during the
        /// comparison counts as invalid. Example: ProductCode,IMAGENAME,imageorder passes because
        /// the comparison ignores case.
        /// </summary>
        public bool areHeadersValid()
        {
            bool headersAreValid = false;
            if (isFileValid)
            {
                ProductFileRow thisRow = fileRows[0];
                
                try
                {
                    if (thisRow.productCode.ToLower() == headerNames[0]
                    && thisRow.imageName.ToLower() == headerNames[1]
                    && thisRow.imageOrder.ToLower() == headerNames[2])
                    {
                        headersAreValid = true;
                    }
                }
                catch
                {
                    headersAreValid = false;
                }
            }
            return headersAreValid;
        }

        /// <summary>
        /// Messages accumulate, so a code containing both -- and # gets the dash message and the
        /// character message. A length outside 1–30 skips the other two checks.
        /// </summary>
        public bool isProductCodeValid(string productCode)
        {
            bool isValid = true;
            this.lastProductCodeError = "";
            if (isFileValid)
            {
                char[] invalidChars = invalidProductCodeChars.ToCharArray();
                if (productCode.Length < 1 || productCode.Length > 30)
                {
                    this.lastProductCodeError += $"ProductCode {productCode} must be between 1 and 30 characters. ";
                    isValid = false;
                }
                else
                {
                    if (productCode.Contains("--"))
                    {
                        this.lastProductCodeError += $"ProductCode {productCode} cannot contain consecutive dashes (--). ";
                        isValid = false;
                    }
                    if (productCode.IndexOfAny(invalidChars) != -1)
                    {
                        this.lastProductCodeError += $"ProductCode {productCode} contains invalid characters ({invalidProductCodeChars}). ";
                        isValid = false;
                    }
                }                

            }
            else
            {
                this.lastProductCodeError = "File format is invalid - unable to determine individual row errors. ";
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// A name under five characters skips the other checks. Otherwise the character check and
        /// the extension check both run, and their messages accumulate. Extension matching ignores
        /// case, so PHOTO.JPG passes, while PHOTO.jpg.bak fails.
        /// </summary>
        public bool isImageNameValid(string imageName)
        {
            bool isValid = true;
            this.lastImageNameError = "";
            if (isFileValid)
            {
                char[] invalidChars = invalidFileNameChars.ToCharArray();
                if (imageName.Length < 5) //you wont have eg. "x.jpg" but must atleast be 5 char long with "x.jpg"
                {
                    this.lastImageNameError += $"ImageName {imageName} is too short or missing. Please include the file name and extension (SAMPLE.jpg). ";
                    isValid = false;
                }
                else
                {
                    if (imageName.IndexOfAny(invalidChars) != -1)
                    {
                        this.lastImageNameError += $"ImageName {imageName} contains invalid characters ({invalidFileNameChars}). ";
                        isValid = false;
                    }
                    // imageName must contain valid image format (jpg, jpeg, gif, or png)
                    var extIsOk = false;
                    for (int i = 0; i <= fileExtensions.GetUpperBound(0); i++)
                    {
                        if (imageName.ToLower().EndsWith(fileExtensions[i]))
                        {
                            extIsOk = true;
                        }
                    }
                    if (!extIsOk)
                    {
                        this.lastImageNameError += $"ImageName {imageName} has an unsupported file extension. Must be .JPG, .JPEG, .GIF or .PNG. ";
                        isValid = false;
                    }
                }
            }
            else
            {
                this.lastImageNameError += "File format is invalid - unable to determine individual row errors. ";
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// An empty ImageOrder is valid, and getImageOrder later reads it as 1. Any other value
        /// must parse as Int32, so 2.5 or a number beyond Int32 range fails as not numeric, while
        /// -1 passes.
        /// </summary>
        public bool isImageOrderValid(string imageOrder)
        {
            bool isValid = true;
            this.lastImageOrderError = "";
            if (isFileValid)
            {
                if(imageOrder != "")
                {
                    try
                    {
                        int testOrder = Int32.Parse(imageOrder);
                    }
                    catch
                    {
                        this.lastImageOrderError += $"ImageOrder value: {imageOrder} is not numeric. ";
                        isValid = false;
                    }
                }
                
            }
            else
            {
                this.lastImageOrderError += "File format is invalid - unable to determine individual row errors. ";
                isValid = false;
            }
            return isValid;
        }
        /// <summary>
        /// Cells are trimmed again, which also removes tabs. The case-sensitive duplicate check
        /// runs before the add and compares against every earlier row, the header included. The
        /// logged row is fileRows.Count, which is the new row's index: rows 1 and 2 both holding A1
        /// with order 1 log row 2. This fault counts separately from isRowValid, so one row can add
        /// two.
        /// </summary>
        private void addToList(string[] values)
        {
            ProductFileRow newRow = new ProductFileRow();
            newRow.productCode = values[0].Trim();
            newRow.imageName = values[1].Trim();
            newRow.imageOrder = values[2].Trim();
            if (fileRows.Exists(x => x.productCode == newRow.productCode && x.imageOrder == newRow.imageOrder))
            {
                this.errorLog.logError(fileRows.Count(), $"At least 2 rows contain duplicate ImageOrder values of {newRow.imageOrder} for the same ProductCode: {newRow.productCode}. ");
                faultCount++;
            }
            fileRows.Add(newRow);
            return;
        }

    }
}
