/*
 * Checks an image Width or Height entry bound in WPF: the value's string form must be a whole
 * number from 1 to 9999. Null and empty input get the "blank" message, and anything else that
 * fails gets the range message.
 */
using System;
using System.Windows.Controls;

namespace ProductImageGenerator.viewModels {
    public class DimensionValidationRule : ValidationRule {
        public override ValidationResult Validate(
            object value, System.Globalization.CultureInfo cultureInfo) {

            //  initialize a valid result.
            var result = new ValidationResult(true, null);

            //  null result is not allowed
            if (value != null) {
                //  empty string is also not allowed
                if (!String.IsNullOrEmpty(value.ToString())) {

                    //  now check for valid dimension
                    int testValue = 0;
                    // For example "0", "10000" and "12.5" all fail with the same message, while
                    // "1" and "9999" pass.
                    if (int.TryParse(value.ToString(), out testValue)) {
                        //  if not between 1 and 9999
                        if ((testValue < 1) || (testValue > 9999)) {
                            result = new ValidationResult(false,
                                "Only numbers betwen 1 and 9999 can be entered " +
                                    "as Width or Height for an image.");
                        }
                    } else {
                        result = new ValidationResult(false,
                            "Only numbers betwen 1 and 9999 can be entered " +
                                "as Width or Height for an image.");
                    }
                } else {
                    result = new ValidationResult(false,
                        "Width and Height settings cannot be blank.");
                }
            } else {
                result = new ValidationResult(false,
                    "Width and Height settings cannot be blank.");
            }

            // The result starts valid and is replaced only in the one failing branch, so each call
            // reports at most one error.
            return result;
        }
    }
}
