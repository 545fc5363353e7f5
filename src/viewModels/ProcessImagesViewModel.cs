/*
 * Exposes image-processing options to a data-bound view, keeping each one as a named string entry
 * in application settings through AppSettingViewModel. Getters read storage again on every access,
 * and setters write and save at once. Storage therefore holds the real value, and each private
 * field only keeps the last value read or written. Each group of boolean flags shares one stored
 * integer: aspectMode for the three aspect flags and settingMode for the two setting flags. Size
 * and quality values come from storage only while custom mode is on; otherwise they report the
 * ProductImageSettings defaults.
 */
using System.ComponentModel;
using System.IO;
using System.Reflection;

namespace ProductImageGenerator.viewModels {
    public class ProcessImagesViewModel : INotifyPropertyChanged {
        /// <summary>
        /// Nothing to set up here, because every property fetches its value from settings storage
        /// when it is read. A new instance therefore shows whatever was last saved.
        /// </summary>
        public  ProcessImagesViewModel() {
        }

        //  properties *********************************************************
        private string sourceDirectory;
        /// <summary>
        /// Falls back to the folder that holds the running assembly when no sourceDirectory entry
        /// can be read.
        /// </summary>
        public  string SourceDirectory {
            get {
                // Because the setting is read on every get, a value saved elsewhere through
                // AppSettingViewModel shows up on the next read even if no change event was
                // raised.
                sourceDirectory = AppSettingViewModel.loadAppSetting("sourceDirectory"
                    , Path.GetDirectoryName(
                        Assembly.GetExecutingAssembly().Location));

                return sourceDirectory;
            }
            set {
                sourceDirectory = value;
                // The value is saved before the change event fires, so a handler that reads
                // SourceDirectory gets the new value back from storage.
                AppSettingViewModel.saveAppSetting("sourceDirectory",sourceDirectory);
                OnPropertyChanged("SourceDirectory");
            }
        }
        private string destinationDirectory;
        /// <summary>
        /// Uses the same load-on-get and save-on-set pattern as SourceDirectory, under the
        /// destinationDirectory key and with the same assembly-folder default.
        /// </summary>
        public  string DestinationDirectory {
            get {
                destinationDirectory = AppSettingViewModel.loadAppSetting("destinationDirectory"
                    , Path.GetDirectoryName(
                        Assembly.GetExecutingAssembly().Location));

                return destinationDirectory;
            }
            set {
                destinationDirectory = value;
                AppSettingViewModel.saveAppSetting("destinationDirectory", destinationDirectory);
                OnPropertyChanged("DestinationDirectory");
            }
        }
        private string csvFilePath;
        /// <summary>
        /// The fallback here is the assembly's directory, not a file, so until a path has been
        /// saved this property returns a folder path.
        /// </summary>
        public  string CSVFilePath  {
            get {
                csvFilePath = AppSettingViewModel.loadAppSetting("csvFilePath"
                    , Path.GetDirectoryName(
                        Assembly.GetExecutingAssembly().Location));

                return csvFilePath;
            }
            set {
                csvFilePath = value;
                AppSettingViewModel.saveAppSetting("csvFilePath", csvFilePath);
                OnPropertyChanged("CSVFilePath");
            }
        }

        //  image size dimension controls  *************************************
        private bool useWidth;
        /// <summary>
        /// One of three flags that share the single aspectMode entry. The getter is true only when
        /// the stored mode equals ASPECT_MODE_USE_WIDTH.
        /// </summary>
        public  bool UseWidth {
            get {
                useWidth = isCurrentAspectMode(ProductImageSettings.ASPECT_MODE_USE_WIDTH);
                return useWidth;
            }
            set {
                useWidth = value;
                // Assigning false stores nothing, so the getter keeps returning whatever
                // aspectMode holds; the stored mode changes only when another flag is turned on.
                if (useWidth) {
                    persistAspectMode(ProductImageSettings.ASPECT_MODE_USE_WIDTH);
                    // All three flags are notified because one change to the stored mode can flip
                    // each of them. For example, switching from width to height makes UseWidth
                    // false and UseHeight true.
                    sendAspectModeUpdate();
                }
            }
        }

        private bool useHeight;
        /// <summary>
        /// Same pattern as UseWidth, matching ASPECT_MODE_USE_HEIGHT.
        /// </summary>
        public bool UseHeight {
            get {
                useHeight = isCurrentAspectMode(ProductImageSettings.ASPECT_MODE_USE_HEIGHT);
                return useHeight;
            }
            set {
                useHeight = value;
                if (useHeight) {
                    persistAspectMode(ProductImageSettings.ASPECT_MODE_USE_HEIGHT);
                    sendAspectModeUpdate();
                }
            }
        }

        private bool useLargest;
        /// <summary>
        /// Same pattern as UseWidth, matching ASPECT_MODE_USE_LARGEST.
        /// </summary>
        public bool UseLargest {
            get {
                useLargest = isCurrentAspectMode(ProductImageSettings.ASPECT_MODE_USE_LARGEST);
                return useLargest;
            }
            set {
                useLargest = value;
                if (useLargest) {
                    persistAspectMode(ProductImageSettings.ASPECT_MODE_USE_LARGEST);
                    sendAspectModeUpdate();
                }
            }
        }

        //  varous repetitive things..
        private void sendAspectModeUpdate() {
            OnPropertyChanged("UseWidth");
            OnPropertyChanged("UseHeight");
            OnPropertyChanged("UseLargest");
        }

        /// <summary>
        /// Stores the mode as a decimal string, which is the form isCurrentAspectMode parses back.
        /// </summary>
        private void persistAspectMode(int useThisAspectMode) {
            AppSettingViewModel.saveAppSetting("aspectMode", useThisAspectMode.ToString());
        }

        private bool isCurrentAspectMode(int thisMode) {
            int currentMode;

            // A missing entry yields the default mode's own string. Text that fails to parse, such
            // as "x", falls back to DEFAULT_ASPECT_MODE. A parsed number that matches none of the
            // three constants leaves all three flags false.
            if (!int.TryParse(AppSettingViewModel.loadAppSetting("aspectMode", ProductImageSettings.DEFAULT_ASPECT_MODE.ToString()), out currentMode)) {
                currentMode = ProductImageSettings.DEFAULT_ASPECT_MODE;
            }


            return (currentMode == thisMode);
        }

        //------------------------------------------------------------------------
        private bool useRecommended;
        /// <summary>
        /// UseRecommended and UseCustom are a second pair that share the settingMode entry, with
        /// the same store-on-true behaviour as the aspect flags.
        /// </summary>
        public bool UseRecommended {
            get {
                useRecommended = isCurrentSettingMode(ProductImageSettings.SETTING_MODE_RECOMMENDED);
                return useRecommended;
            }
            set {
                useRecommended = value;
                if (useRecommended) {
                    persistSettingMode(ProductImageSettings.SETTING_MODE_RECOMMENDED);
                    sendSettingModeUpdate();
                }
            }
        }

        private bool useCustom;
        public bool UseCustom {
            get {
                useCustom = isCurrentSettingMode(ProductImageSettings.SETTING_MODE_CUSTOM);
                return useCustom;
            }
            set {
                useCustom = value;
                // As with the aspect flags, assigning false has no lasting effect; settingMode
                // changes only when the other flag is set to true.
                if (useCustom) {
                    persistSettingMode(ProductImageSettings.SETTING_MODE_CUSTOM);
                    sendSettingModeUpdate();
                }
            }
        }

        private void persistSettingMode(int useThisSettingMode) {
            AppSettingViewModel.saveAppSetting("settingMode", useThisSettingMode.ToString());
        }

        private bool isCurrentSettingMode(int thisMode) {
            int currentMode;

            // Parses and falls back just like isCurrentAspectMode, but reads settingMode. Every
            // size and quality getter below calls this through UseCustom, so each such read
            // touches storage twice.
            if (!int.TryParse(AppSettingViewModel.loadAppSetting("settingMode", ProductImageSettings.DEFAULT_SETTING_MODE.ToString()), out currentMode)) {
                currentMode = ProductImageSettings.DEFAULT_SETTING_MODE;
            }


            return (currentMode == thisMode);
        }


        /// <summary>
        /// Only the two mode flags are notified here. The size and quality properties raise no
        /// change event when the mode switches, so a listener sees their new values only when it
        /// reads them again.
        /// </summary>
        private void sendSettingModeUpdate() {
            OnPropertyChanged("UseRecommended");
            OnPropertyChanged("UseCustom");
        }

        //------------------------------------------------------------------------
        private int zoomWidth;
        /// <summary>
        /// In custom mode the stored zoomWidth is parsed, falling back to DEFAULT_SIZE_ZOOM_WIDTH
        /// if it is missing or not an integer. In recommended mode the constant is returned and any
        /// stored custom value is left in place.
        /// </summary>
        public  int ZoomWidth {
            get {
                if (UseCustom) {
                    // For example, in custom mode with "1200" stored, the getter returns 1200.
                    // After a switch to recommended it returns the default constant, and switching
                    // back returns 1200 again because nothing was overwritten.
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("zoomWidth", ProductImageSettings.DEFAULT_SIZE_ZOOM_WIDTH.ToString()), out zoomWidth)) {
                        zoomWidth = ProductImageSettings.DEFAULT_SIZE_ZOOM_WIDTH;
                    }
                } else {
                    zoomWidth = ProductImageSettings.DEFAULT_SIZE_ZOOM_WIDTH;
                }
                return zoomWidth;
            }
            set {
                zoomWidth = value;
                // Outside custom mode the new value is not saved, so the next read returns the
                // default again; the change event still fires either way.
                if (UseCustom) {
                    AppSettingViewModel.saveAppSetting("zoomWidth", zoomWidth.ToString());
                }
                OnPropertyChanged("ZoomWidth");
            }
        }

        private int zoomHeight;
        /// <summary>
        /// Same as ZoomWidth, using the zoomHeight key and DEFAULT_SIZE_ZOOM_HEIGHT.
        /// </summary>
        public  int ZoomHeight {
            get {
                if (UseCustom) {
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("zoomHeight", ProductImageSettings.DEFAULT_SIZE_ZOOM_HEIGHT.ToString()), out zoomHeight)) {
                        zoomHeight = ProductImageSettings.DEFAULT_SIZE_ZOOM_HEIGHT;
                    }
                } else {
                    zoomHeight = ProductImageSettings.DEFAULT_SIZE_ZOOM_HEIGHT;
                }
                return zoomHeight;
            }
            set {
                zoomHeight = value;
                if (UseCustom) {
                    AppSettingViewModel.saveAppSetting("zoomHeight", zoomHeight.ToString());
                }
                OnPropertyChanged("ZoomHeight");
            }
        }

        private int mediumWidth;
        /// <summary>
        /// Follows the ZoomWidth pattern under mediumWidth, except that the change event is raised
        /// only when the value is saved, that is, in custom mode.
        /// </summary>
        public  int MediumWidth {
            get {
                if (UseCustom) {
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("mediumWidth", ProductImageSettings.DEFAULT_SIZE_MEDIUM_WIDTH.ToString()), out mediumWidth)) {
                        mediumWidth = ProductImageSettings.DEFAULT_SIZE_MEDIUM_WIDTH;
                    }
                } else {
                    mediumWidth = ProductImageSettings.DEFAULT_SIZE_MEDIUM_WIDTH;
                }
                return mediumWidth;
            }
            set {
                mediumWidth = value;
                if (UseCustom) {
                    // A value set in recommended mode is neither stored nor announced. Since the
                    // getter returns the default, a bound view keeps showing the default.
                    AppSettingViewModel.saveAppSetting("mediumWidth", mediumWidth.ToString());
                    OnPropertyChanged("MediumWidth");
                }
            }
        }

        private int mediumHeight;
        /// <summary>
        /// MediumHeight and every size property after it use this same custom-only read, save and
        /// notify pattern, each with its own key and default constant.
        /// </summary>
        public  int MediumHeight {
            get {
                if (UseCustom) {
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("mediumHeight", ProductImageSettings.DEFAULT_SIZE_MEDIUM_HEIGHT.ToString()), out mediumHeight)) {
                        mediumHeight = ProductImageSettings.DEFAULT_SIZE_MEDIUM_HEIGHT;
                    }
                } else {
                    mediumHeight = ProductImageSettings.DEFAULT_SIZE_MEDIUM_HEIGHT;
                }
                return mediumHeight;
            }
            set {
                mediumHeight = value;
                if (UseCustom) {
                    AppSettingViewModel.saveAppSetting("mediumHeight", mediumHeight.ToString());
                    OnPropertyChanged("MediumHeight");
                }
            }
        }

        private int smallWidth;
        /// <summary>
        /// Uses the smallWidth key and DEFAULT_SIZE_SMALL_WIDTH in the MediumWidth pattern.
        /// </summary>
        public  int SmallWidth {
            get {
                if (UseCustom) {
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("smallWidth", ProductImageSettings.DEFAULT_SIZE_SMALL_WIDTH.ToString()), out smallWidth)) {
                        smallWidth = ProductImageSettings.DEFAULT_SIZE_SMALL_WIDTH;
                    }
                } else {
                    smallWidth = ProductImageSettings.DEFAULT_SIZE_SMALL_WIDTH;
                }
                return smallWidth;
            }
            set {
                smallWidth = value;
                if (UseCustom) {
                    AppSettingViewModel.saveAppSetting("smallWidth", smallWidth.ToString());
                    OnPropertyChanged("SmallWidth");
                }
            }
        }

        private int smallHeight;
        public  int SmallHeight {
            get {
                if (UseCustom) {
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("smallHeight", ProductImageSettings.DEFAULT_SIZE_SMALL_HEIGHT.ToString()), out smallHeight)) {
                        smallHeight = ProductImageSettings.DEFAULT_SIZE_SMALL_HEIGHT;
                    }
                } else {
                    smallHeight = ProductImageSettings.DEFAULT_SIZE_SMALL_HEIGHT;
                }
                return smallHeight;
            }
            set {
                smallHeight = value;
                if (UseCustom) {
                    AppSettingViewModel.saveAppSetting("smallHeight", smallHeight.ToString());
                    OnPropertyChanged("SmallHeight");
                }
            }
        }

        private int tinyWidth;
        /// <summary>
        /// Uses the tinyWidth key and DEFAULT_SIZE_TINY_WIDTH in the MediumWidth pattern.
        /// </summary>
        public  int TinyWidth {
            get {
                if (UseCustom) {
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("tinyWidth", ProductImageSettings.DEFAULT_SIZE_TINY_WIDTH.ToString()), out tinyWidth)) {
                        tinyWidth = ProductImageSettings.DEFAULT_SIZE_TINY_WIDTH;
                    }
                } else {
                    tinyWidth = ProductImageSettings.DEFAULT_SIZE_TINY_WIDTH;
                }
                return tinyWidth;
            }
            set {
                tinyWidth = value;
                if (UseCustom) {
                    AppSettingViewModel.saveAppSetting("tinyWidth", tinyWidth.ToString());
                    OnPropertyChanged("TinyWidth");
                }
            }
        }

        private int tinyHeight;
        public  int TinyHeight {
            get {
                if (UseCustom) {
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("tinyHeight", ProductImageSettings.DEFAULT_SIZE_TINY_HEIGHT.ToString()), out tinyHeight)) {
                        tinyHeight = ProductImageSettings.DEFAULT_SIZE_TINY_HEIGHT;
                    }
                } else {
                    tinyHeight = ProductImageSettings.DEFAULT_SIZE_TINY_HEIGHT;
                }
                return tinyHeight;
            }
            set {
                tinyHeight = value;
                if (UseCustom) {
                    AppSettingViewModel.saveAppSetting("tinyHeight", tinyHeight.ToString());
                    OnPropertyChanged("TinyHeight");
                }
            }
        }

        private int alternateWidth;
        /// <summary>
        /// Uses the alternateWidth key and DEFAULT_SIZE_ALTERNATE_WIDTH in the MediumWidth pattern.
        /// </summary>
        public  int AlternateWidth {
            get {
                if (UseCustom) {
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("alternateWidth", ProductImageSettings.DEFAULT_SIZE_ALTERNATE_WIDTH.ToString()), out alternateWidth)) {
                        alternateWidth = ProductImageSettings.DEFAULT_SIZE_ALTERNATE_WIDTH;
                    }
                } else {
                    alternateWidth = ProductImageSettings.DEFAULT_SIZE_ALTERNATE_WIDTH;
                }
                return alternateWidth;
            }
            set {
                alternateWidth = value;
                if (UseCustom) {
                    AppSettingViewModel.saveAppSetting("alternateWidth", alternateWidth.ToString());
                    OnPropertyChanged("AlternateWidth");
                }
            }
        }

        private int alternateHeight;
        public  int AlternateHeight {
            get {
                if (UseCustom) {
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("alternateHeight", ProductImageSettings.DEFAULT_SIZE_ALTERNATE_HEIGHT.ToString()), out alternateHeight)) {
                        alternateHeight = ProductImageSettings.DEFAULT_SIZE_ALTERNATE_HEIGHT;
                    }
                } else {
                    alternateHeight = ProductImageSettings.DEFAULT_SIZE_ALTERNATE_HEIGHT;
                }
                return alternateHeight;
            }
            set {
                alternateHeight = value;
                if (UseCustom) {
                    AppSettingViewModel.saveAppSetting("alternateHeight", alternateHeight.ToString());
                    OnPropertyChanged("AlternateHeight");
                }
            }
        }

        private int imageQuality;
        /// <summary>
        /// Quality is stored and parsed the same way as the sizes. No range is checked here, so any
        /// integer that parses, including zero or a negative number, is returned as it is.
        /// </summary>
        public  int ImageQuality {
            get {
                if (UseCustom) {
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("imageQuality", ProductImageSettings.DEFAULT_IMAGE_QUALITY.ToString()), out imageQuality)) {
                        imageQuality = ProductImageSettings.DEFAULT_IMAGE_QUALITY;
                    }
                } else {
                    imageQuality = ProductImageSettings.DEFAULT_IMAGE_QUALITY;
                }
                return imageQuality;
            }
            set {
                imageQuality = value;
                if (UseCustom) {
                    // Values are stored with int.ToString and read back with int.TryParse, so
                    // every integer written here round-trips; for example, 85 is saved as "85" and
                    // read back as 85.
                    AppSettingViewModel.saveAppSetting("imageQuality", imageQuality.ToString());
                    OnPropertyChanged("ImageQuality");
                }
            }
        }

        //------------------------------------------------------------------------
        public int DefaultZoomWidth {
            // The Default properties return the ProductImageSettings constants directly. They do
            // not depend on settingMode or storage and never raise change events, so they stay the
            // same whichever mode is active.
            get {
                return ProductImageSettings.DEFAULT_SIZE_ZOOM_WIDTH;
            }
        }
        public int DefaultZoomHeight {
            get {
                return ProductImageSettings.DEFAULT_SIZE_ZOOM_HEIGHT;
            }
        }

        public int DefaultMediumWidth {
            get {
                return ProductImageSettings.DEFAULT_SIZE_MEDIUM_WIDTH;
            }
        }
        public int DefaultMediumHeight {
            get {
                return ProductImageSettings.DEFAULT_SIZE_MEDIUM_HEIGHT;
            }
        }

        public int DefaultSmallWidth {
            get {
                return ProductImageSettings.DEFAULT_SIZE_SMALL_WIDTH;
            }
        }
        public int DefaultSmallHeight {
            get {
                return ProductImageSettings.DEFAULT_SIZE_SMALL_HEIGHT;
            }
        }

        public int DefaultTinyWidth {
            get {
                return ProductImageSettings.DEFAULT_SIZE_TINY_WIDTH;
            }
        }
        public int DefaultTinyHeight {
            get {
                return ProductImageSettings.DEFAULT_SIZE_TINY_HEIGHT;
            }
        }

        public int DefaultAlternateWidth {
            get {
                return ProductImageSettings.DEFAULT_SIZE_ALTERNATE_WIDTH;
            }
        }
        public int DefaultAlternateHeight {
            get {
                return ProductImageSettings.DEFAULT_SIZE_ALTERNATE_HEIGHT;
            }
        }

        public int DefaultImageQuality {
            get {
                return ProductImageSettings.DEFAULT_IMAGE_QUALITY;
            }
        }

        //***********************************************************************
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name, and the null check skips the call when
        /// nothing has subscribed. Names are passed as literal strings, so renaming a property
        /// means changing the matching string in every call that notifies it.
        /// </summary>
        private   void OnPropertyChanged(string propertyName) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
