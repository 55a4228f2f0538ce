/*
 * Sets a control's Visible flag from any thread. Off the control's UI thread, the assignment is
 * marshalled through Control.Invoke, which waits until the UI thread has run it.
 */
using System.Windows.Forms;

namespace Common
{
    public  class InvokeUtil
    {

        public static void SetSaveVisible(Control parControl, bool parVisible)
        {
            if (parControl.InvokeRequired)
            {
                // The private delegate matches DlgSaveVisible's signature, so Invoke can pass the
                // control and the flag as its two arguments.
                TypeBoolEventHandler Invoker = new TypeBoolEventHandler(DlgSaveVisible);
                parControl.Invoke(Invoker, new object[] { parControl, parVisible });
            }
            else
            {
                DlgSaveVisible(parControl, parVisible);
            }
        }

        private delegate void TypeBoolEventHandler(Control parControl, bool parValue);

        private static void DlgSaveVisible(Control parControl, bool parValue)
        {
            parControl.Visible = parValue;
        }
    }
}
