/*
 * Lets the user change the dash pattern and stroke thickness of a LineArrow or Rectangle comment
 * on the design canvas, and records the change so it can be undone and redone. Execute works out
 * which of four preset dash patterns the element currently uses and preselects it in a
 * ChangeCommentStyle dialog along with the current thickness. If the dialog closes through OK,
 * Execute writes the chosen values to the element. The values Undo restores come from the
 * constructor. The values Redo applies are captured at the end of Execute, so Redo depends on
 * Execute having run first.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Microsoft.Expression.Controls;
using System.Windows.Shapes;

namespace PellaRen
{
    class ChangingCommentStyle : IDiagramCommand
    {
        #region Properties

        DesignCanvas _designCanvas;
        public DesignCanvas designCanvas
        {
            get { return _designCanvas; }
            set { _designCanvas = value; }
        }

        UIElement _uiElement;
        public UIElement uiElement
        {
            get { return _uiElement; }
            set { _uiElement = value; }
        }

        /// <summary>
        /// Stroke thickness that Undo writes back to the element. It comes from the caller and is
        /// not read from the element here.
        /// </summary>
        double _strokethickness;
        public double strokethickness
        {
            get { return _strokethickness; }
            set { _strokethickness = value; }
        }

        /// <summary>
        /// Dash pattern that Undo writes back to the element exactly as given, null included.
        /// </summary>
        DoubleCollection _strokedasharray;
        public DoubleCollection strokedasharray
        {
            get { return _strokedasharray; }
            set { _strokedasharray = value; }
        }

        /// <summary>
        /// Filled in by Execute from the element after the dialog closes. It stays 0 until then, so
        /// a Redo run before Execute would set the thickness to 0.
        /// </summary>
        double _newstrokethickness;
        public double newstrokethickness
        {
            get { return _newstrokethickness; }
            set { _newstrokethickness = value; }
        }

         DoubleCollection _newstrokedasharray;
         public DoubleCollection newstrokedasharray
        {
            get { return _newstrokedasharray; }
            set { _newstrokedasharray = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Only the canvas and element are checked for null; the thickness and dash values are
        /// stored without checks as the Undo state.
        /// </summary>
        public ChangingCommentStyle(DesignCanvas canvas, UIElement element, double Strokethickness, DoubleCollection Strokedasharray)
        {
            if (canvas == null)
                throw new ArgumentNullException("canvas");
            if (element == null)
                throw new ArgumentNullException("element");

            this.designCanvas = canvas;
            this.uiElement = element;
            this.strokedasharray = Strokedasharray;
            this.strokethickness = Strokethickness;
        }
        #endregion


        #region Command Members

        /// <summary>
        /// Compares element by element through SequenceEqual, so length and order both matter:
        /// {6,1} matches the third preset but {6,1,1,1} does not. A null current array matches no
        /// preset.
        /// </summary>
        static bool SameDashes(DoubleCollection current, DoubleCollection style)
        {
            return current != null && current.SequenceEqual(style);
        }

        /// <summary>
        /// Performs the command
        /// </summary>
        public void Execute()
        {
            // Does nothing once the element is no longer a child of the canvas.
            if (uiElement != null && designCanvas.Children.Contains(uiElement))
            {
                // The four presets are built again on every call, in the order of the dialog's
                // style indices 0 to 3. Each assignment below therefore gives the element its own
                // new collection.
                DoubleCollection Doublenormal = new DoubleCollection();
                Doublenormal.Add(2);
                Doublenormal.Add(0);

                DoubleCollection Doublesmalldots = new DoubleCollection();
                Doublesmalldots.Add(3);
                Doublesmalldots.Add(1);

                DoubleCollection DoubleNormaldots = new DoubleCollection();
                DoubleNormaldots.Add(6);
                DoubleNormaldots.Add(1);

                DoubleCollection DoubleDashdotdot = new DoubleCollection();
                DoubleDashdotdot.Add(6);
                DoubleDashdotdot.Add(1);
                DoubleDashdotdot.Add(1);
                DoubleDashdotdot.Add(1);
                // Only LineArrow and Rectangle are handled. Any other element type passes through
                // Execute with no dialog shown and no change made.
                if (uiElement is LineArrow)
                {
                    LineArrow Linearrow = uiElement as LineArrow;

                    ChangeCommentStyle chngstyle = new ChangeCommentStyle();
                    // Preselects the dialog entry matching the current pattern. If no preset
                    // matches, SelectedIndex keeps whatever value the dialog started with.
                    if (SameDashes(Linearrow.StrokeDashArray, Doublenormal)) { chngstyle.SelectStyle.SelectedIndex = 0; }

                    else if (SameDashes(Linearrow.StrokeDashArray, Doublesmalldots)) { chngstyle.SelectStyle.SelectedIndex = 1; }

                    else if (SameDashes(Linearrow.StrokeDashArray, DoubleNormaldots)) { chngstyle.SelectStyle.SelectedIndex = 2; }

                    else if (SameDashes(Linearrow.StrokeDashArray, DoubleDashdotdot)) { chngstyle.SelectStyle.SelectedIndex = 3; }

                    chngstyle.SelectSize.Text = (Linearrow.StrokeThickness).ToString();
                    chngstyle.ShowDialog();
                    // The element is changed only when the dialog reports that its OK button was
                    // used. Otherwise its stroke is left as it was.
                    if (chngstyle.OK_btn_click)
                    {
                        Linearrow.StrokeThickness = Convert.ToDouble(chngstyle.SelectSize.Text);
                        // There is no default case, so an index outside 0 to 3 keeps the old dash
                        // array, while the thickness above has already been updated.
                        switch (chngstyle.SelectStyle.SelectedIndex)
                        {
                            case 0:
                                Linearrow.StrokeDashArray = Doublenormal;
                                break;
                            case 1:
                                Linearrow.StrokeDashArray = Doublesmalldots;
                                break;
                            case 2:
                                Linearrow.StrokeDashArray = DoubleNormaldots;
                                break;
                            case 3:
                                Linearrow.StrokeDashArray = DoubleDashdotdot;
                                break;

                        }
                    }
                    // These values are captured whether or not OK was pressed. After a cancel,
                    // Redo therefore reapplies the element's unchanged stroke.
                    newstrokedasharray = Linearrow.StrokeDashArray; 
                    newstrokethickness= Linearrow.StrokeThickness;
                }
                else if (uiElement is Rectangle)
                {
                    // Same flow as the LineArrow branch, repeated for Rectangle, which has its own
                    // StrokeDashArray and StrokeThickness properties.
                    Rectangle rectangle = uiElement as Rectangle;
                    ChangeCommentStyle chngstyle = new ChangeCommentStyle();
                    if (SameDashes(rectangle.StrokeDashArray, Doublenormal)) { chngstyle.SelectStyle.SelectedIndex = 0; }
                    else if (SameDashes(rectangle.StrokeDashArray, Doublesmalldots)) { chngstyle.SelectStyle.SelectedIndex = 1; }

                    else if (SameDashes(rectangle.StrokeDashArray, DoubleNormaldots)) { chngstyle.SelectStyle.SelectedIndex = 2; }

                    else if (SameDashes(rectangle.StrokeDashArray, DoubleDashdotdot)) { chngstyle.SelectStyle.SelectedIndex = 3; }

                    chngstyle.SelectSize.Text =(rectangle.StrokeThickness).ToString();
                    chngstyle.ShowDialog();
                    if (chngstyle.OK_btn_click)
                    {
                        rectangle.StrokeThickness = Convert.ToDouble(chngstyle.SelectSize.Text);
                        switch (chngstyle.SelectStyle.SelectedIndex)
                        {
                            case 0:
                                rectangle.StrokeDashArray = Doublenormal;
                                break;
                            case 1:
                                rectangle.StrokeDashArray = Doublesmalldots;
                                break;
                            case 2:
                                rectangle.StrokeDashArray = DoubleNormaldots;
                                break;
                            case 3:
                                rectangle.StrokeDashArray = DoubleDashdotdot;
                                break;

                        }
                    }
                    newstrokedasharray = rectangle.StrokeDashArray;
                    newstrokethickness = rectangle.StrokeThickness;

                }   
            }
        }

        /// <summary>
        /// Undoes the command
        /// </summary>
        public void Undo()
        {
            if (uiElement != null && designCanvas.Children.Contains(uiElement))
            {
                if (uiElement is LineArrow)
                {
                    LineArrow Linearrow = uiElement as LineArrow;
                    // Restores the constructor values directly, so Undo does not depend on Execute
                    // having run.
                    Linearrow.StrokeDashArray = strokedasharray;
                    Linearrow.StrokeThickness = strokethickness;
                }
                else if (uiElement is Rectangle)
                {
                    Rectangle rectangle = uiElement as Rectangle;
                    rectangle.StrokeDashArray = strokedasharray;
                    rectangle.StrokeThickness = strokethickness;
                }   
            }
        }


        /// <summary>
        /// Redoes the command
        /// </summary>
        public void Redo()
        {
            if (uiElement != null && designCanvas.Children.Contains(uiElement))
            {
                if (uiElement is LineArrow)
                {
                    LineArrow Linearrow = uiElement as LineArrow;
                    // Applies the values Execute read back from the element, not the dialog's
                    // selection.
                    Linearrow.StrokeDashArray =newstrokedasharray;
                    Linearrow.StrokeThickness = newstrokethickness;
                }
                else if (uiElement is Rectangle)
                {
                    Rectangle rectangle = uiElement as Rectangle;
                    rectangle.StrokeDashArray = newstrokedasharray;
                    rectangle.StrokeThickness = newstrokethickness;
                }
            }
        }


        /// <summary>
        /// Gets the title/description of this command
        /// </summary>
        public string Title
        {
            // Plain concatenation with the element's ToString result; no separator is added before
            // it.
            get { return "Change Style for" + uiElement.ToString(); }
            set { }
        }

        public int Grouping
        {
            // Always 0; the setter throws away any value.
            get { return 0; }
            set { }
        }
        #endregion
    }
}
