using ProductImageGenerator.Properties;

namespace ProductImageGenerator.viewModels {
    public class AppSettingViewModel {

        //*************************************************************************
        //  save an app setting to application storage.
        public static void saveAppSetting(string settingName, string settingValue) {
            Settings.Default[settingName] = settingValue;
            Settings.Default.Save();
        }

        //*************************************************************************
        //  load an app setting from application storage.  if it does not exist,
        //    return the passed default value.
        public static string loadAppSetting(string settingName, string defaultValue) {
            string result;
            try {
                //  find
                result = Settings.Default[settingName].ToString();
            } catch {
                //  return the passed default value
                result = defaultValue;
            }

            return result;
        }
    }
}
