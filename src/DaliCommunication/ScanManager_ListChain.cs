/*
 * Doubly linked path link for the tree walk; each link holds an element and the index of the child
 * being visited, which is -1 before the first child.
 */
using Common;


namespace DaliCommunication
{
  public class ScanManager_ListChain
  {
    public Element element;
    public ScanManager_ListChain chainDown;
    public ScanManager_ListChain chainUp;
    public int containerIndex = -1;

    public ScanManager_ListChain(Element element)
    {
      this.element = element;
    }

    public void Add(ScanManager_ListChain chain)
    {
      this.chainDown = chain;
      chain.chainUp = this;
    }

    /// <summary>
    /// Unlinks this link from its parent and returns the parent; requires a parent, since chainUp
    /// is dereferenced.
    /// </summary>
    public ScanManager_ListChain Delete()
    {        
      ScanManager_ListChain newChainItem = chainUp;
      this.chainUp.chainDown = null;
      this.chainUp = null;
      return newChainItem;
    }
  }
}
