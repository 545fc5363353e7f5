/*
 * Binds the source and destination directories to the persisted settings "sourceDirectory" and
 * "destinationDirectory" through AppSettingViewModel. Both properties follow one pattern. Each get
 * reloads from the settings store, falling back to the directory of the running assembly. Each set
 * saves immediately and then raises PropertyChanged with the property's name.
 */
using System.ComponentModel;
using System.IO;
using System.Reflection;

namespace ProductImageGenerator.viewModels {
    public class FolderSelectionViewModel : INotifyPropertyChanged {
        private string sourceDirectory;
        private string destinationDirectory;
        
        //*********************************************************************
        //  constructor
        public FolderSelectionViewModel() {
        }

        //  properties *********************************************************
        public string SourceDirectory {
            get {
                // Reassigning the field on each get means a value saved by another instance is
                // picked up on the next read.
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

        public string DestinationDirectory {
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

        //*********************************************************************
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName) {
            if (PropertyChanged != null) {
                // The names passed in must match the property names exactly for bound views to
                // refresh.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
