/*
 * Runs ProductImageFactory.beginProcessCSV end to end on real images in a fresh temporary folder
 * and records every event the factory raises, in order. The constructor saves the folders and
 * modes as app settings, and process writes the CSV, saves its path, builds a factory, subscribes
 * and awaits it. Tests then compare the whole event list, the sizes of the generated files, the
 * summary or the lines of ProcessErrors.txt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ProductImageGenerator;
using ProductImageGenerator.viewModels;
using Xunit;

namespace ProductImageGenerator.Tests
{
    public class ProcessImagesTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own pair of folders.
        /// </summary>
        readonly string sourceDirectory, destinationDirectory;
        /// <summary>
        /// Compared as a whole sequence, so an extra or repeated event fails the test.
        /// </summary>
        readonly List<string> events = new List<string>();
        /// <summary>
        /// Set only by the ProcessComplete handler; it stays null when processing does not
        /// complete.
        /// </summary>
        FactorySummaryEventArgs summary;

        // Saves the folders and recommended sizes by width as the program's pages do; process saves the CSV file.
        public ProcessImagesTests()
        {
            string testDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            sourceDirectory = Directory.CreateDirectory(Path.Combine(testDirectory, "source")).FullName;
            destinationDirectory = Directory.CreateDirectory(Path.Combine(testDirectory, "generated")).FullName;
            AppSettingViewModel.saveAppSetting("sourceDirectory", sourceDirectory);
            AppSettingViewModel.saveAppSetting("destinationDirectory", destinationDirectory);
            AppSettingViewModel.saveAppSetting("aspectMode", "1");
            AppSettingViewModel.saveAppSetting("settingMode", "1");
        }

        void makeImage(string imageName, ImageFormat format = null)
        {
            // A 3:2 source of 1500 by 1000 makes each expected size easy to trace, such as width
            // 1200 giving height 800.
            using (Bitmap image = new Bitmap(1500, 1000))
            {
                // Passing another format writes those bytes under the name given, so a .jpg name
                // can hold a BMP.
                image.Save(sourceDirectory + "\\" + imageName, format ?? ImageFormat.Jpeg);
            }
        }

        // Processes as ProcessImagesView does and records the factory's events; lockCSV holds the CSV file open as another program would.
        async Task process(string csvContent, bool cancel = false, bool lockCSV = false)
        {
            string csvPath = Path.Combine(sourceDirectory, "products.csv");
            File.WriteAllText(csvPath, csvContent);
            // The lock is taken before processing and released only after the await, so it covers
            // the whole run.
            FileStream csvLock = lockCSV ? new FileStream(csvPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None) : null;
            AppSettingViewModel.saveAppSetting("csvFilePath", csvPath);
            ProductImageFactory factory = new ProductImageFactory(new ProductImageSettings());
            factory.ProcessFailure += (sender, e) => events.Add("failure");
            factory.ProcessComplete += (sender, e) => { events.Add("complete"); summary = e; };
            factory.ProcessCancelled += (sender, e) => events.Add("cancelled at " + e.currentStep);
            factory.CSVStatus += (sender, e) => events.Add("ready " + e.isReady);
            CancellationTokenSource cts = new CancellationTokenSource();
            // The token is cancelled before the call; the test expecting this still sees the first
            // row handled.
            if (cancel) cts.Cancel();
            // The Progress has no handler, so progress reports are dropped.
            await factory.beginProcessCSV(new Progress<FactoryProgressEventArgs>(), cts.Token);
            csvLock?.Dispose();
        }

        string processLog()
        {
            return File.ReadAllText(Path.GetDirectoryName(typeof(ErrorLog).Assembly.Location) + "\\ProcessErrors.txt");
        }

        Size generatedSize(string imageName)
        {
            // Image.FromFile keeps the file open until disposed, and the using releases it.
            using (Image image = Image.FromFile(destinationDirectory + "\\" + imageName))
            {
                return image.Size;
            }
        }

        [Fact]
        public async Task WritesEachSizeUnderItsNameAndReportsSummary()
        {
            makeImage("red.jpg");
            makeImage("blue.jpg");
            makeImage("old.jpg");
            await process("ProductCode,ImageName,ImageOrder\nTSHIRT-1,red.jpg,1\nTSHIRT-1,blue.jpg,2\nTSHIRT-3,old.jpg,");

            Assert.Equal(new[] { "ready True", "complete" }, events);
            // Heights are truncated, not rounded: 1500 by 1000 scaled to width 100 gives 66.67,
            // stored as 66, and width 650 gives 433.
            Assert.Equal(new Size(1200, 800), generatedSize("TSHIRT-1-2.jpg"));
            Assert.Equal(new Size(650, 433), generatedSize("TSHIRT-1-2T.jpg"));
            Assert.Equal(new Size(200, 133), generatedSize("TSHIRT-1-1.jpg"));
            Assert.Equal(new Size(100, 66), generatedSize("TSHIRT-1-0.jpg"));
            Assert.Equal(new Size(125, 83), generatedSize("TSHIRT-1-2S.jpg"));
            // The row with order 2 yields only the suffixes 3, 3T and 3S, while order 1 yields 2,
            // 2T, 1, 0 and 2S.
            Assert.Equal(new Size(1200, 800), generatedSize("TSHIRT-1-3.jpg"));
            Assert.Equal(new Size(650, 433), generatedSize("TSHIRT-1-3T.jpg"));
            Assert.Equal(new Size(125, 83), generatedSize("TSHIRT-1-3S.jpg"));
            // TSHIRT-3 has an empty ImageOrder and gets the same five files as order 1.
            foreach (string suffix in new[] { "2", "2T", "1", "0", "2S" })
            {
                Assert.True(File.Exists(destinationDirectory + "\\TSHIRT-3-" + suffix + ".jpg"), suffix);
            }
            Assert.Equal(3, summary.totalRows);
            // 13 images are 5 for red, 3 for blue and 5 for old, and the 2 unique products are
            // TSHIRT-1 and TSHIRT-3.
            Assert.Equal(13, summary.imagesGenerated);
            Assert.Equal(2, summary.uniqueProducts);
            Assert.Equal(destinationDirectory, summary.destinationFolder);
        }

        [Fact]
        public async Task MissingSourceImageFailsAndIsLogged()
        {
            await process("ProductCode,ImageName,ImageOrder\nTSHIRT-1,missing.jpg,1");

            Assert.Equal(new[] { "ready True", "failure" }, events);
            Assert.Contains("Row 1 - Source image does not exist: " + sourceDirectory + "\\missing.jpg", processLog());
        }

        [Fact]
        public async Task ImageInAnotherFormatFailsWithItsCause()
        {
            makeImage("red.jpg", ImageFormat.Bmp);
            await process("ProductCode,ImageName,ImageOrder\nTSHIRT-1,red.jpg,1");

            Assert.Equal(new[] { "ready True", "failure" }, events);
            // The BMP bytes behind a .jpg name give the format error, and its text is appended to
            // the logged line.
            Assert.Contains("Row 1 - Unable to process image: " + sourceDirectory + "\\red.jpg Invalid file format encountered.", processLog());
        }

        [Fact]
        public async Task InvalidCSVIsNotReady()
        {
            makeImage("red.jpg");
            await process("ProductCode,ImageName,ImageOrder\nTSHIRT--1,red.jpg,1");

            // An invalid CSV reports ready False and then one failure, and no image is written.
            Assert.Equal(new[] { "ready False", "failure" }, events);
            Assert.False(File.Exists(destinationDirectory + "\\TSHIRT--1-2.jpg"));
        }

        [Fact]
        public async Task LockedCSVFailsOnce()
        {
            await process("ProductCode,ImageName,ImageOrder\nTSHIRT-1,red.jpg,1", lockCSV: true);

            // A locked CSV gives exactly one failure event, not one per row.
            Assert.Equal(new[] { "ready False", "failure" }, events);
        }

        [Fact]
        public async Task CancelledTokenStopsAfterTheCurrentRow()
        {
            makeImage("red.jpg");
            makeImage("blue.jpg");
            await process("ProductCode,ImageName,ImageOrder\nTSHIRT-1,red.jpg,1\nTSHIRT-2,blue.jpg,1", cancel: true);

            Assert.Equal(new[] { "ready True", "cancelled at 1" }, events);
            Assert.False(File.Exists(destinationDirectory + "\\TSHIRT-2-2.jpg"));
        }
    }
}
