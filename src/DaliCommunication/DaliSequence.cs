using System.Collections.Generic;

namespace DaliCommunication
{
    /// <summary>
    /// Urgency of a sequence: of the sequences waiting at an adapter, First goes out first.
    /// </summary>
    public enum TypePriority
    {
        First,
        Second,
        Third,
        Fourth,
        Fifth
    }

    /// <summary>
    /// The outcome of a sent sequence.
    /// </summary>
    public enum TypeSequenceResult
    {
        /// <summary>Every step went onto the bus; answers are in the steps.</summary>
        Ok,
        /// <summary>Dropped before it was sent (the adapter closed).</summary>
        NotSent,
        /// <summary>The adapter refused a step (unknown port or no bus voltage).</summary>
        Refused,
        /// <summary>The adapter did not report a step in time.</summary>
        TimeOut
    }

    public delegate void DaliSequenceResultEventHandler(byte port, TypeSequenceResult result, DaliSequence sequence);

    /// <summary>
    /// DALI frames sent one after the other on one port; each step gets the answer it received,
    /// and dlgResult hears the outcome once the adapter is done with the sequence.
    /// </summary>
    public class DaliSequence
    {
        public TypePriority priority;
        public List<DaliSequenceStep> steps = new List<DaliSequenceStep>();
        public DaliSequenceResultEventHandler dlgResult;

        public DaliSequence(TypePriority priority)
        {
            this.priority = priority;
        }

        /// <summary>
        /// Adds a 16-bit frame with the vendor bit set: address byte b1, command b0;
        /// answerExpected when the device should answer it.
        /// </summary>
        public void AddSyrovioCommand(byte b1, byte b0, bool answerExpected, object tag)
        {
            DaliEvent daliEvent = new DaliEvent(TypeDaliEventType.Osram);
            daliEvent.b1 = b1;
            daliEvent.b0 = b0;
            daliEvent.bitSize = 16;
            DaliSequenceStep step = new DaliSequenceStep(daliEvent, tag);
            step.answerExpected = answerExpected;
            steps.Add(step);
        }
    }
}
