/*
 * Packages what is being dragged between controls: a main element, optional extra elements, the
 * control where the drag started and a callback without arguments. The sender places a carrier in
 * the drag data, and the receiving side reads the main element back out of the DragEventArgs with
 * GetElement.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Common
{
    public class DragElemenCarrier
    {
        public Element element;
        public List<Element> subElements;
        public Control sourceControl;
        public DropEventHandler dlgDropEventHandler;

        public bool ExistSubElements
        {
            get
            {
                // True only when at least one sub-element was added; a list that is null and a
                // list that is empty both give false.
                if (this.subElements != null && this.subElements.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }
        public DragElemenCarrier(Element element)
        {
            this.element = element;
        }

        public DragElemenCarrier(Control sourceControl)
        {
            this.sourceControl = sourceControl;
        }

        public DragElemenCarrier(Element element, Control sourceControl)
        {
            this.element = element;
            this.sourceControl = sourceControl;
        }

        public DragElemenCarrier(Element element, Control sourceControl, DropEventHandler parDlgDropEventHandler)
        {
            this.element = element;
            this.sourceControl = sourceControl;
            this.dlgDropEventHandler = parDlgDropEventHandler;
        }
        
        public void AddSubElement(Element subElement)
        {
            // Null arguments are ignored, and the list is created only when the first real
            // sub-element arrives.
            if(subElement != null)
            {
                if (this.subElements == null)
                {
                    this.subElements = new List<Element>();
                }
                this.subElements.Add(subElement);
            }
        }

        public static Element GetElement(DragEventArgs e)
        {
            // The as-cast gives null when the drag data holds no carrier; that case returns null,
            // just like a carrier without a main element.
            DragElemenCarrier carrier = e.Data.GetData(typeof(DragElemenCarrier)) as DragElemenCarrier;
            if (carrier != null && carrier.element != null)
            {
                return carrier.element;
            }
            else
            {
                return null;
            }
        }

        public delegate void DropEventHandler();
    }
}
