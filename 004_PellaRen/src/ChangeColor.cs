/*
 * Recolors one diagram element as an undoable command. The constructor stores the element with its
 * previous brush and the new brush; Execute and Redo apply the new brush, and Undo puts the
 * previous one back. All three run the same ordered chain of type tests on the stored element, and
 * the first matching type decides which parts are painted: a shape's fill and terminal rectangles,
 * a text box's foreground, or a line's or rectangle's stroke. For the DesignCanvas the brush also
 * goes to two controls of the main window, and LoadPropertyWindow later reads its own background
 * from one of them. Elements of any other type are left unchanged, and no error is raised.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Expression.Controls;

namespace PellaRen
{
    /// <summary>
    /// Undoable command that changes the color of a diagram element.
    /// </summary>
    internal class ChangeColor : IDiagramCommand
    {
        /// <summary>
        /// Backing field for uiElement. The constructor sets it, but the public setter can replace
        /// it later; a null value makes Execute, Undo and Redo skip all work.
        /// </summary>
        UIElement _uiElement;


        public UIElement uiElement
        {
            get { return _uiElement; }
            set { _uiElement = value; }
        }

        /// <summary>
        /// Brush the element had before the change. Undo applies it, and the constructor rejects
        /// null for it.
        /// </summary>
        SolidColorBrush _initColor;
        public SolidColorBrush initColor
        {
            get { return _initColor; }
            set { _initColor = value; }
        }

        /// <summary>
        /// Brush to apply, used by Execute and Redo. The constructor does not check it for null, so
        /// a null brush passes through and is assigned as a null Fill, Stroke, Foreground or
        /// Background.
        /// </summary>
        SolidColorBrush _newColor;
        public SolidColorBrush newColor
        {
            get { return _newColor; }
            set { _newColor = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeColor"/> class.
        /// </summary>
        /// <param name="element">The UI element.</param>
        /// <param name="InitColor">The initial color.</param>
        /// <param name="Newcolor">The new color.</param>
        /// <exception cref="System.ArgumentNullException">element</exception>
        public ChangeColor(UIElement element, SolidColorBrush InitColor, SolidColorBrush Newcolor)
        {
            // The element is tested first, so when both it and InitColor are null the exception
            // names the element.
            if (element == null)
                throw new System.ArgumentNullException("element");

            if (InitColor == null)
                throw new System.ArgumentNullException("InitBrush");

            // Storing the values changes nothing on screen; the element keeps its look until
            // Execute runs.
            this.uiElement = element;
            this.initColor = InitColor;
            this.newColor = Newcolor;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public void Execute()
        {
            // Guards against an element cleared through the public setter after construction.
            if (uiElement != null)
            {
                // After the next line acolor refers to the very brush held in newColor. Every
                // branch, including the Load branch that reads newColor directly, therefore
                // assigns one shared brush object to all painted parts.
                SolidColorBrush acolor = new SolidColorBrush();
                acolor = newColor;

                // The tests run in order and stop at the first match. An element that is an
                // instance of more than one listed type is painted only by the earliest branch.
                if (this.uiElement is Load)
                {
                    Load controlInfo = new Load();
                    controlInfo = this.uiElement as Load;
                    // A Load, like a Power, has a single TerminalRect, so only two rectangles get
                    // the brush. The other component types paint three or four.
                    controlInfo.OuterRect.Fill = newColor;
                    controlInfo.TerminalRect.Fill = newColor;
                }
                else if (this.uiElement is Power)
                {
                    Power controlInfo = new Power();
                    controlInfo = this.uiElement as Power;
                    controlInfo.OuterRect.Fill = acolor;
                    controlInfo.TerminalRect.Fill = acolor;
                }
                else if (this.uiElement is Single)
                {
                    Single controlInfo = new Single();
                    controlInfo = this.uiElement as Single;
                    // Single, Resistor, LDO and Capacitor expose the same three rectangles (body,
                    // input, output), so their branches differ only in the cast.
                    controlInfo.OuterRect.Fill = acolor;
                    controlInfo.InputTerminalRect.Fill = acolor;
                    controlInfo.OutputTerminalRect.Fill = acolor;
                }
                else if (this.uiElement is Dual)
                {
                    Dual controlInfo = new Dual();
                    controlInfo = this.uiElement as Dual;
                    controlInfo.OuterRect.Fill = acolor;
                    controlInfo.InputTerminalRect.Fill = acolor;
                    // Dual has two output terminals, so four rectangles in all receive the brush.
                    controlInfo.OutputTerminalRect1.Fill = acolor;
                    controlInfo.OutputTerminalRect2.Fill = acolor;
                }
                else if (this.uiElement is Resistor)
                {
                    Resistor controlInfo = new Resistor();
                    controlInfo = this.uiElement as Resistor;
                    controlInfo.OuterRect.Fill = acolor;
                    controlInfo.InputTerminalRect.Fill = acolor;
                    controlInfo.OutputTerminalRect.Fill = acolor;
                }
                else if (this.uiElement is LDO)
                {
                    LDO controlInfo = new LDO();
                    controlInfo = this.uiElement as LDO;
                    controlInfo.OuterRect.Fill = acolor;
                    controlInfo.InputTerminalRect.Fill = acolor;
                    controlInfo.OutputTerminalRect.Fill = acolor;
                }
                else if (this.uiElement is Capacitor)
                {
                    Capacitor controlInfo = new Capacitor();
                    controlInfo = this.uiElement as Capacitor;
                    controlInfo.OuterRect.Fill = acolor;
                    controlInfo.InputTerminalRect.Fill = acolor;
                    controlInfo.OutputTerminalRect.Fill = acolor;
                }
                else if (this.uiElement is Text_box)
                {
                    Text_box controlInfo = new Text_box();
                    controlInfo = this.uiElement as Text_box;
                    // A text box is recolored through its text's Foreground, so only the lettering
                    // changes, not any background.
                    controlInfo.TextControl.MyText.Foreground = acolor;
                }
                else if (this.uiElement is LineArrow)
                {
                    LineArrow controlInfo = new LineArrow();
                    controlInfo = this.uiElement as LineArrow;
                    // Connector lines take the brush as their Stroke.
                    controlInfo.Stroke = acolor;
                }
                else if (this.uiElement is System.Windows.Shapes.Rectangle) // selection rectangle
                {
                    System.Windows.Shapes.Rectangle controlInfo = new System.Windows.Shapes.Rectangle();
                    controlInfo = this.uiElement as System.Windows.Shapes.Rectangle;
                    // Any Rectangle not caught by an earlier branch has its outline (Stroke)
                    // changed, not its Fill.
                    controlInfo.Stroke = acolor;
                }
                else if (this.uiElement is DesignCanvas)
                {
                    DesignCanvas controlInfo = this.uiElement as DesignCanvas;
                    controlInfo.Background = acolor;
                    // This assumes Application.Current.MainWindow is a MainWindow; otherwise mw is
                    // null and the next line throws.
                    MainWindow mw = Application.Current.MainWindow as MainWindow;
                    // The color button is kept equal to the canvas background. LoadPropertyWindow
                    // copies this Background into its own LayoutRoot when it opens, so dialogs
                    // opened afterwards match the canvas.
                    mw.CanvasColorButton.Background = acolor;
                    mw.LayoutRoot.Background = acolor;
                }

            }
        }

        /// <summary>
        /// Mirrors Execute branch for branch but assigns initColor. After Execute then Undo, every
        /// painted part of the element holds the one InitColor brush, even if some part had a
        /// different brush before Execute.
        /// </summary>
        public void Undo()
        {
            if (uiElement != null)
            {
                // Same order of type tests as Execute, so the same branch is chosen for a given
                // element and the same parts are restored.
                if (this.uiElement is Load)
                {
                    Load controlInfo = new Load();
                    controlInfo = this.uiElement as Load;
                    controlInfo.OuterRect.Fill = initColor;
                    controlInfo.TerminalRect.Fill = initColor;
                }
                else if (this.uiElement is Power)
                {
                    Power controlInfo = new Power();
                    controlInfo = this.uiElement as Power;
                    controlInfo.OuterRect.Fill = initColor;
                    controlInfo.TerminalRect.Fill = initColor;
                }
                else if (this.uiElement is Single)
                {
                    Single controlInfo = new Single();
                    controlInfo = this.uiElement as Single;
                    controlInfo.OuterRect.Fill = initColor;
                    controlInfo.InputTerminalRect.Fill = initColor;
                    controlInfo.OutputTerminalRect.Fill = initColor;
                }
                else if (this.uiElement is Dual)
                {
                    Dual controlInfo = new Dual();
                    controlInfo = this.uiElement as Dual;
                    controlInfo.OuterRect.Fill = initColor;
                    controlInfo.InputTerminalRect.Fill = initColor;
                    controlInfo.OutputTerminalRect1.Fill = initColor;
                    controlInfo.OutputTerminalRect2.Fill = initColor;
                }
                else if (this.uiElement is Resistor)
                {
                    Resistor controlInfo = new Resistor();
                    controlInfo = this.uiElement as Resistor;
                    controlInfo.OuterRect.Fill = initColor;
                    controlInfo.InputTerminalRect.Fill = initColor;
                    controlInfo.OutputTerminalRect.Fill = initColor;
                }
                else if (this.uiElement is LDO)
                {
                    LDO controlInfo = new LDO();
                    controlInfo = this.uiElement as LDO;
                    controlInfo.OuterRect.Fill = initColor;
                    controlInfo.InputTerminalRect.Fill = initColor;
                    controlInfo.OutputTerminalRect.Fill = initColor;
                }
                else if (this.uiElement is Capacitor)
                {
                    Capacitor controlInfo = new Capacitor();
                    controlInfo = this.uiElement as Capacitor;
                    controlInfo.OuterRect.Fill = initColor;
                    controlInfo.InputTerminalRect.Fill = initColor;
                    controlInfo.OutputTerminalRect.Fill = initColor;
                }
                else if (this.uiElement is Text_box)
                {
                    Text_box controlInfo = new Text_box();
                    controlInfo = this.uiElement as Text_box;
                    controlInfo.TextControl.MyText.Foreground = initColor;
                }
                else if (this.uiElement is LineArrow)
                {
                    LineArrow controlInfo = new LineArrow();
                    controlInfo = this.uiElement as LineArrow;
                    // Only the Stroke is restored, matching what Execute changed for lines.
                    controlInfo.Stroke = initColor;
                }
                else if (this.uiElement is System.Windows.Shapes.Rectangle) // selection rectangle
                {
                    System.Windows.Shapes.Rectangle controlInfo = new System.Windows.Shapes.Rectangle();
                    controlInfo = this.uiElement as System.Windows.Shapes.Rectangle;
                    controlInfo.Stroke = initColor;
                }
                else if (this.uiElement is DesignCanvas)
                {
                    DesignCanvas controlInfo = this.uiElement as DesignCanvas;
                    // Restores the canvas and both main-window controls together, so the color
                    // button again matches the canvas.
                    controlInfo.Background = initColor;
                    MainWindow mw = Application.Current.MainWindow as MainWindow;
                    mw.CanvasColorButton.Background = initColor;
                    mw.LayoutRoot.Background = initColor;
                }

            }
        }

        /// <summary>
        /// redoes the color change
        /// </summary>
        public void Redo()
        {
            // Repeats Execute's assignments exactly with newColor. Execute has no other side
            // effects, so calling it again would give the same result.
            if (uiElement != null)
            {
                if (this.uiElement is Load)
                {
                    Load controlInfo = new Load();
                    controlInfo = this.uiElement as Load;
                    controlInfo.OuterRect.Fill = newColor;
                    controlInfo.TerminalRect.Fill = newColor;
                }
                else if (this.uiElement is Power)
                {
                    Power controlInfo = new Power();
                    controlInfo = this.uiElement as Power;
                    controlInfo.OuterRect.Fill = newColor;
                    controlInfo.TerminalRect.Fill = newColor;
                }
                else if (this.uiElement is Single)
                {
                    Single controlInfo = new Single();
                    controlInfo = this.uiElement as Single;
                    controlInfo.OuterRect.Fill = newColor;
                    controlInfo.InputTerminalRect.Fill = newColor;
                    controlInfo.OutputTerminalRect.Fill = newColor;
                }
                else if (this.uiElement is Dual)
                {
                    Dual controlInfo = new Dual();
                    controlInfo = this.uiElement as Dual;
                    controlInfo.OuterRect.Fill = newColor;
                    controlInfo.InputTerminalRect.Fill = newColor;
                    controlInfo.OutputTerminalRect1.Fill = newColor;
                    controlInfo.OutputTerminalRect2.Fill = newColor;
                }
                else if (this.uiElement is Resistor)
                {
                    Resistor controlInfo = new Resistor();
                    controlInfo = this.uiElement as Resistor;
                    controlInfo.OuterRect.Fill = newColor;
                    controlInfo.InputTerminalRect.Fill = newColor;
                    controlInfo.OutputTerminalRect.Fill = newColor;
                }
                else if (this.uiElement is LDO)
                {
                    LDO controlInfo = new LDO();
                    controlInfo = this.uiElement as LDO;
                    controlInfo.OuterRect.Fill = newColor;
                    controlInfo.InputTerminalRect.Fill = newColor;
                    controlInfo.OutputTerminalRect.Fill = newColor;
                }
                else if (this.uiElement is Capacitor)
                {
                    Capacitor controlInfo = new Capacitor();
                    controlInfo = this.uiElement as Capacitor;
                    controlInfo.OuterRect.Fill = newColor;
                    controlInfo.InputTerminalRect.Fill = newColor;
                    controlInfo.OutputTerminalRect.Fill = newColor;
                }
                else if (this.uiElement is Text_box)
                {
                    Text_box controlInfo = new Text_box();
                    controlInfo = this.uiElement as Text_box;
                    controlInfo.TextControl.MyText.Foreground = newColor;
                }
                else if (this.uiElement is LineArrow)
                {
                    LineArrow controlInfo = new LineArrow();
                    controlInfo = this.uiElement as LineArrow;
                    controlInfo.Stroke = newColor;
                }
                else if (this.uiElement is System.Windows.Shapes.Rectangle) // selection rectangle
                {
                    System.Windows.Shapes.Rectangle controlInfo = new System.Windows.Shapes.Rectangle();
                    controlInfo = this.uiElement as System.Windows.Shapes.Rectangle;
                    controlInfo.Stroke = newColor;
                }
                else if (this.uiElement is DesignCanvas)
                {
                    DesignCanvas controlInfo = this.uiElement as DesignCanvas;
                    controlInfo.Background = newColor;
                    MainWindow mw = Application.Current.MainWindow as MainWindow;
                    mw.CanvasColorButton.Background = newColor;
                    mw.LayoutRoot.Background = newColor;
                }

            }
        }
        

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            // Includes the runtime type name, for example "ChangeColor PellaRen.Load". The
            // setter ignores any value.
            get { return ("ChangeColor " + uiElement.GetType().ToString()); }
            set { }
        }

        /// <summary>
        /// Always reports 0 and ignores assignments; ChangeTextSetting does the same.
        /// </summary>
        public int Grouping
        {
            get { return 0; }
            set { }
        }

    }
}
