using System.Text;

namespace DaliCommunication
{
    /// <summary>
    /// One step of a DALI sequence: the event the adapter sends and, once it has come, the event
    /// that answered it.
    /// </summary>
    public class DaliSequenceStep
    {
        public DaliEvent daliEvent;
        public DaliEvent reply;
        public object tag;
        /// <summary>The device should answer the frame (a query).</summary>
        public bool answerExpected;

        public DaliSequenceStep(DaliEvent daliEvent, object tag)
        {
            this.daliEvent = daliEvent;
            this.tag = tag;
        }

        /// <summary>
        /// The sent event, then " => " and the answer when there is one.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(daliEvent);
            if (reply != null)
            {
                sb.Append(" => ");
                sb.Append(reply);
            }
            return sb.ToString();
        }
    }
}
