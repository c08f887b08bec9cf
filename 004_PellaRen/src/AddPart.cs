/*
 * Adds one UI element to a design canvas as an undoable command. Execute and Redo add the element
 * only when it is not already a child. Undo takes the element off and, for a LineArrow or a
 * Rectangle, also takes off companion Thumb handles whose Name contains the element's Name plus a
 * suffix. Those handles are recorded in a list that Redo puts back and then clears, so Undo and
 * Redo are expected to alternate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;
using Microsoft.Expression.Controls;


namespace PellaRen
{
    class AddPart : IDiagramCommand
    {
        private DesignCanvas _designCanvas;
        private UIElement _uiElement;
        /// <summary>
        /// Holds only the handles taken off by the latest Undo; it is cleared at the start of each
        /// Undo and after each Redo.
        /// </summary>
        private List<UIElement> _removedHandles = new List<UIElement>();

        public DesignCanvas designCanvas
        {
            get { return _designCanvas; }
            set { _designCanvas = value; }
        }

        public UIElement uiElement
        {
            get { return _uiElement; }
            set { _uiElement = value; }
        }
      
        //Constructor
        public AddPart(DesignCanvas canvas, UIElement element)
        {
            // Both arguments are required, so a null is rejected here rather than on the first
            // Execute.
            if (null == canvas) throw new ArgumentNullException("canvas");
            if (null == element) throw new ArgumentNullException("element");
            
            designCanvas = canvas;
            uiElement = element;
        }

        /// <summary>
        /// Perform the command.
        /// </summary>
        public void Execute()
        {
            // WPF allows a child only once in a panel's Children, so adding it again would throw;
            // this check makes a repeated Execute do nothing.
            if (uiElement != null && !designCanvas.Children.Contains(uiElement))
            {   
                designCanvas.Children.Add(uiElement);
            }
            
        }

        //Undo Command
        public void Undo()
        {
            
            if (uiElement != null && designCanvas.Children.Contains(uiElement))
            {
                // Clearing first keeps the list limited to this Undo's removals.
                _removedHandles.Clear();
                designCanvas.Children.Remove(uiElement);
                if (uiElement is LineArrow)
                {
                    LineArrow capa = uiElement as LineArrow;
                    // These fresh Thumbs act as defaults: if no child matches, RemoveHandle sees a
                    // Thumb that is not on the canvas and skips it. When several children match,
                    // the last one found wins.
                    Thumb begin = new Thumb();
                    Thumb end = new Thumb();
                    Thumb mid = new Thumb();
                    foreach (object findThumb in designCanvas.Children)
                    {
                        FrameworkElement findele = (FrameworkElement)findThumb;
                        if(findele.Name.Contains(capa.Name + "_Start"))
                        {
                            begin = findele as Thumb;
                        }
                        if (findele.Name.Contains(capa.Name + "_Mid"))
                        {
                            mid = findele as Thumb;
                        }
                        if (findele.Name.Contains(capa.Name + "_End"))
                        {
                            end = findele as Thumb;
                        }
                    }
                    RemoveHandle(begin);
                    RemoveHandle(mid);
                    RemoveHandle(end);
                }

                // The else-if lets each child count as at most one handle, drag or resize.
                if (uiElement is Rectangle)
                {
                    Rectangle rect = uiElement as Rectangle;
                    Thumb dragThumb = new Thumb();
                    Thumb rszThumb = new Thumb();

                    foreach (object findThumb in designCanvas.Children)
                    {
                        FrameworkElement findele = (FrameworkElement)findThumb;
                        if (findele.Name.Contains(rect.Name + "_RectDrag"))
                            dragThumb = findele as Thumb;
                        else if (findele.Name.Contains(rect.Name + "_RectRsz"))
                            rszThumb = findele as Thumb;
                    }
                    RemoveHandle(dragThumb);
                    RemoveHandle(rszThumb);

                }
            
            
            }
        }

        /// <summary>
        /// Only a handle actually on the canvas is removed and recorded, so a null or missing
        /// handle is never restored by Redo.
        /// </summary>
        private void RemoveHandle(Thumb handle)
        {
            if (handle != null && designCanvas.Children.Contains(handle))
            {
                designCanvas.Children.Remove(handle);
                _removedHandles.Add(handle);
            }
        }

        // Repeat Command
        public void Redo()
        {
            if (uiElement != null && !designCanvas.Children.Contains(uiElement))
            {
                designCanvas.Children.Add(uiElement);
                // Handles are re-added after the element, so they come later in Children and draw
                // above it at equal ZIndex.
                foreach (UIElement handle in _removedHandles)
                {
                    if (!designCanvas.Children.Contains(handle))
                        designCanvas.Children.Add(handle);
                }
                _removedHandles.Clear();
            }
        }

        public string Title
        {
            get
            {
                
                // Gives, for example, "AddSystem.Windows.Shapes.Rectangle" for a Rectangle
                // element; the setter ignores assigned values.
                return "Add" + this.uiElement.GetType().ToString();
            }

            set
            {
                
            }
        }

        public int Grouping
        {
            get
            {
                // Always 0, and the setter ignores values.
                return 0;
            }

            set
            {
                
            }
        }
    }   
}
