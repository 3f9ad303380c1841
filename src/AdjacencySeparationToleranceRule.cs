/*
 * Checks that text is a number from 0.001 to 2.0 inclusive; null, empty, non-string or unparseable
 * input gets "Invalid Number", and an out-of-range number gets a message giving the bounds in the
 * current culture's format.
 */
using System;
using System.Windows.Controls;
using System.Globalization;

namespace WpfUtils
{
    class AdjacencySeparationToleranceRule : ValidationRule
    {
        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            var inputString = value as string;

            if (string.IsNullOrEmpty(inputString))
                return new ValidationResult(false, "Invalid Number");

            float num;
            try
            {
                // Parses with the current culture rather than the cultureInfo argument, so under a
                // comma-separator culture "0,5" reads as 0.5.
                num = Convert.ToSingle(inputString, CultureInfo.CurrentCulture);
            }
            catch
            {
                return new ValidationResult(false, "Invalid Number");
            }
            if (num < 0.001 || num > 2.0)
            {
                var decimalSeperator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                return new ValidationResult(false,
                    "Out of range: 0" + decimalSeperator + "001 <= num <= 2"+decimalSeperator+"000");
            }

            return ValidationResult.ValidResult;

        }
    }
}
