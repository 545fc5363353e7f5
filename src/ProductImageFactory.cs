using System;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Drawing;
using System.Drawing.Imaging;

namespace ProductImageGenerator
{
    /// <summary>
    /// Drives a whole run. It checks the CSV, then hands each row to ProductImage and reports the
    /// progress and the outcome through the events below.
    /// </summary>
    public class ProductImageFactory
    {
        private string csvFilePath;  //Holds the path to the CSV file containing the Image File Name, Product Code and Image Order (Primary or Secondary)
        private string sourceDirectory;  //Holds the physical path to the original image files.
        private string destinationDirectory; //Holds the physical path where the processed images should be stored once they are generated.

        private ProductFile productFile; //Holds the CSV file contents once loaded and parsed.
        private ErrorLog processLog; //Holds the object that creates and writes error logs in a thread safe manner for the processing.

        private ProductImage productImage; //Holds the main image processing object used to generate the images for each product.

        private FactoryStatusEventArgs statusArgs; //Holds the object that will store the relevant information to send to the UI while the CSV file is being checked prior to image processing.

        /// <summary>
        /// This holds the codes themselves, and Count gives the unique total. It is reset at the
        /// start of each run, so the count covers only the current file.
        /// </summary>
        private List<string> uniqueProductCodes = new List<string>(); //Lis that stores the count of unique product codes in CSV file.

        private const int currentCSVFaultTolerance = 10; //this is the maximum number of errors that can be encountered while reading the CSV. (i.e. 10 invalid CSV records in a 400 record file, results in an error.)
        private const int currentProcessingFaultTolerance = 1; //this is the maximum number of errors that can be encountered while processing the image records. (i.e. a 500 record file will fail on the very first error.)
        private int faultCount; //Number of times we encountered an error while attempting to generate a product image. (This is generally used to stop the process.)

        public ProductImageFactory(ProductImageSettings imageSettings)
        {
            csvFilePath = imageSettings.csvFilePath;
            sourceDirectory = imageSettings.sourceDirectory;
            destinationDirectory = imageSettings.destinationDirectory;

            statusArgs = new FactoryStatusEventArgs();
            statusArgs.isReady = false;
            processLog = new ErrorLog(ErrorLog.ERROR_FILE_TYPE_PROCESS);

            productImage = new ProductImage(imageSettings, destinationDirectory, processLog);
        }

        /// <summary>
        /// CSVStatus is raised once per call. If the file is valid, exactly one of ProcessFailure,
        /// ProcessCancelled or ProcessComplete follows. If validation throws or the file is
        /// invalid, CSVStatus(false) is followed by ProcessFailure.
        /// </summary>
        public async Task beginProcessCSV(IProgress<FactoryProgressEventArgs> progressReport, System.Threading.CancellationToken cancellationToken)
        {
            int imageCount = 0;
            productFile = new ProductFile(csvFilePath, currentCSVFaultTolerance);

            try
            {
                await productFile.BeginValidation();
            }
            catch
            {
                // A new instance is used rather than mutating the field, so an instance raised
                // earlier keeps its value.
                statusArgs = new FactoryStatusEventArgs();
                statusArgs.isReady = false;

                this.OnCSVFileLoaded(statusArgs);
                this.OnProcessFailure(EventArgs.Empty);  
                // Returning here skips both the row loop and the process log.
                return;
            }

            if (!productFile.isCSVFileValid())
            {
                statusArgs = new FactoryStatusEventArgs();
                statusArgs.isReady = false;
                this.OnCSVFileLoaded(statusArgs);
                this.OnProcessFailure(EventArgs.Empty);
            }
            else
            {
                statusArgs = new FactoryStatusEventArgs();
                statusArgs.isReady = true;
                this.OnCSVFileLoaded(statusArgs);
            }
            
            if (productFile.isCSVFileValid())
            {

                FactoryProgressEventArgs progressArgs = new FactoryProgressEventArgs();
                FactorySummaryEventArgs summaryArgs = new FactorySummaryEventArgs();

                uniqueProductCodes = new List<string>();
                // The log is opened only for a valid file and is finalised below after any
                // outcome, including failure and cancellation.
                processLog.initializeFile(csvFilePath, DateTime.Now);

                progressArgs.totalSteps = productFile.NumberOfRows;
                summaryArgs.totalRows = productFile.NumberOfRows;
                summaryArgs.destinationFolder = destinationDirectory;
                // Step 0 is sent before any row, so listeners learn totalSteps first. Every update
                // goes to both the IProgress and the FactoryProgress event.
                progressArgs.currentStep = 0;
                progressReport.Report(progressArgs);
                
                this.OnProgress(progressArgs);

                faultCount = 0;

                // Rows are 1-based. i runs from 1 to NumberOfRows inclusive, and the same index is
                // passed to the productFile getters and to logError.
                for (int i = 1; i < productFile.NumberOfRows + 1; i++)
                {
                    productImage.CurrentFileRow = i;
                    progressArgs.currentStep = i;

                    // generateImages runs on a thread-pool thread. The path is the directory and
                    // the file name joined by a backslash, e.g. C:\src and a.jpg give
                    // C:\src\a.jpg.
                    var returnStatus = await Task.Run<ProductImagesGenerated>(() => productImage.generateImages(String.Format("{0}\\{1}", sourceDirectory, productFile.getImageName(i)),
                                                                                                                productFile.getProductCode(i),
                                                                                                                productFile.getImageOrder(i)));


                    // The tolerance is 1, so any nonzero fault count from a row is added to the
                    // total and logged against that row.
                    if (returnStatus.faultCount >= currentProcessingFaultTolerance)
                    {
                        faultCount += returnStatus.faultCount;
                        processLog.logError(i, string.Format("1 or more images listed above did not generate for ProductCode: {0} ImageOrder: {1}", productFile.getProductCode(i), productFile.getImageOrder(i)));
                    }

                    // Images that did generate are counted even when the row also had faults.
                    imageCount += returnStatus.imageCount;

                    progressReport.Report(progressArgs);
                    this.OnProgress(progressArgs);

                    addToCodeList(productFile.getProductCode(i));

                    // This is checked after the row's progress and product code are recorded, so
                    // the failing row still counts as a step. Cancellation is only seen between
                    // rows, so a row that has started always finishes.
                    if (faultCount >= currentProcessingFaultTolerance || cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }
                }

                // The fault check comes first, so a run that both faults and is cancelled reports
                // failure. Any fault fails the run, so errorsEncounterd is always 0 in the
                // summary.
                if (faultCount >= currentProcessingFaultTolerance)
                {                     
                    this.OnProcessFailure(EventArgs.Empty);
                }
                else if (cancellationToken.IsCancellationRequested)
                {
                    this.OnProcessCancelled(progressArgs);
                }
                else
                {
                    summaryArgs.uniqueProducts = uniqueProductCodes.Count;
                    summaryArgs.imagesGenerated = imageCount;
                    summaryArgs.errorsEncounterd = faultCount;

                    this.OnProcessComplete(summaryArgs);
                }

                processLog.finalizeFile(csvFilePath, DateTime.Now);

            }
            else if (statusArgs.isReady)
            {
                this.OnProcessFailure(EventArgs.Empty);
            }

            return;
        }

        /// <summary>
        /// A linear scan with case-sensitive equality, so "ab" and "AB" count as two products.
        /// Duplicates are ignored.
        /// </summary>
        private void addToCodeList(string productCode)
        {
            if (!uniqueProductCodes.Exists(x => x == productCode))
            {
                uniqueProductCodes.Add(productCode);
            }
        }

        public event EventHandler<FactorySummaryEventArgs> ProcessComplete;

        protected virtual void OnProcessComplete(FactorySummaryEventArgs e)
        {
            if (ProcessComplete != null)
            {
                ProcessComplete(this, e);
            }
        }

        public event EventHandler<FactoryProgressEventArgs> FactoryProgress;

        protected virtual void OnProgress(FactoryProgressEventArgs e)
        {
            // The handler is copied to a local so an unsubscribe between the null check and the
            // call can't leave a null to invoke.
            EventHandler<FactoryProgressEventArgs> handler = FactoryProgress;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<FactoryStatusEventArgs> CSVStatus;

        protected virtual void OnCSVFileLoaded(FactoryStatusEventArgs e)
        {
            EventHandler<FactoryStatusEventArgs> handler = CSVStatus;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler ProcessFailure;

        protected virtual void OnProcessFailure(EventArgs e)
        {
            EventHandler handler = ProcessFailure;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<FactoryProgressEventArgs> ProcessCancelled;

        protected virtual void OnProcessCancelled(FactoryProgressEventArgs e)
        {
            EventHandler<FactoryProgressEventArgs> handler = ProcessCancelled;
            if (handler != null)
            {
                handler(this, e);
            }
        }

    }

    /// <summary>
    /// currentStep runs from 0 to totalSteps. One instance is reused for every report in a run.
    /// </summary>
    public class FactoryProgressEventArgs : EventArgs
    {
        public int totalSteps { get; set; }
        public int currentStep { get; set; }

        public FactoryProgressEventArgs()
        {
        }
    }

    public class FactoryStatusEventArgs : EventArgs
    {
        public bool isReady { get; set; }

        public FactoryStatusEventArgs()
        {
        }
    }

    public class FactorySummaryEventArgs : EventArgs
    {
        public int totalRows { get; set; }
        public int uniqueProducts { get; set; }
        public int imagesGenerated { get; set; }
        public int errorsEncounterd { get; set; }
        public string destinationFolder { get; set; }

        public FactorySummaryEventArgs()
        {
        }
    }

}
