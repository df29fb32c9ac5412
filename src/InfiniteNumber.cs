using System;

namespace WildWestSaga
{
    /// <summary>
    /// A number that can grow far beyond what fits on a label, shown in a short form with its
    /// magnitude word: 1234567 is "1.23 Million".
    /// </summary>
    public class InfiniteNumber
    {
        #region Variables
        /// <summary>
        /// One word per power of 1000. Beyond the last one the exponent is written instead.
        /// </summary>
        private static readonly string[] magnitudes = {
            "", "Thousand", "Million", "Billion", "Trillion", "Quadrillion", "Quintillion",
            "Sextillion", "Septillion", "Octillion", "Nonillion", "Decillion", "Undecillion",
            "Duodecillion", "Tredecillion", "Quattuordecillion", "Quindecillion", "Sexdecillion",
            "Septendecillion", "Octodecillion", "Novemdecillion", "Vigintillion"
        };

        private double amount;
        #endregion Variables

        #region Properties
        public double Amount
        {
            get { return amount; }
        }
        #endregion Properties

        public InfiniteNumber()
        {
        }

        public InfiniteNumber(double amount)
        {
            this.amount = amount;
        }

        #region PublicMethods
        public void SetAmount(double amount)
        {
            this.amount = amount;
        }

        /// <summary>
        /// Below 1000: with flag the whole number ("999"), otherwise the amount in the format.
        /// From 1000 up: the amount divided down below 1000, in the format, followed by its
        /// magnitude word ("1.00 Thousand"). An empty format rounds to the given number of
        /// significant digits.
        /// </summary>
        public string ToStringMinimal(string format, bool flag = false, int digits = 3)
        {
            if (amount < 1000)
            {
                return flag ? Math.Floor(amount).ToString("n0") : formatNumber(amount, format, digits);
            }

            int power = (int)Math.Floor(Math.Log10(amount) / 3);
            double shortAmount = amount / Math.Pow(1000, power);
            if (power < magnitudes.Length)
            {
                return formatNumber(shortAmount, format, digits) + " " + magnitudes[power];
            }
            return formatNumber(shortAmount, format, digits) + "e" + (power * 3);
        }
        #endregion PublicMethods

        private static string formatNumber(double value, string format, int digits)
        {
            if (string.IsNullOrEmpty(format))
            {
                int wholeDigits = value < 10 ? 1 : value < 100 ? 2 : 3;
                return Math.Round(value, Math.Max(0, digits - wholeDigits)).ToString();
            }
            return value.ToString(format);
        }
    }
}
