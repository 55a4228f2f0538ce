/*
 * Converts between RGB colours and two text-friendly forms: a "(r; g; b)" string and a packed
 * 0xRRGGBB number. Both parsers split their input the same way. Both formatters write the "(r; g;
 * b)" form, which those parsers read back.
 */
using System;
using System.Drawing;

namespace Common
{
    public class ColorStringUtil
    {
        public static Color  StringToColor(string parText)
        {
            if (!string.IsNullOrEmpty(parText))
            {
               // Commas, semicolons, parentheses and spaces all act as separators, and empty
               // tokens are dropped. So "(10; 20; 30)", "10,20,30" and "10 20 30" give the same
               // three tokens, and any tokens after the third are ignored.
               string[] textfeld = parText. Split(new char[] { ',', ';', '(', ')', ' '}, StringSplitOptions.RemoveEmptyEntries);
               if ((textfeld != null) && (textfeld.Length >= 3))
               {
                   try
                   {
                       byte r = StringUtil.StringToByte(textfeld[0]);
                       byte g = StringUtil.StringToByte(textfeld[1]);
                       byte b = StringUtil.StringToByte(textfeld[2]);

                       // Alpha is 255 here. Any exception thrown by the byte conversions falls
                       // through to the White fallback below.
                       return Color.FromArgb(r, g, b);
                   }
                   catch{}
               }
            }
            return Color.White;
        }

        public static string ColorToString(Color parColor)
        {
            return "(" + parColor.R.ToString() + "; " + parColor.G.ToString() + "; " + parColor.B.ToString() + ")";
        }
        //================================================================
        public static UInt32 StringToLongColorNumber(string parText)
        {
            if (!string.IsNullOrEmpty(parText))
            {
                string[] textfeld = parText.Split(new char[] { ',', ';', '(', ')', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if ((textfeld != null) && (textfeld.Length >= 3))
                {
                    try
                    {
                        byte r = StringUtil.StringToByte(textfeld[0]);
                        byte g = StringUtil.StringToByte(textfeld[1]);
                        byte b = StringUtil.StringToByte(textfeld[2]);

                        // Example: "(255; 128; 0)" packs to 0xFF8000 = 16744448. The failure
                        // result 0 is the same number as black.
                        return ((UInt32)r << 16) | ((UInt32)g << 8) | (UInt32)b;
                    }
                    catch { }
                }
            }
            return 0;
        }

        public static string LongColorNumberToString(UInt32 parColor)
        {
            // The top byte is masked off, so 0xFF8000 and 0x01FF8000 both give "(255; 128; 0)".
            byte r = (byte)((parColor & 0xFF0000) >> 16);
            byte g = (byte)((parColor & 0x00FF00) >> 8);
            byte b = (byte)(parColor & 0x0000FF);

            return "(" + r.ToString() + "; " + g.ToString() + "; " + b.ToString() + ")";                
        }
    }
}
