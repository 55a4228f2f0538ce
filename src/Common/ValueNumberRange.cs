using System;

namespace Common
{
   /// <summary>
   /// Holds a UInt32 min/max state and three counters: sources seen, sources asked, and sources
   /// that answered with a value. The Capture methods fill them, Clear resets them.
   /// </summary>
   public class ValueNumberRange
    {
        public enum TypeState { Clear, Value, Range}
        private TypeState state = TypeState.Clear;
        private UInt32 valueMin = 0;
        private UInt32 valueMax = 0;
        private int sourceCount;
        private int questCount = 0;
        private int questSupportCount;

        public TypeState State { get { return state; }}
        public UInt32 ValueMin { get { return valueMin; } }
        public UInt32 ValueMax { get { return valueMax; } }
        public int SourceCount { get { return sourceCount;}}
        public int QuestCount { get { return questCount; } }
        public int QuestSupportCount { get { return questSupportCount; } }

        //============================================================

        public void Clear()
        {
            state = TypeState.Clear;
            valueMin = 0;
            valueMax = 0;
            sourceCount = 0;
            questCount = 0;
            questSupportCount = 0;
        }

        public void CaptureSetValue(UInt32 parValue)
        {
            if (state == TypeState.Clear)
            {
                valueMin = parValue;
                valueMax = parValue;
                state = TypeState.Value;
            }
            else
            {
                if (valueMin > parValue) valueMin = parValue;
                if (valueMax < parValue) valueMax = parValue;
                state = (valueMin == valueMax) ? TypeState.Value : TypeState.Range;
            }
            sourceCount++;
            questCount++;
            questSupportCount++;
        }

        /// <summary>
        /// A source without the value: counted, but not asked.
        /// </summary>
        public void CaptureNotExist()
        {
            sourceCount++;
        }

        /// <summary>
        /// A source that was asked but does not support the question.
        /// </summary>
        public void CaptureNotSupported()
        {
            sourceCount++;
            questCount++;
        }
    }
}
