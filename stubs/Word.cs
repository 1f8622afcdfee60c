// Stand-in for Microsoft Office's Word automation interface (Microsoft.Office.Interop.Word),
// which needs Word itself, a host program these machines lack. Only the members DraroTec calls
// are here. The document work is done on .docx files through DocumentFormat.OpenXml; what Word's
// window would show (a selected paragraph or shape) is printed on standard output instead.
// Ungroup only splits a group in this object model: the file keeps the group when it is saved.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Core;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Wpg = DocumentFormat.OpenXml.Office2010.Word.DrawingGroup;
using Wps = DocumentFormat.OpenXml.Office2010.Word.DrawingShape;

namespace Microsoft.Office.Interop.Word
{
    public enum WdParagraphAlignment
    {
        wdAlignParagraphLeft = 0,
        wdAlignParagraphCenter = 1,
        wdAlignParagraphRight = 2,
        wdAlignParagraphJustify = 3
    }

    /// <summary>Holds the Application member, which a class cannot declare under its own name.</summary>
    public class _Application
    {
        public Application Application
        {
            get { return (Application)this; }
        }
    }

    public class Application : _Application
    {
        public Application()
        {
            Documents = new Documents(this);
        }

        public bool Visible { get; set; }

        public Documents Documents { get; private set; }

        /// <summary>
        /// SaveChanges is ignored in this stub, and every open document is closed without saving;
        /// Word saves, discards or prompts as that argument says.
        /// </summary>
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            object save = false;
            foreach (Document doc in Documents.Docs.ToList())
            {
                doc.Close(ref save, ref OriginalFormat, ref RouteDocument);
            }
        }
    }

    public class Documents : IEnumerable
    {
        internal readonly List<Document> Docs = new List<Document>();
        private readonly Application app;

        internal Documents(Application app)
        {
            this.app = app;
        }

        public IEnumerator GetEnumerator()
        {
            return Docs.ToList().GetEnumerator();
        }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly,
            ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert,
            ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format, ref object Encoding,
            ref object Visible, ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog,
            ref object XMLTransform)
        {
            // Only FileName and ReadOnly are used here, and the others are ignored. Word also uses
            // arguments such as Format, PasswordDocument and Visible.
            var doc = new Document(app, Path.GetFullPath((string)FileName), ReadOnly is bool && (bool)ReadOnly);
            Docs.Add(doc);
            return doc;
        }
    }

    public class Document
    {
        internal readonly Application App;
        private readonly MemoryStream stream = new MemoryStream();
        private readonly WordprocessingDocument package;
        private readonly bool readOnly;
        private Shapes shapes;

        internal Document(Application app, string fullName, bool readOnly)
        {
            App = app;
            FullName = fullName;
            this.readOnly = readOnly;
            byte[] bytes = File.ReadAllBytes(fullName);
            stream.Write(bytes, 0, bytes.Length);
            package = WordprocessingDocument.Open(stream, true);
        }

        public string FullName { get; private set; }

        internal W.Body Body
        {
            get { return package.MainDocumentPart.Document.Body; }
        }

        /// <summary>The main text: its paragraphs in document order, without those in text boxes.</summary>
        public Range Content
        {
            get { return new Range(this, null); }
        }

        public Shapes Shapes
        {
            get { return shapes ?? (shapes = new Shapes(this)); }
        }

        /// <summary>
        /// This does nothing in this stub. In Word it makes the document the active one.
        /// </summary>
        public void Activate()
        {
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            package.Dispose();
            // Only a bool true makes this stub write the file. Word also takes WdSaveOptions
            // values for SaveChanges.
            if (SaveChanges is bool && (bool)SaveChanges && !readOnly)
            {
                File.WriteAllBytes(FullName, stream.ToArray());
            }
            App.Documents.Docs.Remove(this);
        }
    }

    public class Paragraphs : IEnumerable
    {
        private readonly Document doc;

        internal Paragraphs(Document doc)
        {
            this.doc = doc;
        }

        public IEnumerator GetEnumerator()
        {
            return doc.Body.Descendants<W.Paragraph>()
                .Where(p => !p.Ancestors<W.TextBoxContent>().Any())
                .Select((p, i) => new Paragraph(new Range(doc, new[] { p }, i + 1)))
                .ToList().GetEnumerator();
        }
    }

    public class Paragraph
    {
        internal Paragraph(Range range)
        {
            Range = range;
        }

        public Range Range { get; private set; }
    }

    /// <summary>One or more paragraphs; Text gives each one followed by the paragraph mark "\r".</summary>
    public class Range
    {
        private readonly Document doc;
        private readonly W.Paragraph[] paragraphs;
        private readonly int paragraphNo;
        private readonly string shapeName;

        internal Range(Document doc, W.Paragraph[] paragraphs, int paragraphNo = 0, string shapeName = null)
        {
            this.doc = doc;
            this.paragraphs = paragraphs;
            this.paragraphNo = paragraphNo;
            this.shapeName = shapeName;
        }

        /// <summary>
        /// This always lists every paragraph of the main text, whatever this range covers. Word's
        /// Range.Paragraphs gives only the paragraphs inside the range.
        /// </summary>
        public Paragraphs Paragraphs
        {
            get { return new Paragraphs(doc); }
        }

        public string Text
        {
            get { return string.Concat(paragraphs.Select(p => ParagraphText(p) + "\r")); }
            set
            {
                // Each line becomes one paragraph, formatted like the first paragraph of the range.
                string[] lines = value.TrimEnd('\r').Split('\r', '\n');
                W.Paragraph prev = null;
                for (int i = 0; i < lines.Length; i++)
                {
                    W.Paragraph p = i < paragraphs.Length ? paragraphs[i] : (W.Paragraph)paragraphs[0].CloneNode(true);
                    W.Run run = p.Descendants<W.Run>().FirstOrDefault();
                    OpenXmlElement props = run != null && run.RunProperties != null ? run.RunProperties.CloneNode(true) : null;
                    foreach (OpenXmlElement other in p.ChildElements.Where(e => !(e is W.ParagraphProperties)).ToList())
                    {
                        other.Remove();
                    }
                    p.AppendChild(new W.Run(new W.Text(lines[i]) { Space = SpaceProcessingModeValues.Preserve }));
                    if (props != null)
                    {
                        p.GetFirstChild<W.Run>().PrependChild(props);
                    }
                    if (i >= paragraphs.Length)
                    {
                        prev.InsertAfterSelf(p);
                    }
                    prev = p;
                }
                for (int i = lines.Length; i < paragraphs.Length; i++)
                {
                    paragraphs[i].Remove();
                }
            }
        }

        public ParagraphFormat ParagraphFormat
        {
            get { return new ParagraphFormat(paragraphs[0]); }
        }

        public void Select()
        {
            if (doc.App.Visible)
            {
                Console.WriteLine("Word: " + doc.FullName + (shapeName != null ? " shape " + shapeName : " paragraph " + paragraphNo));
            }
        }

        private static string ParagraphText(W.Paragraph p)
        {
            var text = new System.Text.StringBuilder();
            foreach (OpenXmlElement e in p.Descendants().Where(e => !e.Ancestors<W.TextBoxContent>().Any() || p.Ancestors<W.TextBoxContent>().Any()))
            {
                if (e is W.Text)
                {
                    text.Append(((W.Text)e).Text);
                }
                else if (e is W.TabChar)
                {
                    text.Append('\t');
                }
                else if (e is W.Break)
                {
                    text.Append(((W.Break)e).Type != null && ((W.Break)e).Type == W.BreakValues.Page ? '\f' : '\v');
                }
            }
            return text.ToString();
        }
    }

    public class ParagraphFormat
    {
        private readonly W.Paragraph paragraph;

        internal ParagraphFormat(W.Paragraph paragraph)
        {
            this.paragraph = paragraph;
        }

        public WdParagraphAlignment Alignment
        {
            get
            {
                var jc = paragraph.ParagraphProperties != null ? paragraph.ParagraphProperties.Justification : null;
                if (jc == null || jc.Val == null)
                {
                    return WdParagraphAlignment.wdAlignParagraphLeft;
                }
                if (jc.Val.Value == W.JustificationValues.Center)
                {
                    return WdParagraphAlignment.wdAlignParagraphCenter;
                }
                if (jc.Val.Value == W.JustificationValues.Right || jc.Val.Value == W.JustificationValues.End)
                {
                    return WdParagraphAlignment.wdAlignParagraphRight;
                }
                return jc.Val.Value == W.JustificationValues.Both ? WdParagraphAlignment.wdAlignParagraphJustify : WdParagraphAlignment.wdAlignParagraphLeft;
            }
            set
            {
                var values = new[] { W.JustificationValues.Left, W.JustificationValues.Center, W.JustificationValues.Right, W.JustificationValues.Both };
                W.ParagraphProperties props = paragraph.ParagraphProperties ?? paragraph.PrependChild(new W.ParagraphProperties());
                props.Justification = new W.Justification { Val = values[(int)value] };
            }
        }
    }

    /// <summary>The floating shapes of the document (anchored drawings).</summary>
    public class Shapes : ShapeView<Shape>
    {
        internal Shapes(Document doc)
        {
            Items.AddRange(doc.Body.Descendants<DW.Anchor>().Select(a => new Shape(doc, this, a.Descendants().FirstOrDefault(
                e => e is Wps.WordprocessingShape || e is Wpg.WordprocessingGroup), a.GetFirstChild<DW.DocProperties>().Name)));
        }
    }

    public class Shape
    {
        private readonly Document doc;
        private readonly Shapes owner;
        private readonly OpenXmlElement element;
        private readonly List<Shape> items = new List<Shape>();

        internal Shape(Document doc, Shapes owner, OpenXmlElement element, string name)
        {
            this.doc = doc;
            this.owner = owner;
            this.element = element;
            Name = name;
            if (element is Wps.WordprocessingShape)
            {
                var props = element.GetFirstChild<Wps.NonVisualDrawingShapeProperties>();
                Type = props != null && props.TextBox != null && props.TextBox.Value ? MsoShapeType.msoTextBox : MsoShapeType.msoAutoShape;
            }
            else if (element is Wpg.WordprocessingGroup || element is Wpg.GroupShape)
            {
                Type = MsoShapeType.msoGroup;
                foreach (OpenXmlElement child in element.ChildElements)
                {
                    if (child is Wps.WordprocessingShape)
                    {
                        items.Add(new Shape(doc, owner, child, child.GetFirstChild<Wps.NonVisualDrawingProperties>().Name));
                    }
                    else if (child is Wpg.GroupShape)
                    {
                        items.Add(new Shape(doc, owner, child, child.GetFirstChild<Wpg.NonVisualDrawingProperties>().Name));
                    }
                }
            }
            else
            {
                Type = MsoShapeType.msoPicture;
            }
        }

        public string Name { get; private set; }

        public MsoShapeType Type { get; private set; }

        public IEnumerable GroupItems
        {
            get { return items; }
        }

        public TextFrame TextFrame
        {
            get { return new TextFrame(doc, element, Name); }
        }

        public void Ungroup()
        {
            owner.Replace(this, items);
        }

        public void Select(object Replace = null)
        {
            if (doc.App.Visible)
            {
                Console.WriteLine("Word: " + doc.FullName + " shape " + Name);
            }
        }
    }

    public class TextFrame
    {
        private readonly Document doc;
        private readonly W.TextBoxContent content;
        private readonly string name;

        internal TextFrame(Document doc, OpenXmlElement element, string name)
        {
            this.doc = doc;
            this.name = name;
            var info = element != null ? element.GetFirstChild<Wps.TextBoxInfo2>() : null;
            content = info != null ? info.TextBoxContent : null;
        }

        /// <summary>-1 (true) when the shape holds text, 0 when not, as Word gives it.</summary>
        public int HasText
        {
            get { return content != null && content.Descendants<W.Text>().Any(t => t.Text.Length > 0) ? -1 : 0; }
        }

        public Range TextRange
        {
            get { return new Range(doc, content.Elements<W.Paragraph>().ToArray(), 0, name); }
        }
    }
}
