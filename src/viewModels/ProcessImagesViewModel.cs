using System.ComponentModel;
using System.IO;
using System.Reflection;

namespace ProductImageGenerator.viewModels {
    public class ProcessImagesViewModel : INotifyPropertyChanged {
        public  ProcessImagesViewModel() {
        }

        //  properties *********************************************************
        private string sourceDirectory;
        public  string SourceDirectory {
            get {
                sourceDirectory = AppSettingViewModel.loadAppSetting("sourceDirectory"
                    , Path.GetDirectoryName(
                        Assembly.GetExecutingAssembly().Location));

                return sourceDirectory;
            }
            set {
                sourceDirectory = value;
                AppSettingViewModel.saveAppSetting("sourceDirectory",sourceDirectory);
                OnPropertyChanged("SourceDirectory");
            }
        }
        private string destinationDirectory;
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
        public  bool UseWidth {
            get {
                useWidth = isCurrentAspectMode(1);
                return useWidth;
            }
            set {
                useWidth = value;
                if (useWidth) {
                    persistAspectMode(1);
                    sendAspectModeUpdate();
                }
            }
        }

        private bool useHeight;
        public bool UseHeight {
            get {
                useHeight = isCurrentAspectMode(2);
                return useHeight;
            }
            set {
                useHeight = value;
                if (useHeight) {
                    persistAspectMode(2);
                    sendAspectModeUpdate();
                }
            }
        }

        private bool useLargest;
        public bool UseLargest {
            get {
                useLargest = isCurrentAspectMode(3);
                return useLargest;
            }
            set {
                useLargest = value;
                if (useLargest) {
                    persistAspectMode(3);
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

        private void persistAspectMode(int useThisAspectMode) {
            AppSettingViewModel.saveAppSetting("aspectMode", useThisAspectMode.ToString());
        }

        private bool isCurrentAspectMode(int thisMode) {
            int currentMode;

            if (!int.TryParse(AppSettingViewModel.loadAppSetting("aspectMode", 1.ToString()), out currentMode)) {
                currentMode = 1;
            }


            return (currentMode == thisMode);
        }

        //------------------------------------------------------------------------
        private bool useRecommended;
        public bool UseRecommended {
            get {
                useRecommended = isCurrentSettingMode(1);
                return useRecommended;
            }
            set {
                useRecommended = value;
                if (useRecommended) {
                    persistSettingMode(1);
                    sendSettingModeUpdate();
                }
            }
        }

        private bool useCustom;
        public bool UseCustom {
            get {
                useCustom = isCurrentSettingMode(2);
                return useCustom;
            }
            set {
                useCustom = value;
                if (useCustom) {
                    persistSettingMode(2);
                    sendSettingModeUpdate();
                }
            }
        }

        private void persistSettingMode(int useThisSettingMode) {
            AppSettingViewModel.saveAppSetting("settingMode", useThisSettingMode.ToString());
        }

        private bool isCurrentSettingMode(int thisMode) {
            int currentMode;

            if (!int.TryParse(AppSettingViewModel.loadAppSetting("settingMode", 1.ToString()), out currentMode)) {
                currentMode = 1;
            }


            return (currentMode == thisMode);
        }


        private void sendSettingModeUpdate() {
            OnPropertyChanged("UseRecommended");
            OnPropertyChanged("UseCustom");
        }

        //------------------------------------------------------------------------
        private int zoomWidth;
        public  int ZoomWidth {
            get {
                if (UseCustom) {
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("zoomWidth", 1200.ToString()), out zoomWidth)) {
                        zoomWidth = 1200;
                    }
                } else {
                    zoomWidth = 1200;
                }
                return zoomWidth;
            }
            set {
                zoomWidth = value;
                if (UseCustom) {
                    AppSettingViewModel.saveAppSetting("zoomWidth", zoomWidth.ToString());
                }
                OnPropertyChanged("ZoomWidth");
            }
        }

        private int zoomHeight;
        public  int ZoomHeight {
            get {
                if (UseCustom) {
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("zoomHeight", 1200.ToString()), out zoomHeight)) {
                        zoomHeight = 1200;
                    }
                } else {
                    zoomHeight = 1200;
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
        public  int MediumWidth {
            get {
                if (UseCustom) {
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("mediumWidth", 650.ToString()), out mediumWidth)) {
                        mediumWidth = 650;
                    }
                } else {
                    mediumWidth = 650;
                }
                return mediumWidth;
            }
            set {
                mediumWidth = value;
                if (UseCustom) {
                    AppSettingViewModel.saveAppSetting("mediumWidth", mediumWidth.ToString());
                    OnPropertyChanged("MediumWidth");
                }
            }
        }

        private int mediumHeight;
        public  int MediumHeight {
            get {
                if (UseCustom) {
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("mediumHeight", 650.ToString()), out mediumHeight)) {
                        mediumHeight = 650;
                    }
                } else {
                    mediumHeight = 650;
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
        public  int SmallWidth {
            get {
                if (UseCustom) {
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("smallWidth", 200.ToString()), out smallWidth)) {
                        smallWidth = 200;
                    }
                } else {
                    smallWidth = 200;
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
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("smallHeight", 200.ToString()), out smallHeight)) {
                        smallHeight = 200;
                    }
                } else {
                    smallHeight = 200;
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
        public  int TinyWidth {
            get {
                if (UseCustom) {
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("tinyWidth", 100.ToString()), out tinyWidth)) {
                        tinyWidth = 100;
                    }
                } else {
                    tinyWidth = 100;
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
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("tinyHeight", 100.ToString()), out tinyHeight)) {
                        tinyHeight = 100;
                    }
                } else {
                    tinyHeight = 100;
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
        public  int AlternateWidth {
            get {
                if (UseCustom) {
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("alternateWidth", 125.ToString()), out alternateWidth)) {
                        alternateWidth = 125;
                    }
                } else {
                    alternateWidth = 125;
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
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("alternateHeight", 125.ToString()), out alternateHeight)) {
                        alternateHeight = 125;
                    }
                } else {
                    alternateHeight = 125;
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
        public  int ImageQuality {
            get {
                if (UseCustom) {
                    if (!int.TryParse(AppSettingViewModel.loadAppSetting("imageQuality", 70.ToString()), out imageQuality)) {
                        imageQuality = 70;
                    }
                } else {
                    imageQuality = 70;
                }
                return imageQuality;
            }
            set {
                imageQuality = value;
                if (useCustom) {
                    AppSettingViewModel.saveAppSetting("imageQuality", imageQuality.ToString());
                    OnPropertyChanged("ImageQuality");
                }
            }
        }

        //------------------------------------------------------------------------
        public int DefaultZoomWidth {
            get {
                return 1200;
            }
        }
        public int DefaultZoomHeight {
            get {
                return 1200;
            }
        }

        public int DefaultMediumWidth {
            get {
                return 650;
            }
        }
        public int DefaultMediumHeight {
            get {
                return 650;
            }
        }

        public int DefaultSmallWidth {
            get {
                return 200;
            }
        }
        public int DefaultSmallHeight {
            get {
                return 200;
            }
        }

        public int DefaultTinyWidth {
            get {
                return 100;
            }
        }
        public int DefaultTinyHeight {
            get {
                return 100;
            }
        }

        public int DefaultAlternateWidth {
            get {
                return 125;
            }
        }
        public int DefaultAlternateHeight {
            get {
                return 125;
            }
        }

        public int DefaultImageQuality {
            get {
                return 70;
            }
        }

        //***********************************************************************
        public event PropertyChangedEventHandler PropertyChanged;
        private   void OnPropertyChanged(string propertyName) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
