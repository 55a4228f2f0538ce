/*
 * Delays a callback by a number of timer ticks. Each ActionTimer call counts down by one, and the
 * call that reaches zero invokes the delegate with the three stored tags and returns true.
 */
using System.Windows.Forms;

namespace Common
{
    public class RecallItem
    {
        public int counter;
        private object tag1;
        private object tag2;
        private object tag3;
        private RecallEventHandler dlgRecall;

        public delegate void RecallEventHandler(object tag1, object tag2, object tag3);

        public RecallItem(int parCounter, RecallEventHandler parDlgRecall, object parTag1, object parTag2, object parTag3)
        {
            this.counter = parCounter;
            this.dlgRecall = parDlgRecall;
            this.tag1 = parTag1;
            this.tag2 = parTag2;
            this.tag3 = parTag3;
        }

        public bool ActionTimer()
        {
            // A counter that starts at zero or below never fires. A start value of 2 fires on the
            // second call, and every later call returns false.
            if (this.counter > 0)
            {
                this.counter--;
                if (this.counter == 0)
                {
                    if (dlgRecall != null)
                    {
                        this.dlgRecall.Invoke(this.tag1, this.tag2, this.tag3);
                    }
                    return true;
                }
            }
            return false;
        }
    }
}
