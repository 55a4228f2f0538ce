using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// The pending recall items; each ActionTimer call ticks them and drops those that fired.
    /// </summary>
    public class RecallItemContainer
    {
        private List<RecallItem> list = new List<RecallItem>();

        public void Add(RecallItem item)
        {
            lock (list)
                list.Add(item);
        }

        public void ActionTimer()
        {
            RecallItem[] items;
            lock (list)
                items = list.ToArray();
            foreach (RecallItem item in items)
            {
                if (item.ActionTimer())
                {
                    lock (list)
                        list.Remove(item);
                }
            }
        }
    }
}
