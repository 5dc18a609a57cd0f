// Stands in for the commercial DevExpress reporting engine (XtraReports, XtraPrinting): a report reads a plain XML
// template (.repx: bands, panels, labels, pictures, parameters; "[Column]" and "[?Parameter]" in a text are bound),
// binds its data set, builds pages of text lines (one detail band per row) and writes them as PDF (PdfPig).
using System.ComponentModel;
using System.Data;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using PageSize = UglyToad.PdfPig.Content.PageSize;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace DevExpress.Drawing
{
    public record DXMargins(float Left, float Right, float Top, float Bottom);
}

namespace DevExpress.XtraPrinting
{
    public record PaddingInfo(int Left, int Right, int Top, int Bottom);
    public enum ExportFormat { Pdf }

    public class PrintingSystemBase
    {
        public bool ShowMarginsWarning { get; set; } = true;
        public bool ContinuousPageNumbering { get; set; }
    }

    public class Brick { public List<Brick> InnerBricks { get; } = []; }
    public class VisualBrick : Brick
    {
        public bool IsVisible { get; set; } = true;
        public object BrickOwner { get; set; }
        public string Text { get; set; }
    }
    public class ImageBrick : VisualBrick { public byte[] Image { get; set; } }
    public class PdfSignatureBrick : VisualBrick { }
    /// <summary>A PDF document placed on a page as it is (XRPdfContent).</summary>
    public class PdfContentBrick : VisualBrick { public byte[] Source { get; set; } }

    public class Page { public List<Brick> InnerBricks { get; } = []; }
    public class PageList : List<Page> { }
}

namespace DevExpress.XtraPrinting.Native
{
    /// <summary>Walks bricks and the bricks inside them, depth first.</summary>
    public class NestedBrickIterator(IEnumerable<Brick> bricks)
    {
        private readonly Stack<IEnumerator<Brick>> stack = new([bricks.GetEnumerator()]);
        public Brick CurrentBrick { get; private set; }

        public bool MoveNext()
        {
            while (stack.Count > 0)
            {
                if (stack.Peek().MoveNext())
                {
                    CurrentBrick = stack.Peek().Current;
                    stack.Push(CurrentBrick.InnerBricks.GetEnumerator());
                    return true;
                }
                stack.Pop();
            }
            return false;
        }
    }
}

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public object Value { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class ParameterCollection : List<Parameter>
    {
        public Parameter this[string name] => Find(p => p.Name == name);
    }

    public class ParametersRequestEventArgs : EventArgs { }
}

namespace DevExpress.XtraReports.UI
{
    public class XRControlCollection : List<XRControl> { }

    public class XRControl
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public XRControlCollection Controls { get; } = [];
        /// <summary>Raised before the control prints for a row; a cancelled control leaves its place empty.</summary>
        public event CancelEventHandler BeforePrint;

        internal bool RaiseBeforePrint()
        {
            CancelEventArgs e = new();
            BeforePrint?.Invoke(this, e);
            return !e.Cancel;
        }

        public XRControl FindControl(string name, bool ignoreCase) =>
            AllControls<XRControl>().FirstOrDefault(c => string.Equals(c.Name, name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));

        public IEnumerable<T> AllControls<T>() where T : XRControl =>
            Controls.SelectMany(c => c.AllControls<T>().Prepend(c)).OfType<T>();
    }

    public enum PageBreak { None, AfterBand }
    public class Band : XRControl { public PageBreak PageBreak { get; set; } }
    public class DetailBand : Band { }
    public class ReportHeaderBand : Band { }
    public class ReportFooterBand : Band { }
    public class XRPanel : XRControl { }
    public class XRLabel : XRControl { }
    public class XRPdfContent : XRControl { public byte[] Source { get; set; } }

    public class ImageEditOptions
    {
        public bool Enabled { get; set; }
        public string EditorName { get; set; }
    }

    public class XRPictureBox : XRControl
    {
        public byte[] Image { get; set; }
        public ImageEditOptions EditOptions { get; } = new();
    }

    public class XtraReport : XRControl, IDisposable
    {
        private static readonly Dictionary<string, Type> ControlTypes = new[] { typeof(DetailBand), typeof(ReportHeaderBand),
            typeof(ReportFooterBand), typeof(XRPanel), typeof(XRLabel), typeof(XRPictureBox) }.ToDictionary(t => t.Name);

        public XRControlCollection Bands => Controls;
        public ParameterCollection Parameters { get; } = [];
        public object DataSource { get; set; }
        public string DataMember { get; set; } = string.Empty;
        public bool Landscape { get; set; }
        public PaddingInfo Padding { get; set; }
        public DXMargins Margins { get; set; }
        public System.Drawing.Color BackColor { get; set; }
        public PrintingSystemBase PrintingSystem { get; } = new();
        public PageList Pages { get; } = [];
        /// <summary>Raised when the user submits the parameter values in the preview; the document is then built again.</summary>
        public event EventHandler<ParametersRequestEventArgs> ParametersRequestSubmit;

        /// <summary>Reads the template: the report's attributes, its parameters, bands and their controls.</summary>
        public void LoadLayout(string fileName)
        {
            XElement root = XDocument.Load(fileName).Root;
            Name = (string)root.Attribute("Name") ?? Name;
            DataMember = (string)root.Attribute("DataMember") ?? DataMember;
            Landscape = (bool?)root.Attribute("Landscape") ?? Landscape;
            foreach (XElement p in root.Elements("Parameter"))
                Parameters.Add(new Parameter { Name = (string)p.Attribute("Name"), Description = (string)p.Attribute("Description"), Value = (string)p.Attribute("Value"), Visible = (bool?)p.Attribute("Visible") ?? true });
            Controls.AddRange(ReadControls(root));
        }

        private static IEnumerable<XRControl> ReadControls(XElement parent) => parent.Elements().Where(e => ControlTypes.ContainsKey(e.Name.LocalName)).Select(e =>
        {
            XRControl control = (XRControl)Activator.CreateInstance(ControlTypes[e.Name.LocalName]);
            control.Name = (string)e.Attribute("Name");
            control.Text = (string)e.Attribute("Text");
            if (control is Band band)
                band.PageBreak = (string)e.Attribute("PageBreak") == "AfterBand" ? PageBreak.AfterBand : PageBreak.None;
            if (control is XRPictureBox picture)
                (picture.EditOptions.Enabled, picture.EditOptions.EditorName) = ((bool?)e.Attribute("EditEnabled") ?? false, (string)e.Attribute("EditorName"));
            control.Controls.AddRange(ReadControls(e));
            return control;
        });

        /// <summary>Rows per page when no band breaks the page.</summary>
        private int LinesPerPage => Landscape ? 34 : 50;

        /// <summary>Builds the pages: the report header once, the detail band for each row of the bound table, the footer.</summary>
        public void CreateDocument()
        {
            Pages.Clear();
            DataTable table = DataSource switch
            {
                DataSet set => string.IsNullOrEmpty(DataMember) ? set.Tables.Cast<DataTable>().FirstOrDefault() : set.Tables[DataMember],
                DataTable t => t,
                _ => null
            };
            List<DataRow> rows = table?.Rows.Cast<DataRow>().ToList() ?? [];
            Page page = new();
            Pages.Add(page);
            void Print(Band band, DataRow row, ref Page current, int tries)
            {
                List<Brick> bricks = [];
                bool printed = PrintControls(band.Controls, row, bricks);
                if (current.InnerBricks.Count > 0 && current.InnerBricks.Count + bricks.Count > LinesPerPage)
                    Pages.Add(current = new Page());
                current.InnerBricks.AddRange(bricks);
                if (band.PageBreak == PageBreak.AfterBand)
                    Pages.Add(current = new Page());
                // A detail band whose content was held back (an empty label place) prints the same row again.
                if (!printed && tries > 0)
                    Print(band, row, ref current, tries - 1);
            }
            foreach (Band band in Bands.OfType<ReportHeaderBand>())
                Print(band, rows.FirstOrDefault(), ref page, 0);
            foreach (DataRow row in rows)
                foreach (Band band in Bands.OfType<DetailBand>())
                    Print(band, row, ref page, 100);
            foreach (Band band in Bands.OfType<ReportFooterBand>())
                Print(band, rows.LastOrDefault(), ref page, 0);
            foreach (XRPdfContent content in AllControls<XRPdfContent>())
                page.InnerBricks.Add(new PdfContentBrick { Source = content.Source, BrickOwner = content });
            // A report without content has no pages (a report that only gathers other reports' pages starts empty).
            if (page.InnerBricks.Count == 0)
                Pages.Remove(page);
        }

        /// <summary>False when a control cancelled its printing in BeforePrint.</summary>
        private bool PrintControls(IEnumerable<XRControl> controls, DataRow row, List<Brick> bricks)
        {
            bool all = true;
            foreach (XRControl control in controls.Where(c => c.Visible))
            {
                if (!control.RaiseBeforePrint())
                {
                    int count = control.AllControls<XRControl>().Count(c => c.Text != null) + (control.Text != null ? 1 : 0);
                    bricks.AddRange(Enumerable.Range(0, count).Select(_ => new VisualBrick { Text = string.Empty, BrickOwner = control }));
                    all = false;
                    continue;
                }
                if (control is XRPictureBox picture)
                    bricks.Add(new ImageBrick { Image = picture.Image, BrickOwner = picture, IsVisible = picture.Image != null || picture.EditOptions.Enabled });
                else if (control.Text != null)
                    bricks.Add(new VisualBrick { Text = Bind(control.Text, row), BrickOwner = control });
                all &= PrintControls(control.Controls, row, bricks);
            }
            return all;
        }

        private string Bind(string text, DataRow row) => Regex.Replace(text, @"\[(\??)([^\]]+)\]", m => m.Groups[1].Value == "?"
            ? Convert.ToString(Parameters[m.Groups[2].Value]?.Value)
            : row != null && row.Table.Columns.Contains(m.Groups[2].Value) ? Convert.ToString(row[m.Groups[2].Value]) : string.Empty);

        /// <summary>The viewer's parameter panel hands over the values; the document is built again with them.</summary>
        public void SubmitParameters()
        {
            ParametersRequestSubmit?.Invoke(this, new ParametersRequestEventArgs());
            CreateDocument();
        }

        /// <summary>The pages as PDF: a page holding a PDF document gives that document, else each text line is written.</summary>
        public byte[] ExportToPdf()
        {
            if (Pages.Count == 0)
                CreateDocument();
            if (Pages.SelectMany(p => p.InnerBricks).OfType<PdfContentBrick>().FirstOrDefault()?.Source is byte[] source)
                return source;
            PdfDocumentBuilder builder = new();
            PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
            if (Pages.Count == 0)
                builder.AddPage(PageSize.A4, !Landscape);
            foreach (Page page in Pages)
            {
                PdfPageBuilder pdfPage = builder.AddPage(PageSize.A4, !Landscape);
                double y = pdfPage.PageSize.Height - 40;
                foreach (VisualBrick brick in page.InnerBricks.OfType<VisualBrick>().Where(b => b.IsVisible && b is not ImageBrick))
                {
                    string text = new((brick.Text ?? string.Empty).Select(c => c < 32 || c > 255 ? '?' : c).ToArray());
                    if (text.Length > 0)
                        pdfPage.AddText(text, 10, new PdfPoint(40, y), font);
                    y -= 15;
                }
            }
            return builder.Build();
        }

        public void ExportToPdf(Stream stream) => stream.Write(ExportToPdf());

        public Task ExportToPdfAsync(string fileName) => File.WriteAllBytesAsync(fileName, ExportToPdf());

        public void Dispose() { }
    }
}

namespace DevExpress.XtraReports.Services
{
    using DevExpress.XtraReports.UI;

    public class ReportProviderContext { }

    /// <summary>Gives the document viewer its report by name.</summary>
    public interface IReportProvider
    {
        XtraReport GetReport(string id, ReportProviderContext context);
    }
}
