/*
 * Checks that choices made on ProcessImagesViewModel are saved so that a new ProductImageSettings
 * sees them, and that ProductImage.getTargetDimensions scales images to those saved sizes.
 * targetSize builds its settings anew on each call, so each result reflects what is saved at that
 * moment. Saved settings outlive a test, so each test sets the modes it needs.
 */
using ProductImageGenerator;
using ProductImageGenerator.viewModels;
using Xunit;

namespace ProductImageGenerator.Tests
{
    public class ResizeSettingsTests
    {
        // The output size of an image of the given width and height, under the saved settings.
        static int[] targetSize(int imageType, int width, int height)
        {
            // Only the dimension logic is used here, so the name and the last argument are left
            // empty.
            ProductImage productImage = new ProductImage(new ProductImageSettings(), "", null);
            // ProductImageDimensions takes height first and width second; the result is returned
            // width first.
            ProductImageDimensions target = productImage.getTargetDimensions(new ProductImageDimensions(height, width), imageType);
            return new[] { target.imageWidth, target.imageHeight };
        }

        [Fact]
        public void CustomChoicesOnTheProcessImagesPageReachTheOutputSizes()
        {
            ProcessImagesViewModel page = new ProcessImagesViewModel();
            page.UseHeight = true;
            page.UseCustom = true;
            page.ZoomWidth = 900;
            page.ZoomHeight = 600;
            page.MediumHeight = 300;
            page.SmallHeight = 150;
            page.TinyHeight = 50;
            page.AlternateHeight = 80;
            // Quality set from a second instance must still reach the settings, since custom mode
            // is saved.
            new ProcessImagesViewModel().ImageQuality = 55; // a page opened again, with custom mode saved

            // Choosing UseHeight cleared UseWidth, so the two choices exclude each other.
            Assert.False(page.UseWidth);
            Assert.Equal(55, new ProductImageSettings().imageQuality);
            Assert.Equal(new[] { 900, 600 }, targetSize(ProductImage.TARGET_IMAGE_TYPE_ZOOM, 1500, 1000));
            // By height the width follows from 3:2: medium height 300 gives width 450, tiny 50
            // gives 75, and alternate 80 gives 120.
            Assert.Equal(new[] { 450, 300 }, targetSize(ProductImage.TARGET_IMAGE_TYPE_MEDIUM, 1500, 1000));
            Assert.Equal(new[] { 225, 150 }, targetSize(ProductImage.TARGET_IMAGE_TYPE_SMALL, 1500, 1000));
            Assert.Equal(new[] { 75, 50 }, targetSize(ProductImage.TARGET_IMAGE_TYPE_TINY, 1500, 1000));
            Assert.Equal(new[] { 120, 80 }, targetSize(ProductImage.TARGET_IMAGE_TYPE_ALTERNATE_THUMBNAIL, 1500, 1000));
        }

        [Fact]
        public void RecommendedModeIgnoresTheSavedCustomSizes()
        {
            ProcessImagesViewModel page = new ProcessImagesViewModel();
            page.UseWidth = true;
            page.UseCustom = true;
            page.ZoomWidth = 300;
            page.ImageQuality = 90;
            // Going back to recommended resets the page's ZoomWidth to 1200 and the quality to its
            // default, though custom values were saved before.
            page.UseRecommended = true;

            Assert.Equal(1200, page.ZoomWidth);
            Assert.Equal(ProductImageSettings.DEFAULT_IMAGE_QUALITY, new ProductImageSettings().imageQuality);
            Assert.Equal(new[] { 1200, 800 }, targetSize(ProductImage.TARGET_IMAGE_TYPE_ZOOM, 1500, 1000));
        }

        [Fact]
        public void LargestModeFitsTheLongerSide()
        {
            // The instance is thrown away; only the side effects of its setters matter.
            new ProcessImagesViewModel { UseRecommended = true, UseLargest = true };

            // The longer side is fitted to 650 whichever way the image faces: 2000 by 1000 gives
            // 650 by 325, and 1000 by 2000 gives 325 by 650.
            Assert.Equal(new[] { 650, 325 }, targetSize(ProductImage.TARGET_IMAGE_TYPE_MEDIUM, 2000, 1000));
            Assert.Equal(new[] { 325, 650 }, targetSize(ProductImage.TARGET_IMAGE_TYPE_MEDIUM, 1000, 2000));
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        public void ImageSmallerThanTheTargetKeepsItsSize(int aspectMode)
        {
            AppSettingViewModel.saveAppSetting("settingMode", "1");
            AppSettingViewModel.saveAppSetting("aspectMode", aspectMode.ToString());

            // In every aspect mode a 640 by 480 image, below the zoom size, keeps its size and is
            // not enlarged.
            Assert.Equal(new[] { 640, 480 }, targetSize(ProductImage.TARGET_IMAGE_TYPE_ZOOM, 640, 480));
        }
    }
}
