using System;

namespace Common
{
    /// <summary>
    /// Shows a DALI arc power level (0 off, 1..254 on the logarithmic curve, 255 MASK) as the
    /// percent of light it gives, and turns a percent text back into the level.
    /// </summary>
    public class DimmFunction
    {
        /// <summary>Levels per decade of the DALI curve: 253 steps span 0.1 % to 100 %.</summary>
        private const double LevelsPerDecade = 253.0 / 3.0;

        public StringObject ToStringObject(ValueRange parValueRange)
        {
            if (parValueRange == null)
                return null;
            switch (parValueRange.State)
            {
                case ValueRange.TypeValueRangeState.Value:
                    return new StringObject(LevelToString(parValueRange.wertMin), true);
                case ValueRange.TypeValueRangeState.Range:
                    return new StringObject(LevelToString(parValueRange.wertMin) + "..." + LevelToString(parValueRange.wertMax), true);
            }
            return null;
        }

        public StringObject ToStringObject(ValidBase parValidBase)
        {
            if (parValidBase == null)
                return null;
            return new StringObject(LevelToString((uint)parValidBase.ToDouble()), parValidBase.Valid);
        }

        /// <summary>
        /// Percent of light for a level: 0 for level 0, 10^((level - 1) / (253 / 3) - 1) for 1..254.
        /// </summary>
        public static double LevelToPercent(uint parLevel)
        {
            if (parLevel == 0)
                return 0;
            return Math.Pow(10, (parLevel - 1) / LevelsPerDecade - 1);
        }

        /// <summary>
        /// The level whose light comes nearest the percent text ("%" may follow); 0 % and less is
        /// level 0 (off), anything above 0 is at least level 1 and at most 254.
        /// </summary>
        public double ToNumber(string parText)
        {
            double percent = StringUtil.StringToDouble((parText ?? string.Empty).Trim(' ', '%'));
            if (percent <= 0)
                return 0;
            double level = Math.Round(1 + LevelsPerDecade * (Math.Log10(percent) + 1));
            if (level < 1) level = 1;
            if (level > 254) level = 254;
            return level;
        }

        private static string LevelToString(uint parLevel)
        {
            if (parLevel > 254)
                return "MASK";
            double percent = LevelToPercent(parLevel);
            return Math.Round(percent, percent < 1 ? 3 : 1).ToString() + " %";
        }
    }
}
