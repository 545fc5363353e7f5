/*
 * Gathers image-generation settings into public fields: saved paths and modes from application
 * settings, fixed name suffixes from constants, and sizes and quality from either built-in
 * defaults or saved custom values. The constructor fixes the order. loadAppSettings must run
 * first, because the settingMode it reads decides whether loadDefaultSettings or
 * loadCustomSettings fills the sizes. Every read goes through readAppSetting, which turns a failed
 * read into the supplied fallback, and every failed numeric parse falls back to a DEFAULT
 * constant.
 */
using System.IO;
using System.Windows;

namespace ProductImageGenerator
{
    public class ProductImageSettings
    {
        #region CONST STRINGS AND INTS
        /// <summary>
        /// Numeric codes stored in the aspectMode and settingMode settings.
        /// </summary>
        public const int ASPECT_MODE_USE_WIDTH = 1;
        public const int ASPECT_MODE_USE_HEIGHT = 2;
        public const int ASPECT_MODE_USE_LARGEST = 3;
        public const int SETTING_MODE_RECOMMENDED = 1;
        public const int SETTING_MODE_CUSTOM = 2;
        public const string IMAGE_SUFFIX_ZOOM = "2";
        public const string IMAGE_SUFFIX_MEDIUM = "2T";
        public const string IMAGE_SUFFIX_SMALL = "1";
        public const string IMAGE_SUFFIX_TINY = "0";
        public const string IMAGE_SUFFIX_ALTERNATE = "2S";
        public const string IMAGE_SUFFIX_ADDITIONAL_ZOOM = "";
        public const string IMAGE_SUFFIX_ADDITIONAL_MEDIUM = "T";
        public const string IMAGE_SUFFIX_ADDITIONAL_ALTERNATE = "S";
        public const int DEFAULT_ASPECT_MODE = ASPECT_MODE_USE_WIDTH;
        public const int DEFAULT_WINDOW_HEIGHT = 750;
        public const int DEFAULT_WINDOW_WIDTH = 1000;
        public const int DEFAULT_SETTING_MODE = SETTING_MODE_RECOMMENDED;
        public const int DEFAULT_SIZE_ZOOM_WIDTH = 1200;
        public const int DEFAULT_SIZE_ZOOM_HEIGHT = 1200;
        public const int DEFAULT_SIZE_MEDIUM_WIDTH = 650;
        public const int DEFAULT_SIZE_MEDIUM_HEIGHT = 650;
        public const int DEFAULT_SIZE_SMALL_WIDTH = 200;
        public const int DEFAULT_SIZE_SMALL_HEIGHT = 200;
        public const int DEFAULT_SIZE_TINY_WIDTH = 100;
        public const int DEFAULT_SIZE_TINY_HEIGHT = 100;
        public const int DEFAULT_SIZE_ALTERNATE_WIDTH = 125;
        public const int DEFAULT_SIZE_ALTERNATE_HEIGHT = 125;
        public const int DEFAULT_IMAGE_QUALITY = 70;
        #endregion CONST STRINGS AND INTS

        #region SETTINGS ATTRIBUTES
        public int zoomWidth, zoomHeight, mediumWidth, mediumHeight, smallWidth, smallHeight, tinyWidth, tinyHeight, alternateWidth, alternateHeight, imageQuality, aspectMode, settingMode;
        public string sourceDirectory, destinationDirectory, csvFilePath, zoomSuffix, mediumSuffix, smallSuffix, tinySuffix, alternateSuffix, additionalZoomSuffix, additionalMediumSuffix, additionalAlternateSuffix;
        #endregion SETTINGS ATTRIBUTES
        public ProductImageSettings()
        {
            loadAppSettings();
            loadManagedSettings();
            // Only the exact value 1 uses the defaults. A stored 2, or any other number such as 9,
            // loads the custom values.
            if(settingMode == SETTING_MODE_RECOMMENDED)
            {
                loadDefaultSettings();
            }
            else
            {
                loadCustomSettings();
            }
        }
        public void loadAppSettings()
        {
            // Values are parsed without range checks, so a stored aspectMode of 7 is kept as it
            // is.
            if (!int.TryParse(readAppSetting("aspectMode", DEFAULT_ASPECT_MODE.ToString()), out aspectMode)) aspectMode = DEFAULT_ASPECT_MODE;
            if (!int.TryParse(readAppSetting("settingMode", DEFAULT_SETTING_MODE.ToString()), out settingMode)) settingMode = DEFAULT_SETTING_MODE;
            sourceDirectory = readAppSetting("sourceDirectory", "");
            // Paths that no longer exist on disk are cleared to empty. Directory.Exists and
            // File.Exists return false for an empty string, so an unset path stays empty.
            if (!Directory.Exists(sourceDirectory)) sourceDirectory = "";
            destinationDirectory = readAppSetting("destinationDirectory", "");
            if (!Directory.Exists(destinationDirectory)) destinationDirectory = "";
            csvFilePath = readAppSetting("csvFilePath", "");
            if (!File.Exists(csvFilePath)) csvFilePath = "";
        }

        /// <summary>
        /// The suffixes come only from the constants, whatever the saved settings hold.
        /// </summary>
        public void loadManagedSettings()
        {
            //Not managed in User Settings due to rigid image name design 
            zoomSuffix = IMAGE_SUFFIX_ZOOM;
            mediumSuffix = IMAGE_SUFFIX_MEDIUM;
            smallSuffix = IMAGE_SUFFIX_SMALL;            
            tinySuffix = IMAGE_SUFFIX_TINY;            
            alternateSuffix = IMAGE_SUFFIX_ALTERNATE;
            additionalZoomSuffix = IMAGE_SUFFIX_ADDITIONAL_ZOOM;
            additionalMediumSuffix = IMAGE_SUFFIX_ADDITIONAL_MEDIUM;
            additionalAlternateSuffix = IMAGE_SUFFIX_ADDITIONAL_ALTERNATE;
        }
        public void loadDefaultSettings()
        {
            zoomWidth = DEFAULT_SIZE_ZOOM_WIDTH;
            zoomHeight = DEFAULT_SIZE_ZOOM_HEIGHT;

            mediumWidth = DEFAULT_SIZE_MEDIUM_WIDTH;
            mediumHeight = DEFAULT_SIZE_MEDIUM_HEIGHT;

            smallWidth = DEFAULT_SIZE_SMALL_WIDTH;
            smallHeight = DEFAULT_SIZE_SMALL_HEIGHT;

            tinyWidth = DEFAULT_SIZE_TINY_WIDTH;
            tinyHeight = DEFAULT_SIZE_TINY_HEIGHT;

            alternateWidth = DEFAULT_SIZE_ALTERNATE_WIDTH;
            alternateHeight = DEFAULT_SIZE_ALTERNATE_HEIGHT;

            imageQuality = DEFAULT_IMAGE_QUALITY;
        }

        public void loadCustomSettings()
        {
            if (!int.TryParse(readAppSetting("zoomWidth", DEFAULT_SIZE_ZOOM_WIDTH.ToString()), out zoomWidth)) zoomWidth = DEFAULT_SIZE_ZOOM_WIDTH;
            if (!int.TryParse(readAppSetting("zoomHeight", DEFAULT_SIZE_ZOOM_HEIGHT.ToString()), out zoomHeight)) zoomHeight = DEFAULT_SIZE_ZOOM_HEIGHT;

            // The string passed to readAppSetting is used only when the read throws. A value that
            // is present but not an integer falls to the DEFAULT constant instead. Example: a
            // missing mediumWidth gives 400, while a stored abc gives 650.
            if (!int.TryParse(readAppSetting("mediumWidth", "400"), out mediumWidth)) mediumWidth = DEFAULT_SIZE_MEDIUM_WIDTH;
            if (!int.TryParse(readAppSetting("mediumHeight", "400"), out mediumHeight)) mediumHeight = DEFAULT_SIZE_MEDIUM_HEIGHT;

            if (!int.TryParse(readAppSetting("smallWidth", DEFAULT_SIZE_SMALL_WIDTH.ToString()), out smallWidth)) smallWidth = DEFAULT_SIZE_SMALL_WIDTH;
            if (!int.TryParse(readAppSetting("smallHeight", DEFAULT_SIZE_SMALL_HEIGHT.ToString()), out smallHeight)) smallHeight = DEFAULT_SIZE_SMALL_HEIGHT;

            if (!int.TryParse(readAppSetting("tinyWidth", DEFAULT_SIZE_TINY_WIDTH.ToString()), out tinyWidth)) tinyWidth = DEFAULT_SIZE_TINY_WIDTH;
            if (!int.TryParse(readAppSetting("tinyHeight", DEFAULT_SIZE_TINY_HEIGHT.ToString()), out tinyHeight)) tinyHeight = DEFAULT_SIZE_TINY_HEIGHT;

            // Same split as for medium sizes: a missing setting gives 50, and an unparsable one
            // gives 125.
            if (!int.TryParse(readAppSetting("alternateWidth", "50"), out alternateWidth)) alternateWidth = DEFAULT_SIZE_ALTERNATE_WIDTH;
            if (!int.TryParse(readAppSetting("alternateHeight", "50"), out alternateHeight)) alternateHeight = DEFAULT_SIZE_ALTERNATE_HEIGHT;

            // A missing imageQuality gives 100, and an unparsable one gives 70.
            if (!int.TryParse(readAppSetting("imageQuality", "100"), out imageQuality)) imageQuality = DEFAULT_IMAGE_QUALITY;            
        }

        /// <summary>
        /// Reads the setting by name from the generated Settings.Default. Any exception, such as an
        /// undefined setting name or a null value reaching ToString, returns defaultValue.
        /// </summary>
        public string readAppSetting(string settingName, string defaultValue)
        {
            try
            {
                return ProductImageGenerator.Properties.Settings.Default[settingName].ToString();
            }
            catch
            {
                return defaultValue;
            }
        }
    }
}
