/*
 * Splits a registration-number string into number, series and region by fixed character positions
 * and returns them in a ValidateGrzCar.
 */
using System;

namespace IS.GTNExpert.BLL.Registration
{
    public class ValidateGrzCar
    {
        public string GrzSerie { get; set; }

        public int GrzNumber { get; set; }

        public int GrzRegion { get; set; }

        public bool IsParse { get; set; }
    }

    public static class GrzCarParse
    {
        public static ValidateGrzCar GetGrzCar(string grzNumber)
        {
            var val = new ValidateGrzCar
            {
                IsParse = true
            };
            if (String.IsNullOrEmpty(grzNumber))
            {
                // Null or empty input is the only case that clears IsParse.
                val.IsParse = false;
            } else 
                if (grzNumber.Length>=10)
            {
                // Expects a layout like "1234 AB 56": the number is 1234 from characters 0–3, the
                // series is "AB" from characters 5–6, and the region is 56 from character 8
                // onward. The separators at positions 4 and 7 are never checked.
                val.GrzSerie = grzNumber.Substring(5, 2);
                int t;
                if (int.TryParse(grzNumber.Substring(0, 4), out t))
                {
                    val.GrzNumber = t;
                }
                // When a part fails to parse, it stays 0 and IsParse remains true.
                if (int.TryParse(grzNumber.Substring(8), out t))
                {
                    val.GrzRegion = t;
                }
            } else
            {
                // Non-empty input shorter than 10 characters is kept whole as the series, with
                // number and region left at 0.
                val.GrzSerie = grzNumber;
            }
            return val;
        }
    }
}
