/*
 * Records a wire's route before and after an edit so the change can be undone. The constructor
 * must run after the wire's polyline has been reshaped but while wire.points still holds the
 * previous route. It copies wire.points as the old route and a tidied copy of the polyline as the
 * new one. Execute and Redo load the new route, and Undo loads the old one.
 */
namespace PellaRen
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;

    class MoveWire : IDiagramCommand
    {
        private Wire wire = new Wire();
        private PointCollection oldPoints = new PointCollection();
        private PointCollection newPoints = new PointCollection();

        public MoveWire(Wire w)
        {
            wire = w;
            foreach (var point in wire.points)
            {
                oldPoints.Add(point);
            }
            // Each incoming point is appended, then the tail is tidied. An exact repeat of the
            // previous point is dropped, and when the last three points share an X or a Y the
            // middle one is removed: (0,0),(0,5),(0,10) becomes (0,0),(0,10).
            foreach (var point in wire.Polyline.Points)
            {
                newPoints.Add(point);
                if (newPoints.Count > 1)
                {
                    if (newPoints[newPoints.Count - 1] == newPoints[newPoints.Count - 2])
                    {
                        newPoints.RemoveAt(newPoints.Count - 1);
                    }
                }
                if (newPoints.Count > 2)
                {
                    if (newPoints[newPoints.Count - 1].X == newPoints[newPoints.Count - 2].X && newPoints[newPoints.Count - 1].X == newPoints[newPoints.Count - 3].X)
                    {
                        newPoints.RemoveAt(newPoints.Count - 2);
                    }
                    else if (newPoints[newPoints.Count - 1].Y == newPoints[newPoints.Count - 2].Y && newPoints[newPoints.Count - 1].Y == newPoints[newPoints.Count - 3].Y)
                    {
                        newPoints.RemoveAt(newPoints.Count - 2);
                    }
                }
            }
        }

        public void Execute()
        {
            MainWindow.debugWrite("Execute: Move Wire\r\n");

            // Both collections are replaced with fresh ones and filled from the stored list, so
            // later edits to the wire never alter the saved routes.
            wire.points = new PointCollection();
            wire.Polyline.Points = new PointCollection();
            foreach (var point in newPoints)
            {
                wire.points.Add(point);
                wire.Polyline.Points.Add(point);
            }
        }

        public void Undo()
        {
            MainWindow.debugWrite("Undo: Move Wire\r\n");

            wire.points = new PointCollection();
            wire.Polyline.Points = new PointCollection();
            foreach (var point in oldPoints)
            {
                wire.points.Add(point);
                wire.Polyline.Points.Add(point);
            }
        }

        public void Redo()
        {
            MainWindow.debugWrite("Redo: Move Wire\r\n");

            wire.points = new PointCollection();
            wire.Polyline.Points = new PointCollection();
            foreach (var point in newPoints)
            {
                wire.points.Add(point);
                wire.Polyline.Points.Add(point);
            }
        }
        public string Title
        {
            get { return "Move Wire"; }
            set { }
        }

        public int Grouping
        {
            get { return 0; }
            set { }
        }
    }
}
