/*
 * Renders a ReportSection tree into one HTML string in two depth-first passes over the same tree.
 * CollectContents first gathers the sections that get a contents entry. AppendSection then writes
 * headings, rows and sub-sections. Both passes share that list: a section's position in it is the
 * number in its contents link and in its heading id, which keeps links and targets matched.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Common.Forms
{
    /// <summary>
    /// Writes a report section tree as one HTML page: a table of contents of the listed titled
    /// sections, then each section's title as a heading (deeper sections get smaller headings)
    /// and its rows as a table or as lines. Texts are HTML-encoded.
    /// </summary>
    public class ReportGeneratorHTML
    {
        public string GenerateHTML(ReportSection section)
        {
            var titled = new List<ReportSection>();
            CollectContents(section, titled);

            var html = new StringBuilder();
            html.Append("<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">\n");
            html.Append("<title>").Append(WebUtility.HtmlEncode(section.Title ?? "")).Append("</title>\n");
            html.Append("<style>body{font-family:sans-serif;font-size:10pt} table{border-collapse:collapse} td,th{padding:2px 6px}</style>\n");
            html.Append("</head>\n<body>\n");
            // The contents list is written only when at least one section qualifies.
            if (titled.Count > 0)
            {
                html.Append("<ul class=\"contents\">\n");
                for (int i = 0; i < titled.Count; i++)
                    html.Append("<li><a href=\"#s").Append(i).Append("\">").Append(WebUtility.HtmlEncode(titled[i].Title)).Append("</a></li>\n");
                html.Append("</ul>\n");
            }
            AppendSection(html, section, 1, titled);
            html.Append("</body>\n</html>\n");
            return html.ToString();
        }

        private static void CollectContents(ReportSection section, List<ReportSection> titled)
        {
            // A section is listed only with TableOfContents set and a non-empty title, a parent
            // before its children. Its sub-sections are visited either way.
            if (section.TableOfContents && !string.IsNullOrEmpty(section.Title))
                titled.Add(section);
            foreach (ReportSection sub in section.SubSections)
                CollectContents(sub, titled);
        }

        private static void AppendSection(StringBuilder html, ReportSection section, int level, List<ReportSection> titled)
        {
            if (!string.IsNullOrEmpty(section.Title))
            {
                // The heading level follows depth and is capped at 6, since HTML stops at h6. The
                // root gives h1, and depth 7 or deeper gives h6.
                int h = level < 6 ? level : 6;
                // IndexOf compares references; an unlisted section gets -1 and its heading has no
                // id.
                int anchor = titled.IndexOf(section);
                html.Append("<h").Append(h);
                if (anchor >= 0)
                    html.Append(" id=\"s").Append(anchor).Append("\"");
                html.Append(">").Append(WebUtility.HtmlEncode(section.Title)).Append("</h").Append(h).Append(">\n");
            }

            if (section.Rows.Count > 0)
            {
                if (section.Style == ReportSection.SectionStyle.Table)
                {
                    html.Append(section.Border ? "<table border=\"1\">\n" : "<table>\n");
                    foreach (ReportSectionRow row in section.Rows)
                    {
                        html.Append("<tr>");
                        foreach (ReportSectionRowEntry entry in row.Entries)
                        {
                            string tag = entry.Header ? "th" : "td";
                            html.Append("<").Append(tag);
                            // The enum name is written as the CSS value, e.g. "center". Header
                            // cells always get it, so a left-aligned th is not centered by the
                            // browser's default.
                            if (entry.Alignment != ReportSectionRowEntry.TypeTableEntryAlignment.left || entry.Header)
                                html.Append(" style=\"text-align:").Append(entry.Alignment).Append("\"");
                            html.Append(">").Append(WebUtility.HtmlEncode(entry.Text ?? "")).Append("</").Append(tag).Append(">");
                        }
                        html.Append("</tr>\n");
                    }
                    html.Append("</table>\n");
                }
                else
                {
                    foreach (ReportSectionRow row in section.Rows)
                    {
                        html.Append("<p>");
                        // In line style each row becomes one paragraph, with entries joined by
                        // single spaces and header entries in bold. For example, a header "Name"
                        // followed by "A" gives <p><b>Name</b> A</p>.
                        for (int i = 0; i < row.Entries.Count; i++)
                        {
                            ReportSectionRowEntry entry = row.Entries[i];
                            string text = WebUtility.HtmlEncode(entry.Text ?? "");
                            if (i > 0)
                                html.Append(" ");
                            html.Append(entry.Header ? "<b>" + text + "</b>" : text);
                        }
                        html.Append("</p>\n");
                    }
                }
            }

            // Sub-sections follow the section's own rows, one heading level deeper.
            foreach (ReportSection sub in section.SubSections)
                AppendSection(html, sub, level + 1, titled);
        }
    }
}
