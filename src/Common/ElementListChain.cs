/*
 * Walks an element tree depth-first using a doubly linked chain with one node per level, from the
 * root down to the current element. Each node remembers which child it last descended into. Down
 * appends a node for the next child. Up removes the current node and keeps climbing while the
 * ancestors have no children left to visit. Reset cuts the chain back to the root and rewinds it.
 */
using System;

namespace Common
{
    public class ElementListChain
    {
        /// <summary>
        /// -1 means no child has been visited yet; Down increments before using the value, so the
        /// first child it takes is index 0.
        /// </summary>
        public int containerIndex = -1;
        public Element element;
        public ElementListChain chainDown;
        public ElementListChain chainUp;
        public bool flagQueryElementForList;

        public ElementListChain(Element element)
        {
            this.element = element;
        }

        public ElementListChain(Element element, bool flagQueryElementForList)
        {
            this.element = element;
            this.flagQueryElementForList = flagQueryElementForList;
        }

        public Element ActualElement
        {
            get
            {
                return this.ActualChainItem.element;
            }
        }

        public ElementListChain ActualChainItem
        {
            get
            {
                // Follows chainDown to the deepest node, which holds the element currently
                // visited.
                ElementListChain chain = this;
                while (true)
                {
                    if (chain.chainDown == null)
                    {
                        return chain;
                    }
                    chain = chain.chainDown;
                }
            }
        }

        public void Reset()
        {
            ElementListChain chain = this;
            while (true)
            {
                if (chain.chainDown == null)
                    break;
                chain = chain.chainDown;
            }

            // Climbs back from the deepest node and detaches each child along the way; only the
            // root's index is reset, because the deeper nodes are discarded.
            while (true)
            {
                if (chain.chainUp == null)
                {
                    chain.containerIndex = -1;
                    break;
                }
                chain = chain.chainUp;
                chain.chainDown.Delete();
            }
        }

        public bool IsOnlyRoot()
        {
            if (this.chainDown == null && this.chainUp == null)
            {
                return true;
            }
            return false;
        }

        public void Add(ElementListChain chain)
        {
            this.chainDown = chain;
            this.chainDown.chainUp = this;
        }

        public ElementListChain Delete()
        {
            ElementListChain parent = this.chainUp;
            // Must only be called on a node that has a parent, because chainUp is dereferenced
            // without a check.
            this.chainUp.chainDown = null;
            this.chainUp = null;
            return parent;
        }

        public bool Down()
        {
            // Example: with an index of 1 and an element whose Count is 2, the index becomes 2, no
            // node is added and false is returned, leaving the index past the end.
            this.containerIndex = this.containerIndex + 1;
            if (this.containerIndex >= this.element.Count)
            {
                return false;
            }
            this.Add(new ElementListChain(this.element.GetElement(this.containerIndex)));
            return true;
        }

        public bool Up()
        {
            if (this.chainUp == null)
            {
                return false;
            }
            ElementListChain parent = this.Delete();
            // After detaching this node, returns true if the parent still has children left to
            // visit; otherwise it repeats on the parent, climbing until such an ancestor is found
            // or the root returns false.
            return (!parent.SeenAllSubElements() || parent.Up());
        }

        public bool BeforeFirstPosition()
        {
            if (this.containerIndex < 0)
            {
                return true;
            }
            return false;
        }

        public bool SeenAllSubElements()
        {
            if (this.containerIndex + 1 >= this.element.Count)
            {
                return true;
            }
            return false;
        }

    }
}
