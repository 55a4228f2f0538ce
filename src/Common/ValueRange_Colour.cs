/*
 * Extends ValueRange for colour values so a selection of colours can be compared. The inherited
 * integer bounds track the colour mode, and each colourData entry summarizes one colour component.
 * An invalid colour turns the summary Invalid, and later captures then change neither the mode
 * bounds nor the components.
 */
namespace Common
{
    public class ValueRange_Colour : ValueRange
    {
        public ValidColour validColour;

        /// <summary>
        /// The array starts with six null entries. Each entry a mode uses must be given a
        /// ValueRange before any colour is captured, or HelperCaptureColorData throws
        /// NullReferenceException.
        /// </summary>
        public ValueRange[] colourData = new ValueRange[6];

        //=================================================================================================

        public void CaptureValidColour(ValidColour paramValidColour)
        {
            if (paramValidColour.Valid)
            {
                if (state == TypeValueRangeState.Clear)
                {
                    // The colour mode is stored as the integer bound, so State reads Value while
                    // every capture has had the same mode.
                    wertMin = paramValidColour.ColourMode;
                    wertMax = paramValidColour.ColourMode;
                    state = TypeValueRangeState.Set;
                    HelperCaptureColorData(paramValidColour);
     
                }
                else if (state != TypeValueRangeState.Invalid)
                {
                    if (wertMin > paramValidColour.ColourMode) wertMin = paramValidColour.ColourMode;
                    if (wertMax < paramValidColour.ColourMode) wertMax = paramValidColour.ColourMode;

                    if (wertMin != wertMax)
                    {
                        HelperCaptureColorData(paramValidColour); 
            
                    }
                }
            }
            else
            {
                state = TypeValueRangeState.Invalid;
            }

            count++;
        }

        private void HelperCaptureColorData(ValidColour paramValidColour) 

        {
            // Component slots per mode: xy fills entries 0 and 1, Mired fills entry 0, and Primary
            // and RGB fill six entries each. Other modes capture no component data.
            byte colourMode = paramValidColour.ColourMode;
            switch (colourMode)
            {
                case (byte)ValidColour.TypeColourMode.xy:
                    {
                        colourData[0].CaptureValidUInt16(paramValidColour.x); 
                        colourData[1].CaptureValidUInt16(paramValidColour.y); 
                        break;
                    }
                case (byte)ValidColour.TypeColourMode.Mired:
                    {
                        colourData[0].CaptureValidUInt16(paramValidColour.Mired);
                        break;
                    }
                case (byte)ValidColour.TypeColourMode.Primary:
                    {
                        for (int i = 0; i < 6; i++) 
                        {
                            colourData[i].CaptureValidUInt16(paramValidColour.primary[i]); 
                        }
                        break;
                    }
                case (byte)ValidColour.TypeColourMode.RGB:
                    {
                        for (int i = 0; i < 6; i++) 
                        {
                            // RGB components go through the plain byte capture, which turns a null
                            // rgb entry into an Invalid component rather than throwing.
                            colourData[i].CaptureValidByte(paramValidColour.rgb[i]); 
                        }
                        break;
                    }
            }//switch
        }

    }
}
