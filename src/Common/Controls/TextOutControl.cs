/*
 * Shows a growing, read-only text log in a docked multiline text box that any thread can write to.
 * TextOut and TextAdd both go through DlgTextOut, switching to the box's thread with Invoke when
 * needed. TextOut starts a new line and TextAdd continues the current one. Before each append, the
 * front half of the limit is cut away once the text passes MaxCharakter. Clear empties the box the
 * same way, and a double-click also calls it when ClearByClick is set.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Common.Controls
{
    public class TextOutControl : UserControl
    {
        /// <summary>
        /// Signatures used to hand DlgTextOut and DlgClear to Invoke so they run on the thread that
        /// owns the text box.
        /// </summary>
        private delegate void TypeDlgTextOut(string s, bool linefeed);
        private delegate void TypeDlgClear();

        /// <summary>
        /// Length that triggers trimming in DlgTextOut; the property setter keeps it at 1000 or
        /// more.
        /// </summary>
        private int maxCharakter = 32000;
        private bool clearByClick = true;         // Clear by Mouse Click

        private System.ComponentModel.IContainer components;
        private TextBox text_Out;

        public TextOutControl()
        {
            InitializeComponent();
        }

        public int MaxCharakter
        {
            get
            {
                return this.maxCharakter;
            }
            set
            {
                // Values below 1000 are raised, so setting 200 stores 1000.
                if (value < 1000)
                {
                    value = 1000;
                }
                this.maxCharakter = value;
            }
        }

        public bool ClearByClick
        {
            get
            {
                return this.clearByClick;
            }
            set
            {
                this.clearByClick = value;
            }
        }

        /// <summary>
        /// Exceptions from Invoke or the append are swallowed, so a failed write is dropped
        /// silently.
        /// </summary>
        public void TextOut(string s)
        {
            try
            {
                if (this.text_Out.InvokeRequired)
                {
                    TypeDlgTextOut d = new TypeDlgTextOut(DlgTextOut);
                    this.text_Out.Invoke(d, new object[] { s, true });
                }
                else
                {
                    DlgTextOut(s, true);
                }
            }
            catch { }
        }

        public void TextAdd(string s)
        {
            try
            {
                if (this.text_Out.InvokeRequired)
                {
                    TypeDlgTextOut d = new TypeDlgTextOut(DlgTextOut);
                    this.text_Out.Invoke(d, new object[] { s, false });
                }
                else
                {
                    DlgTextOut(s, false);
                }
            }
            catch { }

        }
        /// <summary>
        /// Trimming checks only the text already present, so one append can leave the box longer
        /// than maxCharakter until the next call. Example with the default 32000: a 32010-character
        /// box loses its first 16000 characters and keeps 16010 before s is added.
        /// </summary>
        private void DlgTextOut(string s, bool linefeed)
        {
            try
            {
                int length;
                StringBuilder text = new StringBuilder();

                const char cr = (char)13;
                const char lf = (char)10;

                length = this.text_Out.Text.Length;

                if (length > this.maxCharakter)
                {
                    text.Append(this.text_Out.Text);
                    text.Remove(0, this.maxCharakter / 2);
                    this.text_Out.Text = text.ToString();
                    length = this.text_Out.Text.Length;
                    text = new StringBuilder();
                }
                // With the caret at the end and nothing selected, the SelectedText assignment
                // below inserts after the existing text instead of replacing any.
                this.text_Out.SelectionStart = length;

                // CR LF goes before the new text, and only when the box already holds text, so the
                // log has neither a leading nor a trailing blank line.
                if (linefeed && (length > 0))
                {
                    text.Append(cr);
                    text.Append(lf);
                }
                text.Append(s);

                this.text_Out.SelectedText = text.ToString();
            }
            catch { }
        }

        //// Wenn auf das Edit-Control doppelt geklickt wird
        private void Text_OutDoubleClick(object sender, EventArgs e)
        {
            if (this.clearByClick)
            {
                this.Clear();
            }
        }

        //// Löscht den Inhalt des Edit-Controls
        public void Clear()
        {
            try
            {
                if (this.text_Out.InvokeRequired)
                {
                    TypeDlgClear d = new TypeDlgClear(DlgClear);
                    this.text_Out.Invoke(d);
                }
                else
                {
                    DlgClear();
                }
            }
            catch { }
        }

        /// <summary>
        /// Does not check InvokeRequired; Clear is the entry point to use from other threads.
        /// </summary>
        public void DlgClear()
        {
            this.text_Out.Text = "";
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.text_Out = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // text_Out
            // 
            this.text_Out.BackColor = System.Drawing.Color.White;
            this.text_Out.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.text_Out.Dock = System.Windows.Forms.DockStyle.Fill;
            this.text_Out.Location = new System.Drawing.Point(0, 0);
            this.text_Out.Multiline = true;
            this.text_Out.Name = "text_Out";
            this.text_Out.ReadOnly = true;
            this.text_Out.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.text_Out.Size = new System.Drawing.Size(221, 216);
            this.text_Out.TabIndex = 2;
            this.text_Out.DoubleClick += new System.EventHandler(this.Text_OutDoubleClick);
            // 
            // TextOutControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.text_Out);
            this.Name = "TextOutControl";
            this.Size = new System.Drawing.Size(221, 216);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
