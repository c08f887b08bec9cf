using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PellaRen
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Turns the text of the sketch path ("M x,yL x,yL x,y", as PathFigure.ToString writes it
        /// under the en-US culture) into the wire's corner points: the start point, then one point
        /// per path segment. The last segment ends where the closing click was snapped, so that
        /// point is replaced by the exact end (the terminal or junction the wire ends on); with no
        /// segment the end is added after the start.
        /// </summary>
        public List<Point> DataPathToPoint(int segmentCount, string pathData, Point end)
        {
            List<Point> points = new List<Point>();
            string[] pairs = pathData.Split(new char[] { 'M', 'L', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < pairs.Length && points.Count < segmentCount + 1; i++)
            {
                string[] xy = pairs[i].Split(',');
                points.Add(new Point(double.Parse(xy[0], CultureInfo.InvariantCulture), double.Parse(xy[1], CultureInfo.InvariantCulture)));
            }
            if (segmentCount > 0 && points.Count == segmentCount + 1) points[points.Count - 1] = end;
            else points.Add(end);
            return points;
        }

        /// <summary>
        /// A wire between two parts that belong to no net yet: the new net is made through the
        /// tab's undo service.
        /// </summary>
        public void createConnection(DesignCanvas canvas, NetConnection net, List<Point> points, int wireIndex, string id1, string id2)
        {
            CreateConnection command = new CreateConnection(canvas, net, points, wireIndex, id1, id2);
            CloseableTabItem selectedtabitem = designTabs.SelectedItem as CloseableTabItem;
            selectedtabitem.undoredoservice.Execute(command);
            updateCanUndoRedostatus();
        }

        /// <summary>
        /// A wire from a net to a part outside any net: the net grows through the tab's undo
        /// service.
        /// </summary>
        public void addConnection(DesignCanvas canvas, NetConnection net, List<Point> points, int wireIndex, string id1, string id2)
        {
            AddConnection command = new AddConnection(canvas, net, points, wireIndex, id1, id2);
            CloseableTabItem selectedtabitem = designTabs.SelectedItem as CloseableTabItem;
            selectedtabitem.undoredoservice.Execute(command);
            updateCanUndoRedostatus();
        }

        /// <summary>
        /// A wire between two nets: they become one through the tab's undo service.
        /// </summary>
        public void mergeConnections(DesignCanvas canvas, NetConnection net1, NetConnection net2, List<Point> points, int wireIndex, string id1, string id2)
        {
            MergeConnections command = new MergeConnections(canvas, net1, net2, points, wireIndex, id1, id2);
            CloseableTabItem selectedtabitem = designTabs.SelectedItem as CloseableTabItem;
            selectedtabitem.undoredoservice.Execute(command);
            updateCanUndoRedostatus();
        }

        /// <summary>
        /// Lets the user pick a colour for a part, text, line or rectangle and applies it through
        /// the tab's undo service, as ChangeBackgroundColor does for the canvas.
        /// </summary>
        public void ColorChange(DesignCanvas canvas, UIElement element, SolidColorBrush currentColor)
        {
            if (canvas != null)
            {
                System.Windows.Forms.ColorDialog colorDialog1 = new System.Windows.Forms.ColorDialog();
                colorDialog1.CustomColors = new Int32[10] { 0xCADBEC, 0xF2F2F2, 0xD3CFE9, 0xE0FFFF, 0xC2D1E0, 0xC2D1D1, 0xCCE0CC, 0xE3E3CF, 0xFFE9D3, 0xFFE4F1 };
                if (colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    System.Drawing.Color picked = colorDialog1.Color;
                    SolidColorBrush color = new SolidColorBrush(Color.FromArgb(picked.A, picked.R, picked.G, picked.B));
                    ChangeColor changedcolor = new ChangeColor(element, currentColor, color);
                    CloseableTabItem tab = designTabs.SelectedItem as CloseableTabItem;
                    tab.undoredoservice.Execute(changedcolor);
                    updateCanUndoRedostatus();
                }
            }
        }

        /// <summary>
        /// Changes a line's or rectangle's stroke style through the tab's undo service; the
        /// command shows the style dialog itself and keeps the style passed here for undo.
        /// </summary>
        public void CommentStyleChange(DesignCanvas canvas, UIElement element, double thickness, DoubleCollection dashArray)
        {
            if (canvas != null)
            {
                ChangingCommentStyle changedstyle = new ChangingCommentStyle(canvas, element, thickness, dashArray);
                CloseableTabItem tab = designTabs.SelectedItem as CloseableTabItem;
                tab.undoredoservice.Execute(changedstyle);
                updateCanUndoRedostatus();
            }
        }

        /// <summary>
        /// Changes a text comment's font through the tab's undo service; the command shows the
        /// font dialog itself and keeps the font passed here for undo.
        /// </summary>
        public void Text_FontChange(DesignCanvas canvas, Text_box text, FontFamily fontFamily, FontStyle fontStyle, FontWeight fontWeight, double fontSize)
        {
            if (canvas != null)
            {
                ChangeTextSetting changedfont = new ChangeTextSetting(text, fontFamily, fontStyle, fontWeight, fontSize);
                CloseableTabItem tab = designTabs.SelectedItem as CloseableTabItem;
                tab.undoredoservice.Execute(changedfont);
                updateCanUndoRedostatus();
            }
        }

        /// <summary>
        /// A wire pressed while wiring (Cross or Pen cursor) hands itself on here; the press itself
        /// goes on to designCanvas_LeftMouseDown, which starts or ends the wire on it.
        /// </summary>
        private void WiringSpecialCase(object source, RoutedEventArgs args)
        {
            WireControl wire = args.OriginalSource as WireControl;
            if (wire != null) WireGotClicked(wire, this.Cursor);
        }
    }
}
