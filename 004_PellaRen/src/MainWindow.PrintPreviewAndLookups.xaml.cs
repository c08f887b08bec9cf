/*
 * Handles print preview, window closing, canvas background colour and the print-resolution menu
 * items, and looks up and snaps to parts on the focused design canvas. Most methods get the canvas
 * from FindFocusDesignCanvas(designTabs), walk its Children, pick part kinds by substrings of each
 * element's Name and cast to the matching control type. Print preview measures the bounding box of
 * the parts and picks a zoom in powers of 1.1 that fits them in the window. It applies that zoom
 * to the canvas and the selected tab, then prints the window. The ID lookups return a new default
 * instance when nothing matches, and the snap helpers return the cursor coordinate unchanged when
 * no terminal is near enough.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml.Linq;
using System.ComponentModel;
using System.Windows.Markup;

using System.Printing;
using System.Windows.Threading;
using System.Drawing;

using PellaRen;

namespace PellaRen
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Fits the parts of the focused canvas into the window by changing its zoom in 1.1x steps,
        /// then records the new zoom on the selected tab. It then sends the window to the printer
        /// through PrintDialog.PrintVisual. The dialog is never shown, so the job goes to the
        /// default print queue.
        /// </summary>
        private void PrintPreview_Click(Object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();


            // Both the canvas and the tab come from designTabs, so the zoom read from the tab and
            // written back to it is the one applied to this canvas.
            DesignCanvas focuseddesigncanvas = FindFocusDesignCanvas(designTabs);
            CloseableTabItem tab = designTabs.SelectedItem as CloseableTabItem;

            DesignCanvas canvasToScale = focuseddesigncanvas;




            // -1 marks a bound as not yet set: each test below takes the first value it sees, then
            // only smaller minima or larger maxima. If the canvas has no matching parts, all four
            // stay -1 and the needed size is 0. The ratio is then 0, no search step qualifies, and
            // the zoom is left as it is.
            double minx = -1;
            double miny = -1;
            double maxx = -1;
            double maxy = -1;
            
            // Each part kind adds its box: Canvas.Left and Canvas.Top, plus Left + Width and Top +
            // Height. The tests are separate ifs rather than an else-if chain.
            foreach (FrameworkElement Part in focuseddesigncanvas.Children)
            {
                
                // Example: a load at Left 40 and Top 60, 120 wide and 80 tall, covers x 40..160
                // and y 60..140.
                if (Part.Name.Contains("LoadControl"))
                {
                    Load part = Part as Load;
                    double minypart = Canvas.GetTop(part);
                    double minxpart = Canvas.GetLeft(part);
                    double maxxpart = minxpart + part.Width;
                    double maxypart = minypart + part.Height;


                    if (miny == -1 || minypart < miny)
                        miny = minypart;

                    if (minx == -1 || minxpart < minx)
                        minx = minxpart;

                    if (maxx == -1 || maxxpart > maxx)
                        maxx = maxxpart;

                    if (maxy == -1 || maxypart > maxy)
                        maxy = maxypart;
                }

                // Power, LDO, Single, Resistor and Dual controls repeat the load's box update,
                // each keyed on its own Name substring and cast to its own type.
                if (Part.Name.Contains("PowerControl"))
                {
                    Power part = Part as Power;
                    double minypart = Canvas.GetTop(part);
                    double minxpart = Canvas.GetLeft(part);
                    double maxxpart = minxpart + part.Width;
                    double maxypart = minypart + part.Height;


                    if (miny == -1 || minypart < miny)
                        miny = minypart;

                    if (minx == -1 || minxpart < minx)
                        minx = minxpart;

                    if (maxx == -1 || maxxpart > maxx)
                        maxx = maxxpart;

                    if (maxy == -1 || maxypart > maxy)
                        maxy = maxypart;
                }

                if (Part.Name.Contains("LDOControl"))
                {
                    LDO part = Part as LDO;
                    double minypart = Canvas.GetTop(part);
                    double minxpart = Canvas.GetLeft(part);
                    double maxxpart = minxpart + part.Width;
                    double maxypart = minypart + part.Height;


                    if (miny == -1 || minypart < miny)
                        miny = minypart;

                    if (minx == -1 || minxpart < minx)
                        minx = minxpart;

                    if (maxx == -1 || maxxpart > maxx)
                        maxx = maxxpart;

                    if (maxy == -1 || maxypart > maxy)
                        maxy = maxypart;
                }

                if (Part.Name.Contains("SingleControl"))
                {
                    Single part = Part as Single;
                    double minypart = Canvas.GetTop(part);
                    double minxpart = Canvas.GetLeft(part);
                    double maxxpart = minxpart + part.Width;
                    double maxypart = minypart + part.Height;


                    if (miny == -1 || minypart < miny)
                        miny = minypart;

                    if (minx == -1 || minxpart < minx)
                        minx = minxpart;

                    if (maxx == -1 || maxxpart > maxx)
                        maxx = maxxpart;

                    if (maxy == -1 || maxypart > maxy)
                        maxy = maxypart;
                }

                if (Part.Name.Contains("ResistorControl"))
                {
                    Resistor part = Part as Resistor;
                    double minypart = Canvas.GetTop(part);
                    double minxpart = Canvas.GetLeft(part);
                    double maxxpart = minxpart + part.Width;
                    double maxypart = minypart + part.Height;


                    if (miny == -1 || minypart < miny)
                        miny = minypart;

                    if (minx == -1 || minxpart < minx)
                        minx = minxpart;

                    if (maxx == -1 || maxxpart > maxx)
                        maxx = maxxpart;

                    if (maxy == -1 || maxypart > maxy)
                        maxy = maxypart;
                }

                if (Part.Name.Contains("DualControl"))
                {
                    Dual part = Part as Dual;
                    double minypart = Canvas.GetTop(part);
                    double minxpart = Canvas.GetLeft(part);
                    double maxxpart = minxpart + part.Width;
                    double maxypart = minypart + part.Height;


                    if (miny == -1 || minypart < miny)
                        miny = minypart;

                    if (minx == -1 || minxpart < minx)
                        minx = minxpart;

                    if (maxx == -1 || maxxpart > maxx)
                        maxx = maxxpart;

                    if (maxy == -1 || maxypart > maxy)
                        maxy = maxypart;
                }

                // Wires are measured by their two end points, FPoint and SPoint, rather than by a
                // Left/Top box.
                if (Part.Name.Contains("Wire"))
                {
                    WireControl part = Part as WireControl;
                    // The local names are crossed: minypartF holds FPoint.X and minxpartF holds
                    // FPoint.Y. The comparisons below cross them again, so miny and maxy track the
                    // Y of both ends and minx and maxx track the X.
                    double minypartF = part.FPoint.X;
                    double minxpartF = part.FPoint.Y;
                    double minypartS = part.SPoint.X;
                    double minxpartS = part.SPoint.Y;
                    double maxypartF = part.FPoint.X;
                    double maxxpartF = part.FPoint.Y;
                    double maxypartS = part.SPoint.X;
                    double maxxpartS = part.SPoint.Y;


                    if (miny == -1 || minxpartF < miny)
                        miny = minxpartF;

                    if (miny == -1 || minxpartS < miny)
                        miny = minxpartS;

                    if (minx == -1 || minypartF < minx)
                        minx = minypartF;

                    if (minx == -1 || minypartS < minx)
                        minx = minypartS;

                    if (maxx == -1 || maxypartF > maxx)
                        maxx = maxypartF;

                    if (maxx == -1 || maxypartS > maxx)
                        maxx = maxypartS;

                    if (maxy == -1 || maxxpartF > maxy)
                        maxy = maxxpartF;

                    if (maxy == -1 || maxxpartS > maxy)
                        maxy = maxxpartS;
                }
            }


            // 给canvas放大/缩小
            double tbzoom = tab.Zoom;
            double availablewidth = 1;
            double availableheight = 1;

            // The room available comes from the application's main window, cast to MainWindow.
            MainWindow win = System.Windows.Application.Current.MainWindow as MainWindow;


            // Room is the window size less 100 horizontally and 250 vertically. It is divided by
            // the current zoom so it is in unzoomed canvas units, like the part bounds.
            availablewidth = (win.ActualWidth - 100) / tbzoom;
            availableheight = (win.ActualHeight - 250) / tbzoom;

            double actualNeededWidth = maxx - minx;
            double actualNeededHeight = maxy - miny;

            // A ratio above 1 means the parts are larger than the room and the canvas must shrink;
            // below 1 means it can grow. The larger of the two ratios is kept so both dimensions
            // fit.
            double resultingzoomWidth = actualNeededWidth / availablewidth;
            double resultingzoomHeight = actualNeededHeight / availableheight;

            double overallresultingZoom = 1;

            if (resultingzoomWidth > resultingzoomHeight)
                overallresultingZoom = resultingzoomWidth;

            if (resultingzoomWidth <= resultingzoomHeight)
                overallresultingZoom = resultingzoomHeight;

            int numberofzoomsteps = 0;

            // Ratios in [0.9, 1.1) count as a fit and leave the zoom unchanged. Each search loop
            // runs at most Zstep * 2 times, and if no candidate qualifies the step count stays 0.
            if (overallresultingZoom >= 1) //这个代表zoom的比例
            {
                if (overallresultingZoom < 1.1)
                {
                    numberofzoomsteps = 0; //表示不用调整

                }
                else
                {
                    // Takes the smallest i with 1.1^i above the ratio. For a ratio of 1.5, 1.1^4 =
                    // 1.464 and 1.1^5 = 1.611, so 5 steps are taken. The zoom below is then
                    // divided by 1.611, leaving the parts at about 0.93 of the room.
                    for (int i = 0; i < Zstep * 2; i++)
                    {
                        if (Math.Pow(1.1, i) > overallresultingZoom)
                        {
                            numberofzoomsteps = i;
                            break;
                        }

                    }
                }
            }


            else if (overallresultingZoom < 1)
            {
                if (overallresultingZoom >= 0.9)
                {
                    numberofzoomsteps = 0;
                }
                else
                {

                    // Finds the smallest i where 1.1^-i falls below the ratio and takes one step
                    // fewer. For a ratio of 0.5: 1.1^-7 = 0.513 and 1.1^-8 = 0.467, so i = 8 and
                    // 7 steps are taken.
                    for (int i = 0; i < Zstep * 2; i++)
                    {
                        double tempzoom = Math.Pow(1.1, i * -1);
                        if (tempzoom < overallresultingZoom)
                        {
                            numberofzoomsteps = i - 1;
                            break;
                        }

                    }
                }

            }

            // The zoom shrinks when the ratio is at least 1 and grows when it is below 1. For
            // example, a zoom of 1 with 7 steps up becomes 1.1^7 ≈ 1.949.
            if (overallresultingZoom < 1)
            {
                tbzoom = tbzoom * Math.Pow(1.1, numberofzoomsteps);
            }
            else
                tbzoom = tbzoom * Math.Pow(1.1, numberofzoomsteps * -1);

            // Using one ScaleTransform with equal X and Y keeps the canvas's aspect ratio.
            System.Windows.Media.ScaleTransform myScaleTransform = new System.Windows.Media.ScaleTransform();
            myScaleTransform.ScaleX = tbzoom;
            myScaleTransform.ScaleY = tbzoom;

            // Applied as a LayoutTransform, so the canvas's layout size changes with the zoom and
            // not only its rendering.
            canvasToScale.LayoutTransform = myScaleTransform;

            
            // Keeps tab.Zoom in step with the transform; the next preview reads it back as its
            // starting zoom.
            tab.Zoom = tbzoom;

            // Prints this whole window as a visual, not only the canvas, with "testing" as the job
            // description.
            printDialog.PrintVisual(this, "testing");
        }

        /// <summary>
        /// Acts only when check_employeestatus is true and a main window exists; otherwise the
        /// close goes ahead untouched. Outside debug mode the user answers a Yes/No prompt: Yes
        /// shuts the application down, and No sets e.Cancel so the window stays open. In debug mode
        /// the application shuts down with no prompt.
        /// </summary>
        public void MainFrame_Closing(object sender, CancelEventArgs e)
        {
            if (check_employeestatus == true)
            {
                if (System.Windows.Application.Current.MainWindow != null)
                {
                    // restart only records a Yes answer to the prompt.
                    bool restart = false;

                    if (debugMode == false)
                    {

                        if (MessageBox.Show("Please make sure the project is saved before exiting. Do you still want to quit?", "Warning", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                        {
                            restart = true;
                        }
                    }

                    if (restart == true || debugMode == true)
                    {
                        // Application.Shutdown ends the whole application, not only this window.
                        System.Windows.Application.Current.Shutdown();
                    }
                    else
                        e.Cancel = true;
                }
            }
        }
        private void MainFrame_Closed(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Lets the user pick a background for the focused canvas and applies it as a ChangeColor
        /// command on the selected tab's undo/redo service. Nothing changes when no canvas has
        /// focus or the dialog is cancelled.
        /// </summary>
        private void ChangeBackgroundColor(object sender, RoutedEventArgs e)
        {
            Reset();
            DesignCanvas MyDesignCanvas = FindFocusDesignCanvas(designTabs);
            if (MyDesignCanvas != null)
            {
                // Uses the WinForms ColorDialog, with ten preset custom colours given as RGB
                // integers.
                System.Windows.Forms.ColorDialog colorDialog1 = new System.Windows.Forms.ColorDialog();
                colorDialog1.CustomColors = new Int32[10] { 0xCADBEC, 0xF2F2F2, 0xD3CFE9, 0xE0FFFF, 0xC2D1E0, 0xC2D1D1, 0xCCE0CC, 0xE3E3CF, 0xFFE9D3, 0xFFE4F1 };
                if (colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    System.Drawing.SolidBrush MyOriginalColor = new System.Drawing.SolidBrush(colorDialog1.Color);

                    // Copies the chosen System.Drawing colour channel by channel (A, R, G, B) into
                    // a WPF SolidColorBrush.
                    System.Windows.Media.SolidColorBrush color = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(MyOriginalColor.Color.A, MyOriginalColor.Color.R, MyOriginalColor.Color.G, MyOriginalColor.Color.B));

                    // The command is built with the canvas's current background as the old value.
                    // The cast requires that background to be a SolidColorBrush.
                    ChangeColor changedcolor = new ChangeColor(MyDesignCanvas, (SolidColorBrush)MyDesignCanvas.Background, color); //undoredoservice
                    CloseableTabItem tab = designTabs.SelectedItem as CloseableTabItem;

                    // Running the change through Execute puts it on the tab's undo stack. The
                    // status refresh after it keeps the undo/redo state current.
                    tab.undoredoservice.Execute(changedcolor);
                    updateCanUndoRedostatus();
                }
            }
        }

        private void CloseWindow_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sets PrintResolution to 2 and forces the low item checked and the high item unchecked,
        /// so the two items act as a pair.
        /// </summary>
        private void LowRes_Click(object sender, RoutedEventArgs e)
        {
            MenuItem Paper = sender as MenuItem;
            PrintResolution = 2;
            LowResItem.IsChecked = true;
            if (HighResItem.IsChecked) HighResItem.IsChecked = false;
        }

        /// <summary>
        /// Reads HighResItem's check state as it is when the handler runs. If checked, it selects
        /// PrintResolution 4 and clears low; if unchecked, it falls back to 2 and checks low, so
        /// turning off high resolution leaves low selected.
        /// </summary>
        private void HighRes_Click(object sender, RoutedEventArgs e)
        {
            if (HighResItem.IsChecked)
            {
                PrintResolution = 4;
                if (LowResItem.IsChecked) LowResItem.IsChecked = false;
            }
            else
            {
                PrintResolution = 2;
                LowResItem.IsChecked = true;
            }
        }

        private void MainFrame_Rendered(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the first capacitor on the focused canvas whose ID equals the argument. When
        /// none matches it returns a new Capacitor that is on no canvas, so callers never get null
        /// from this path.
        /// </summary>
        public Capacitor GetCapacitorByID(string ID)
        {



            DesignCanvas focuseddesigncanvas = FindFocusDesignCanvas(designTabs);
            foreach (FrameworkElement Part in focuseddesigncanvas.Children)
            {
                // Children are picked by the Name substring "Capacitor" and then cast; the ID test
                // is an exact string comparison.
                if (Part.Name.Contains("Capacitor"))
                {
                    Capacitor cstor = Part as Capacitor;
                    if (cstor.ID == ID)
                    {
                        return cstor;
                    }
                }

            }
            return new Capacitor();
        }

        /// <summary>
        /// Same scan as GetCapacitorByID, selecting by the Name substring "DualControl" and
        /// returning a new Dual when no ID matches.
        /// </summary>
        public Dual GetDualByID(string ID)
        {

            DesignCanvas focuseddesigncanvas = FindFocusDesignCanvas(designTabs);
            foreach (FrameworkElement Part in focuseddesigncanvas.Children)
            {
                if (Part.Name.Contains("DualControl"))
                {
                    Dual dual = Part as Dual;
                    if (dual.ID == ID)
                    {
                        return dual;
                    }
                }
            }
            return new Dual();
        }

        /// <summary>
        /// Same scan, selecting by the Name substring "LDO" and returning a new LDO when no ID
        /// matches.
        /// </summary>
        public LDO GetLDOByID(string ID)
        {


            DesignCanvas focuseddesigncanvas = FindFocusDesignCanvas(designTabs);
            foreach (FrameworkElement Part in focuseddesigncanvas.Children)
            {
                if (Part.Name.Contains("LDO"))
                {
                    LDO ldo = Part as LDO;
                    if (ldo.ID == ID)
                    {
                        return ldo;
                    }
                }
            }
            return new LDO();
        }

        /// <summary>
        /// Same scan, selecting by "LoadControl" rather than "Load", and returning a new Load when
        /// no ID matches.
        /// </summary>
        public Load GetLoadByID(string ID)
        {


            DesignCanvas focuseddesigncanvas = FindFocusDesignCanvas(designTabs);
            foreach (FrameworkElement Part in focuseddesigncanvas.Children)
            {
                if (Part.Name.Contains("LoadControl"))
                {
                    Load load = Part as Load;
                    if (load.ID == ID)
                    {
                        return load;
                    }
                }
            }
            return new Load();
        }

        /// <summary>
        /// Same scan, selecting by the Name substring "Power" and returning a new Power when no ID
        /// matches.
        /// </summary>
        public Power GetPowerByID(string ID)
        {


            DesignCanvas focuseddesigncanvas = FindFocusDesignCanvas(designTabs);
            foreach (FrameworkElement Part in focuseddesigncanvas.Children)
            {
                if (Part.Name.Contains("Power"))
                {
                    Power power = Part as Power;
                    if (power.ID == ID)
                    {
                        return power;
                    }
                }
            }
            return new Power();
        }

        /// <summary>
        /// Same scan, selecting by the Name substring "Resistor" and returning a new Resistor when
        /// no ID matches.
        /// </summary>
        public Resistor GetResistorByID(string ID)
        {



            DesignCanvas focuseddesigncanvas = FindFocusDesignCanvas(designTabs);
            foreach (FrameworkElement Part in focuseddesigncanvas.Children)
            {
                if (Part.Name.Contains("Resistor"))
                {
                    Resistor resistor = Part as Resistor;
                    if (resistor.ID == ID)
                    {
                        return resistor;
                    }
                }
            }
            return new Resistor();
        }

        /// <summary>
        /// Same scan, selecting by "SingleControl" and returning a new Single when no ID matches.
        /// </summary>
        public Single GetSingleByID(string ID)
        {



            DesignCanvas focuseddesigncanvas = FindFocusDesignCanvas(designTabs);
            foreach (FrameworkElement Part in focuseddesigncanvas.Children)
            {
                if (Part.Name.Contains("SingleControl"))
                {
                    Single single = Part as Single;
                    if (single.ID == ID)
                    {
                        return single;
                    }
                }
            }
            return new Single();
        }

        /// <summary>
        /// Same scan, selecting by the Name substring "Wire" and returning a new WireControl when
        /// no ID matches.
        /// </summary>
        public WireControl GetWireControlByID(string ID)
        {


            DesignCanvas focuseddesigncanvas = FindFocusDesignCanvas(designTabs);
            foreach (FrameworkElement Part in focuseddesigncanvas.Children)
            {
                if (Part.Name.Contains("Wire"))
                {
                    WireControl wire = Part as WireControl;
                    if (wire.ID == ID)
                    {
                        return wire;
                    }
                }
            }
            return new WireControl();
        }

        /// <summary>
        /// Routes an ID to a typed lookup by finding a type keyword inside the ID string itself, so
        /// IDs are expected to carry that keyword. The tests run in order and the first hit wins:
        /// an ID containing both "Capacitor" and "Wire" goes to GetCapacitorByID. An ID with none
        /// of the keywords returns the new FrameworkElement created first.
        /// </summary>
        public FrameworkElement GetFrameworkElementByID(string ID)
        {
            FrameworkElement fe = new FrameworkElement();
            if (ID.Contains("Capacitor"))
            {
                fe = GetCapacitorByID(ID);
            }
            else if (ID.Contains("DualControl"))
            {
                fe = GetDualByID(ID);
            }
            else if (ID.Contains("LDO"))
            {
                fe = GetLDOByID(ID);
            }
            else if (ID.Contains("Load"))
            {
                fe = GetLoadByID(ID);
            }
            else if (ID.Contains("Power"))
            {
                fe = GetPowerByID(ID);
            }
            else if (ID.Contains("Resistor"))
            {
                fe = GetResistorByID(ID);
            }
            else if (ID.Contains("SingleControl"))
            {
                fe = GetSingleByID(ID);
            }
            else if (ID.Contains("Wire"))
            {
                fe = GetWireControlByID(ID);
            }

            return fe;
        }

        /// <summary>
        /// Works in the opposite direction to GetFrameworkElementByID: it picks the type from the
        /// element's Name, casts, and returns that part's ID. Only the seven listed kinds are
        /// handled, so any other element, including a wire, gets the empty string. The keywords
        /// differ from the lookup direction, for example "LoadControl" and "ResistorControl"
        /// instead of "Load" and "Resistor".
        /// </summary>
        public string GetIDByFrameworkElement(FrameworkElement fe)
        {
            if (fe.Name.Contains("Capacitor"))
            {
                Capacitor c = fe as Capacitor;
                return c.ID;
            }
            else if (fe.Name.Contains("DualControl"))
            {
                Dual d = fe as Dual;
                return d.ID;
            }
            else if (fe.Name.Contains("LDO"))
            {
                LDO ld = fe as LDO;
                return ld.ID;
            }
            else if (fe.Name.Contains("LoadControl"))
            {
                Load l = fe as Load;
                return l.ID;
            }
            else if (fe.Name.Contains("Power"))
            {
                Power p = fe as Power;
                return p.ID;
            }
            else if (fe.Name.Contains("ResistorControl"))
            {
                Resistor re = fe as Resistor;
                return re.ID;
            }
            else if (fe.Name.Contains("SingleControl"))
            {
                Single s = fe as Single;
                return s.ID;
            }
            else
            {
                return "";
            }
        }

        //To find the Y that is in the receving list and closest to the element's corresponding coordinate
        public double GetYSnapPoints(double cursorPoint, double ySnapDistance, List<UIElement> ignoreParts)
        {
            // Collects Y coordinates from the terminals of parts on the focused canvas that are
            // not in ignoreParts. It keeps those strictly within ySnapDistance of cursorPoint and
            // returns the nearest one. Wires give both ends, and capacitors, LDOs, power and
            // resistor controls and singles give only their output terminal. Loads give their
            // input terminal, and duals give their input and both outputs.
            double retValue = cursorPoint;
            List<double> ySnapList = new List<double>();
            List<double> closest = new List<double>();
            // distance only available for <30
            double xYclosestDistance = 30;
            DesignCanvas focuseddesigncanvas = FindFocusDesignCanvas(designTabs);
            foreach (FrameworkElement Part in focuseddesigncanvas.Children)
            {
                // Because this is an else-if chain, each child adds points under one keyword only,
                // tested in this order, so "Wire" is checked before any part keyword.
                if (Part.Name.Contains("Wire"))
                {
                    WireControl wire = Part as WireControl;
                    if (!ignoreParts.Contains(wire))
                    {
                        ySnapList.Add(wire.SPoint.Y);
                        ySnapList.Add(wire.FPoint.Y);
                    }
                }
                else if (Part.Name.Contains("Capacitor"))
                {
                    Capacitor cstor = Part as Capacitor;

                    if (!ignoreParts.Contains(cstor))
                    {
                        ySnapList.Add(cstor.OutputTerminalCoord.Y);
                    }

                }
                else if (Part.Name.Contains("Dual"))
                {
                    Dual dual = Part as Dual;
                    if (!ignoreParts.Contains(dual))
                    {
                        ySnapList.Add(dual.InputTerminalCoord.Y);
                        ySnapList.Add(dual.OutputTerminalCoord1.Y);
                        ySnapList.Add(dual.OutputTerminalCoord2.Y);
                    }
                }
                else if (Part.Name.Contains("LDO"))
                {
                    LDO ldo = Part as LDO;
                    if (!ignoreParts.Contains(ldo))
                    {
                        ySnapList.Add(ldo.OutputTerminalCoord.Y);
                    }
                }
                else if (Part.Name.Contains("Load"))
                {
                    Load load = Part as Load;
                    if (!ignoreParts.Contains(load))
                    {
                        ySnapList.Add(load.InputTerminalCoord.Y);
                    }
                }
                else if (Part.Name.Contains("Power"))
                {
                    Power pwr = Part as Power;
                    if (!ignoreParts.Contains(pwr))
                    {
                        ySnapList.Add(pwr.OutputTerminalCoord.Y);
                    }
                }
                else if (Part.Name.Contains("Resistor"))
                {
                    Resistor restor = Part as Resistor;
                    if (!ignoreParts.Contains(restor))
                    {
                        ySnapList.Add(restor.OutputTerminalCoord.Y);
                    }
                }
                else if (Part.Name.Contains("Single"))
                {
                    Single singl = Part as Single;
                    if (!ignoreParts.Contains(singl))
                    {
                        ySnapList.Add(singl.OutputTerminalCoord.Y);
                    }
                }
            }
            // With no candidates, or none inside the window, retValue keeps cursorPoint, so the
            // caller's coordinate comes back unchanged.
            if (ySnapList.Count > 0)
            {
                foreach (double d in ySnapList)
                {
                    //gets all Y that exists within ySnapDistance of cursorPoint
                    if (cursorPoint - ySnapDistance < d && d < cursorPoint + ySnapDistance)
                    {
                        closest.Add(d);
                    }
                }
                // The nearest search starts at a distance of 30, so the effective window is the
                // smaller of ySnapDistance and 30. Example: cursor 100, distance 10, candidates
                // 95, 103 and 120. Only 95 and 103 pass the filter, and 103, 3 away, wins. Among
                // equally near candidates the earlier one is kept, because the test is strict.
                foreach (double i in closest)
                {
                    //find the Y closest to cusorPoint.Y
                    if (Math.Abs(i - cursorPoint) < xYclosestDistance)
                    {
                        xYclosestDistance = Math.Abs(i - cursorPoint);
                        retValue = i;
                    }
                }
            }
            return retValue;
        }

        //To find the X that is in the receving list and closest to the element's corresponding coordinate
        public double GetXSnapPoints(double cursorPoint, double xSnapDistance, List<UIElement> ignoreParts)
        {
            // Same search as GetYSnapPoints but over X coordinates, with a different point set.
            // Wires give both ends, and capacitors, LDOs, resistors and singles give input and
            // output. Duals give input and only their first output, loads their input, and power
            // controls their output.
            double retValue = cursorPoint;
            List<double> xSnapList = new List<double>();
            List<double> closest = new List<double>();
            // distance only available for <30
            double xYclosestDistance = 30;
            DesignCanvas focuseddesigncanvas = FindFocusDesignCanvas(designTabs);
            foreach (FrameworkElement Part in focuseddesigncanvas.Children)
            {
                if (Part.Name.Contains("Wire"))
                {
                    WireControl wire = Part as WireControl;
                    if (!ignoreParts.Contains(wire))
                    {
                        xSnapList.Add(wire.SPoint.X);
                        xSnapList.Add(wire.FPoint.X);
                    }
                }
                else if (Part.Name.Contains("Capacitor"))
                {
                    Capacitor cstor = Part as Capacitor;

                    if (!ignoreParts.Contains(cstor))
                    {
                        xSnapList.Add(cstor.InputTerminalCoord.X);
                        xSnapList.Add(cstor.OutputTerminalCoord.X);
                    }
                }
                else if (Part.Name.Contains("Dual"))
                {
                    Dual dual = Part as Dual;
                    if (!ignoreParts.Contains(dual))
                    {
                        xSnapList.Add(dual.InputTerminalCoord.X);
                        xSnapList.Add(dual.OutputTerminalCoord1.X);
                    }
                }
                else if (Part.Name.Contains("LDO"))
                {
                    LDO ldo = Part as LDO;
                    if (!ignoreParts.Contains(ldo))
                    {
                        xSnapList.Add(ldo.InputTerminalCoord.X);
                        xSnapList.Add(ldo.OutputTerminalCoord.X);
                    }
                }
                else if (Part.Name.Contains("Load"))
                {
                    Load load = Part as Load;
                    if (!ignoreParts.Contains(load))
                    {
                        xSnapList.Add(load.InputTerminalCoord.X);
                    }
                }
                else if (Part.Name.Contains("Power"))
                {
                    Power pwr = Part as Power;
                    if (!ignoreParts.Contains(pwr))
                    {
                        xSnapList.Add(pwr.OutputTerminalCoord.X);
                    }
                }
                else if (Part.Name.Contains("Resistor"))
                {
                    Resistor restor = Part as Resistor;
                    if (!ignoreParts.Contains(restor))
                    {
                        xSnapList.Add(restor.InputTerminalCoord.X);
                        xSnapList.Add(restor.OutputTerminalCoord.X);
                    }
                }
                else if (Part.Name.Contains("Single"))
                {
                    Single singl = Part as Single;
                    if (!ignoreParts.Contains(singl))
                    {
                        xSnapList.Add(singl.InputTerminalCoord.X);
                        xSnapList.Add(singl.OutputTerminalCoord.X);
                    }
                }
            }
            if (xSnapList.Count > 0)
            {
                foreach (double d in xSnapList)
                {
                    //gets all X that exists within xSnapDistance of cursorPoint
                    if (cursorPoint - xSnapDistance < d && d < cursorPoint + xSnapDistance)
                    {
                        closest.Add(d);
                    }
                }
                // As in the Y search, the starting distance of 30 caps the window, and the
                // earliest of equally near candidates is kept.
                foreach (double i in closest)
                {
                    //find the X closest to cusorPoint.X
                    if (Math.Abs(i - cursorPoint) < xYclosestDistance)
                    {
                        xYclosestDistance = Math.Abs(i - cursorPoint);
                        retValue = i;
                    }
                }
            }
            return retValue;
        }
        

    }
}
