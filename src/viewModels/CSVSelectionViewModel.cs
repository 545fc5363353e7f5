/*
 * Exposes the CSV file path to data binding, backed by the persisted setting "csvFilePath" through
 * AppSettingViewModel. Each read goes back to the settings store, and each write saves at once and
 * then raises PropertyChanged.
 */
using System.ComponentModel;
using System.IO;
using System.Reflection;

namespace ProductImageGenerator.viewModels {
    public class CSVSelectionViewModel : INotifyPropertyChanged {
        private string csvFilePath;

        //*********************************************************************
        //  constructor
        public CSVSelectionViewModel() {
        }

        //  properties *********************************************************
        public string CSVFilePath {
            get {
                // The field is overwritten on every get, so it always matches what was last saved;
                // a missing setting falls back to the folder holding the running assembly.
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

        //*********************************************************************
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
