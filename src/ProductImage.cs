/*
 * Resizes one product source image into several scaled copies and writes them to the destination
 * folder, naming each from the product code, a per-type suffix and an extension taken from the
 * decoded image format. generateImages loads the bitmap, stores its format in the currentFormat
 * field, then calls generateImage once per output type. generateImage asks getTargetDimensions for
 * the size; that method picks the configured box for the type and lets calculateTargetDimensions
 * apply the aspect mode. Failures are not thrown to the caller: they are counted in the returned
 * ProductImagesGenerated and written to the error log under CurrentFileRow.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;

namespace ProductImageGenerator
{
    /// <summary>
    /// ProductImageFactory builds one instance per run and calls generateImages for each CSV row,
    /// setting CurrentFileRow first, so per-image state stays in these fields between calls.
    /// </summary>
    public class ProductImage
    {
        
        //Image Types - Used primarily for setting the image height and image width for the given type.
        public const int TARGET_IMAGE_TYPE_ZOOM = 1;
        public const int TARGET_IMAGE_TYPE_MEDIUM = 2;
        public const int TARGET_IMAGE_TYPE_SMALL = 3;
        public const int TARGET_IMAGE_TYPE_TINY = 4;
        /// <summary>
        /// Zoom, medium and alternate thumbnail are generated for every image sequence, while small
        /// and tiny are generated only for sequences below 2.
        /// </summary>
        public const int TARGET_IMAGE_TYPE_ALTERNATE_THUMBNAIL = 5;

        //Output image dimensions and naming conventions
        private int zoomWidth, zoomHeight;
        /// <summary>
        /// The plain suffixes name outputs for sequences below 2; the additional suffixes follow
        /// the one-based sequence number from sequence 2 up, as built in getSuffixForType.
        /// </summary>
        private string zoomSuffix, additionalZoomSuffix;
        private int mediumWidth, mediumHeight;
        private string mediumSuffix, additionalMediumSuffix;
        private int smallWidth, smallHeight;
        /// <summary>
        /// Small and tiny have no additional suffix because generateImages never requests them for
        /// sequences of 2 or more.
        /// </summary>
        private string smallSuffix;
        private int tinyWidth,  tinyHeight;
        private string tinySuffix;
        private int alternateWidth, alternateHeight;
        private string alternateSuffix, additionalAlternateSuffix;

        /// <summary>
        /// Compared with the ProductImageSettings ASPECT_MODE constants in
        /// calculateTargetDimensions; any unrecognised value behaves like use-largest.
        /// </summary>
        private int aspectMode;     //Holds the aspect ratio calculation method.
        /// <summary>
        /// Sent as the encoder Quality parameter on every save, cast to long at that point.
        /// </summary>
        private int newQuality;     //Holds the image quality/resolution
        private String destinationPath; //The destination path for all resized images.
        /// <summary>
        /// generateImages sets this before any generateImage call, and generateImage reads it to
        /// choose the codec, so every output keeps the source's format.
        /// </summary>
        private ImageFormat currentFormat; //The file format for the current image being processed - used to get the encoder information for resizing.
        private ErrorLog processErrorLog; //Multi-thread safe error logger class instance.

        /// <summary>
        /// Only used as the row number on error log entries written while processing the current
        /// image.
        /// </summary>
        private int currentFileRow;

        public int CurrentFileRow
        {
            get { return (currentFileRow); }
            set { currentFileRow = value; }
        }
        
        /// <summary>
        /// Copies every size, suffix and mode out of the settings once; later changes to
        /// imgSettings do not reach an existing instance.
        /// </summary>
        public ProductImage(ProductImageSettings imgSettings, string _destinationPath, ErrorLog activeErrorLog)
        {
            aspectMode = imgSettings.aspectMode;
            newQuality = imgSettings.imageQuality;

            zoomSuffix = imgSettings.zoomSuffix;
            mediumSuffix = imgSettings.mediumSuffix;
            smallSuffix = imgSettings.smallSuffix;
            tinySuffix = imgSettings.tinySuffix;
            alternateSuffix = imgSettings.alternateSuffix;

            additionalZoomSuffix = imgSettings.additionalZoomSuffix;
            additionalMediumSuffix = imgSettings.additionalMediumSuffix;
            additionalAlternateSuffix = imgSettings.additionalAlternateSuffix;

            zoomHeight = imgSettings.zoomHeight;
            zoomWidth = imgSettings.zoomWidth;
            mediumHeight = imgSettings.mediumHeight;
            mediumWidth = imgSettings.mediumWidth;
            smallHeight = imgSettings.smallHeight;
            smallWidth = imgSettings.smallWidth;
            tinyHeight = imgSettings.tinyHeight;
            tinyWidth = imgSettings.tinyWidth;
            alternateHeight = imgSettings.alternateHeight;
            alternateWidth = imgSettings.alternateWidth;

            destinationPath = _destinationPath;
            processErrorLog = activeErrorLog;
        }

        /**
         * generateImages - Manages the process of resizing the current product image.
         * 
         * @param string imagePath - This is the path to the current image being resized.
         * @param string productCode - This is a string representation of the product code. (Used to generate product resized image names.)
         * @param int imageSequence - This is an int representation of the products image sequence. (Used to generate product resized image names.)
         * @return ProductImagesGenerated - This class contains relevant information about the images that were resized for the current product.
         */
        public ProductImagesGenerated generateImages(String imagePath, String productCode, int imageSequence)
        {
            ProductImagesGenerated imagesGenerated = new ProductImagesGenerated();
            String currentImageExt="";

            if (File.Exists(imagePath))
            {
                try
                {
                    // FromFile keeps the source file open until the Dispose call below; a decode
                    // failure or a non-Bitmap image lands in the outer catch.
                    Bitmap tempImage = (Bitmap)Bitmap.FromFile(imagePath, true);

                    try
                    {
                        // The extension comes from the decoded RawFormat rather than from the file
                        // name, so a mislabelled file is still saved under its real format.
                        currentImageExt = getExtensionFromFileFormat(tempImage);
                        // Throws for anything other than jpg, jpeg, png or gif, so unsupported
                        // formats stop here before any output is written.
                        currentFormat = getFormatFromExtension(currentImageExt);

                        if (currentImageExt == "")
                        {
                            throw new Exception(string.Format("Image format is not valid for image: {0}",imagePath));
                        }
                        // Jpeg outputs are written with a .jpg extension.
                        if (currentImageExt.ToLower() == "jpeg") { currentImageExt = "jpg"; }

                        // The {0} placeholder receives each type's suffix, e.g. code ABC with a
                        // suffix S and extension jpg gives ABC-S.jpg.
                        String baseFileName = productCode + "-" + "{0}" + "." + currentImageExt;
                        String currentFileName = string.Format(baseFileName, getSuffixForType(TARGET_IMAGE_TYPE_ZOOM, imageSequence));

                        // Each type is attempted independently: a failed zoom image adds one fault
                        // and a log entry but medium and the later types are still tried.
                        if (!generateImage(TARGET_IMAGE_TYPE_ZOOM, tempImage, currentFileName))
                        {
                            imagesGenerated.faultCount++;
                            processErrorLog.logError(currentFileRow, string.Format("Failed to create {0} image: {1} | ProductCode: {2}", getSuffixForType(TARGET_IMAGE_TYPE_ZOOM, imageSequence), currentFileName, productCode));
                        }
                        else { imagesGenerated.imageCount++; }

                        currentFileName = string.Format(baseFileName, getSuffixForType(TARGET_IMAGE_TYPE_MEDIUM, imageSequence));

                        if (!generateImage(TARGET_IMAGE_TYPE_MEDIUM, tempImage, currentFileName))
                        {
                            imagesGenerated.faultCount++;
                            processErrorLog.logError(currentFileRow, string.Format("Failed to create {0} image: {1} | ProductCode: {2}", getSuffixForType(TARGET_IMAGE_TYPE_MEDIUM, imageSequence), currentFileName, productCode));
                        }
                        else { imagesGenerated.imageCount++; }

                        // Small and tiny copies are made only for the first two sequences, 0 and
                        // 1.
                        if (imageSequence < 2)
                        {

                            currentFileName = string.Format(baseFileName, getSuffixForType(TARGET_IMAGE_TYPE_SMALL, imageSequence));

                            if (!generateImage(TARGET_IMAGE_TYPE_SMALL, tempImage, currentFileName))
                            {
                                imagesGenerated.faultCount++;
                                processErrorLog.logError(currentFileRow, string.Format("Failed to create {0} image: {1} | ProductCode: {2}", getSuffixForType(TARGET_IMAGE_TYPE_SMALL, imageSequence), currentFileName, productCode));
                            }
                            else { imagesGenerated.imageCount++; }

                            currentFileName = string.Format(baseFileName, getSuffixForType(TARGET_IMAGE_TYPE_TINY, imageSequence));

                            if (!generateImage(TARGET_IMAGE_TYPE_TINY, tempImage, currentFileName))
                            {
                                imagesGenerated.faultCount++;
                                processErrorLog.logError(currentFileRow, string.Format("Failed to create {0} image: {1} | ProductCode: {2}", getSuffixForType(TARGET_IMAGE_TYPE_TINY, imageSequence), currentFileName, productCode));
                            }
                            else { imagesGenerated.imageCount++; }
                        }

                        currentFileName = string.Format(baseFileName, getSuffixForType(TARGET_IMAGE_TYPE_ALTERNATE_THUMBNAIL, imageSequence));

                        if (!generateImage(TARGET_IMAGE_TYPE_ALTERNATE_THUMBNAIL, tempImage, currentFileName))
                        {
                            imagesGenerated.faultCount++;
                            processErrorLog.logError(currentFileRow, string.Format("Failed to create {0} image: {1} | ProductCode: {2}", getSuffixForType(TARGET_IMAGE_TYPE_ALTERNATE_THUMBNAIL, imageSequence), currentFileName, productCode));
                        }
                        else { imagesGenerated.imageCount++; }

                    }
                    catch (Exception e)
                    {
                        // An exception here abandons every type not yet generated for this image
                        // and counts as one fault.
                        imagesGenerated.faultCount++;
                        processErrorLog.logError(currentFileRow, string.Format("Unable to process image: {0} {1}", imagePath, e.Message));
                    }

                    // Reached after both success and inner failure because the inner catch handles
                    // every exception, so the source file is always released on this path.
                    tempImage.Dispose();
                }
                catch
                {
                    // Counts one fault when the file exists but cannot be loaded as a Bitmap.
                    imagesGenerated.faultCount++;
                    processErrorLog.logError(currentFileRow, string.Format("Unable to load image: {0} This file could be locked or in the wrong image format", imagePath));
                }
                
            }
            else
            {
                // A missing source file counts as one fault and produces no outputs.
                imagesGenerated.faultCount++;
                processErrorLog.logError(currentFileRow, string.Format("Source image does not exist: {0}", imagePath));
            }

            return (imagesGenerated);
        }

        /**
         * generateImage - Creates a new image file with the settings passed.
         * 
         * @param int imageType - This is an int value representing a constant which defines the image type being created. (i.e. zoom image, medium hires image, etc.)
         * @param Bitmap originalImage - This is the original image being resized.
         * @param string newName - This is the new image name.
         * @return bool - Returns true if the image generates with no error, otherwise returns false.
         */
        private bool generateImage(int imageType, Bitmap originalImage, string newName)
        {
            ProductImageDimensions targetSize, targetDimensions;
            Bitmap resizedImage = null;
            EncoderParameters encoderParameters = null;
            bool isSuccess = true;
            
            targetSize = new ProductImageDimensions();
            
            targetSize.imageHeight = getHeightForType(imageType);
            targetSize.imageWidth = getWidthForType(imageType);

            targetDimensions = new ProductImageDimensions();
            ProductImageDimensions originalDimensions = new ProductImageDimensions();

            try
            {

                originalDimensions.imageWidth = originalImage.Width;
                originalDimensions.imageHeight = originalImage.Height;
            
                // getTargetDimensions applies the aspect mode to the original size; worked numbers
                // are in calculateTargetDimensions.
                targetDimensions = getTargetDimensions(originalDimensions, imageType);

                // A new 32-bit ARGB canvas of exactly the target size; DrawImage then stretches
                // the whole source onto it.
                resizedImage = new Bitmap(targetDimensions.imageWidth, targetDimensions.imageHeight, PixelFormat.Format32bppArgb);

                using (Graphics imageGraphics = Graphics.FromImage(resizedImage))
                {
                    imageGraphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    imageGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    imageGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                    imageGraphics.DrawImage(originalImage, 0, 0, targetDimensions.imageWidth, targetDimensions.imageHeight);
                }

                // The codec is looked up from currentFormat, so generateImages must set that field
                // for this source before calling here.
                var encoderInfo = getEncoderInfo(currentFormat);

                var encoder = System.Drawing.Imaging.Encoder.Quality;
                encoderParameters = new EncoderParameters(1);
                var encoderParameter = new EncoderParameter(encoder, (long)newQuality);

                encoderParameters.Param[0] = encoderParameter;

                // The file path is the destination folder and the new name joined with a
                // backslash.
                resizedImage.Save(destinationPath + "\\" + newName, encoderInfo, encoderParameters);

                resizedImage.Dispose();
                encoderParameters.Dispose();
            }
            catch
            {
                // Any failure deletes a possibly partial output file before reporting false, so a
                // failed type leaves no half-written image under its name.
                if (File.Exists(destinationPath + "\\" + newName))
                {
                    File.Delete(destinationPath + "\\" + newName);
                }

                isSuccess = false;
                // Null-conditional disposal because the failure may happen before either object
                // was created.
                resizedImage?.Dispose();
                encoderParameters?.Dispose();
                resizedImage = null;
            }
    
            return (isSuccess);
        }

        /// <summary>
        /// Maps the type to its configured box and delegates to calculateTargetDimensions; an
        /// unknown type returns the same currentSize object it was given, unscaled.
        /// </summary>
        public ProductImageDimensions getTargetDimensions(ProductImageDimensions currentSize, int targetImageType)
        {
            ProductImageDimensions targetDimensions = new ProductImageDimensions();
            ProductImageDimensions targetSize = new ProductImageDimensions();

            switch(targetImageType)
            {
                case TARGET_IMAGE_TYPE_ZOOM:
                    targetSize.imageHeight = zoomHeight;
                    targetSize.imageWidth = zoomWidth;

                    targetDimensions = calculateTargetDimensions(currentSize, targetSize);
                    break;
                case TARGET_IMAGE_TYPE_MEDIUM:
                    targetSize.imageHeight = mediumHeight;
                    targetSize.imageWidth = mediumWidth;

                    targetDimensions = calculateTargetDimensions(currentSize, targetSize);
                    break;
                case TARGET_IMAGE_TYPE_SMALL:
                    targetSize.imageHeight = smallHeight;
                    targetSize.imageWidth = smallWidth;

                    targetDimensions = calculateTargetDimensions(currentSize, targetSize);
                    break;
                case TARGET_IMAGE_TYPE_TINY:
                    targetSize.imageHeight = tinyHeight;
                    targetSize.imageWidth = tinyWidth;

                    targetDimensions = calculateTargetDimensions(currentSize, targetSize);
                    break;
                case TARGET_IMAGE_TYPE_ALTERNATE_THUMBNAIL:
                    targetSize.imageHeight = alternateHeight;
                    targetSize.imageWidth = alternateWidth;

                    targetDimensions = calculateTargetDimensions(currentSize, targetSize);
                    break;
                default:
                    targetDimensions = useCurrentDimensions(currentSize);
                    break;
            }

            return (targetDimensions);
        }

        private ProductImageDimensions calculateTargetDimensions(ProductImageDimensions currentSize, ProductImageDimensions targetSize)
        {
            ProductImageDimensions targetDimensions = new ProductImageDimensions();

            switch (aspectMode)
            {
                // Keeps the original when it is shorter than the box, otherwise scales to the box
                // height with no limit on width, e.g. 800 wide by 600 high into height 400 gives
                // ratio 0.667 and width 533.
                case ProductImageSettings.ASPECT_MODE_USE_HEIGHT:
                    //use height
                    if (currentSize.imageHeight < targetSize.imageHeight)
                    {
                        targetDimensions = useCurrentDimensions(currentSize);
                    }
                    else
                    {
                        targetDimensions = useHeightDimension(currentSize, targetSize.imageHeight);
                    }
                    break;
                // Mirror of the height mode: keeps the original when it is narrower than the box,
                // otherwise fixes the width and scales the height with no limit.
                case ProductImageSettings.ASPECT_MODE_USE_WIDTH:
                    //use width
                    if (currentSize.imageWidth < targetSize.imageWidth)
                    {
                        targetDimensions = useCurrentDimensions(currentSize);
                    }
                    else
                    {
                        targetDimensions = useWidthDimension(currentSize, targetSize.imageWidth);
                    }
                    break;
                // Keeps the original only when it is smaller than the box in both dimensions;
                // otherwise scales the source's longer side, height on ties, e.g. 1600 wide by
                // 1000 high into 1200 by 1200 takes the width branch, ratio 0.75, giving 1200 by
                // 750.
                case ProductImageSettings.ASPECT_MODE_USE_LARGEST:
                default:
                    //use the largest of the heights
                    if (currentSize.imageHeight < targetSize.imageHeight && currentSize.imageWidth < targetSize.imageWidth)
                    {
                        targetDimensions = useCurrentDimensions(currentSize);
                    }
                    else if (currentSize.imageHeight >= currentSize.imageWidth)
                    {
                        targetDimensions = useHeightDimension(currentSize, targetSize.imageHeight);
                    }
                    else
                    {
                        targetDimensions = useWidthDimension(currentSize, targetSize.imageWidth);
                    }
                    break;
            }

            return (targetDimensions);
        }

        /// <summary>
        /// Returns the same instance rather than a copy, so the result shares its fields with the
        /// caller's original dimensions object.
        /// </summary>
        private ProductImageDimensions useCurrentDimensions(ProductImageDimensions currentSize)
        {
            return (currentSize);
        }

        private ProductImageDimensions useHeightDimension(ProductImageDimensions currentSize, int targetHeight)
        {
            
            ProductImageDimensions newImageSize = new ProductImageDimensions();
            float resizeRatio = 1.0f;

            newImageSize.imageHeight = targetHeight;

            // The float ratio of target to source height scales the width, and the int cast
            // truncates, e.g. ratio 0.5 of width 333 gives 166.
            resizeRatio = ((float)newImageSize.imageHeight / (float)currentSize.imageHeight);

            newImageSize.imageWidth = (int)((float)currentSize.imageWidth * resizeRatio);

            return (newImageSize);
        }

        private ProductImageDimensions useWidthDimension(ProductImageDimensions currentSize, int targetWidth)
        {
            
            ProductImageDimensions newImageSize = new ProductImageDimensions();
            float resizeRatio = 1.0f;

            newImageSize.imageWidth = targetWidth;

            // The same method as useHeightDimension with the axes swapped; the height is truncated
            // by the int cast.
            resizeRatio = ((float)newImageSize.imageWidth / (float)currentSize.imageWidth);

            newImageSize.imageHeight = (int)((float)currentSize.imageHeight * resizeRatio);

            return (newImageSize);
        }

        public string sanitizeProductCode(string productCode)
        {
            // Replaces both slash characters with text tokens, e.g. AB/12 becomes AB-fslash-12, so
            // a code cannot put path separators into a file name.
            return(productCode.Replace("/","-fslash-").Replace("\\","-bslash-"));
        }

        /**
        * Gets the extension for the current image from Bitmap.RawFormat
        * 
        * @param bitmap OriginalImage - Image being evaluated for file format.
        * @return String - Returns a string value containing the extension for the image file.
        */
        private String getExtensionFromFileFormat(Bitmap originalImage)
        {
            // Reads every public static ImageFormat property and keeps the one equal to RawFormat;
            // Single throws when none or several match, and the match's ToString, such as Jpeg,
            // becomes the extension.
            return (typeof(ImageFormat)
                .GetProperties(BindingFlags.Public | BindingFlags.Static)
                .ToList()
                .ConvertAll(property => property.GetValue(null, null))
                .Single(image_format => image_format.Equals(originalImage.RawFormat))
                .ToString());
        }

        private ImageFormat getFormatFromExtension(string currentExt)
        {
            // Matching ignores case; the throw in the default branch is what rejects unsupported
            // formats in generateImages.
            switch (currentExt.ToLower())
            {
                case "jpg":
                case "jpeg":
                    return (ImageFormat.Jpeg);
                case "png":
                    return (ImageFormat.Png);
                case "gif":
                    return (ImageFormat.Gif);
                default:
                    throw (new Exception(string.Format("Invalid file format encountered.")));
            }
        }

        /**
        * Gets the ImageCodecInfo for the current image format from ImageCodecInfo.GetImageDecoders() - Used when resizing the images.
        * 
        * @param ImageFormat format - Image format from the current image. (Used to set the decodeer for the image.)
        * @return ImageCodecInfo - Returns the codec info matching the image format, or null if none matches.
        */
        private ImageCodecInfo getEncoderInfo(ImageFormat format)
        {
            // Picks the codec whose FormatID equals the format's Guid; SingleOrDefault yields null
            // when none matches.
            return ImageCodecInfo.GetImageDecoders().SingleOrDefault(c => c.FormatID == format.Guid);
        }


        /**
         * getHeightForType - Returns the image height for the given image type.
         * 
         * @param int imageType - This is the image type being checked.
         * @return int - This is the image height for the image type passed in.
         */
        public int getHeightForType(int imageType)
        {
            switch (imageType)
            {
                case TARGET_IMAGE_TYPE_ZOOM:
                    return (zoomHeight);
                case TARGET_IMAGE_TYPE_MEDIUM:
                    return (mediumHeight);
                case TARGET_IMAGE_TYPE_SMALL:
                    return (smallHeight);
                case TARGET_IMAGE_TYPE_TINY:
                    return (tinyHeight);
                case TARGET_IMAGE_TYPE_ALTERNATE_THUMBNAIL:
                    return (alternateHeight);
                default:
                    // Any type outside the five constants reports a height of 0.
                    return (0);
            }
        }

        /**
         * getWidthForType - Returns the image width for the given image type.
         * 
         * @param int imageType - This is the image type being checked.
         * @return int - This is the image width for the image type passed in.
         */
        public int getWidthForType(int imageType)
        {
            switch (imageType)
            {
                case TARGET_IMAGE_TYPE_ZOOM:
                    return (zoomWidth);
                case TARGET_IMAGE_TYPE_MEDIUM:
                    return (mediumWidth);
                case TARGET_IMAGE_TYPE_SMALL:
                    return (smallWidth);
                case TARGET_IMAGE_TYPE_TINY:
                    return (tinyWidth);
                case TARGET_IMAGE_TYPE_ALTERNATE_THUMBNAIL:
                    return (alternateWidth);
                default:
                    // Any type outside the five constants reports a width of 0.
                    return (0);
            }
        }

        /**
         * getSuffixForType - Returns the image suffix for the given image type.
         * 
         * @param int imageType - This is the image type being checked.
         * @param int imageSequence - This is the image sequence for the current image being resized.
         * @return string - This is the image suffix for the image type passed in.
         */
        public string getSuffixForType(int imageType, int imageSequence)
        {
            // Sequences below 2 return the plain configured suffix for the type, or an empty
            // string for an unknown type.
            if (imageSequence < 2)
            {
                switch (imageType)
                {
                    case TARGET_IMAGE_TYPE_ZOOM:
                        return (zoomSuffix);
                    case TARGET_IMAGE_TYPE_MEDIUM:
                        return (mediumSuffix);
                    case TARGET_IMAGE_TYPE_SMALL:
                        return (smallSuffix);
                    case TARGET_IMAGE_TYPE_TINY:
                        return (tinySuffix);
                    case TARGET_IMAGE_TYPE_ALTERNATE_THUMBNAIL:
                        return (alternateSuffix);
                    default:
                        return ("");
                }
            }
            else
            {
                // From sequence 2 up the suffix is the one-based sequence number followed by the
                // additional suffix, e.g. sequence 2 for zoom gives 3 then additionalZoomSuffix;
                // small, tiny and unknown types return an empty string.
                switch (imageType)
                {
                    case TARGET_IMAGE_TYPE_ZOOM:
                        return (string.Format("{0}{1}", imageSequence + 1, additionalZoomSuffix));
                    case TARGET_IMAGE_TYPE_MEDIUM:
                        return (string.Format("{0}{1}", imageSequence + 1, additionalMediumSuffix));
                    case TARGET_IMAGE_TYPE_ALTERNATE_THUMBNAIL:
                        return (string.Format("{0}{1}", imageSequence + 1, additionalAlternateSuffix));
                    default:
                        return ("");
                }
            }
        }
    }
}
