/*
 * Backs the welcome screen's option to show it again, stored as "showWelcome" in the persisted
 * settings, where "0" or no value means show. The same key is read and written by
 * FinishedViewModel.
 */
using System.ComponentModel;

namespace ProductImageGenerator.viewModels {
    public class WelcomeViewModel : INotifyPropertyChanged {
        private bool showWelcome;

        //*********************************************************************
        //  constructor
        public WelcomeViewModel() {
        }

        public bool ShowWelcome {
            get {
                if (AppSettingViewModel.loadAppSetting("showWelcome", "0") == "0") {
                    showWelcome = true;
                } else {
                    showWelcome = false;
                }

                return showWelcome;
            }
            set {
                showWelcome = value;
                // Saving happens before notification, so a handler that reads ShowWelcome sees the
                // new stored value.
                if (showWelcome) {
                    AppSettingViewModel.saveAppSetting("showWelcome", "0");
                } else {
                    AppSettingViewModel.saveAppSetting("showWelcome", "1");
                }
                OnPropertyChanged("ShowWelcome");
            }
        }

        //*********************************************************************
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
