// Stand-in for LocalReport of Microsoft's ReportViewer, which no registry here serves: only the
// members that the checker calls. It is no report renderer: Render loads the RDLC, needs a data
// source for each DataSet that it declares, and writes a plain PDF (base-14 Helvetica) that lists
// each dataset's rows by the fields that the RDLC declares.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class Warning
    {
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class LocalReport : IDisposable
    {
        const int LinesPerPage = 45;

        public string ReportPath { get; set; }

        public bool EnableExternalImages { get; set; }

        public IList<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();

        /// <summary>
        /// deviceInfo and EnableExternalImages are ignored here, while the library's LocalReport
        /// applies device settings such as page size and margins.
        /// </summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            // Only PDF is produced here; the library's LocalReport also renders formats such as
            // Excel, Word and Image, where this one throws NotSupportedException.
            if (format != "PDF")
                throw new NotSupportedException(format);

            var lines = new List<string>();
            foreach (var dataSet in XDocument.Load(ReportPath).Descendants().Where(e => e.Name.LocalName == "DataSet"))
            {
                var name = (string)dataSet.Attribute("Name");
                var source = DataSources.FirstOrDefault(s => s.Name == name)
                    ?? throw new InvalidOperationException($"A data source instance has not been supplied for the data source '{name}'.");
                var fields = dataSet.Descendants().Where(e => e.Name.LocalName == "DataField").Select(e => e.Value).ToList();

                lines.Add(name);
                lines.Add(string.Join(" | ", fields));
                foreach (var row in (IEnumerable)source.Value)
                    lines.Add(string.Join(" | ", fields.Select(f => Convert.ToString(row.GetType().GetProperty(f)?.GetValue(row), CultureInfo.CurrentCulture))));
                lines.Add("");
            }

            mimeType = "application/pdf";
            encoding = null;
            fileNameExtension = "pdf";
            streams = new string[0];
            // Warnings always come back empty here, whereas the library reports the warnings
            // raised while processing the report.
            warnings = new Warning[0];
            return Pdf(lines);
        }

        /// <summary>
        /// One landscape letter page per LinesPerPage lines. Text is written in Windows-1250, whose
        /// Hungarian letters match WinAnsi but for the four that the font's Differences add.
        /// </summary>
        static byte[] Pdf(List<string> lines)
        {
            var pageCount = Math.Max(1, (lines.Count + LinesPerPage - 1) / LinesPerPage);
            var objects = new List<byte[]>
            {
                Ascii("<< /Type /Catalog /Pages 2 0 R >>"),
                Ascii($"<< /Type /Pages /Kids [{string.Join(" ", Enumerable.Range(0, pageCount).Select(i => $"{4 + 2 * i} 0 R"))}] /Count {pageCount} >>"),
                Ascii("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding << /BaseEncoding /WinAnsiEncoding /Differences [213 /Ohungarumlaut 219 /Uhungarumlaut 245 /ohungarumlaut 251 /uhungarumlaut] >> >>"),
            };
            for (int page = 0; page < pageCount; page++)
            {
                var text = new StringBuilder("BT /F1 9 Tf 12 TL 36 576 Td\n");
                foreach (var line in lines.Skip(page * LinesPerPage).Take(LinesPerPage))
                    text.Append('(').Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
                text.Append("ET");
                var content = Encoding.GetEncoding(1250).GetBytes(text.ToString());

                objects.Add(Ascii($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 792 612] /Resources << /Font << /F1 3 0 R >> >> /Contents {5 + 2 * page} 0 R >>"));
                objects.Add(Ascii($"<< /Length {content.Length} >>\nstream\n").Concat(content).Concat(Ascii("\nendstream")).ToArray());
            }

            using (var pdf = new MemoryStream())
            {
                var offsets = new List<long>();
                Write(pdf, Ascii("%PDF-1.4\n"));
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(pdf.Position);
                    Write(pdf, Ascii($"{i + 1} 0 obj\n"));
                    Write(pdf, objects[i]);
                    Write(pdf, Ascii("\nendobj\n"));
                }
                var xref = pdf.Position;
                Write(pdf, Ascii($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n{string.Concat(offsets.Select(o => $"{o:D10} 00000 n \n"))}"));
                Write(pdf, Ascii($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n"));
                return pdf.ToArray();
            }
        }

        static byte[] Ascii(string text) => Encoding.ASCII.GetBytes(text);

        static void Write(Stream stream, byte[] bytes) => stream.Write(bytes, 0, bytes.Length);

        public void Dispose()
        {
        }
    }
}
