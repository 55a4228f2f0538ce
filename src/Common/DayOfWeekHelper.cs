/*
 * Maps DayOfWeek to a 1..7 byte numbering that runs from Monday=1 to Sunday=7, and maps such bytes
 * back. This differs from the enum's own values, where Sunday is 0.
 */
using System;

namespace Common
{
    public class DayOfWeekHelper
    {
        public static byte DayOfWeekToByte(DayOfWeek parDayOfWeek)
        {
            switch (parDayOfWeek)
            {
                case DayOfWeek.Monday: return 1;
                case DayOfWeek.Tuesday: return 2;
                case DayOfWeek.Wednesday: return 3;
                case DayOfWeek.Thursday: return 4;
                case DayOfWeek.Friday: return 5;
                case DayOfWeek.Saturday: return 6;
                case DayOfWeek.Sunday: return 7;
            }
            // Reached only for values outside the defined enum members, which map to 1.
            return 1;
        }

        public static DayOfWeek ByteTDayOfWeek(byte parDayOfWeekByte)
        {
            switch (parDayOfWeekByte)
            {
                case 1: return DayOfWeek.Monday;
                case 2: return DayOfWeek.Tuesday;
                case 3: return DayOfWeek.Wednesday;
                case 4: return DayOfWeek.Thursday;
                case 5: return DayOfWeek.Friday;
                case 6: return DayOfWeek.Saturday;
                case 7: return DayOfWeek.Sunday;

            }
            // Bytes outside 1..7, including 0, fall back to Monday.
            return DayOfWeek.Monday;
        }
    }
}
