/*
 * SystemTab.ClickPart.cs
 * 
 * Tab layout for Multiple Frames --> Each tab is a different frame/design of a system
 * 
 */

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace PellaRen
{
    public partial class SystemTab : TabItem
    {
        /// <summary>
        /// Handles a click on an element of this tab's design, choosing behaviour by the element's
        /// general type (part or symbol) and by the global MainWindow.mode. In Select mode it
        /// updates the selection list for that type and changes the element's look to mark it as
        /// selected or not. In Delete mode it wraps the clicked element in a Delete command and
        /// runs it through undoRedoStack so the deletion can be undone. Clicks whose type is
        /// neither BasePart nor Symbol, or in any other mode, change nothing.
        /// </summary>
        public void ClickPart(object sender, RoutedEventArgs e)
        {
            // Focus moves to this tab and any pending left-button state is cleared before the
            // selection or delete logic runs.
            this.Focus();
            ClearMouseLeftDown();

            // The routed event's Source is read as a BaseUIElement, and its Type field picks the
            // branch below; the typed cast inside each branch is checked separately for null.
            BaseUIElement element = (e.Source as BaseUIElement);

            if (element.Type == GeneralType.BasePart)
            {
                BasePart clickedItem = e.Source as BasePart;

                // The as-cast yields null when Source is not actually a BasePart, in which case
                // the click is ignored.
                if (clickedItem != null)
                {
                    if (MainWindow.mode == Mode.Select)
                    {
                        // With no Shift or Ctrl key held, a click replaces the selection:
                        // ClearSelectedParts runs first, so the clicked part is added afterwards.
                        // Holding any of the four modifier keys toggles the part instead.
                        if (!(Keyboard.IsKeyDown(Key.LeftShift)) &&
                            !(Keyboard.IsKeyDown(Key.RightShift)) &&
                            !(Keyboard.IsKeyDown(Key.LeftCtrl)) &&
                            !(Keyboard.IsKeyDown(Key.RightCtrl)))
                        {
                            ClearSelectedParts();

                            selectedParts.Add(e.Source as BasePart);

                            // The selected look is an aqua thumb background at 0.3 opacity plus a
                            // 3-pixel aqua outline; deselecting reverts to a 2-pixel outline and a
                            // fully transparent thumb.
                            clickedItem.MainThumb.Background = Brushes.Aqua;
                            clickedItem.MainThumb.Opacity = 0.3;

                            clickedItem.Rectangle.StrokeThickness = 3;
                            clickedItem.Rectangle.Stroke = Brushes.Aqua;
                        }
                        else
                        {
                            // Toggle mode: a part already in the list is removed and
                            // un-highlighted, otherwise it is added and highlighted.
                            if (selectedParts.Contains(e.Source as BasePart))
                            {
                                selectedParts.Remove(e.Source as BasePart);

                                clickedItem.MainThumb.Background = Brushes.Transparent;
                                clickedItem.MainThumb.Opacity = 0;

                                clickedItem.Rectangle.StrokeThickness = 2;
                                // The restored outline is black only for a part that is neither
                                // Net nor Capacitor and has VisualType 0. For example, a
                                // Capacitor, or any part with a nonzero VisualType, goes back to a
                                // transparent outline.
                                if (clickedItem.SubType != SubType.Net && clickedItem.SubType != SubType.Capacitor && clickedItem.VisualType == 0)
                                {
                                    clickedItem.Rectangle.Stroke = Brushes.Black;
                                }
                                else
                                {
                                    clickedItem.Rectangle.Stroke = Brushes.Transparent;
                                }
                                
                            }
                            else
                            {
                                selectedParts.Add(e.Source as BasePart);

                                clickedItem.MainThumb.Background = Brushes.Aqua;
                                clickedItem.MainThumb.Opacity = 0.3;

                                clickedItem.Rectangle.StrokeThickness = 3;
                                clickedItem.Rectangle.Stroke = Brushes.Aqua;
                            }
                        }

                        // After each select-mode click the debug log lists every selected part as
                        // subtype and ID, or notes that none are selected.
                        if (_selectedParts.Count > 0)
                        {
                            MainWindow.debugWrite("Selected Parts:\r\n");
                            foreach (BasePart part in _selectedParts)
                            {
                                MainWindow.debugWrite("\t" + part.SubType + " " + part.ID + "\r\n");
                            }
                        }
                        else
                        {
                            MainWindow.debugWrite("No Selected Parts\r\n");
                        }
                    }
                    else if (MainWindow.mode == Mode.Delete)
                    {
                        // The single clicked part goes into a one-element list.
                        // WireUpdate(elements) is evaluated before the Delete is built and is
                        // passed to it. Executing through undoRedoStack records the command, and
                        // UpdateUndoRedoButtons then refreshes the button state.
                        List<BaseUIElement> elements = new List<BaseUIElement>();
                        elements.Add(clickedItem);
                        Delete delete = new Delete(this, elements, WireUpdate(elements));
                        undoRedoStack.Execute(delete);
                        UpdateUndoRedoButtons();
                    }
                }
            }
            else if (element.Type == GeneralType.Symbol)
            {
                // Symbols follow the same select/toggle/delete pattern as parts, but they are
                // tracked in selectedSymbols and highlighted through Opacity plus a change that
                // depends on SubType.
                Symbol clickedItem = e.Source as Symbol;

                if (clickedItem != null)
                {
                    if (MainWindow.mode == Mode.Select)
                    {
                        if (!(Keyboard.IsKeyDown(Key.LeftShift)) &&
                            !(Keyboard.IsKeyDown(Key.RightShift)) &&
                            !(Keyboard.IsKeyDown(Key.LeftCtrl)) &&
                            !(Keyboard.IsKeyDown(Key.RightCtrl)))
                        {
                            // A plain click starts a new selection: ClearSelectedParts runs before
                            // the clicked symbol is added.
                            ClearSelectedParts();

                            selectedSymbols.Add(e.Source as Symbol);

                            clickedItem.Opacity = 0.30;
                            if (clickedItem.SubType == SubType.Line)
                            {
                                // For Line and Rectangle symbols, the current stroke is saved in
                                // color before it is painted aqua, so deselecting can put the
                                // original brush back. Labels save nothing, because their
                                // background simply switches between aqua and transparent.
                                clickedItem.color = clickedItem.Line.Stroke;
                                clickedItem.Line.Stroke = Brushes.Aqua;
                            }
                            else if (clickedItem.SubType == SubType.Label)
                            {
                                clickedItem.Label.Background = Brushes.Aqua;
                            }
                            else if (clickedItem.SubType == SubType.Rectangle)
                            {
                                clickedItem.color = clickedItem.Rectangle.Stroke;
                                clickedItem.Rectangle.Stroke = Brushes.Aqua;
                            }
                        }
                        else
                        {
                            if (selectedSymbols.Contains(e.Source as Symbol))
                            {
                                selectedSymbols.Remove(e.Source as Symbol);

                                // Deselecting restores full opacity and, for lines and rectangles,
                                // the stroke that was saved in color when the symbol was selected.
                                clickedItem.Opacity = 1;
                                if (clickedItem.SubType == SubType.Line)
                                {
                                    clickedItem.Line.Stroke = clickedItem.color;
                                }
                                else if (clickedItem.SubType == SubType.Label)
                                {
                                    clickedItem.Label.Background = Brushes.Transparent;
                                }
                                else if (clickedItem.SubType == SubType.Rectangle)
                                {
                                    clickedItem.Rectangle.Stroke = clickedItem.color;
                                }
                            }
                            else
                            {
                                // Adding with a modifier held applies the same highlight as a
                                // plain click, including saving the current stroke first.
                                selectedSymbols.Add(e.Source as Symbol);

                                clickedItem.Opacity = 0.30;
                                if (clickedItem.SubType == SubType.Line)
                                {
                                    clickedItem.color = clickedItem.Line.Stroke;
                                    clickedItem.Line.Stroke = Brushes.Aqua;
                                }
                                else if (clickedItem.SubType == SubType.Label)
                                {
                                    clickedItem.Label.Background = Brushes.Aqua;
                                }
                                else if (clickedItem.SubType == SubType.Rectangle)
                                {
                                    clickedItem.color = clickedItem.Rectangle.Stroke;
                                    clickedItem.Rectangle.Stroke = Brushes.Aqua;
                                }
                            }
                        }

                        // This check looks at selectedSymbols, so the "No Selected Symbols"
                        // message appears once the last symbol has been toggled off.
                        if (selectedSymbols.Count > 0)
                        {
                            MainWindow.debugWrite("Selected Parts:\r\n");
                            foreach (BasePart part in _selectedParts)
                            {
                                MainWindow.debugWrite("\t" + part.SubType + " " + part.ID + "\r\n");
                            }
                        }
                        else
                        {
                            MainWindow.debugWrite("No Selected Symbols\r\n");
                        }
                    }
                    else if (MainWindow.mode == Mode.Delete)
                    {
                        // Deleting a symbol goes through the same undoable Delete command path as
                        // deleting a part.
                        List<BaseUIElement> elements = new List<BaseUIElement>();
                        elements.Add(clickedItem);
                        Delete delete = new Delete(this, elements, WireUpdate(elements));
                        undoRedoStack.Execute(delete);
                        UpdateUndoRedoButtons();
                    }
                }
            }
        }
    }
}
