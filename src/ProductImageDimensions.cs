/*
 * A plain height and width pair passed between the resizing methods, where the parameterless
 * constructor gives 0 by 0.
 */
namespace ProductImageGenerator
{
    public class ProductImageDimensions
    {
        public int imageHeight;
        public int imageWidth;

        public ProductImageDimensions(int height, int width)
        {
            imageHeight = height;
            imageWidth = width;
        }

        public ProductImageDimensions()
        {
            imageHeight = 0;
            imageWidth = 0;
        }
    }
}
