using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;


namespace PellaRen
{
        //The copy and paste class. One instance of this class is created when the user copies a compenent, and a second instance when this same copied component is actually pasted. This executes the same as add, incase of redo-ing a paste.
        class CopyAndPaste : IDiagramCommand
        {
            private DesignCanvas cc;
            private List<UIElement> originalList;//a list containing the component originally copiedm as an instance of this class
            private List<UIElement> tobePastedList;//a list containing the exact copy of the copied component
            private double mousex;
            private double mousey;
            private double originalLeftmost;
            private double originalTopmost;
            
            public DesignCanvas designCanvas { get { return this.cc; } set { this.cc = value; } }
            public List<UIElement> OriginalList { get { return originalList; } set { this.originalList = value; } }//setter/getter
            public List<UIElement> TobBePastedList { get { return tobePastedList; } set { this.tobePastedList = value; } }//setter/getter
            public double MouseX { get { return this.mousex; } set { this.mousex = value; } }//setter/getter- record the mouse location
            public double MouseY { get { return this.mousey; } set { this.mousey = value; } }
            public double OriginalLeftMost { get { return this.originalLeftmost; } set { this.originalLeftmost = value; } }//setter/getter- record the left and top most points, in important for pasting only a portion of the selected region- so that the pasted region is in tact
            public double OriginalTopMost { get { return this.originalTopmost; } set { this.originalTopmost = value; } }

            /// <summary>
            /// OriginalList and TobBePastedList are paired by index: the copy at position i takes
            /// its offset from the original at position i. Both lists must hold the same components
            /// in the same order. A null canvas is rejected here, so the null checks in Execute and
            /// Undo only matter if designCanvas is set to null later.
            /// </summary>
            public CopyAndPaste(List<UIElement> originalList, List<UIElement> tobePastedList, DesignCanvas canvas, double originalleftmost, double originaltopmost, double mouseX, double mouseY)
            {
                if (canvas == null)
                    throw new ArgumentNullException("canvas");

                OriginalList = originalList;
                TobBePastedList = tobePastedList;
                designCanvas = canvas;
                OriginalLeftMost = originalleftmost;
                OriginalTopMost = originaltopmost;
                MouseX = mouseX;
                MouseY = mouseY;
            }

       
            public void Execute()//execute same as add
            {
                if (designCanvas != null)
                {
                    for (int i = 0; i < TobBePastedList.Count; i++)
                    {
                        // The pasted group keeps its layout, with its top-left corner at the mouse
                        // point. For example, with leftmost 100, original left 140 and mouse 300,
                        // x is -40, so the copy's left is 340.
                        double x = OriginalLeftMost - Canvas.GetLeft(OriginalList[i]);
                        double y = OriginalTopMost - Canvas.GetTop(OriginalList[i]);//taking a mind bending round about way to paste the component down on the canvas. Since they are being copied relative to whatver part of the orginal component that was selected, we must keep the copied component relative to the last paste. Keeping track of the left and top most to maintain this relativity.
                        Canvas.SetLeft(TobBePastedList[i], MouseX-x);//set the components left and top to the mouse click location
                        Canvas.SetTop(TobBePastedList[i], MouseY-y);
                        // Redo calls Execute again. An element already on the canvas is only
                        // moved, not added a second time, since WPF will not take the same element
                        // as a child twice.
                        if (!designCanvas.Children.Contains(TobBePastedList[i]))//add it onto the designer canvas as well
                            designCanvas.Children.Add(TobBePastedList[i]);

                        //shifting terminal coordinates now that they have been pasted into new place

                        if (this.tobePastedList[i].ToString().Contains("Capacitor"))
                        {
                            // The type is picked from the ToString text, which relies on it
                            // including the class name. The first matching branch wins, so the
                            // order of the checks counts. Terminals are worked out from the new
                            // left and top, so this has to follow SetLeft and SetTop.
                            Capacitor cm = this.tobePastedList[i] as Capacitor;
                            // Terminals sit 100 units in from each side. For example, with left
                            // 340, width 300, top 50 and height 80, the input is at (441, 90) and
                            // the output at (539, 90).
                            cm.InputTerminalCoord = new Point(Canvas.GetLeft(cm) + 1 + 100, Canvas.GetTop(cm) + cm.Height/2);
                            cm.OutputTerminalCoord = new Point(Canvas.GetLeft(cm) + cm.Width - 1 - 100, Canvas.GetTop(cm) + cm.Height/2);
                        }
                        else if (this.tobePastedList[i].ToString().Contains("Dual"))
                        {
                            Dual cm = this.tobePastedList[i] as Dual;
                            // With height 200 and top 0, the input is at y 75, the first output at
                            // y 35 and the second output at y 115.
                            cm.InputTerminalCoord = new Point(Canvas.GetLeft(cm) + 1 + 100, Canvas.GetTop(cm) + (cm.Height-50) / 2);
                            cm.OutputTerminalCoord1 = new Point(Canvas.GetLeft(cm) + cm.Width - 1 - 100, Canvas.GetTop(cm) + 35);
                            cm.OutputTerminalCoord2 = new Point(Canvas.GetLeft(cm) + cm.Width - 1 - 100, Canvas.GetTop(cm) + (cm.Height - 50 - 30 - 5));
                        }
                        else if (this.tobePastedList[i].ToString().Contains("LDO"))
                        {
                            LDO cm = this.tobePastedList[i] as LDO;
                            // The pins are centred on the height less 30 units, so a height of 130
                            // puts them at top plus 50.
                            cm.InputTerminalCoord = new Point(Canvas.GetLeft(cm) + 1 + 100, Canvas.GetTop(cm) + (cm.Height-30)/2);
                            cm.OutputTerminalCoord = new Point(Canvas.GetLeft(cm) + cm.Width - 1 - 100, Canvas.GetTop(cm) + (cm.Height - 30) / 2);
                        }
                        else if(this.tobePastedList[i].ToString().Contains("Load"))
                        {
                            Load cm = this.tobePastedList[i] as Load;
                            cm.InputTerminalCoord = new Point(Canvas.GetLeft(cm) + 1 + 100, Canvas.GetTop(cm) + cm.Height / 2);
                        }
                        else if (this.tobePastedList[i].ToString().Contains("Power"))
                        {
                            Power cm = this.tobePastedList[i] as Power;
                            cm.OutputTerminalCoord = new Point(Canvas.GetLeft(cm) + cm.Width - 1 - 100, Canvas.GetTop(cm) + cm.Height / 2);
                        }
                        else if (this.tobePastedList[i].ToString().Contains("Resistor"))
                        {
                            Resistor cm = this.tobePastedList[i] as Resistor;
                            cm.InputTerminalCoord = new Point(Canvas.GetLeft(cm) + 1 + 100, Canvas.GetTop(cm) + (cm.Height-30)/2);
                            cm.OutputTerminalCoord = new Point(Canvas.GetLeft(cm) + cm.Width - 1 - 100, Canvas.GetTop(cm) + (cm.Height - 30) / 2);
                        }
                        else if (this.tobePastedList[i].ToString().Contains("Single"))
                        {
                            Single cm = this.tobePastedList[i] as Single;
                            cm.InputTerminalCoord = new Point(Canvas.GetLeft(cm) + 1 + 100, Canvas.GetTop(cm) + (cm.Height - 30) / 2);
                            cm.OutputTerminalCoord = new Point(Canvas.GetLeft(cm) + cm.Width - 1 - 100, Canvas.GetTop(cm) + (cm.Height - 30) / 2);
                        }
                    }
                }

            }

            public void Undo()//undo same as delete
            {
                // This only removes elements and leaves the positions set by Execute. Redo sets
                // them again from the same mouse point, so the paste returns to where it was.
                // Elements already gone are skipped, so a second Undo changes nothing.
                if (designCanvas != null)
                {
                    for (int i = 0; i < this.tobePastedList.Count; i++)
                    {
                        if (designCanvas.Children.Contains(TobBePastedList[i]))
                            designCanvas.Children.Remove(TobBePastedList[i]);
                    }
                }
            }

            public void Redo()//a redo is the same as re-executing it
            {
                Execute(); 
            }

            /// <summary>
            /// Both setters drop the value, so the title always reads Paste and the grouping is
            /// always 0.
            /// </summary>
            public string Title { get { return ("Paste"); } set { } }
            public int Grouping { get { return 0; } set { } }
         
        }
}
