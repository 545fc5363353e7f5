/*
 * Holds the three trimmed text cells of one CSV row, unparsed.
 */
namespace ProductImageGenerator
{
    public class ProductFileRow
    {
        public string productCode, imageName, imageOrder;
        
    }
}
