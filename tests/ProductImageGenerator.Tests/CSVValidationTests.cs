/*
 * Tests CSV validation in ProductFile by writing CSV text to a temporary file, running
 * BeginValidation and reading the CSVErrors.txt log kept in the folder of the ErrorLog assembly.
 * Every test goes through validate, which also checks that ProcessComplete fired and that the CSV
 * file is no longer held open. Tests in the assembly run one at a time, since they share one log
 * file per kind and the saved app settings.
 */
using System.IO;
using System.Threading.Tasks;
using ProductImageGenerator;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProductImageGenerator.Tests
{
    public class CSVValidationTests
    {
        // Validates as CSVSelectionView does, checks that completion is announced, and returns the result with the text of CSVErrors.txt.
        static async Task<(bool isValid, string log)> validate(string csvContent)
        {
            string csvPath = Path.GetTempFileName();
            File.WriteAllText(csvPath, csvContent);
            // The value 10 is the error limit that TenBadRowsStopTheReading relies on: reading
            // stops once the tenth bad row is logged.
            ProductFile productFile = new ProductFile(csvPath, 10);
            bool completed = false;
            // The handler is attached before BeginValidation so the completion event cannot be
            // raised unseen.
            productFile.ProcessComplete += (sender, e) => completed = true;
            await productFile.BeginValidation();
            Assert.True(completed);
            string log = File.ReadAllText(Path.GetDirectoryName(typeof(ErrorLog).Assembly.Location) + "\\CSVErrors.txt");
            // Opening with FileShare.None throws if ProductFile still has the file open, which
            // fails the test before the delete.
            using (new FileStream(csvPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { } // the file is closed, so the user can correct and save it
            File.Delete(csvPath);
            return (productFile.isCSVFileValid(), log);
        }

        [Fact]
        public async Task GoodFilePasses()
        {
            // Quoted fields may hold a comma, and an empty ImageOrder is accepted.
            var result = await validate("ProductCode,ImageName,ImageOrder\nTSHIRT-1,Redshirt.jpg,1\nTSHIRT-1,BlueShirt.jpg,2\n\"TSHIRT-2\",\"New, Shirt.gif\",\nTSHIRT-3,OldShirt.png,");
            Assert.True(result.isValid, result.log);
            Assert.DoesNotContain("Row ", result.log);
        }

        [Fact]
        public async Task BadRowsFailAndAreNamedInLog()
        {
            // Row numbers count data rows from 1, without the header. Row 5 repeats order 1 for
            // TSHIRT-1, so only that later row is named. Row 6 is valid and must not appear.
            var result = await validate("ProductCode,ImageName,ImageOrder\nTSHIRT-1,Redshirt.jpg,1\nTSHIRT-2,shirt.bmp,1\nTSHIRT--3,OldShirt.png,1\nTSHIRT-4,pic,first\nTSHIRT-1,BlueShirt.jpg,1\nTSHIRT-6,Shirt.jpg,1");
            Assert.False(result.isValid);
            Assert.Contains("Row 2 - ImageName shirt.bmp has an unsupported file extension", result.log);
            Assert.Contains("Row 3 - ProductCode TSHIRT--3 cannot contain consecutive dashes", result.log);
            Assert.Contains("Row 4 - ImageName pic is too short", result.log);
            Assert.Contains("Row 4 - ImageOrder value: first is not numeric", result.log);
            Assert.Contains("Row 5 - At least 2 rows contain duplicate ImageOrder values of 1 for the same ProductCode: TSHIRT-1", result.log);
            Assert.DoesNotContain("Row 1 ", result.log);
            Assert.DoesNotContain("Row 6 ", result.log);
        }

        /// <summary>
        /// A bad header is logged as Row 0, and a row with too few fields is logged with the
        /// exception type rather than a rule message.
        /// </summary>
        [Theory]
        [InlineData("Code,Image,Order\nTSHIRT-1,Redshirt.jpg,1", "Row 0 - System.Exception: Column headers are invalid")]
        [InlineData("ProductCode,ImageName,ImageOrder\nTSHIRT-1,Redshirt.jpg,1\nTSHIRT-1,BlueShirt.jpg,1", "Row 2 - At least 2 rows contain duplicate ImageOrder values of 1 for the same ProductCode: TSHIRT-1")]
        [InlineData("ProductCode,ImageName,ImageOrder\nTSHIRT-1,Redshirt.jpg,1\nTSHIRT-2,BlueShirt.jpg", "Row 2 - System.IndexOutOfRangeException")]
        [InlineData("ProductCode,ImageName,ImageOrder\nTSHIRT@1,Redshirt.jpg,1", "Row 1 - ProductCode TSHIRT@1 contains invalid characters")]
        [InlineData("ProductCode,ImageName,ImageOrder\nTSHIRT-1,Red?shirt.jpg,1", "Row 1 - ImageName Red?shirt.jpg contains invalid characters")]
        public async Task FileRulesFailAndAreLogged(string csvContent, string expectedLogLine)
        {
            var result = await validate(csvContent);
            Assert.False(result.isValid);
            Assert.Contains(expectedLogLine, result.log);
        }

        [Fact]
        public async Task TenBadRowsStopTheReading()
        {
            string csvContent = "ProductCode,ImageName,ImageOrder";
            // Every row uses a .bmp name, so rows 1 to 10 each hold an error; the tenth adds the
            // limit message, and rows 11 and 12 are never read.
            for (int row = 1; row <= 12; row++)
            {
                csvContent += "\nTSHIRT-" + row + ",shirt.bmp," + row;
            }
            var result = await validate(csvContent);
            Assert.False(result.isValid);
            Assert.Contains("Row 10 - System.Exception: There were at least 10 errors in your CSV file.", result.log);
            Assert.DoesNotContain("Row 11 ", result.log);
        }
    }
}
