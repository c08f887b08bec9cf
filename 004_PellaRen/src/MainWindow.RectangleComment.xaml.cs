/*
 * Manages comment rectangles on the design canvas and saves the design to disk. Clicking a
 * rectangle clears other handles from the canvas, gives the rectangle a drag handle and a resize
 * handle, or deletes it through the tab's undo/redo service in Delete mode. Each handle is tied to
 * its rectangle only by name: the rectangle's name plus "_RectDrag" or "_RectRsz". DragDelta moves
 * or resizes the rectangle live, DragStarted stores the starting geometry in window fields, and
 * DragCompleted compares against them to push one undoable DragRectangleComment per gesture. Save,
 * Save As and autosave all write the content through WriteData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace PellaRen
{
    public partial class MainWindow : Window
    {
        #region Element Comment
        /// <summary>
        /// Clicking a rectangle makes it the only element with visible handles. Handles of other
        /// elements are removed, and this rectangle's handles are reused if present or built if
        /// not.
        /// </summary>
        public void RectangleComment_MouseDown(object source, RoutedEventArgs args)
        {
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);
            Rectangle rect_child = source as Rectangle;
            Thumb thumb_rectDrag = new Thumb();
            Thumb thumb_rectRsz = new Thumb();
            List<Thumb> thumbList = new List<Thumb>();
            Thumb thumb_child = new Thumb();
            // Thumbs named with "_Start", "_End" or "_Mid", and the drag or resize handles of
            // other rectangles, are collected for removal. This rectangle's own handles are kept
            // aside instead.
            foreach (FrameworkElement child in designCanvas.Children)
            {
                if (child.Name.Contains("_Start"))
                {
                    thumb_child = child as Thumb;
                    thumbList.Add(child as Thumb);
                }
                else if (child.Name.Contains("_End"))
                {
                    thumb_child = child as Thumb;
                    thumbList.Add(child as Thumb);
                }
                else if (child.Name.Contains("_Mid"))
                {
                    thumb_child = child as Thumb;
                    thumbList.Add(child as Thumb);
                }
                else if (child.Name.Contains("_RectDrag"))
                {
                    // The whole handle name is compared, so a rectangle whose name is a prefix
                    // of another's does not claim that one's handles.
                    if (child.Name == rect_child.Name + "_RectDrag")
                    {
                        thumb_rectDrag = child as Thumb;
                    }
                    else
                    {
                        thumbList.Add(child as Thumb);
                    }
                }
                else if (child.Name.Contains("_RectRsz"))
                {
                    if (child.Name == rect_child.Name + "_RectRsz")
                    {
                        thumb_rectRsz = child as Thumb;
                    }
                    else
                    {
                        thumbList.Add(child as Thumb);
                    }
                }
            }
            
            // Removal runs in a second pass so the children collection is not changed while the
            // foreach above is enumerating it.
            for (int i = 0; i < thumbList.Count; i++)
            {
                designCanvas.Children.Remove(thumbList[i]);
            }
                        
            // A Thumb created above keeps its default empty name unless a match replaced it, so
            // both names being empty means neither handle exists yet. If just one of them exists,
            // nothing is created.
            if (thumb_rectDrag.Name == "" && thumb_rectRsz.Name == "")
            {
                
                // Both handles are 10 by 10 squares.
                int rectangleThumbWidth = 10;
                thumb_rectDrag.Name = rect_child.Name + "_RectDrag";
                thumb_rectRsz.Name = rect_child.Name + "_RectRsz";
                thumb_rectDrag.Width = thumb_rectDrag.Height = rectangleThumbWidth;
                thumb_rectRsz.Width = thumb_rectRsz.Height = rectangleThumbWidth;
                thumb_rectRsz.Opacity = thumb_rectDrag.Opacity = 1;
                thumb_rectDrag.Background = new SolidColorBrush(Colors.White);
                thumb_rectRsz.Background = new SolidColorBrush(Colors.White);

                if (!designCanvas.Children.Contains(thumb_rectDrag)) designCanvas.Children.Add(thumb_rectDrag);
                if (!designCanvas.Children.Contains(thumb_rectRsz)) designCanvas.Children.Add(thumb_rectRsz);

                // Both handles share one z-index taken from the window's _zindex counter, which is
                // then advanced, so they sit above elements given earlier values.
                int zindex;
                Canvas.SetZIndex(thumb_rectDrag, zindex = _zindex++);
                Canvas.SetZIndex(thumb_rectRsz, zindex);
                double left = Canvas.GetLeft(rect_child);
                double top = Canvas.GetTop(rect_child);
                // For a rectangle at left 100, top 50, width 200, height 80: the drag handle goes
                // to top 45 and left 195, centred on the top edge. The resize handle goes to top
                // 120 and left 290, inside the bottom-right corner. rectangleThumbWidth / 2 is
                // integer division, giving 5.
                Canvas.SetTop(thumb_rectDrag, top - rectangleThumbWidth / 2);
                Canvas.SetLeft(thumb_rectDrag, left + (rect_child.Width - rectangleThumbWidth) / 2);
                Canvas.SetTop(thumb_rectRsz, top + rect_child.Height - rectangleThumbWidth);
                Canvas.SetLeft(thumb_rectRsz, left + rect_child.Width - rectangleThumbWidth);                

                // Handlers are attached only when a handle is built, so reused handles are never
                // subscribed twice.
                thumb_rectDrag.DragDelta += new DragDeltaEventHandler(RectDragThumb_DragDelta);
                thumb_rectDrag.MouseEnter += new MouseEventHandler(RectDragThumb_MouseEnter);
                thumb_rectDrag.MouseLeave += new MouseEventHandler(RectDragThumb_MouseLeave);
                thumb_rectDrag.DragStarted += new DragStartedEventHandler(RectDragThumb_DragStarted);
                thumb_rectDrag.DragCompleted += new DragCompletedEventHandler(RectDragThumb_DragCompleted);
                thumb_rectRsz.DragDelta += new DragDeltaEventHandler(RectRszThumb_DragDelta);
                thumb_rectRsz.MouseEnter += new MouseEventHandler(RectRszThumb_MouseEnter);
                thumb_rectRsz.MouseLeave += new MouseEventHandler(RectRszThumb_MouseLeave);
                thumb_rectRsz.DragStarted += new DragStartedEventHandler(RectRszThumb_DragStarted);
                thumb_rectRsz.DragCompleted += new DragCompletedEventHandler(RectRszThumb_DragCompleted);
            }

            // In Delete mode the handles are taken off the canvas first.
            if (Mode == "Delete")
            {
                if (thumb_rectDrag != null && thumb_rectRsz != null)
                {
                    if (designCanvas.Children.Contains(thumb_rectDrag)) designCanvas.Children.Remove(thumb_rectDrag);
                    if (designCanvas.Children.Contains(thumb_rectRsz)) designCanvas.Children.Remove(thumb_rectRsz);
                }
                // The rectangle is deleted here only when there is no selection or it is outside
                // the selection. A selected rectangle is not deleted by this handler.
                if (ElementSelList == null || ElementSelList.Count == 0 || !ElementSelList.Contains(rect_child))
                {
                    List<UIElement> selection = new List<UIElement> { rect_child };
                    CutAndDelete delete = new CutAndDelete(designCanvas, selection, null, null, null, 0);
                    CloseableTabItem selectedTab = designTabs.SelectedItem as CloseableTabItem;
                    // The deletion runs as a command on the selected tab's undo/redo service so it
                    // can be undone, and updateCanUndoRedostatus follows as after every command in
                    // this file.
                    selectedTab.undoredoservice.Execute(delete);
                    updateCanUndoRedostatus();
                }
            }
        }

        /// <summary>
        /// Moves the rectangle and both of its handles by the same rounded offset, so the handles
        /// keep their places relative to it.
        /// </summary>
        private void RectDragThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            Thumb thumb_rectDrag = e.OriginalSource as Thumb;
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);
            Rectangle rect_child = findRectangle(thumb_rectDrag, designCanvas);
            Thumb thumb_rectRsz = findrectangleThumb("_RectRsz", rect_child, designCanvas);
            
            // Changes are rounded to one decimal place.
            int dec = 1;
            double vertCh = Math.Round(e.VerticalChange, dec);
            double horCh = Math.Round(e.HorizontalChange, dec);
            
            // Steps smaller than the stroke thickness on both axes are ignored. With
            // StrokeThickness 2, a change of (1.44, 0.3) rounds to (1.4, 0.3) and nothing moves.
            if (Math.Abs(vertCh) >= rect_child.StrokeThickness || Math.Abs(horCh) >= rect_child.StrokeThickness)
            {                
                Canvas.SetLeft(rect_child, Canvas.GetLeft(rect_child) + horCh);
                Canvas.SetTop(rect_child, Canvas.GetTop(rect_child) + vertCh);
                Canvas.SetLeft(thumb_rectDrag, Canvas.GetLeft(thumb_rectDrag) + horCh);
                Canvas.SetTop(thumb_rectDrag, Canvas.GetTop(thumb_rectDrag) + vertCh);
                Canvas.SetLeft(thumb_rectRsz, Canvas.GetLeft(thumb_rectRsz) + horCh);
                Canvas.SetTop(thumb_rectRsz, Canvas.GetTop(thumb_rectRsz) + vertCh);                
            }
        }

        /// <summary>
        /// Returns the comment rectangle whose name is the handle's name without its suffix, or null
        /// when none matches. Handles themselves are skipped by excluding their suffixes.
        /// </summary>
        private Rectangle findRectangle(Thumb thumb, DesignCanvas designCanvas)
        {
            // An unnamed placeholder marks "not found". Each mismatch resets to a fresh
            // placeholder, so after the loop only an actual match carries a name.
            Rectangle rect_find = new Rectangle();
            String name = thumb.Name;
            if (name.Contains("_RectDrag")) name = name.Replace("_RectDrag", "").Trim();
            else if (name.Contains("_RectRsz")) name = name.Replace("_RectRsz", "").Trim();
            foreach (FrameworkElement child in designCanvas.Children)
            {
                if (child.Name.Contains("RectangleComment") && !child.Name.Contains("_RectDrag") && !child.Name.Contains("_RectRsz"))
                {                    
                    rect_find = child as Rectangle;
                    if (name != rect_find.Name) rect_find = new Rectangle();
                    else
                    {
                        break;
                    }
                }
            }
            if (rect_find.Name != "")
            {
                return rect_find;
            }
            else
                return null;
        }
        /// <summary>
        /// Looks up a handle by the exact name rect.Name + thumbtype. When none is on the canvas,
        /// it returns a fresh, unattached Thumb rather than null.
        /// </summary>
        public Thumb findrectangleThumb(string thumbtype, Rectangle rect, DesignCanvas designCanvas)
        {
            Thumb thumb_find = new Thumb();
            foreach (FrameworkElement child in designCanvas.Children)
            {
                if (child.Name == rect.Name + thumbtype)
                {
                    thumb_find = child as Thumb;
                    break;
                }
            }
            return thumb_find;
        }

        /// <summary>
        /// The cursor changes only from Arrow to Hand and back, so another active cursor is left
        /// alone. DragCompleted later reads Hand as the sign that a move gesture was under way.
        /// </summary>
        private void RectDragThumb_MouseEnter(object sender, MouseEventArgs e)
        {
            if (this.Cursor == Cursors.Arrow)
                this.Cursor = Cursors.Hand;
        }

        private void RectDragThumb_MouseLeave(object sender, MouseEventArgs e)
        {
            if (this.Cursor == Cursors.Hand)
                this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Records the geometry before the move in window fields that the drag and resize handlers
        /// share. Only one gesture's values are held at a time, and DragCompleted reads them back.
        /// </summary>
        public void RectDragThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            Thumb thumb_rectDrag = e.OriginalSource as Thumb;
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);
            Rectangle rect_child = findRectangle(thumb_rectDrag, designCanvas); ;
            
            rect_TopB4Drag = Canvas.GetTop(rect_child);
            rect_LeftB4Drag = Canvas.GetLeft(rect_child);
            rect_HeightB4Drag = rect_child.Height;
            rect_WidthB4Drag = rect_child.Width;
        }

        /// <summary>
        /// Pushes one undoable command per completed move, holding the old and new top, left,
        /// height and width. A drag that ends where it began adds no command.
        /// </summary>
        public void RectDragThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            Thumb thumb_rectDrag = e.OriginalSource as Thumb;
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);
            Rectangle rect_child = findRectangle(thumb_rectDrag, designCanvas);

            double top = Canvas.GetTop(rect_child);
            double left = Canvas.GetLeft(rect_child);
            double height = rect_child.Height;
            double width = rect_child.Width;

            if (this.Cursor == Cursors.Hand)
            {
                if (designCanvas != null && (left != rect_LeftB4Drag || top != rect_TopB4Drag))
                {
                    DragRectangleComment dragUndoRedo = new DragRectangleComment(designCanvas, rect_child, rect_TopB4Drag, rect_LeftB4Drag, rect_HeightB4Drag, rect_WidthB4Drag, top, left, height, width);
                    CloseableTabItem selectedTab = designTabs.SelectedItem as CloseableTabItem;
                    selectedTab.undoredoservice.Execute(dragUndoRedo);
                    updateCanUndoRedostatus();
                }
                // Mode returns to "Select" whenever the cursor still shows Hand, even if nothing
                // moved.
                Mode = "Select";
            }
        }

        /// <summary>
        /// Grows or shrinks the rectangle from its bottom-right corner while its top-left stays
        /// fixed. The handles are then re-anchored to the new edges.
        /// </summary>
        private void RectRszThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {            
            Thumb thumb_rectRsz = e.OriginalSource as Thumb;
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);
            Rectangle rect_child = findRectangle(thumb_rectRsz, designCanvas);
            Thumb thumb_rectDrag = findrectangleThumb("_RectDrag", rect_child, designCanvas);
            
            int dec = 1;
            double vertCh = Math.Round(e.VerticalChange,dec);
            double horCh = Math.Round(e.HorizontalChange,dec);
            // The same stroke-thickness threshold as in the move handler filters tiny steps.
            if (Math.Abs(vertCh) >= rect_child.StrokeThickness|| Math.Abs(horCh) >= rect_child.StrokeThickness)
            {
                if (rect_child != null)
                {
                    double left = Math.Round(Canvas.GetLeft(rect_child), dec);
                    double top = Math.Round(Canvas.GetTop(rect_child), dec);

                    // Each dimension changes only if the result stays above 50. With a height of
                    // 60 and a vertical change of -12, the result would be 48, so the height stays
                    // 60 while the width can still change.
                    if (rect_child.Height + vertCh > 50) rect_child.Height = Math.Round(rect_child.Height + vertCh, dec);
                    if (rect_child.Width + horCh > 50) rect_child.Width = Math.Round(rect_child.Width + horCh, dec);
                    // Handle positions are recomputed from the rectangle's geometry rather than by
                    // adding the deltas. This keeps them on the corner and the top-centre even
                    // when a dimension was held at its minimum.
                    Canvas.SetTop(thumb_rectRsz, Canvas.GetTop(rect_child) + rect_child.Height - thumb_rectRsz.Height);
                    // thumb_rectDrag.Width is used here, and it equals the resize handle's width
                    // because both are built at 10.
                    Canvas.SetLeft(thumb_rectRsz, Canvas.GetLeft(rect_child) + rect_child.Width - thumb_rectDrag.Width);
                    Canvas.SetTop(thumb_rectDrag, Canvas.GetTop(rect_child) - thumb_rectDrag.Height / 2);
                    Canvas.SetLeft(thumb_rectDrag, Canvas.GetLeft(rect_child) + rect_child.Width / 2 - thumb_rectDrag.Width / 2);                  
                }                
            }
        }
                
        /// <summary>
        /// SizeNWSE is set only from Arrow, and RectRszThumb_DragCompleted treats it as the sign of
        /// a resize gesture.
        /// </summary>
        private void RectRszThumb_MouseEnter(object sender, MouseEventArgs e)
        {
            if (this.Cursor == Cursors.Arrow)
                this.Cursor = Cursors.SizeNWSE;
        }

        private void RectRszThumb_MouseLeave(object sender, MouseEventArgs e)
        {
            if (this.Cursor == Cursors.SizeNWSE)
                this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Captures the same pre-gesture fields as RectDragThumb_DragStarted, so a resize can be
        /// undone back to both its size and position.
        /// </summary>
        public void RectRszThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            Thumb thumb_rectRsz = e.OriginalSource as Thumb;
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);
            Rectangle rect_child = findRectangle(thumb_rectRsz, designCanvas); 

            rect_TopB4Drag = Canvas.GetTop(rect_child);
            rect_LeftB4Drag = Canvas.GetLeft(rect_child);
            rect_HeightB4Drag = rect_child.Height;
            rect_WidthB4Drag = rect_child.Width;
        }

        /// <summary>
        /// Unlike the move handler, this one records a command when the size changed even if the
        /// position did not.
        /// </summary>
        public void RectRszThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            Thumb thumb_rectRsz = e.OriginalSource as Thumb;
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);
            Rectangle rect_child = findRectangle(thumb_rectRsz, designCanvas);            

            double top = Canvas.GetTop(rect_child);
            double left = Canvas.GetLeft(rect_child);
            double height = rect_child.Height;
            double width = rect_child.Width;

            if (this.Cursor == Cursors.SizeNWSE)
            {                
                // This compares the new geometry with the rect_ values captured in
                // RectRszThumb_DragStarted.
                if (designCanvas != null && (left != rect_LeftB4Drag || top != rect_TopB4Drag || height != rect_HeightB4Drag || width != rect_WidthB4Drag))
                {
                    DragRectangleComment dragUndoRedo = new DragRectangleComment(designCanvas, rect_child, rect_TopB4Drag, rect_LeftB4Drag, rect_HeightB4Drag, rect_WidthB4Drag, top, left, height, width);
                    CloseableTabItem selectedTab = designTabs.SelectedItem as CloseableTabItem;
                    selectedTab.undoredoservice.Execute(dragUndoRedo);
                    updateCanUndoRedostatus();
                }
                Mode = "Select";
            }
        }
        #endregion # end of Element Comment

        #region File Save Click
        /// <summary>
        /// When the last saved path still exists, the file is overwritten without a prompt;
        /// otherwise the user picks a path. A cancelled dialog saves nothing.
        /// </summary>
        private void SaveFileClick(object sender, RoutedEventArgs e)
        {
            Reset();
            if (File.Exists(openSaveFile))
            {
                SaveFile(openSaveFile);
            }
            else
            {
                string fileSave = SaveFilePath();
                if (fileSave != null)
                {
                    SaveFile(fileSave);
                }
            }
        }

        /// <summary>
        /// Always asks for a path, even when openSaveFile is set.
        /// </summary>
        private void SaveFileAsClick(object sender, RoutedEventArgs e)
        {
            Reset();
            string fileSave = SaveFilePath();
            if (fileSave != null)
            {
                SaveFile(fileSave);
            }
        }

        /// <summary>
        /// Writes the current design to a fixed AutoSavefile.ltp2 in a DRAROTOR folder under the
        /// user's Documents folder, creating the folder and an empty file when missing. It leaves
        /// openSaveFile and the window title unchanged.
        /// </summary>
        private void AutoSavefile()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\DRAROTOR";
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            string fileSavefile = folder + "\\AutoSavefile.ltp2";
            if (!File.Exists(fileSavefile))
            {
                StreamWriter a = File.CreateText(fileSavefile);
                a.Close();
            }
            // A StreamWriter built from a path overwrites the file rather than appending, so each
            // autosave replaces the last.
            StreamWriter b = new StreamWriter(fileSavefile);
            WriteData(b);
            b.Close();
        }

        /// <summary>
        /// Ensures the DRAROTOR folder exists, then shows the save dialog filtered to .ltp2 files.
        /// It returns the chosen path, or null when the dialog is cancelled or closed.
        /// </summary>
        private String SaveFilePath()
        {
            Microsoft.Win32.SaveFileDialog appFileSave = new Microsoft.Win32.SaveFileDialog();
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\DRAROTOR";
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            appFileSave.Filter = "LTP2 Files (*.ltp2)|*.ltp2|All files (*.*)|*.*";
            bool? result = appFileSave.ShowDialog();
            if (result == true)
            {
                return appFileSave.FileName;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the design to the given path, sets the window title to the bare file name, and
        /// records the path in openSaveFile for later Save clicks. Any exception along the way ends
        /// in a single warning box.
        /// </summary>
        private void SaveFile(String saveFile)
        {
            try
            {
                Stream Store;
                // This dialog is never shown. It is only given FileName so that OpenFile creates
                // or truncates that file.
                Microsoft.Win32.SaveFileDialog AppFileSave = new Microsoft.Win32.SaveFileDialog();
                AppFileSave.FileName = saveFile;
                // This relies on the path containing ".ltp2"; with no match the index is -1,
                // Substring then throws, and the catch below reports the failure as a save error.
                int saveFileSymbol = saveFile.IndexOf(".ltp2", StringComparison.OrdinalIgnoreCase);
                int j = saveFileSymbol;
                int x = 0;
                // The loop leaves x at the index of the name's first character. For a bare
                // "plan.ltp2", saveFileSymbol is 4, no backslash is met, x ends at 1 and
                // Substring(0, 4) gives "plan".
                for (j = saveFileSymbol; j > 0; j--)
                {
                    if (saveFile.Substring(j - 1, 1).Contains("\\"))
                    {
                        break;
                    }
                    else
                    {
                        x = j;
                    }
                }
                // The window title gets the bare file name: the loop walks back from the
                // ".ltp2" index to just after the last backslash. For "C:\d\plan.ltp2",
                // saveFileSymbol is 9, x ends at 6, and Substring(5, 4) gives "plan".
                saveFile = saveFile.Substring(x - 1, saveFileSymbol - x + 1);
                // The suffix is always written in lowercase, whatever case the path used.
                this.Title = "PrineVo II V1.1.0 " + saveFile + ".ltp2";
                // The write goes through WriteData, the same routine the autosave uses.
                Store = AppFileSave.OpenFile();
                StreamWriter streamwrite = new System.IO.StreamWriter(Store);
                WriteData(streamwrite);
                streamwrite.Close();                

                // openSaveFile is set only after the write succeeded, so a failed save leaves the
                // earlier target in place.
                openSaveFile = AppFileSave.FileName;

            }
            catch
            {
                // Errors from a bad name, from opening the file and from writing all lead to this
                // one message.
                System.Windows.MessageBox.Show("An error occurred while saving.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        #endregion
    } // end of class MainWindow
} // end of namespace PellaRen
