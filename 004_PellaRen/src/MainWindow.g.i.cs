#pragma warning disable 1591

using System;
using System.Windows.Controls;

namespace PellaRen {
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        private void EndThumb_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e) {
            
            
            #line 346 "..\..\..\MainWindow.xaml.cs"
            System.Windows.Controls.Primitives.Thumb thumb = e.OriginalSource as System.Windows.Controls.Primitives.Thumb;
            
            #line default
            #line hidden
            
            
            #line 348 "..\..\..\MainWindow.xaml.cs"
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);
            
            #line default
            #line hidden
            
            
            #line 349 "..\..\..\MainWindow.xaml.cs"
            Microsoft.Expression.Controls.LineArrow line = findLine(thumb, designCanvas);
            
            #line default
            #line hidden
            
            
            #line 350 "..\..\..\MainWindow.xaml.cs"
            System.Windows.Controls.Primitives.Thumb middle = findlineThumb("_Mid", line, designCanvas);
            
            #line default
            #line hidden
            
            
            #line 351 "..\..\..\MainWindow.xaml.cs"
            System.Windows.Controls.Primitives.Thumb start = findlineThumb("_Start", line, designCanvas);
            
            #line default
            #line hidden
            
            
            #line 354 "..\..\..\MainWindow.xaml.cs"
            int decimalPlace = 3;
            
            #line default
            #line hidden
            
            
            #line 355 "..\..\..\MainWindow.xaml.cs"
            double y_change = Math.Round(e.VerticalChange, decimalPlace);
            
            #line default
            #line hidden
            
            
            #line 356 "..\..\..\MainWindow.xaml.cs"
            double x_change = Math.Round(e.HorizontalChange, decimalPlace);
            
            #line default
            #line hidden
            
            
            #line 359 "..\..\..\MainWindow.xaml.cs"
            if (Math.Abs(y_change) >= line.StrokeThickness || Math.Abs(x_change) >= line.StrokeThickness) {
                
                #line default
                #line hidden
                
                
                #line 361 "..\..\..\MainWindow.xaml.cs"
                if (line != null) {
                    
                    #line default
                    #line hidden
                    
                    #line 365 "..\..\..\MainWindow.xaml.cs"
                    switch (line.StartCorner) {
                        case  Microsoft.Expression.Media.CornerType.TopLeft :
                            
                            #line default
                            #line hidden
                            
                            
                            #line 367 "..\..\..\MainWindow.xaml.cs"
                            double oriAbsY = Math.Round(Canvas.GetLeft(line), decimalPlace);
                            
                            #line default
                            #line hidden
                            
                            
                            #line 368 "..\..\..\MainWindow.xaml.cs"
                            double origin_Y = Math.Round(Canvas.GetTop(line), decimalPlace);
                            
                            #line default
                            #line hidden
                            
                            
                            #line 370 "..\..\..\MainWindow.xaml.cs"
                            Canvas.SetTop(thumb, (origin_Y + line.Height + y_change - thumb.Height / 2));
                            
                            #line default
                            #line hidden
                            
                            
                            #line 371 "..\..\..\MainWindow.xaml.cs"
                            Canvas.SetLeft(thumb, (oriAbsY + line.Width + x_change - thumb.Width / 2));
                            
                            #line default
                            #line hidden
                            
                            
                            #line 374 "..\..\..\MainWindow.xaml.cs"
                            if ((line.Height + y_change) > 0)
                                
                                #line default
                                #line hidden
                                
                                #line 377 "..\..\..\MainWindow.xaml.cs"
                                line.Height = Math.Round(line.Height + y_change, decimalPlace);
                            
                            #line default
                            #line hidden
                            
                            #line 377 "..\..\..\MainWindow.xaml.cs"
                            else if ((line.Height + y_change) < 0) {
                                
                                #line default
                                #line hidden
                                
                                
                                #line 380 "..\..\..\MainWindow.xaml.cs"
                                line.Height = Math.Round(Math.Abs(line.Height + y_change), decimalPlace);
                                
                                #line default
                                #line hidden
                                
                                
                                #line 381 "..\..\..\MainWindow.xaml.cs"
                                line.StartCorner = Microsoft.Expression.Media.CornerType.BottomLeft;
                                
                                #line default
                                #line hidden
                                
                                
                                #line 382 "..\..\..\MainWindow.xaml.cs"
                                Canvas.SetLeft(line, (Canvas.GetLeft(start) + start.Width / 2));
                                
                                #line default
                                #line hidden
                                
                                
                                #line 383 "..\..\..\MainWindow.xaml.cs"
                                Canvas.SetTop(line, (Canvas.GetTop(thumb) + thumb.Height / 2));
                                
                                #line default
                                #line hidden
                            }
                            else if ((line.Height + y_change) == 0)
                                
                                #line default
                                #line hidden
                                
                                #line 389 "..\..\..\MainWindow.xaml.cs"
                                line.Height = line.StrokeThickness;
                            
                            #line default
                            #line hidden
                            
                            #line 393 "..\..\..\MainWindow.xaml.cs"
                            if ((line.Width + x_change) > 0)
                                
                                #line default
                                #line hidden
                                
                                #line 394 "..\..\..\MainWindow.xaml.cs"
                                line.Width = Math.Round(line.Width + x_change, decimalPlace);
                            
                            #line default
                            #line hidden
                            
                            #line 394 "..\..\..\MainWindow.xaml.cs"
                            else if ((line.Width + x_change) < 0)
                            {
                                
                                #line default
                                #line hidden
                                
                                
                                #line 396 "..\..\..\MainWindow.xaml.cs"
                                line.Width = Math.Round(Math.Abs(line.Width + x_change), decimalPlace);
                                
                                #line default
                                #line hidden
                                
                                
                                #line 397 "..\..\..\MainWindow.xaml.cs"
                                line.StartCorner = line.StartCorner == Microsoft.Expression.Media.CornerType.BottomLeft ? Microsoft.Expression.Media.CornerType.BottomRight : Microsoft.Expression.Media.CornerType.TopRight;
                                
                                #line default
                                #line hidden
                                
                                
                                #line 398 "..\..\..\MainWindow.xaml.cs"
                                Canvas.SetLeft(line, (Canvas.GetLeft(thumb) + thumb.Width / 2));
                                
                                #line default
                                #line hidden
                                
                                
                                #line 399 "..\..\..\MainWindow.xaml.cs"
                                Canvas.SetTop(line, (Canvas.GetTop(thumb) + thumb.Height / 2 - (line.StartCorner == Microsoft.Expression.Media.CornerType.TopRight ? line.Height : 0)));
                                
                                #line default
                                #line hidden
                            }
                            else if ((line.Width + e.HorizontalChange) == 0)
                                
                                #line default
                                #line hidden
                                
                                #line 403 "..\..\..\MainWindow.xaml.cs"
                                line.Width = line.StrokeThickness;
                            
                            #line default
                            #line hidden
                            
                            
                            #line 404 "..\..\..\MainWindow.xaml.cs"
                            break;
                        
                        #line default
                        #line hidden
                        
                        #line 405 "..\..\..\MainWindow.xaml.cs"
                        case  Microsoft.Expression.Media.CornerType.TopRight :
                            
                            #line default
                            #line hidden
                            
                            
                            #line 407 "..\..\..\MainWindow.xaml.cs"
                            oriAbsY = Math.Round(Canvas.GetLeft(line), decimalPlace);
                            
                            #line default
                            #line hidden
                            
                            
                            #line 408 "..\..\..\MainWindow.xaml.cs"
                            origin_Y = Math.Round(Canvas.GetTop(line), decimalPlace);
                            
                            #line default
                            #line hidden
                            
                            
                            #line 410 "..\..\..\MainWindow.xaml.cs"
                            Canvas.SetTop(thumb, (origin_Y + line.Height + y_change - thumb.Height / 2));
                            
                            #line default
                            #line hidden
                            
                            
                            #line 411 "..\..\..\MainWindow.xaml.cs"
                            Canvas.SetLeft(thumb, (oriAbsY + x_change - thumb.Width / 2));
                            
                            #line default
                            #line hidden
                            
                            
                            #line 413 "..\..\..\MainWindow.xaml.cs"
                            Canvas.SetLeft(line, (oriAbsY + x_change));
                            
                            #line default
                            #line hidden
                            
                            
                            #line 416 "..\..\..\MainWindow.xaml.cs"
                            if ((line.Height + y_change) > 0)
                                
                                #line default
                                #line hidden
                                
                                #line 417 "..\..\..\MainWindow.xaml.cs"
                                line.Height = Math.Round(line.Height + y_change, decimalPlace);
                            
                            #line default
                            #line hidden
                            
                            #line 417 "..\..\..\MainWindow.xaml.cs"
                            else if ((line.Height + y_change) < 0) {
                                
                                #line default
                                #line hidden
                                
                                
                                #line 419 "..\..\..\MainWindow.xaml.cs"
                                line.Height = Math.Round(Math.Abs(line.Height + y_change), decimalPlace);
                                
                                #line default
                                #line hidden
                                
                                
                                #line 420 "..\..\..\MainWindow.xaml.cs"
                                line.StartCorner = Microsoft.Expression.Media.CornerType.BottomRight;
                                
                                #line default
                                #line hidden
                                
                                
                                #line 421 "..\..\..\MainWindow.xaml.cs"
                                Canvas.SetLeft(line, (Canvas.GetLeft(thumb) + thumb.Width / 2));
                                
                                #line default
                                #line hidden
                                
                                
                                #line 422 "..\..\..\MainWindow.xaml.cs"
                                Canvas.SetTop(line, (Canvas.GetTop(thumb) + thumb.Height / 2));
                                
                                #line default
                                #line hidden
                            }
                            else if ((line.Height + y_change) == 0)
                                
                                #line default
                                #line hidden
                                
                                #line 427 "..\..\..\MainWindow.xaml.cs"
                                line.Height = line.StrokeThickness;
                            
                            #line default
                            #line hidden
                            
                            #line 431 "..\..\..\MainWindow.xaml.cs"
                            if ((line.Width - x_change) > 0)
                                
                                #line default
                                #line hidden
                                
                                #line 432 "..\..\..\MainWindow.xaml.cs"
                                line.Width = Math.Round(line.Width - x_change, decimalPlace);
                            
                            #line default
                            #line hidden
                            
                            #line 432 "..\..\..\MainWindow.xaml.cs"
                            else if ((line.Width - x_change) < 0) {
                                
                                #line default
                                #line hidden
                                
                                
                                #line 434 "..\..\..\MainWindow.xaml.cs"
                                line.Width = Math.Round(Math.Abs(line.Width - x_change), decimalPlace);
                                
                                #line default
                                #line hidden
                                
                                
                                #line 435 "..\..\..\MainWindow.xaml.cs"
                                line.StartCorner = line.StartCorner == Microsoft.Expression.Media.CornerType.BottomRight ? Microsoft.Expression.Media.CornerType.BottomLeft : Microsoft.Expression.Media.CornerType.TopLeft;
                                
                                #line default
                                #line hidden
                                
                                
                                #line 436 "..\..\..\MainWindow.xaml.cs"
                                Canvas.SetLeft(line, (Canvas.GetLeft(thumb) - line.Width + thumb.Width / 2));
                                
                                #line default
                                #line hidden
                                
                                
                                #line 437 "..\..\..\MainWindow.xaml.cs"
                                Canvas.SetTop(line, (Canvas.GetTop(thumb) + thumb.Height / 2 - (line.StartCorner == Microsoft.Expression.Media.CornerType.TopLeft ? line.Height : 0)));
                                
                                #line default
                                #line hidden
                            }
                            else if ((line.Width - x_change) == 0)
                                
                                #line default
                                #line hidden
                                
                                #line 441 "..\..\..\MainWindow.xaml.cs"
                                line.Width = line.StrokeThickness;
                            
                            #line 442 "..\..\..\MainWindow.xaml.cs"
                            break;
                            
                            #line default
                            #line hidden
                        
                        #line 443 "..\..\..\MainWindow.xaml.cs"
                        case  Microsoft.Expression.Media.CornerType.BottomLeft :
                            
                            #line default
                            #line hidden
                            
                            
                            #line 445 "..\..\..\MainWindow.xaml.cs"
                            oriAbsY = Math.Round(Canvas.GetLeft(line), decimalPlace);
                            
                            #line default
                            #line hidden
                            
                            
                            #line 446 "..\..\..\MainWindow.xaml.cs"
                            origin_Y = Math.Round(Canvas.GetTop(line), decimalPlace);
                            
                            #line default
                            #line hidden
                            
                            
                            #line 448 "..\..\..\MainWindow.xaml.cs"
                            Canvas.SetTop(thumb, (origin_Y + y_change - thumb.Height / 2));
                            
                            #line default
                            #line hidden
                            
                            
                            #line 449 "..\..\..\MainWindow.xaml.cs"
                            Canvas.SetLeft(thumb, (oriAbsY + line.Width + x_change - thumb.Width / 2));
                            
                            #line default
                            #line hidden
                            
                            
                            #line 450 "..\..\..\MainWindow.xaml.cs"
                            Canvas.SetTop(line, (origin_Y + y_change));
                            
                            #line default
                            #line hidden
                            
                            
                            #line 453 "..\..\..\MainWindow.xaml.cs"
                            if ((line.Height - y_change) > 0)
                                
                                #line default
                                #line hidden
                                
                                #line 454 "..\..\..\MainWindow.xaml.cs"
                                line.Height = Math.Round(line.Height - y_change, decimalPlace);
                            
                            #line default
                            #line hidden
                            
                            #line 454 "..\..\..\MainWindow.xaml.cs"
                            else if ((line.Height - y_change) < 0) {
                                
                                #line default
                                #line hidden
                                
                                
                                #line 456 "..\..\..\MainWindow.xaml.cs"
                                line.Height = Math.Round(Math.Abs(line.Height - y_change), decimalPlace);
                                
                                #line default
                                #line hidden
                                
                                
                                #line 457 "..\..\..\MainWindow.xaml.cs"
                                line.StartCorner = Microsoft.Expression.Media.CornerType.TopLeft;
                                
                                #line default
                                #line hidden
                                
                                
                                #line 458 "..\..\..\MainWindow.xaml.cs"
                                Canvas.SetLeft(line, (Canvas.GetLeft(start) + start.Width / 2));
                                
                                #line default
                                #line hidden
                                
                                
                                #line 459 "..\..\..\MainWindow.xaml.cs"
                                Canvas.SetTop(line, (Canvas.GetTop(thumb) - line.Height + thumb.Height / 2));
                                
                                #line default
                                #line hidden
                            }
                            else if ((line.Height - y_change) == 0)
                                
                                #line default
                                #line hidden
                                
                                #line 465 "..\..\..\MainWindow.xaml.cs"
                                line.Height = line.StrokeThickness;
                            
                            #line default
                            #line hidden
                            
                            #line 469 "..\..\..\MainWindow.xaml.cs"
                            if ((line.Width + x_change) > 0)
                                
                                #line default
                                #line hidden
                                
                                #line 470 "..\..\..\MainWindow.xaml.cs"
                                line.Width = Math.Round(line.Width + x_change, decimalPlace);
                            
                            #line default
                            #line hidden
                            
                            #line 470 "..\..\..\MainWindow.xaml.cs"
                            else if ((line.Width + x_change) < 0) {
                                
                                #line default
                                #line hidden
                                
                                
                                #line 472 "..\..\..\MainWindow.xaml.cs"
                                line.Width = Math.Round(Math.Abs(line.Width + x_change), decimalPlace);
                                
                                #line default
                                #line hidden
                                
                                
                                #line 473 "..\..\..\MainWindow.xaml.cs"
                                line.StartCorner = line.StartCorner == Microsoft.Expression.Media.CornerType.TopLeft ? Microsoft.Expression.Media.CornerType.TopRight : Microsoft.Expression.Media.CornerType.BottomRight;
                                
                                #line default
                                #line hidden
                                
                                
                                #line 474 "..\..\..\MainWindow.xaml.cs"
                                Canvas.SetLeft(line, (Canvas.GetLeft(thumb) + thumb.Width / 2));
                                
                                #line default
                                #line hidden
                                
                                
                                #line 475 "..\..\..\MainWindow.xaml.cs"
                                Canvas.SetTop(line, (Canvas.GetTop(thumb) + thumb.Width / 2 - (line.StartCorner == Microsoft.Expression.Media.CornerType.TopRight ? line.Height : 0)));
                                
                                #line default
                                #line hidden
                            }
                            else if ((line.Width + x_change) == 0) {
                                
                                #line default
                                #line hidden
                                
                                
                                #line 479 "..\..\..\MainWindow.xaml.cs"
                                line.Width = line.StrokeThickness;
                                
                                #line default
                                #line hidden
                            }
                            
                            #line 481 "..\..\..\MainWindow.xaml.cs"
                            break;
                        
                        #line default
                        #line hidden
                        
                        #line 482 "..\..\..\MainWindow.xaml.cs"
                        case  Microsoft.Expression.Media.CornerType.BottomRight :
                            
                            #line default
                            #line hidden
                            
                            
                            #line 484 "..\..\..\MainWindow.xaml.cs"
                            oriAbsY = Math.Round(Canvas.GetLeft(line), decimalPlace);
                            
                            #line default
                            #line hidden
                            
                            
                            #line 485 "..\..\..\MainWindow.xaml.cs"
                            origin_Y = Math.Round(Canvas.GetTop(line), decimalPlace);
                            
                            #line default
                            #line hidden
                            
                            
                            #line 487 "..\..\..\MainWindow.xaml.cs"
                            Canvas.SetTop(thumb, (origin_Y + y_change - thumb.Height / 2));
                            
                            #line default
                            #line hidden
                            
                            
                            #line 488 "..\..\..\MainWindow.xaml.cs"
                            Canvas.SetLeft(thumb, (oriAbsY + x_change - thumb.Width / 2));
                            
                            #line default
                            #line hidden
                            
                            
                            #line 489 "..\..\..\MainWindow.xaml.cs"
                            Canvas.SetTop(line, (origin_Y + y_change));
                            
                            #line default
                            #line hidden
                            
                            
                            #line 490 "..\..\..\MainWindow.xaml.cs"
                            Canvas.SetLeft(line, (oriAbsY + x_change));
                            
                            #line default
                            #line hidden
                            
                            
                            #line 493 "..\..\..\MainWindow.xaml.cs"
                            if ((line.Height - y_change) > 0)
                                
                                #line default
                                #line hidden
                                
                                #line 494 "..\..\..\MainWindow.xaml.cs"
                                line.Height = Math.Round(line.Height - y_change, decimalPlace);
                            
                            #line default
                            #line hidden
                            
                            #line 494 "..\..\..\MainWindow.xaml.cs"
                            else if ((line.Height - y_change) < 0) {
                                
                                #line default
                                #line hidden
                                
                                
                                #line 496 "..\..\..\MainWindow.xaml.cs"
                                line.Height = Math.Round(Math.Abs(line.Height - y_change), decimalPlace);
                                
                                #line default
                                #line hidden
                                
                                
                                #line 497 "..\..\..\MainWindow.xaml.cs"
                                line.StartCorner = Microsoft.Expression.Media.CornerType.TopRight;
                                
                                #line default
                                #line hidden
                                
                                
                                #line 498 "..\..\..\MainWindow.xaml.cs"
                                Canvas.SetTop(line, (Canvas.GetTop(thumb) - line.Height + thumb.Height / 2));
                                
                                #line default
                                #line hidden
                                
                                
                                #line 499 "..\..\..\MainWindow.xaml.cs"
                                Canvas.SetLeft(line, (Canvas.GetLeft(thumb) + thumb.Width / 2));
                                
                                #line default
                                #line hidden
                            }
                            else if ((line.Height - y_change) == 0)
                                
                                #line default
                                #line hidden
                                
                                #line 504 "..\..\..\MainWindow.xaml.cs"
                                line.Height = line.StrokeThickness;
                            
                            #line default
                            #line hidden
                            
                            #line 506 "..\..\..\MainWindow.xaml.cs"
                            if ((line.Width - x_change) > 0)
                                
                                #line default
                                #line hidden
                                
                                #line 507 "..\..\..\MainWindow.xaml.cs"
                                line.Width = Math.Round(line.Width - x_change, decimalPlace);
                            
                            #line default
                            #line hidden
                            
                            #line 507 "..\..\..\MainWindow.xaml.cs"
                            else if ((line.Width - x_change) < 0) {
                                
                                #line default
                                #line hidden
                                
                                
                                #line 509 "..\..\..\MainWindow.xaml.cs"
                                line.Width = Math.Round(Math.Abs(line.Width - x_change), decimalPlace);
                                
                                #line default
                                #line hidden
                                
                                
                                #line 510 "..\..\..\MainWindow.xaml.cs"
                                line.StartCorner = line.StartCorner == Microsoft.Expression.Media.CornerType.TopRight ? Microsoft.Expression.Media.CornerType.TopLeft : Microsoft.Expression.Media.CornerType.BottomLeft;
                                
                                #line default
                                #line hidden
                                
                                
                                #line 511 "..\..\..\MainWindow.xaml.cs"
                                Canvas.SetLeft(line, (Canvas.GetLeft(thumb) - line.Width + thumb.Width / 2));
                                
                                #line default
                                #line hidden
                                
                                
                                #line 512 "..\..\..\MainWindow.xaml.cs"
                                Canvas.SetTop(line, (Canvas.GetTop(thumb) + thumb.Height / 2 - (line.StartCorner == Microsoft.Expression.Media.CornerType.TopLeft ? line.Height : 0)));
                            }
                            else if ((line.Width - x_change) == 0)
                                
                                #line default
                                #line hidden
                                
                                #line 515 "..\..\..\MainWindow.xaml.cs"
                                line.Width = line.StrokeThickness;
                            
                            #line 516 "..\..\..\MainWindow.xaml.cs"
                            break;
                            
                            #line default
                            #line hidden
                    }
                    
                    #line 518 "..\..\..\MainWindow.xaml.cs"
                    Canvas.SetTop(middle, (Canvas.GetTop(line) + (line.Height / 2) - middle.Height / 2));
                    
                    #line default
                    #line hidden
                    
                    
                    #line 519 "..\..\..\MainWindow.xaml.cs"
                    Canvas.SetLeft(middle, (Canvas.GetLeft(line) + (line.Width / 2) - middle.Width / 2));
                    
                    #line default
                    #line hidden
                }
            }
        }
        
        private void EndThumb_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            
            
            #line 527 "..\..\..\MainWindow.xaml.cs"
            if (Cursor == System.Windows.Input.Cursors.Arrow) {
                
                #line default
                #line hidden
                
                
                #line 528 "..\..\..\MainWindow.xaml.cs"
                Cursor = System.Windows.Input.Cursors.Hand;
                
                #line default
                #line hidden
            }
        }
        
        private void EndThumb_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            
            
            #line 532 "..\..\..\MainWindow.xaml.cs"
            if (Cursor == System.Windows.Input.Cursors.Hand) {
                
                #line default
                #line hidden
                
                
                #line 533 "..\..\..\MainWindow.xaml.cs"
                Cursor = System.Windows.Input.Cursors.Arrow;
                
                #line default
                #line hidden
            }
        }
        
        public void EndThumb_DragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e) {
        }
        
        public void EndThumb_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e) {
        }
        
        private void MidThumb_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e) {
            
            
            #line 571 "..\..\..\MainWindow.xaml.cs"
            System.Windows.Controls.Primitives.Thumb thumb = e.OriginalSource as System.Windows.Controls.Primitives.Thumb;
            
            #line default
            #line hidden
            
            
            #line 572 "..\..\..\MainWindow.xaml.cs"
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);
            
            #line default
            #line hidden
            
            
            #line 573 "..\..\..\MainWindow.xaml.cs"
            Microsoft.Expression.Controls.LineArrow line = findLine(thumb, designCanvas);
            
            #line default
            #line hidden
            
            
            #line 574 "..\..\..\MainWindow.xaml.cs"
            System.Windows.Controls.Primitives.Thumb startThumb = findlineThumb("_Start", line, designCanvas);
            
            #line default
            #line hidden
            
            
            #line 575 "..\..\..\MainWindow.xaml.cs"
            System.Windows.Controls.Primitives.Thumb endThumb = findlineThumb("_End", line, designCanvas);
            
            #line default
            #line hidden
            
            
            #line 578 "..\..\..\MainWindow.xaml.cs"
            int decimalPlace = 3;
            
            #line default
            #line hidden
            
            
            #line 579 "..\..\..\MainWindow.xaml.cs"
            double y_change = Math.Round(e.VerticalChange, decimalPlace);
            
            #line default
            #line hidden
            
            
            #line 580 "..\..\..\MainWindow.xaml.cs"
            double x_change = Math.Round(e.HorizontalChange, decimalPlace);
            
            #line default
            #line hidden
            
            
            #line 582 "..\..\..\MainWindow.xaml.cs"
            Canvas.SetLeft(line, (Canvas.GetLeft(line) + x_change));
            
            #line default
            #line hidden
            
            
            #line 583 "..\..\..\MainWindow.xaml.cs"
            Canvas.SetTop(line, (Canvas.GetTop(line) + y_change));
            
            #line default
            #line hidden
            
            
            #line 585 "..\..\..\MainWindow.xaml.cs"
            Canvas.SetLeft(startThumb, (Canvas.GetLeft(startThumb) + x_change));
            
            #line default
            #line hidden
            
            
            #line 586 "..\..\..\MainWindow.xaml.cs"
            Canvas.SetTop(startThumb, (Canvas.GetTop(startThumb) + y_change));
            
            #line default
            #line hidden
            
            
            #line 588 "..\..\..\MainWindow.xaml.cs"
            Canvas.SetLeft(endThumb, (Canvas.GetLeft(endThumb) + x_change));
            
            #line default
            #line hidden
            
            
            #line 589 "..\..\..\MainWindow.xaml.cs"
            Canvas.SetTop(endThumb, (Canvas.GetTop(endThumb) + y_change));
            
            #line default
            #line hidden
            
            
            #line 591 "..\..\..\MainWindow.xaml.cs"
            Canvas.SetLeft(thumb, (Canvas.GetLeft(thumb) + x_change));
            
            #line default
            #line hidden
            
            
            #line 592 "..\..\..\MainWindow.xaml.cs"
            Canvas.SetTop(thumb, (Canvas.GetTop(thumb) + y_change));
        }
        
        private void MidThumb_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            
            
            #line 597 "..\..\..\MainWindow.xaml.cs"
            if (Cursor == System.Windows.Input.Cursors.Arrow) {
                
                #line default
                #line hidden
                
                
                #line 598 "..\..\..\MainWindow.xaml.cs"
                Cursor = System.Windows.Input.Cursors.Hand;
                
                #line default
                #line hidden
            }
        }
        
        private void MidThumb_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            
            
            #line 602 "..\..\..\MainWindow.xaml.cs"
            if (Cursor == System.Windows.Input.Cursors.Hand) {
                
                #line default
                #line hidden
                
                
                #line 603 "..\..\..\MainWindow.xaml.cs"
                Cursor = System.Windows.Input.Cursors.Arrow;
                
                #line default
                #line hidden
            }
        }
        
        public void MidThumb_DragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e) {
            
            
            #line 607 "..\..\..\MainWindow.xaml.cs"
            System.Windows.Controls.Primitives.Thumb thumb = e.OriginalSource as System.Windows.Controls.Primitives.Thumb;
            
            #line default
            #line hidden
            
            
            #line 609 "..\..\..\MainWindow.xaml.cs"
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);
            
            #line default
            #line hidden
            
            
            #line 610 "..\..\..\MainWindow.xaml.cs"
            Microsoft.Expression.Controls.LineArrow line = findLine(thumb, designCanvas);
            
            #line default
            #line hidden
            
            
            #line 611 "..\..\..\MainWindow.xaml.cs"
            line_TopB4Drag = ((System.Double)(Canvas.GetTop(line)));
            
            #line default
            #line hidden
            
            
            #line 612 "..\..\..\MainWindow.xaml.cs"
            line_LeftB4Drag = ((System.Double)(Canvas.GetLeft(line)));
            
            #line default
            #line hidden
            
            
            #line 613 "..\..\..\MainWindow.xaml.cs"
            line_HeightB4Drag = line.Height;
            
            #line default
            #line hidden
            
            
            #line 614 "..\..\..\MainWindow.xaml.cs"
            line_WidthB4Drag = line.Width;
        }
        
        public void MidThumb_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e) {
            
            
            #line 619 "..\..\..\MainWindow.xaml.cs"
            System.Windows.Controls.Primitives.Thumb thumb = e.OriginalSource as System.Windows.Controls.Primitives.Thumb;
            
            #line default
            #line hidden
            
            
            #line 621 "..\..\..\MainWindow.xaml.cs"
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);
            
            #line default
            #line hidden
            
            
            #line 622 "..\..\..\MainWindow.xaml.cs"
            Microsoft.Expression.Controls.LineArrow line = findLine(thumb, designCanvas);
            
            #line default
            #line hidden
            
            
            #line 623 "..\..\..\MainWindow.xaml.cs"
            double line_TopAfterDrag = ((System.Double)(Canvas.GetTop(line)));
            
            #line default
            #line hidden
            
            
            #line 624 "..\..\..\MainWindow.xaml.cs"
            double line_LeftAfterDrag = ((System.Double)(Canvas.GetLeft(line)));
            
            #line default
            #line hidden
            
            
            #line 625 "..\..\..\MainWindow.xaml.cs"
            double line_HeightAfterDrag = line.Height;
            
            #line default
            #line hidden
            
            
            #line 626 "..\..\..\MainWindow.xaml.cs"
            double line_WidthAfterDrag = line.Width;
            
            #line default
            #line hidden
            
            
            #line 628 "..\..\..\MainWindow.xaml.cs"
            if (Cursor == System.Windows.Input.Cursors.Hand) {
                
                #line default
                #line hidden
                
                
                #line 630 "..\..\..\MainWindow.xaml.cs"
                if ((designCanvas != null) && (line_LeftAfterDrag != line_LeftB4Drag || line_TopAfterDrag != line_TopB4Drag)) {
                    
                    #line default
                    #line hidden
                    
                    
                    #line 632 "..\..\..\MainWindow.xaml.cs"
                    DragLineComment dragLine = new DragLineComment(designCanvas, line, line.ArrowSize, line_TopB4Drag, line_LeftB4Drag, line_HeightB4Drag, line_WidthB4Drag,
                                            line_TopAfterDrag, line_LeftAfterDrag, line_HeightAfterDrag, line_WidthAfterDrag);
                    
                    #line default
                    #line hidden
                    
                    
                    #line 635 "..\..\..\MainWindow.xaml.cs"
                    CloseableTabItem myTab = designTabs.SelectedItem as CloseableTabItem;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 636 "..\..\..\MainWindow.xaml.cs"
                    myTab.undoredoservice.Execute(dragLine);
                    
                    #line default
                    #line hidden
                    
                    
                    #line 637 "..\..\..\MainWindow.xaml.cs"
                    updateCanUndoRedostatus();
                }
                
                #line 640 "..\..\..\MainWindow.xaml.cs"
                Mode = "Select";
            }
        }
        
        public Microsoft.Expression.Controls.LineArrow findLine(System.Windows.Controls.Primitives.Thumb thumb, DesignCanvas designCanvas) {
            
            
            #line 647 "..\..\..\MainWindow.xaml.cs"
            Microsoft.Expression.Controls.LineArrow lineComment = new Microsoft.Expression.Controls.LineArrow();
            
            #line default
            #line hidden
            
            
            #line 648 "..\..\..\MainWindow.xaml.cs"
            Microsoft.Expression.Controls.LineArrow arrowComment = new Microsoft.Expression.Controls.LineArrow();
            
            #line default
            #line hidden
            
            
            #line 649 "..\..\..\MainWindow.xaml.cs"
            string thumbName = thumb.Name;
            
            #line default
            #line hidden
            
            
            #line 651 "..\..\..\MainWindow.xaml.cs"
            if (thumbName.Contains("_Start"))
                
                #line default
                #line hidden
                
                #line 653 "..\..\..\MainWindow.xaml.cs"
                thumbName = thumbName.Replace("_Start", "").Trim();
            
            #line default
            #line hidden
            
            #line 654 "..\..\..\MainWindow.xaml.cs"
            else if (thumbName.Contains("_End"))
                
                #line default
                #line hidden
                
                #line 656 "..\..\..\MainWindow.xaml.cs"
                thumbName = thumbName.Replace("_End", "").Trim();
            
            #line default
            #line hidden
            
            #line 657 "..\..\..\MainWindow.xaml.cs"
            else if (thumbName.Contains("_Mid"))
                
                #line default
                #line hidden
                
                #line 658 "..\..\..\MainWindow.xaml.cs"
                thumbName = thumbName.Replace("_Mid", "").Trim();
            
            #line default
            #line hidden
            
            #line 660 "..\..\..\MainWindow.xaml.cs"
            foreach (System.Windows.FrameworkElement line in designCanvas.Children) {
                
                #line default
                #line hidden
                
                #line 661 "..\..\..\MainWindow.xaml.cs"
                if (line.Name.Contains("LineComment") && !line.Name.Contains("_Start") && !line.Name.Contains("_End") && !line.Name.Contains("_Mid")) {
                    
                    #line default
                    #line hidden
                    
                    
                    #line 663 "..\..\..\MainWindow.xaml.cs"
                    lineComment = line as Microsoft.Expression.Controls.LineArrow;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 665 "..\..\..\MainWindow.xaml.cs"
                    if (thumbName != lineComment.Name)
                        
                        #line default
                        #line hidden
                        
                        #line 666 "..\..\..\MainWindow.xaml.cs"
                        lineComment = new Microsoft.Expression.Controls.LineArrow();
                    
                    #line default
                    #line hidden
                    
                    #line 668 "..\..\..\MainWindow.xaml.cs"
                    else
                        
                        #line default
                        #line hidden
                        
                        #line 670 "..\..\..\MainWindow.xaml.cs"
                        break;
                }
                
                #line 671 "..\..\..\MainWindow.xaml.cs"
                else if (line.Name.Contains("ArrowComment") && !line.Name.Contains("_Start") && !line.Name.Contains("_End") && !line.Name.Contains("_Mid")) {
                    
                    #line default
                    #line hidden
                    
                    
                    #line 673 "..\..\..\MainWindow.xaml.cs"
                    arrowComment = line as Microsoft.Expression.Controls.LineArrow;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 675 "..\..\..\MainWindow.xaml.cs"
                    if (thumbName != arrowComment.Name)
                        
                        #line default
                        #line hidden
                        
                        #line 676 "..\..\..\MainWindow.xaml.cs"
                        arrowComment = new Microsoft.Expression.Controls.LineArrow();
                    
                    #line default
                    #line hidden
                    
                    #line 678 "..\..\..\MainWindow.xaml.cs"
                    else
                        
                        #line default
                        #line hidden
                        
                        #line 680 "..\..\..\MainWindow.xaml.cs"
                        break;
                }
            }
            
            #line 683 "..\..\..\MainWindow.xaml.cs"
            if (lineComment.Name != "" && arrowComment.Name == "") {
                
                #line default
                #line hidden
                
                
                #line 684 "..\..\..\MainWindow.xaml.cs"
                return lineComment;
            }
            else
                
                #line default
                #line hidden
                
                #line 686 "..\..\..\MainWindow.xaml.cs"
                if (lineComment.Name == "" && arrowComment.Name != "")
                    
                    #line default
                    #line hidden
                    
                    #line 687 "..\..\..\MainWindow.xaml.cs"
                    return arrowComment;
            
            #line default
            #line hidden
            
            #line 689 "..\..\..\MainWindow.xaml.cs"
            return null;
        }
        
        public System.Windows.Controls.Primitives.Thumb findlineThumb(string thumbtype, Microsoft.Expression.Controls.LineArrow line, DesignCanvas designCanvas) {
            
            
            #line 694 "..\..\..\MainWindow.xaml.cs"
            System.Windows.Controls.Primitives.Thumb t = new System.Windows.Controls.Primitives.Thumb();
            
            #line default
            #line hidden
            
            
            #line 696 "..\..\..\MainWindow.xaml.cs"
            foreach (System.Windows.FrameworkElement f in designCanvas.Children) {
                
                #line default
                #line hidden
                
                #line 697 "..\..\..\MainWindow.xaml.cs"
                if (f.Name == line.Name + thumbtype){
                    
                    #line default
                    #line hidden
                    
                    
                    #line 700 "..\..\..\MainWindow.xaml.cs"
                    t = f as System.Windows.Controls.Primitives.Thumb;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 701 "..\..\..\MainWindow.xaml.cs"
                    break;
                    
                    #line default
                    #line hidden
                }
            }
            
            #line 704 "..\..\..\MainWindow.xaml.cs"
            return t;
        }
        
        private void ArrowCommentButton_Click(object sender, System.Windows.RoutedEventArgs e) {
            
            
            #line 709 "..\..\..\MainWindow.xaml.cs"
            Reset();
            
            #line default
            #line hidden
            
            
            #line 710 "..\..\..\MainWindow.xaml.cs"
            Mode = "CreateArrow";
            
            #line default
            #line hidden
            
            
            #line 711 "..\..\..\MainWindow.xaml.cs"
            System.Windows.Input.Cursor arrowCursor = new System.Windows.Input.Cursor(new System.IO.MemoryStream(PellaRen.Properties.Resources.Draw_Arrow1));
            
            #line default
            #line hidden
            
            
            #line 712 "..\..\..\MainWindow.xaml.cs"
            Cursor = arrowCursor;
        }
        
        private void CreateArrow(System.Windows.Point clickdown) {
            
            
            #line 717 "..\..\..\MainWindow.xaml.cs"
            DesignCanvas designCanves = FindFocusDesignCanvas(designTabs);
            
            #line default
            #line hidden
            
            
            #line 718 "..\..\..\MainWindow.xaml.cs"
            double y;
            
            #line default
            #line hidden
            
            #line 719 "..\..\..\MainWindow.xaml.cs"
            double x;
            
            #line default
            #line hidden
            
            
            #line 720 "..\..\..\MainWindow.xaml.cs"
            if (Mode == "CreateArrow") {
                
                #line default
                #line hidden
                
                
                #line 721 "..\..\..\MainWindow.xaml.cs"
                y = Math.Round(clickdown.Y, 3);
                
                #line default
                #line hidden
                
                
                #line 722 "..\..\..\MainWindow.xaml.cs"
                x = Math.Round(clickdown.X, 3);
                
                #line default
                #line hidden
                
                
                #line 724 "..\..\..\MainWindow.xaml.cs"
                linesketch.X1 = x;
                
                #line default
                #line hidden
                
                
                #line 725 "..\..\..\MainWindow.xaml.cs"
                linesketch.Y1 = y;
                
                #line default
                #line hidden
                
                
                #line 727 "..\..\..\MainWindow.xaml.cs"
                Mode = "CreateArrow: 2ndPt";
            }
            else
                
                #line default
                #line hidden
                
                #line 730 "..\..\..\MainWindow.xaml.cs"
                if (Mode == "CreateArrow: 2ndPt") {
                    
                    #line default
                    #line hidden
                    
                    
                    #line 732 "..\..\..\MainWindow.xaml.cs"
                    Microsoft.Expression.Controls.LineArrow commentViewModel = new Microsoft.Expression.Controls.LineArrow();
                    
                    #line default
                    #line hidden
                    
                    #line 733 "..\..\..\MainWindow.xaml.cs"
                    ++arrowIndex;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 734 "..\..\..\MainWindow.xaml.cs"
                    commentViewModel.Name = "ArrowComment" + arrowIndex;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 736 "..\..\..\MainWindow.xaml.cs"
                    x = linesketch.X1;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 737 "..\..\..\MainWindow.xaml.cs"
                    y = linesketch.Y1;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 739 "..\..\..\MainWindow.xaml.cs"
                    double clickX = Math.Round(clickdown.X, 3);
                    
                    #line default
                    #line hidden
                    
                    
                    #line 740 "..\..\..\MainWindow.xaml.cs"
                    double clickY = Math.Round(clickdown.Y, 3);
                    
                    #line default
                    #line hidden
                    
                    
                    #line 742 "..\..\..\MainWindow.xaml.cs"
                    double locX;
                    
                    #line default
                    #line hidden
                    
                    #line 743 "..\..\..\MainWindow.xaml.cs"
                    double locY;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 745 "..\..\..\MainWindow.xaml.cs"
                    if (x < clickX)
                        
                        #line default
                        #line hidden
                        
                        #line 747 "..\..\..\MainWindow.xaml.cs"
                        locX = x;
                    
                    #line default
                    #line hidden
                    
                    #line 748 "..\..\..\MainWindow.xaml.cs"
                    else
                        
                        #line default
                        #line hidden
                        
                        #line 750 "..\..\..\MainWindow.xaml.cs"
                        locX = clickX;
                    
                    #line default
                    #line hidden
                    
                    #line 752 "..\..\..\MainWindow.xaml.cs"
                    if (y < clickY)
                        
                        #line default
                        #line hidden
                        
                        #line 754 "..\..\..\MainWindow.xaml.cs"
                        locY = y;
                    
                    #line default
                    #line hidden
                    
                    #line 755 "..\..\..\MainWindow.xaml.cs"
                    else
                        
                        #line default
                        #line hidden
                        
                        #line 757 "..\..\..\MainWindow.xaml.cs"
                        locY = clickY;
                    
                    #line default
                    #line hidden
                    
                    #line 760 "..\..\..\MainWindow.xaml.cs"
                    if (x < clickX && y < clickY) {
                        
                        #line default
                        #line hidden
                        
                        
                        #line 762 "..\..\..\MainWindow.xaml.cs"
                        commentViewModel.StartCorner = Microsoft.Expression.Media.CornerType.TopLeft;
                    }
                    else
                        
                        #line default
                        #line hidden
                        
                        #line 763 "..\..\..\MainWindow.xaml.cs"
                        if (x < clickX && y > clickY) {
                            
                            #line default
                            #line hidden
                            
                            
                            #line 765 "..\..\..\MainWindow.xaml.cs"
                            commentViewModel.StartCorner = Microsoft.Expression.Media.CornerType.BottomLeft;
                        }
                        else
                            
                            #line default
                            #line hidden
                            
                            #line 766 "..\..\..\MainWindow.xaml.cs"
                            if (x > clickX && y < clickY) {
                                
                                #line default
                                #line hidden
                                
                                
                                #line 768 "..\..\..\MainWindow.xaml.cs"
                                commentViewModel.StartCorner = Microsoft.Expression.Media.CornerType.TopRight;
                            }
                            else
                                
                                #line default
                                #line hidden
                                
                                #line 769 "..\..\..\MainWindow.xaml.cs"
                                if (x > clickX && y > clickY) {
                                    
                                    #line default
                                    #line hidden
                                    
                                    
                                    #line 771 "..\..\..\MainWindow.xaml.cs"
                                    commentViewModel.StartCorner = Microsoft.Expression.Media.CornerType.BottomRight;
                                }
                    
                    #line default
                    #line hidden
                    
                    
                    #line 774 "..\..\..\MainWindow.xaml.cs"
                    commentViewModel.Height = Math.Abs(y - clickY);
                    
                    #line default
                    #line hidden
                    
                    
                    #line 775 "..\..\..\MainWindow.xaml.cs"
                    commentViewModel.Width = Math.Abs(x - clickX);
                    
                    #line default
                    #line hidden
                    
                    
                    #line 777 "..\..\..\MainWindow.xaml.cs"
                    System.Windows.Rect rect = new System.Windows.Rect(locX, locY, commentViewModel.Width, commentViewModel.Height);
                    
                    #line default
                    #line hidden
                    
                    
                    #line 778 "..\..\..\MainWindow.xaml.cs"
                    commentViewModel.Arrange(rect);
                    
                    #line default
                    #line hidden
                    
                    
                    #line 780 "..\..\..\MainWindow.xaml.cs"
                    commentViewModel.Stroke = System.Windows.Media.Brushes.Black;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 781 "..\..\..\MainWindow.xaml.cs"
                    commentViewModel.StrokeThickness = 4;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 782 "..\..\..\MainWindow.xaml.cs"
                    commentViewModel.ArrowSize = commentViewModel.StrokeThickness * 5;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 785 "..\..\..\MainWindow.xaml.cs"
                    commentViewModel.EndArrow = Microsoft.Expression.Media.ArrowType.StealthArrow;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 787 "..\..\..\MainWindow.xaml.cs"
                    commentViewModel.BendAmount = 0;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 789 "..\..\..\MainWindow.xaml.cs"
                    Canvas.SetLeft(commentViewModel, locX);
                    
                    #line default
                    #line hidden
                    
                    
                    #line 790 "..\..\..\MainWindow.xaml.cs"
                    Canvas.SetTop(commentViewModel, locY);
                    
                    #line default
                    #line hidden
                    
                    
                    #line 791 "..\..\..\MainWindow.xaml.cs"
                    System.Windows.Media.DoubleCollection doubleCollection = new System.Windows.Media.DoubleCollection();
                    
                    #line default
                    #line hidden
                    
                    
                    #line 792 "..\..\..\MainWindow.xaml.cs"
                    doubleCollection.Add(2);
                    
                    #line default
                    #line hidden
                    
                    
                    #line 793 "..\..\..\MainWindow.xaml.cs"
                    doubleCollection.Add(0);
                    
                    #line default
                    #line hidden
                    
                    
                    #line 794 "..\..\..\MainWindow.xaml.cs"
                    commentViewModel.StrokeDashArray = doubleCollection;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 797 "..\..\..\MainWindow.xaml.cs"
                    commentViewModel.MouseDown += LineComment_MouseDown;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 803 "..\..\..\MainWindow.xaml.cs"
                    System.Windows.Controls.ContextMenu cm = new System.Windows.Controls.ContextMenu();
                    
                    #line default
                    #line hidden
                    
                    
                    #line 804 "..\..\..\MainWindow.xaml.cs"
                    commentViewModel.ContextMenu = cm;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 805 "..\..\..\MainWindow.xaml.cs"
                    System.Windows.Controls.MenuItem ChangeColor = new System.Windows.Controls.MenuItem();
                    
                    #line default
                    #line hidden
                    
                    
                    #line 806 "..\..\..\MainWindow.xaml.cs"
                    ChangeColor.Header = "ChangeColor";
                    
                    #line default
                    #line hidden
                    
                    
                    #line 807 "..\..\..\MainWindow.xaml.cs"
                    ChangeColor.Click += LineChangeColor_Click;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 808 "..\..\..\MainWindow.xaml.cs"
                    System.Windows.Controls.MenuItem ChangeStyle = new System.Windows.Controls.MenuItem();
                    
                    #line default
                    #line hidden
                    
                    
                    #line 809 "..\..\..\MainWindow.xaml.cs"
                    ChangeStyle.Header = "ChangeStyle";
                    
                    #line default
                    #line hidden
                    
                    
                    #line 810 "..\..\..\MainWindow.xaml.cs"
                    ChangeStyle.Click += LineChangeStyle_Click;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 811 "..\..\..\MainWindow.xaml.cs"
                    cm.Items.Add(ChangeColor);
                    
                    #line default
                    #line hidden
                    
                    
                    #line 812 "..\..\..\MainWindow.xaml.cs"
                    cm.Items.Add(ChangeStyle);
                    
                    #line default
                    #line hidden
                    
                    
                    #line 815 "..\..\..\MainWindow.xaml.cs"
                    if (designCanves != null) {
                        
                        #line default
                        #line hidden
                        
                        
                        #line 816 "..\..\..\MainWindow.xaml.cs"
                        AddPart addPart = new AddPart(designCanves, commentViewModel);
                        
                        #line default
                        #line hidden
                        
                        
                        #line 817 "..\..\..\MainWindow.xaml.cs"
                        CloseableTabItem myTab = designTabs.SelectedItem as CloseableTabItem;
                        
                        #line default
                        #line hidden
                        
                        
                        #line 818 "..\..\..\MainWindow.xaml.cs"
                        myTab.undoredoservice.Execute(addPart);
                        
                        #line default
                        #line hidden
                        
                        
                        #line 819 "..\..\..\MainWindow.xaml.cs"
                        updateCanUndoRedostatus();
                    }
                    
                    #line 822 "..\..\..\MainWindow.xaml.cs"
                    if (designCanves.Children.Contains(linesketch))
                        
                        #line default
                        #line hidden
                        
                        #line 823 "..\..\..\MainWindow.xaml.cs"
                        designCanves.Children.Remove(linesketch);
                    
                    #line default
                    #line hidden
                    
                    
                    #line 825 "..\..\..\MainWindow.xaml.cs"
                    Mode = "CreateArrow";
                }
        }
        
        private void RectangleCommentButton_Click(object sender, System.Windows.RoutedEventArgs e) {
            
            
            #line 830 "..\..\..\MainWindow.xaml.cs"
            Reset();
            
            #line default
            #line hidden
            
            
            #line 831 "..\..\..\MainWindow.xaml.cs"
            Mode = "CreateRectangle";
            
            #line default
            #line hidden
            
            
            #line 832 "..\..\..\MainWindow.xaml.cs"
            System.Windows.Input.Cursor rectCursor = new System.Windows.Input.Cursor(new System.IO.MemoryStream(PellaRen.Properties.Resources.Draw_Rectangle1));
            
            #line default
            #line hidden
            
            #line 833 "..\..\..\MainWindow.xaml.cs"
            Cursor = rectCursor;
        }
        
        private void CreateRectangle(System.Windows.Point clickdown) {
            
            
            #line 838 "..\..\..\MainWindow.xaml.cs"
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);
            
            #line default
            #line hidden
            
            
            #line 840 "..\..\..\MainWindow.xaml.cs"
            if (Mode == "CreateRectangle") {
                
                #line default
                #line hidden
                
                
                #line 842 "..\..\..\MainWindow.xaml.cs"
                double y = Math.Round(clickdown.Y, 3);
                
                #line default
                #line hidden
                
                
                #line 843 "..\..\..\MainWindow.xaml.cs"
                double x = Math.Round(clickdown.X, 3);
                
                #line default
                #line hidden
                
                
                #line 844 "..\..\..\MainWindow.xaml.cs"
                linesketch.X1 = x;
                
                #line default
                #line hidden
                
                
                #line 845 "..\..\..\MainWindow.xaml.cs"
                linesketch.Y1 = y;
                
                #line default
                #line hidden
                
                
                #line 846 "..\..\..\MainWindow.xaml.cs"
                Mode = "CreateRectangle: 2ndPt";
            }
            else
                
                #line default
                #line hidden
                
                #line 847 "..\..\..\MainWindow.xaml.cs"
                if (Mode == "CreateRectangle: 2ndPt") {
                    
                    #line default
                    #line hidden
                    
                    #line 850 "..\..\..\MainWindow.xaml.cs"
                    System.Windows.Shapes.Rectangle rectClass = new System.Windows.Shapes.Rectangle();
                    
                    #line default
                    #line hidden
                    
                    #line 851 "..\..\..\MainWindow.xaml.cs"
                    rectClass.Width = rectsketch.Width;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 852 "..\..\..\MainWindow.xaml.cs"
                    rectClass.Height = rectsketch.Height;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 855 "..\..\..\MainWindow.xaml.cs"
                    rectClass.StrokeThickness = 2;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 856 "..\..\..\MainWindow.xaml.cs"
                    rectClass.Stroke = System.Windows.Media.Brushes.Black;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 857 "..\..\..\MainWindow.xaml.cs"
                    Canvas.SetTop(rectClass, Canvas.GetTop(rectsketch));
                    
                    #line default
                    #line hidden
                    
                    
                    #line 858 "..\..\..\MainWindow.xaml.cs"
                    Canvas.SetLeft(rectClass, Canvas.GetLeft(rectsketch));
                    
                    #line default
                    #line hidden
                    
                    
                    #line 859 "..\..\..\MainWindow.xaml.cs"
                    ++rectIndex;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 860 "..\..\..\MainWindow.xaml.cs"
                    rectClass.Name = "RectangleComment" + rectIndex;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 861 "..\..\..\MainWindow.xaml.cs"
                    rectClass.MouseDown += RectangleComment_MouseDown;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 868 "..\..\..\MainWindow.xaml.cs"
                    System.Windows.Controls.ContextMenu cm = new System.Windows.Controls.ContextMenu();
                    
                    #line default
                    #line hidden
                    
                    
                    #line 869 "..\..\..\MainWindow.xaml.cs"
                    rectClass.ContextMenu = cm;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 870 "..\..\..\MainWindow.xaml.cs"
                    System.Windows.Controls.MenuItem ChangeColor = new System.Windows.Controls.MenuItem();
                    
                    #line default
                    #line hidden
                    
                    
                    #line 871 "..\..\..\MainWindow.xaml.cs"
                    ChangeColor.Header = "ChangeColor";
                    
                    #line default
                    #line hidden
                    
                    
                    #line 872 "..\..\..\MainWindow.xaml.cs"
                    ChangeColor.Click += RectangleChangeColor_Click;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 873 "..\..\..\MainWindow.xaml.cs"
                    System.Windows.Controls.MenuItem ChangeStyle = new System.Windows.Controls.MenuItem();
                    
                    #line default
                    #line hidden
                    
                    
                    #line 874 "..\..\..\MainWindow.xaml.cs"
                    ChangeStyle.Header = "ChangeStyle";
                    
                    #line default
                    #line hidden
                    
                    
                    #line 875 "..\..\..\MainWindow.xaml.cs"
                    ChangeStyle.Click += RectangleChangeStyle_Click;
                    
                    #line default
                    #line hidden
                    
                    
                    #line 876 "..\..\..\MainWindow.xaml.cs"
                    cm.Items.Add(ChangeColor);
                    
                    #line default
                    #line hidden
                    
                    
                    #line 877 "..\..\..\MainWindow.xaml.cs"
                    cm.Items.Add(ChangeStyle);
                    
                    #line default
                    #line hidden
                    
                    
                    #line 879 "..\..\..\MainWindow.xaml.cs"
                    if (designCanvas != null) {
                        
                        #line default
                        #line hidden
                        
                        
                        #line 880 "..\..\..\MainWindow.xaml.cs"
                        AddPart addPart = new AddPart(designCanvas, rectClass);
                        
                        #line default
                        #line hidden
                        
                        
                        #line 881 "..\..\..\MainWindow.xaml.cs"
                        CloseableTabItem myTab = designTabs.SelectedItem as CloseableTabItem;
                        
                        #line default
                        #line hidden
                        
                        
                        #line 882 "..\..\..\MainWindow.xaml.cs"
                        myTab.undoredoservice.Execute(addPart);
                        
                        #line default
                        #line hidden
                        
                        
                        #line 883 "..\..\..\MainWindow.xaml.cs"
                        updateCanUndoRedostatus();
                    }
                    
                    #line 885 "..\..\..\MainWindow.xaml.cs"
                    Mode = "CreateRectangle";
                }
        }
        
        public void RectangleChangeColor_Click(object sender, System.Windows.RoutedEventArgs e) {
            
            
            #line 889 "..\..\..\MainWindow.xaml.cs"
            System.Windows.Controls.MenuItem mi = e.OriginalSource as System.Windows.Controls.MenuItem;
            
            #line default
            #line hidden
            
            
            #line 891 "..\..\..\MainWindow.xaml.cs"
            System.Windows.Controls.ContextMenu cmenu = mi.Parent as System.Windows.Controls.ContextMenu;
            
            #line default
            #line hidden
            
            
            #line 893 "..\..\..\MainWindow.xaml.cs"
            System.Windows.Shapes.Rectangle currentShape = cmenu.PlacementTarget as System.Windows.Shapes.Rectangle;
            
            #line default
            #line hidden
            
            
            #line 898 "..\..\..\MainWindow.xaml.cs"
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);
            
            #line default
            #line hidden
            
            #line 903 "..\..\..\MainWindow.xaml.cs"
            ColorChange(designCanvas, currentShape, (System.Windows.Media.SolidColorBrush)currentShape.Stroke);
        }
        
        public void RectangleChangeStyle_Click(object sender, System.Windows.RoutedEventArgs e) {
            
            
            #line 908 "..\..\..\MainWindow.xaml.cs"
            System.Windows.Controls.MenuItem mi = e.OriginalSource as System.Windows.Controls.MenuItem;
            
            #line default
            #line hidden
            
            
            #line 910 "..\..\..\MainWindow.xaml.cs"
            System.Windows.Controls.ContextMenu cmenu = mi.Parent as System.Windows.Controls.ContextMenu;
            
            #line default
            #line hidden
            
            
            #line 912 "..\..\..\MainWindow.xaml.cs"
            System.Windows.Shapes.Rectangle currentShape = cmenu.PlacementTarget as System.Windows.Shapes.Rectangle;
            
            #line default
            #line hidden
            
            
            #line 917 "..\..\..\MainWindow.xaml.cs"
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);
            
            #line default
            #line hidden
            
            #line 918 "..\..\..\MainWindow.xaml.cs"
            CommentStyleChange(designCanvas, currentShape, currentShape.StrokeThickness, currentShape.StrokeDashArray);
        }
    }
}

#pragma warning restore 1591
