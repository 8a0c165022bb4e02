// Stand-in for Telerik Reporting (not served here): the report object model members that the
// report designs and LS20 call, and a plain renderer. ReportProcessor.RenderReport("PDF", ...)
// writes with PDFsharp one page per report (more when its text runs over) listing as plain text
// its parameters, its text-box values and its data rows. No layout engine, no expression engine:
// only "= Parameters.X.Value", "= Now()" and "=Field" over the data rows are read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Drawing
{
    public enum HorizontalAlign { Left, Center, Right, Justify }

    public enum VerticalAlign { Top, Middle, Bottom }

    public enum BorderType { None, Solid, Dashed, Dotted, Double }

    public struct Unit
    {
        /// <summary>
        /// The unit type is a plain string here ("in" or "pt"), and there is no arithmetic or
        /// conversion between units; Telerik Reporting's Unit takes its Type from the UnitType
        /// enum.
        /// </summary>
        public Unit(double value, string type)
        {
            this.Value = value;
            this.Type = type;
        }

        public double Value { get; }

        public string Type { get; }

        public static Unit Inch(double value) => new Unit(value, "in");

        public static Unit Point(double value) => new Unit(value, "pt");
    }

    public class SizeU
    {
        public SizeU(Unit width, Unit height)
        {
            this.Width = width;
            this.Height = height;
        }

        public Unit Width { get; }

        public Unit Height { get; }
    }

    public class PointU
    {
        public PointU(Unit x, Unit y)
        {
            this.X = x;
            this.Y = y;
        }

        public Unit X { get; }

        public Unit Y { get; }
    }

    public class MarginsU
    {
        public MarginsU(Unit left, Unit right, Unit top, Unit bottom)
        {
            this.Left = left;
            this.Right = right;
            this.Top = top;
            this.Bottom = bottom;
        }

        public Unit Left { get; }

        public Unit Right { get; }

        public Unit Top { get; }

        public Unit Bottom { get; }
    }

    public class Font
    {
        public Unit Size { get; set; }

        public bool Bold { get; set; }
    }

    public class PaddingU
    {
        public Unit Left { get; set; }

        public Unit Right { get; set; }

        public Unit Top { get; set; }

        public Unit Bottom { get; set; }
    }

    public class BorderStyle
    {
        public BorderType Default { get; set; }

        public BorderType Left { get; set; }

        public BorderType Right { get; set; }

        public BorderType Top { get; set; }

        public BorderType Bottom { get; set; }
    }

    public class BorderWidth
    {
        public Unit Default { get; set; }
    }

    public class Style
    {
        public HorizontalAlign TextAlign { get; set; }

        public VerticalAlign VerticalAlign { get; set; }

        public bool Visible { get; set; } = true;

        public Color Color { get; set; }

        public Color BackgroundColor { get; set; }

        public Font Font { get; } = new Font();

        public PaddingU Padding { get; } = new PaddingU();

        public BorderStyle BorderStyle { get; } = new BorderStyle();

        public BorderWidth BorderWidth { get; } = new BorderWidth();
    }

    public class FormattingRule
    {
        public List<Filter> Filters { get; } = new List<Filter>();

        public Style Style { get; } = new Style();
    }

    public interface ISelector
    {
    }

    public class TypeSelector : ISelector
    {
        public TypeSelector(Type type)
        {
            this.Type = type;
        }

        public Type Type { get; }
    }

    public class StyleRule
    {
        public List<ISelector> Selectors { get; } = new List<ISelector>();

        public Style Style { get; } = new Style();
    }
}

namespace Telerik.Reporting.Drawing.Shapes
{
    public enum LineDirection { NS, EW, NE, NW }

    public abstract class ShapeBase
    {
    }

    public class LineShape : ShapeBase
    {
        public LineShape(LineDirection direction)
        {
            this.Direction = direction;
        }

        public LineDirection Direction { get; }
    }
}

namespace Telerik.Reporting
{
    public interface IReportDocument
    {
    }

    /// <summary>
    /// Only Equal and NotEqual exist here, while Telerik Reporting's FilterOperator also has
    /// comparisons such as GreaterThan, LessThan, Like, In and TopN. This stub's renderer never
    /// reads Operator and treats every filter as an equality test.
    /// </summary>
    public enum FilterOperator { Equal, NotEqual }

    public enum ReportParameterType { String, Boolean, Integer, Float, DateTime }

    public class Filter
    {
        public Filter(string expression, FilterOperator op, string value)
        {
            this.Expression = expression;
            this.Operator = op;
            this.Value = value;
        }

        public string Expression { get; }

        public FilterOperator Operator { get; }

        public string Value { get; }
    }

    public class ReportItemBase
    {
        public string Name { get; set; }

        public Style Style { get; } = new Style();

        public bool Visible { get; set; } = true;

        public PointU Location { get; set; }

        public SizeU Size { get; set; }

        public string StyleName { get; set; }

        public List<FormattingRule> ConditionalFormatting { get; } = new List<FormattingRule>();

        public List<ReportItemBase> Items { get; } = new List<ReportItemBase>();
    }

    public class SectionBase : ReportItemBase
    {
        public Unit Height { get; set; }
    }

    public class DetailSection : SectionBase
    {
    }

    public class PageHeaderSection : SectionBase
    {
    }

    public class PageFooterSection : SectionBase
    {
    }

    public class ReportHeaderSection : SectionBase
    {
    }

    public class ReportFooterSection : SectionBase
    {
    }

    public class GroupHeaderSection : SectionBase
    {
    }

    public class GroupFooterSection : SectionBase
    {
    }

    public class Group
    {
        public string Name { get; set; }

        public GroupHeaderSection GroupHeader { get; set; }

        public GroupFooterSection GroupFooter { get; set; }
    }

    public class TextItemBase : ReportItemBase
    {
        public string Value { get; set; } = string.Empty;

        public string Format { get; set; }
    }

    public class TextBox : TextItemBase
    {
    }

    public class HtmlTextBox : TextItemBase
    {
    }

    /// <summary>
    /// The stub renderer draws no picture, while Telerik Reporting draws the image held in Value.
    /// </summary>
    public class PictureBox : ReportItemBase
    {
        public string MimeType { get; set; }

        public object Value { get; set; }
    }

    public class Shape : ReportItemBase
    {
        public Telerik.Reporting.Drawing.Shapes.ShapeBase ShapeType { get; set; }
    }

    public class Panel : ReportItemBase
    {
        public bool CanShrink { get; set; }
    }

    /// <summary>Rows of its data source, one line each; its Items are the cells of a row.</summary>
    public class Table : ReportItemBase
    {
        public object DataSource { get; set; }
    }

    public class GraphGroup
    {
        public string Name { get; set; }

        public bool Visible { get; set; } = true;
    }

    public class CartesianCoordinateSystem
    {
        public string Name { get; set; }

        public GraphAxis XAxis { get; set; }

        public GraphAxis YAxis { get; set; }
    }

    public class GraphAxis
    {
        public string Name { get; set; }
    }

    public class BarSeries
    {
        public string Name { get; set; }

        public GraphGroup CategoryGroup { get; set; }

        public CartesianCoordinateSystem CoordinateSystem { get; set; }

        public string Y { get; set; }
    }

    /// <summary>
    /// A Graph here only holds its settings, and the stub renderer draws no chart, while Telerik
    /// Reporting draws its series.
    /// </summary>
    public class Graph : ReportItemBase
    {
        public object DataSource { get; set; }

        public List<GraphGroup> CategoryGroups { get; } = new List<GraphGroup>();

        public List<CartesianCoordinateSystem> CoordinateSystems { get; } = new List<CartesianCoordinateSystem>();

        public List<BarSeries> Series { get; } = new List<BarSeries>();
    }

    public class ObjectDataSource
    {
        public string Name { get; set; }

        public object DataSource { get; set; }
    }

    public class ReportParameter
    {
        public string Name { get; set; }

        public object Value { get; set; }

        public bool Mergeable { get; set; } = true;

        public bool AllowNull { get; set; }

        public ReportParameterType Type { get; set; }
    }

    public class ReportParameterCollection : List<ReportParameter>
    {
        public ReportParameter this[string name] => this.FirstOrDefault(p => p.Name == name);
    }

    public class PageSettings
    {
        public MarginsU Margins { get; set; }

        public PaperKind PaperKind { get; set; }
    }

    public class Report : ReportItemBase, IReportDocument, ISupportInitialize
    {
        public object DataSource { get; set; }

        public ReportParameterCollection ReportParameters { get; } = new ReportParameterCollection();

        public List<Group> Groups { get; } = new List<Group>();

        public List<StyleRule> StyleSheet { get; } = new List<StyleRule>();

        public PageSettings PageSettings { get; } = new PageSettings();

        public Unit Width { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class ReportBook : IReportDocument
    {
        public List<ReportSource> ReportSources { get; } = new List<ReportSource>();
    }

    public abstract class ReportSource
    {
    }

    public class InstanceReportSource : ReportSource
    {
        public IReportDocument ReportDocument { get; set; }
    }
}
