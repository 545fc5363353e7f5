/*
 * Supplies the finished screen with the summary of the last run and the welcome toggle, all read
 * from persisted settings through AppSettingViewModel. The summary properties are read-only and
 * re-read on each get, so they reflect whatever the "lastRun…" keys hold at that moment, and no
 * change notification is raised for them. ShowWelcome shares its "showWelcome" key with
 * WelcomeViewModel, so a change made here is seen there on its next read.
 */
using System.ComponentModel;
using ProductImageGenerator.Properties;

namespace ProductImageGenerator.viewModels {
    public class FinishedViewModel : INotifyPropertyChanged {

        private string    summaryRows;
        public  string    SummaryRows {
            get {
                // A missing key yields "X" here, or "N/A" for the destination, so the screen shows
                // a placeholder instead of failing.
                summaryRows = AppSettingViewModel.loadAppSetting("lastRunRows", "X");
                return summaryRows;
            }
        }
        private string    summaryImages;
        public  string    SummaryImages {
            get {
                summaryImages = AppSettingViewModel.loadAppSetting("lastRunImages", "X");
                return summaryImages;
            }
        }
        private string    summaryUniqueProducts;
        public  string    SummaryUniqueProducts {
            get {
                summaryUniqueProducts = AppSettingViewModel.loadAppSetting("lastRunUniqueProducts", "X");
                return summaryUniqueProducts;
            }
        }
        private string    summaryErrors;
        public  string    SummaryErrors {
            get {
                summaryErrors = AppSettingViewModel.loadAppSetting("lastRunErrors", "X");
                return summaryErrors;
            }
        }
        private string    summaryDestination;
        public  string    SummaryDestination {
            get {
                summaryDestination = AppSettingViewModel.loadAppSetting("lastRunDestinationDirectory", "N/A");
                return summaryDestination;
            }
        }

        private bool      showWelcome;
        public  bool      ShowWelcome {
            get {
                // The stored flag is inverted: "0" or a missing key means show, and any other text
                // means hide.
                if (AppSettingViewModel.loadAppSetting("showWelcome", "0") == "0") {
                    showWelcome = true;
                } else {
                    showWelcome = false;
                }
                return showWelcome;
            }
            set {
                showWelcome = value;
                if (showWelcome) {
                    AppSettingViewModel.saveAppSetting("showWelcome", "0");
                } else {
                    // Writing "1" for false is what the getter reads as hide on later loads.
                    AppSettingViewModel.saveAppSetting("showWelcome", "1");
                }
                OnPropertyChanged("ShowWelcome");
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
