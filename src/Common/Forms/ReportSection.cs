using System.Collections.Generic;

namespace Common.Forms
{
    /// <summary>
    /// A section of a report: a title, its rows (laid out as a table or as plain lines) and its
    /// sub-sections.
    /// </summary>
    public class ReportSection
    {
        public enum SectionStyle
        {
            none,
            Table
        }

        public SectionStyle Style;
        /// <summary>Draws the table with cell borders.</summary>
        public bool Border;
        public string Title = string.Empty;
        /// <summary>The titled section is listed in the report's table of contents.</summary>
        public bool TableOfContents;
        public List<ReportSection> SubSections = new List<ReportSection>();
        public List<ReportSectionRow> Rows = new List<ReportSectionRow>();

        public ReportSection()
            : this(SectionStyle.none, false)
        {
        }

        public ReportSection(SectionStyle style, bool border)
        {
            Style = style;
            Border = border;
        }

        public void AddSubSection(ReportSection section)
        {
            SubSections.Add(section);
        }

        public void AddRow(ReportSectionRow row)
        {
            Rows.Add(row);
        }
    }

    /// <summary>
    /// One row of a report section: its entries (cells) in order.
    /// </summary>
    public class ReportSectionRow
    {
        public List<ReportSectionRowEntry> Entries = new List<ReportSectionRowEntry>();

        public void AddText(string text)
        {
            AddText(text, false);
        }

        public void AddText(string text, bool header)
        {
            AddText(text, header, ReportSectionRowEntry.TypeTableEntryAlignment.left);
        }

        public void AddText(string text, bool header, ReportSectionRowEntry.TypeTableEntryAlignment alignment)
        {
            Entries.Add(new ReportSectionRowEntry(text, header, alignment));
        }
    }

    /// <summary>
    /// One cell of a report row: its text, whether it is a header cell, and its alignment.
    /// </summary>
    public class ReportSectionRowEntry
    {
        public enum TypeTableEntryAlignment
        {
            left,
            center,
            right
        }

        public string Text;
        public bool Header;
        public TypeTableEntryAlignment Alignment;

        public ReportSectionRowEntry(string text, bool header, TypeTableEntryAlignment alignment)
        {
            Text = text;
            Header = header;
            Alignment = alignment;
        }
    }
}
