/*
 * Builds context menus by creating an empty strip and appending clickable items. Each item's label
 * comes from a resource lookup, and its Tag carries caller data back to the click handler.
 */
using System;
using System.Text;

namespace Common
{
    public class MenueUtil
    {
        public static System.Windows.Forms.ContextMenuStrip MakeContextMenuStrip()
        {
            return new System.Windows.Forms.ContextMenuStrip(new System.ComponentModel.Container()); 
        }


        public static void AddContextMenuItem(System.Windows.Forms.ContextMenuStrip parContextMenuStrip, string parText, object parTag, EventHandler parEventHandler)
        {
            System.Windows.Forms.ToolStripMenuItem menuItem = new System.Windows.Forms.ToolStripMenuItem();
            parContextMenuStrip.Items.Add(menuItem);
            // The raw key becomes the item's Name, while the looked-up resource string becomes its
            // visible Text.
            menuItem.Name = parText;
            menuItem.Size = new System.Drawing.Size(152, 22);
            menuItem.Text = Resource.GetString(parText);
            // The handler can read this Tag back from the sender item to tell which entry was
            // clicked.
            menuItem.Tag = parTag;
            menuItem.Click += new EventHandler(parEventHandler.Invoke);
        }
    }
}
