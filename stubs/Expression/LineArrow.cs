// Stand-in for Microsoft.Expression.Controls.LineArrow (Blend SDK, Microsoft.Expression.Drawing.dll): a line from its start corner to the opposite corner, with arrow heads.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Expression.Media;

namespace Microsoft.Expression.Controls
{
    public class LineArrow : Control
    {
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Brush), typeof(LineArrow),
            new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register("StrokeThickness", typeof(double), typeof(LineArrow),
            new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty StrokeDashArrayProperty = DependencyProperty.Register("StrokeDashArray", typeof(DoubleCollection), typeof(LineArrow),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty StrokeEndLineCapProperty = DependencyProperty.Register("StrokeEndLineCap", typeof(PenLineCap), typeof(LineArrow),
            new FrameworkPropertyMetadata(PenLineCap.Flat, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty StartCornerProperty = DependencyProperty.Register("StartCorner", typeof(CornerType), typeof(LineArrow),
            new FrameworkPropertyMetadata(CornerType.TopLeft, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty ArrowSizeProperty = DependencyProperty.Register("ArrowSize", typeof(double), typeof(LineArrow),
            new FrameworkPropertyMetadata(10.0, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty BendAmountProperty = DependencyProperty.Register("BendAmount", typeof(double), typeof(LineArrow),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty StartArrowProperty = DependencyProperty.Register("StartArrow", typeof(ArrowType), typeof(LineArrow),
            new FrameworkPropertyMetadata(ArrowType.NoArrow, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty EndArrowProperty = DependencyProperty.Register("EndArrow", typeof(ArrowType), typeof(LineArrow),
            new FrameworkPropertyMetadata(ArrowType.NoArrow, FrameworkPropertyMetadataOptions.AffectsRender));

        public Brush Stroke { get { return (Brush)GetValue(StrokeProperty); } set { SetValue(StrokeProperty, value); } }
        public double StrokeThickness { get { return (double)GetValue(StrokeThicknessProperty); } set { SetValue(StrokeThicknessProperty, value); } }
        public DoubleCollection StrokeDashArray { get { return (DoubleCollection)GetValue(StrokeDashArrayProperty); } set { SetValue(StrokeDashArrayProperty, value); } }
        public PenLineCap StrokeEndLineCap { get { return (PenLineCap)GetValue(StrokeEndLineCapProperty); } set { SetValue(StrokeEndLineCapProperty, value); } }
        public CornerType StartCorner { get { return (CornerType)GetValue(StartCornerProperty); } set { SetValue(StartCornerProperty, value); } }
        public double ArrowSize { get { return (double)GetValue(ArrowSizeProperty); } set { SetValue(ArrowSizeProperty, value); } }
        public double BendAmount { get { return (double)GetValue(BendAmountProperty); } set { SetValue(BendAmountProperty, value); } }
        public ArrowType StartArrow { get { return (ArrowType)GetValue(StartArrowProperty); } set { SetValue(StartArrowProperty, value); } }
        public ArrowType EndArrow { get { return (ArrowType)GetValue(EndArrowProperty); } set { SetValue(EndArrowProperty, value); } }

        protected override void OnRender(DrawingContext dc)
        {
            double w = ActualWidth, h = ActualHeight;
            Point start, end;
            switch (StartCorner)
            {
                case CornerType.TopRight: start = new Point(w, 0); end = new Point(0, h); break;
                case CornerType.BottomRight: start = new Point(w, h); end = new Point(0, 0); break;
                case CornerType.BottomLeft: start = new Point(0, h); end = new Point(w, 0); break;
                default: start = new Point(0, 0); end = new Point(w, h); break;
            }
            // The bend pushes the middle of the line sideways by BendAmount times half its length.
            Vector along = end - start;
            Vector side = new Vector(-along.Y, along.X) * (BendAmount / 2);
            Point control = start + along / 2 + side;

            Pen pen = new Pen(Stroke, StrokeThickness) { StartLineCap = StrokeEndLineCap, EndLineCap = StrokeEndLineCap };
            if (StrokeDashArray != null) pen.DashStyle = new DashStyle(StrokeDashArray, 0);
            StreamGeometry line = new StreamGeometry();
            using (StreamGeometryContext ctx = line.Open())
            {
                ctx.BeginFigure(start, false, false);
                ctx.QuadraticBezierTo(control, end, true, false);
            }
            dc.DrawGeometry(null, pen, line);
            DrawHead(dc, new Pen(Stroke, StrokeThickness), EndArrow, end, end - control);
            DrawHead(dc, new Pen(Stroke, StrokeThickness), StartArrow, start, start - control);
        }

        private void DrawHead(DrawingContext dc, Pen pen, ArrowType type, Point tip, Vector direction)
        {
            if (type == ArrowType.NoArrow || ArrowSize <= 0 || direction.Length == 0) return;
            direction.Normalize();
            Vector back = -direction * ArrowSize;
            Vector across = new Vector(-direction.Y, direction.X) * (ArrowSize / 2);
            Point left = tip + back + across, right = tip + back - across;
            StreamGeometry head = new StreamGeometry();
            using (StreamGeometryContext ctx = head.Open())
            {
                bool filled = type != ArrowType.OpenArrow;
                ctx.BeginFigure(left, filled, filled);
                ctx.LineTo(tip, true, false);
                ctx.LineTo(right, true, false);
                if (type == ArrowType.StealthArrow) ctx.LineTo(tip + back / 2, true, false);
            }
            dc.DrawGeometry(type == ArrowType.OpenArrow ? null : Stroke, pen, head);
        }
    }
}
