/*
 * Converts 16-bit group addresses to and from text. The "main/middle/sub" form uses 5, 3 and 8
 * bits, and there is also a dotted 4-4-8 bit form. "-" stands for an absent address in both
 * directions, and parsed results come back wrapped in a ValidUInt16.
 */
using System;

namespace Common
{
    public class KnxUtil
    {
        public static ValidUInt16 FromString(string parText)
        {
            UInt16 value = 0;

            ValidUInt16 resultData = new ValidUInt16();
            // For null, empty or "-" input, the new ValidUInt16 is returned without ValidWert
            // being assigned.
            if ((parText == null) || (parText == string.Empty) || (parText == "-"))
            {
               return resultData;
            }

            // Every dash is removed before splitting, so "-1/2/3" reads as "1/2/3".
            parText=parText.Replace("-", "");
            string[] stringArray = parText.Split('/');


            byte stellenMain = 0;
            byte stellenMiddle = 0;
            byte stellenSub = 0;
            //----------------------------
            if (stringArray.Length == 1)
            {
                // A single part is taken as the sub group, and two parts as middle and sub. Parts
                // beyond the third are ignored.
                stellenSub = StringUtil.StringToByte(stringArray[0]);
            }
            if (stringArray.Length == 2)
            {
                stellenMiddle = StringUtil.StringToByte(stringArray[0]);
                stellenSub = StringUtil.StringToByte(stringArray[1]);     
            }
            if (stringArray.Length >= 3)
            {
                stellenMain = StringUtil.StringToByte(stringArray[0]);
                stellenMiddle = StringUtil.StringToByte(stringArray[1]);
                stellenSub = StringUtil.StringToByte(stringArray[2]);   
            }
            //-----
            if (stellenMain > 0x1F) stellenMain = 0x1F;
            // Main is clamped to 31 and middle to 7 so they fit their 5 and 3 bits. Example
            // "1/2/3": 1<<11 = 2048, 2<<8 = 512, plus 3 gives 2563 (0x0A03).
            value = (UInt16)(stellenMain << (3 + 8));
            //-----
            if (stellenMiddle > 0x7) stellenMiddle = 0x7;
            value |= (UInt16)(stellenMiddle << 8);
            //-----
            value |= stellenSub; 

            resultData.ValidWert = value;
            return resultData;
        }


        public static string ToString(ValidUInt16 parGroupAddress)
        {
            // "-" mirrors the text that FromString accepts for an absent address.
            if ((parGroupAddress == null) || !parGroupAddress.Valid)
            {
               return "-";
            }
            return ToString(parGroupAddress.Wert);
        }


        public static string ToString(UInt16 parGroupAddress)
        {
            // Inverse of FromString's packing: 0x0A03 splits into 1, 2 and 3 and gives "1/2/3".
            UInt16 part0 = (UInt16)((parGroupAddress & 0xF800) >> 11);
            UInt16 part1 = (UInt16)((parGroupAddress & 0x0700) >> 8);
            UInt16 part2 = (UInt16)(parGroupAddress & 0x00FF);
            return part0.ToString() + "/" + part1.ToString() + "/" + part2.ToString();
        }
        
        public static string ToAddressString(UInt16 parGroupAddress)
        {
            // Splits the value as 4, 4 and 8 bits, so 0x1203 gives "1.2.3".
            UInt16 part0 = (UInt16)((parGroupAddress & 0xF000) >> 12);
            UInt16 part1 = (UInt16)((parGroupAddress & 0x0F00) >> 8);
            UInt16 part2 = (UInt16)(parGroupAddress & 0x00FF);
            return part0.ToString() + "." + part1.ToString() + "." + part2.ToString();
        }
    }
}
