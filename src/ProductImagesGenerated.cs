namespace ProductImageGenerator
{
    public class ProductImagesGenerated
    {
        public int faultCount; //How many errors were encounterd generating the images for each product. | Specifically, how many images were supposed to be generated, but failed)
        public int imageCount; //How many images were successfully generated.

        /// <summary>
        /// Faults come before images here, and swapping the arguments silently swaps the two
        /// counts, since nothing checks them.
        /// </summary>
        public ProductImagesGenerated(int faults, int images)
        {
            faultCount = faults;
            imageCount = images;
        }

        public ProductImagesGenerated()
        {
            faultCount = 0;
            imageCount = 0;
        }
    }
}
