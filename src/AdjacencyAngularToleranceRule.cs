/*
 * Checks that text is a number from 1.0 to 10.0 inclusive, parsed with the current culture; null,
 * empty, non-string or unparseable input gets "Invalid Number".
 */
using System;
using System.Windows.Controls;
using System.Globalization;

namespace WpfUtils
{
    class AdjacencyAngularToleranceRule : ValidationRule
    {
        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            var inputString = value as string;

            if (string.IsNullOrEmpty(inputString))
                return new ValidationResult(false, "Invalid Number");

            float num;
            try
            {
                num = Convert.ToSingle(inputString, CultureInfo.CurrentCulture);
            }
            catch
            {
                return new ValidationResult(false, "Invalid Number");
            }

            // The message shows the bounds with the culture's separator, e.g. "1,0 <= num <= 10,0"
            // when that separator is a comma.
            var decimalSeperator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (num < 1.0 || num > 10.0)
                return new ValidationResult(false,
                    "Out of range: 1" + decimalSeperator + "0 <= num <= 10" + decimalSeperator + "0");

            return ValidationResult.ValidResult;
        }
    }
}
