// Stand-in for SAP Crystal Reports' ReportDocument and ExportFormatType (not served by NuGet):
// written here from the pages' own usage. It never reads the .rpt layout; ExportToDisk writes a
// plain PDF (through PDFsharp) that lists the layout's file name, every parameter and every row
// of the data table, so that tests can read the report back with pdftotext.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace CrystalDecisions.Shared
{
    /// <summary>
    /// ExportFormatType has only one member here. The Crystal Reports enum also lists Excel, Word,
    /// rich text and other formats, so code that names any of those will not compile against this
    /// stub.
    /// </summary>
    public enum ExportFormatType
    {
        PortableDocFormat
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    using CrystalDecisions.Shared;

    public class ReportDocument : IDisposable
    {
        private const double Margin = 40;
        private const double FontSize = 9;
        private const double LineHeight = 12;
        private const double MinPageWidth = 595;   // A4 portrait, in points
        private const double MaxPageWidth = 14400; // the largest page a PDF allows
        private const double PageHeight = 842;
        private const string Separator = " | ";

        private readonly List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
        private string layoutPath;
        private DataTable table;

        /// <summary>
        /// Load only keeps the path, so a missing or unreadable file goes unnoticed until the file
        /// name is printed. Crystal Reports' Load opens the file and throws when it cannot load it.
        /// </summary>
        public void Load(string path)
        {
            layoutPath = path;
        }

        public void SetDataSource(DataTable table)
        {
            this.table = table;
        }

        /// <summary>
        /// Any name is accepted and kept in first-set order, and a repeated name replaces the
        /// earlier value in place. Crystal Reports throws when the loaded report defines no
        /// parameter of that name.
        /// </summary>
        public void SetParameterValue(string name, object value)
        {
            int index = parameters.FindIndex(p => p.Key == name);
            KeyValuePair<string, object> parameter = new KeyValuePair<string, object>(name, value);
            if (index < 0)
            {
                parameters.Add(parameter);
            }
            else
            {
                parameters[index] = parameter;
            }
        }

        public void ExportToDisk(ExportFormatType format, string path)
        {
            if (format != ExportFormatType.PortableDocFormat)
            {
                throw new NotSupportedException("Only PortableDocFormat is supported.");
            }

            StubFontResolver.Register();
            XFont font = new XFont(StubFontResolver.FamilyName, FontSize);
            List<string> lines = BuildLines();

            using (PdfDocument document = new PdfDocument())
            {
                // Widen the pages so that each line fits on one line; wrap only past the PDF limit.
                double widest = 0;
                using (XGraphics measure = XGraphics.CreateMeasureContext(new XSize(MaxPageWidth, PageHeight), XGraphicsUnit.Point, XPageDirection.Downwards))
                {
                    List<string> fitted = new List<string>();
                    foreach (string line in lines)
                    {
                        foreach (string part in Wrap(measure, font, line, MaxPageWidth - 2 * Margin))
                        {
                            fitted.Add(part);
                            widest = Math.Max(widest, measure.MeasureString(part, font).Width);
                        }
                    }
                    lines = fitted;
                }
                double pageWidth = Math.Min(MaxPageWidth, Math.Max(MinPageWidth, widest + 2 * Margin + 1));
                int linesPerPage = (int)((PageHeight - 2 * Margin) / LineHeight);

                for (int start = 0; start < lines.Count; start += linesPerPage)
                {
                    PdfPage page = document.AddPage();
                    page.Width = XUnit.FromPoint(pageWidth);
                    page.Height = XUnit.FromPoint(PageHeight);
                    using (XGraphics graphics = XGraphics.FromPdfPage(page))
                    {
                        double y = Margin + FontSize;
                        for (int i = start; i < lines.Count && i < start + linesPerPage; i++)
                        {
                            graphics.DrawString(lines[i], font, XBrushes.Black, Margin, y);
                            y += LineHeight;
                        }
                    }
                }

                string folder = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                document.Save(path);
            }
        }

        public void Close()
        {
            layoutPath = null;
            table = null;
            parameters.Clear();
        }

        public void Dispose()
        {
            Close();
        }

        private List<string> BuildLines()
        {
            List<string> lines = new List<string>();
            lines.Add("Report: " + (layoutPath == null ? string.Empty : Path.GetFileName(layoutPath)));
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                lines.Add(parameter.Key + "=" + Format(parameter.Value));
            }
            lines.Add(string.Empty);

            if (table == null)
            {
                lines.Add("(no data source)");
                return lines;
            }

            List<string> names = new List<string>();
            foreach (DataColumn column in table.Columns)
            {
                names.Add(column.ColumnName);
            }
            lines.Add(string.Join(Separator, names));

            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                List<string> values = new List<string>();
                foreach (object value in row.ItemArray)
                {
                    values.Add(Format(value));
                }
                lines.Add(string.Join(Separator, values));
            }
            lines.Add(table.Rows.Count + " row(s)");
            return lines;
        }

        private static string Format(object value)
        {
            if (value == null || value is DBNull)
            {
                return string.Empty;
            }
            byte[] bytes = value as byte[];
            if (bytes != null)
            {
                return "[" + bytes.Length + " bytes]";
            }
            IFormattable formattable = value as IFormattable;
            string text = formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
            // One value per line segment: fold line breaks and tabs into spaces.
            return text.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ').Replace('\t', ' ');
        }

        private static IEnumerable<string> Wrap(XGraphics measure, XFont font, string line, double width)
        {
            if (measure.MeasureString(line, font).Width <= width)
            {
                yield return line;
                yield break;
            }

            StringBuilder part = new StringBuilder();
            foreach (char c in line)
            {
                part.Append(c);
                if (part.Length > 1 && measure.MeasureString(part.ToString(), font).Width > width)
                {
                    part.Length--;
                    yield return part.ToString();
                    part.Clear();
                    part.Append(c);
                }
            }
            if (part.Length > 0)
            {
                yield return part.ToString();
            }
        }
    }

    /// <summary>Gives PDFsharp a TrueType font on machines without Windows fonts.</summary>
    internal class StubFontResolver : IFontResolver
    {
        public const string FamilyName = "ReportStubSans";

        private static readonly string[] Candidates =
        {
            "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf",
            @"C:\Windows\Fonts\arial.ttf"
        };

        private static readonly object Sync = new object();
        private static byte[] fontData;

        public static void Register()
        {
            lock (Sync)
            {
                if (fontData != null)
                {
                    return;
                }
                string fontPath = Environment.GetEnvironmentVariable("REPORT_STUB_FONT");
                if (string.IsNullOrEmpty(fontPath) || !File.Exists(fontPath))
                {
                    fontPath = Array.Find(Candidates, File.Exists);
                }
                if (fontPath == null)
                {
                    throw new FileNotFoundException("No TrueType font for the report stand-in: install fonts-dejavu-core or set REPORT_STUB_FONT.");
                }
                fontData = File.ReadAllBytes(fontPath);
                GlobalFontSettings.FontResolver = new StubFontResolver();
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return new FontResolverInfo(FamilyName);
        }

        public byte[] GetFont(string faceName)
        {
            return fontData;
        }
    }
}
