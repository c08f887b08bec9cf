/*
 * Builds a multi-page printable report from the design window's current state and sends it to a
 * print dialog. PrintProject lays out every page in portrait coordinates. It turns each text block
 * and bitmap 90 degrees clockwise. It then turns every finished page a further 270 degrees, so the
 * printed content reads upright on a landscape sheet. The pages come in a fixed order: a title
 * summary, the simplified schematic, one efficiency/loss page per output rail, one loop gain/load
 * transient page per output rail, and a summary table. Before each capture, the method switches
 * tabControl (and the per-rail sub tab controls) to the relevant tab and forces a layout pass. The
 * on-screen controls must have real sizes when they are rendered into bitmaps, so this switching
 * has to happen first.
 */
namespace GalroNia
{
    using System;
    using System.ComponentModel;
    using System.Printing;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.DataVisualization.Charting;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Data.SqlServerCe;
    using System.Windows.Threading;
    using System.Windows.Media.Animation;
    using MathNet.Numerics.LinearAlgebra.Double;
    using MathNet.Numerics.LinearAlgebra;
    using System.Numerics;
    using MathNet.Numerics;


    /// <summary>
    /// Interaction logic for DesignWindow.xaml
    /// </summary>
    public partial class DesignWindow : System.Windows.Window
    {
        #region Print
        /// <summary>
        /// Assembles a FixedDocument page by page and then rotates each page into landscape. It
        /// prints the document only if the user confirms the print dialog. Page content is read
        /// from converterSpec, outputRailDataList, partType, partTopology and ControlType. As a
        /// side effect, the visible tab of tabControl ends on the summary tab (index 3). The loss
        /// and loop sub tabs end on the last rail.
        /// </summary>
        private void PrintProject()
        {
            // Nothing is built, shown or printed unless checkPrintingApproved returns true; the
            // method then simply returns.
            if (checkPrintingApproved())
            {
                //create a new print document to which all other pages will be added.
                Cursor = System.Windows.Input.Cursors.Wait;
                // Every page is added to this one document, and its paginator is what the print
                // dialog receives at the end.
                FixedDocument doc = new FixedDocument();
                double pageWidth;
                double pageHeight;
                double viewBoxWidth;
                double viewBoxHeight;
                double rowTextBoxHeight;
                double colTextBoxWidth;
                Stretch viewboxImageStretch = new Stretch();
                viewboxImageStretch = Stretch.Uniform;

                // The page size is read from the new document's paginator before any page is
                // added. Every page, grid and stack panel below is sized from these two values in
                // portrait orientation, before the final swap to landscape.
                pageWidth = doc.DocumentPaginator.PageSize.Width;
                pageHeight = doc.DocumentPaginator.PageSize.Height;
                // The content area is 95% of the page in each direction and is centred later,
                // leaving a 2.5% border on every side. For example, an 816-unit-wide page gives a
                // 775.2-unit-wide area, offset by (816 - 775.2) / 2 = 20.4 units.
                viewBoxWidth = pageWidth * 0.95;
                viewBoxHeight = pageHeight * 0.95;
                // Each text line is rotated 90 degrees, so its Height becomes its horizontal
                // extent on the portrait layout. These two sizes are therefore used as column
                // widths: 20 for small lines and 30 for the larger first-page lines.
                rowTextBoxHeight = 20;
                colTextBoxWidth = 30;

                #region Project Summary

                // Page 1 is the title summary page, with the header texts, the report image, the
                // logo and the rail/input data, laid out as columns of one grid.
                FixedPage p1 = new FixedPage();
                p1.Width = pageWidth;
                p1.Height = pageHeight;
                // The title has no fixed Height, so it sizes to its text inside the star-sized
                // column 9 of the grid.
                TextBlock tb_pageTitle = new TextBlock();
                tb_pageTitle.Margin = new Thickness(0, 0, 0, 0);
                tb_pageTitle.FontSize = 20;
                tb_pageTitle.FontWeight = FontWeights.Bold;
                tb_pageTitle.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb_pageTitle.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                // The part name from converterSpec heads every page title in the report.
                tb_pageTitle.Text = converterSpec.PartName + " Supply Design Summary Report";
                // All text is turned 90 degrees clockwise via LayoutTransform so that layout
                // measures the rotated size. The final 270 degree page rotation then brings it
                // back upright, since 90 + 270 = 360.
                RotateTransform r1_1_pt = new RotateTransform(90.0);
                tb_pageTitle.LayoutTransform = r1_1_pt;

                TextBlock tb_LineData1 = new TextBlock();
                tb_LineData1.Margin = new Thickness(0, 0, 0, 0);
                tb_LineData1.FontSize = 16;
                tb_LineData1.FontStyle = FontStyles.Italic;
                tb_LineData1.FontWeight = FontWeights.Bold;
                tb_LineData1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb_LineData1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                // The input voltage line reads the first rail only, so outputRailDataList must
                // hold at least one rail. For example, MinVin 4.5, NomVin 12 and MaxVin 36 give
                // "Vin : 4.5V (min.), 12V (nom.), 36V (max.)". Convert.ToString uses the current
                // culture, so the decimal separator can differ between machines.
                tb_LineData1.Text = "Vin : " + Convert.ToString(outputRailDataList[0].MinVin) + "V (min.), " + Convert.ToString(outputRailDataList[0].NomVin) + "V (nom.), " + Convert.ToString(outputRailDataList[0].MaxVin) + "V (max.)";
                // Height 30 matches the 30-wide columns 7 and 8 that these line-data blocks are
                // placed in once rotated.
                tb_LineData1.Height = colTextBoxWidth;
                tb_LineData1.Foreground = Brushes.Navy;
                RotateTransform r1_1_ld1 = new RotateTransform(90.0);
                tb_LineData1.LayoutTransform = r1_1_ld1;

                // Joins every rail into one line of text, numbering rails from 1 in list order.
                string VoutPrintString;
                VoutPrintString = "Output Rails : ";
                for (int row = 0; row < outputRailDataList.Count; row++)
                {
                    VoutPrintString += "Vout" + Convert.ToString(row + 1) + " = " + Convert.ToString(outputRailDataList[row].OutputVol) + "V / " + Convert.ToString(outputRailDataList[row].OutputCur) + "A (max.) ";
                    // The first test is covered by the second whenever it holds, so in effect a
                    // comma follows every rail except the last. For two rails at 3.3V/2A and
                    // 1.8V/1A, the text is "Output Rails : Vout1 = 3.3V / 2A (max.) , Vout2 = 1.8V
                    // / 1A (max.) ". With a single rail, no comma is added, and with no rails only
                    // the prefix remains.
                    if ((row == 0 && outputRailDataList.Count > 1) || (row != outputRailDataList.Count - 1))
                        VoutPrintString += ", ";
                }
                TextBlock tb_LineData2 = new TextBlock();
                tb_LineData2.Margin = new Thickness(0, 0, 0, 0);
                tb_LineData2.FontSize = 16;
                tb_LineData2.FontStyle = FontStyles.Italic;
                tb_LineData2.FontWeight = FontWeights.Bold;
                tb_LineData2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb_LineData2.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb_LineData2.Text = VoutPrintString;
                tb_LineData2.Height = colTextBoxWidth;
                tb_LineData2.Foreground = Brushes.Navy;
                RotateTransform r1_1_ld2 = new RotateTransform(90.0);
                tb_LineData2.LayoutTransform = r1_1_ld2;

                // Loads an image from the application's embedded resources and rotates its pixels
                // 90 degrees with a TransformedBitmap. This matches the rotation the text blocks
                // get through LayoutTransform.
                Image i1 = new System.Windows.Controls.Image();
                BitmapImage bitmap1 = new BitmapImage();
                bitmap1.BeginInit();
                // Pack URIs address resources compiled into the GalroNia assembly under Images, so
                // the file must be built into the assembly as a resource or loading fails.
                bitmap1.UriSource = new Uri(@"pack://application:,,,/GalroNia;component/Images/Generated.png");
                bitmap1.EndInit();
                TransformedBitmap tb1 = new TransformedBitmap();
                tb1.BeginInit();
                tb1.Source = bitmap1;
                RotateTransform rotate1 = new RotateTransform(90.0);
                tb1.Transform = rotate1;
                // The TransformedBitmap needs Source and Transform set between BeginInit and
                // EndInit; setting them after EndInit would not take effect on the already
                // initialised bitmap.
                tb1.EndInit();
                i1.Source = tb1;
                i1.Stretch = Stretch.Uniform;

                // Second image on page 1, the logo, built the same way and later placed alone in
                // the middle third of star column 2.
                Image i2 = new System.Windows.Controls.Image();
                BitmapImage bitmap2 = new BitmapImage();
                bitmap2.BeginInit();
                bitmap2.UriSource = new Uri(@"pack://application:,,,/GalroNia;component/Images/TellaLixLogoColor.png");
                bitmap2.EndInit();
                TransformedBitmap tb2 = new TransformedBitmap();
                tb2.BeginInit();
                tb2.Source = bitmap2;
                RotateTransform rotate2 = new RotateTransform(90.0);
                tb2.Transform = rotate2;
                tb2.EndInit();
                i2.Source = tb2;
                i2.Stretch = Stretch.Uniform;

                TextBlock pgNum = new TextBlock();
                pgNum.Margin = new Thickness(0, 0, 0, 0);
                pgNum.FontSize = 10;
                pgNum.FontStyle = FontStyles.Normal;
                pgNum.FontWeight = FontWeights.Normal;
                pgNum.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                pgNum.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                // In a .NET custom format string the '/' is the culture's date separator
                // placeholder, so a culture using '.' prints for example 03.15.2024 rather than
                // slashes.
                pgNum.Text = "Printed : " + DateTime.Now.ToString("MM/dd/yyyy");
                pgNum.Height = rowTextBoxHeight;
                RotateTransform rotatenumber = new RotateTransform(90.0);
                pgNum.LayoutTransform = rotatenumber;

                // Footer text repeated on every page; it shares column 0 with the print date but
                // spans all three rows and is centred.
                TextBlock cpyRight = new TextBlock();
                cpyRight.Margin = new Thickness(0, 0, 0, 0);
                cpyRight.FontSize = 10;
                cpyRight.FontStyle = FontStyles.Italic;
                cpyRight.FontWeight = FontWeights.Normal;
                cpyRight.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                cpyRight.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                cpyRight.Text = "Copyright © 2014 Contoso Electronics";
                cpyRight.Height = rowTextBoxHeight;
                RotateTransform rotatecopyright = new RotateTransform(90.0);
                cpyRight.LayoutTransform = rotatecopyright;

                // The project name, date and designer texts are read from the first rail's record
                // only, each in its own 30-wide column.
                TextBlock pjName = new TextBlock();
                pjName.Margin = new Thickness(0, 0, 0, 0);
                pjName.FontSize = 14;
                pjName.FontStyle = FontStyles.Italic;
                pjName.FontWeight = FontWeights.Normal;
                pjName.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                pjName.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                pjName.Text = "Project Name : " + outputRailDataList[0].ProjectName;
                pjName.Height = colTextBoxWidth;
                RotateTransform rotateNamePj = new RotateTransform(90.0);
                pjName.LayoutTransform = rotateNamePj;

                TextBlock pjDate = new TextBlock();
                pjDate.Margin = new Thickness(0, 0, 0, 0);
                pjDate.FontSize = 14;
                pjDate.FontStyle = FontStyles.Italic;
                pjDate.FontWeight = FontWeights.Normal;
                pjDate.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                pjDate.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                pjDate.Text = "Project Date : " + outputRailDataList[0].ProjectDate;
                pjDate.Height = colTextBoxWidth;
                RotateTransform rotateDatePj = new RotateTransform(90.0);
                pjDate.LayoutTransform = rotateDatePj;

                TextBlock pjDesigner = new TextBlock();
                pjDesigner.Margin = new Thickness(0, 0, 0, 0);
                pjDesigner.FontSize = 14;
                pjDesigner.FontStyle = FontStyles.Italic;
                pjDesigner.FontWeight = FontWeights.Normal;
                pjDesigner.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                pjDesigner.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                pjDesigner.Text = "Designer : " + outputRailDataList[0].ProjectDesigner;
                pjDesigner.Height = colTextBoxWidth;
                RotateTransform rotateDesigner = new RotateTransform(90.0);
                pjDesigner.LayoutTransform = rotateDesigner;

                //Grid row for left & right image
                Grid gr_rl_img_1 = new System.Windows.Controls.Grid();
                // The grid fills the 95% content area; its columns become horizontal bands of the
                // printed page once the page is rotated.
                gr_rl_img_1.Width = viewBoxWidth;
                gr_rl_img_1.Height = viewBoxHeight;

                // Three equal rows, each a third of the content height, let items either span the
                // full height or occupy only the middle third, as the logo does.
                RowDefinition row1 = new RowDefinition();
                row1.Height = new GridLength(viewBoxHeight / 3.0);
                gr_rl_img_1.RowDefinitions.Add(row1);
                RowDefinition row2 = new RowDefinition();
                row2.Height = new GridLength(viewBoxHeight / 3.0);
                gr_rl_img_1.RowDefinitions.Add(row2);
                RowDefinition row3 = new RowDefinition();
                row3.Height = new GridLength(viewBoxHeight / 3.0);
                gr_rl_img_1.RowDefinitions.Add(row3);

                // Column widths in order are 20, 20, star, 30, 30, 30, star, 30, 30, star, 60; a
                // ColumnDefinition with no Width set defaults to one star. The fixed columns total
                // 250, so with a 760-wide area each of the three star columns gets (760 - 250) / 3
                // = 170.
                ColumnDefinition col1 = new ColumnDefinition();
                col1.Width = new GridLength(rowTextBoxHeight);
                gr_rl_img_1.ColumnDefinitions.Add(col1);
                ColumnDefinition col2 = new ColumnDefinition();
                col2.Width = new GridLength(rowTextBoxHeight);
                gr_rl_img_1.ColumnDefinitions.Add(col2);
                ColumnDefinition col3 = new ColumnDefinition();
                // Star column at index 2 holds the logo.
                gr_rl_img_1.ColumnDefinitions.Add(col3);
                ColumnDefinition col4 = new ColumnDefinition();
                col4.Width = new GridLength(colTextBoxWidth);
                gr_rl_img_1.ColumnDefinitions.Add(col4);
                ColumnDefinition col5 = new ColumnDefinition();
                col5.Width = new GridLength(colTextBoxWidth);
                gr_rl_img_1.ColumnDefinitions.Add(col5);
                ColumnDefinition col6 = new ColumnDefinition();
                col6.Width = new GridLength(colTextBoxWidth);
                gr_rl_img_1.ColumnDefinitions.Add(col6);
                // Star column at index 6 receives no child and acts as spacing between the project
                // details and the rail data.
                ColumnDefinition col7 = new ColumnDefinition();
                gr_rl_img_1.ColumnDefinitions.Add(col7);
                ColumnDefinition col8 = new ColumnDefinition();
                col8.Width = new GridLength(colTextBoxWidth);
                gr_rl_img_1.ColumnDefinitions.Add(col8);
                ColumnDefinition col9 = new ColumnDefinition();
                col9.Width = new GridLength(colTextBoxWidth);
                gr_rl_img_1.ColumnDefinitions.Add(col9);
                ColumnDefinition col10 = new ColumnDefinition();
                gr_rl_img_1.ColumnDefinitions.Add(col10);
                // The last column, 60 wide at index 10, also receives no child and leaves space
                // beyond the title column.
                ColumnDefinition col11 = new ColumnDefinition();
                col11.Width = new GridLength(2 * colTextBoxWidth);
                gr_rl_img_1.ColumnDefinitions.Add(col11);


                //Add items to column row
                Grid.SetColumn(cpyRight, 0);
                // Column 0 is the footer strip. After the final 270 degree page rotation, the left
                // portrait column maps to the bottom edge of the landscape page, and the rightmost
                // (title) column maps to the top.
                Grid.SetRow(cpyRight, 0);
                Grid.SetRowSpan(cpyRight, 3);
                Grid.SetColumn(pgNum, 0);
                Grid.SetRow(pgNum, 0);
                Grid.SetRowSpan(pgNum, 1);
                // The Generated.png image fills the 20-wide column 1 across all three rows, with
                // Stretch.Uniform keeping its aspect ratio inside that strip.
                Grid.SetColumn(i1, 1);
                Grid.SetRow(i1, 0);
                Grid.SetRowSpan(i1, 3);
                // The logo occupies only the middle row of star column 2, so it ends up centred
                // along the printed page.
                Grid.SetColumn(i2, 2);
                Grid.SetRow(i2, 1);
                Grid.SetRowSpan(i2, 1);
                // Designer, date and name run in columns 3, 4 and 5. Because column order becomes
                // bottom-to-top order on the printed page, the name prints above the date and the
                // date above the designer.
                Grid.SetColumn(pjDesigner, 3);
                Grid.SetRow(pjDesigner, 0);
                Grid.SetRowSpan(pjDesigner, 3);
                Grid.SetColumn(pjDate, 4);
                Grid.SetRow(pjDate, 0);
                Grid.SetRowSpan(pjDate, 3);
                Grid.SetColumn(pjName, 5);
                Grid.SetRow(pjName, 0);
                Grid.SetRowSpan(pjName, 3);
                // Output rail text goes in column 7 and input voltage in column 8, so on paper the
                // Vin line prints above the output rails line, just under the title in column 9.
                Grid.SetColumn(tb_LineData2, 7);
                Grid.SetRow(tb_LineData2, 0);
                Grid.SetRowSpan(tb_LineData2, 3);
                Grid.SetColumn(tb_LineData1, 8);
                Grid.SetRow(tb_LineData1, 0);
                Grid.SetRowSpan(tb_LineData1, 3);
                Grid.SetColumn(tb_pageTitle, 9);
                Grid.SetRow(tb_pageTitle, 0);
                Grid.SetRowSpan(tb_pageTitle, 3);

                //Add Items to row
                gr_rl_img_1.Children.Add(cpyRight);
                // A child must be added to Children for its Grid.SetColumn/SetRow values to take
                // effect; setting the attached properties before adding is equally valid.
                gr_rl_img_1.Children.Add(pgNum);
                gr_rl_img_1.Children.Add(i1);
                gr_rl_img_1.Children.Add(i2);
                gr_rl_img_1.Children.Add(pjDesigner);
                gr_rl_img_1.Children.Add(pjDate);
                gr_rl_img_1.Children.Add(pjName);
                gr_rl_img_1.Children.Add(tb_LineData2);
                gr_rl_img_1.Children.Add(tb_LineData1);
                gr_rl_img_1.Children.Add(tb_pageTitle);

                // The grid is placed on the fixed page and offset by half the unused margin,
                // centring the 95% area on the page.
                p1.Children.Add(gr_rl_img_1);
                FixedPage.SetLeft(gr_rl_img_1, (pageWidth - viewBoxWidth) / 2.0);
                FixedPage.SetTop(gr_rl_img_1, (pageHeight - viewBoxHeight) / 2.0);

                // A FixedPage has to be wrapped in a PageContent before it can be added to the
                // FixedDocument.
                PageContent p11 = new PageContent();
                p11.Child = p1;
                doc.Pages.Add(p11);
                //Page contains Schematic Plot Diagram
                tabControl.SelectedIndex = 0;
                // The schematic tab is selected and laid out first, because designCanvas is
                // captured from its current on-screen state and needs up-to-date sizes.
                UpdateBeforePrinting();
                // UpdateLayout forces measure and arrange to complete now, rather than on a later
                // dispatcher pass, before the bitmap is taken.
                designCanvas.UpdateLayout();

                // Page 2 shows the simplified schematic: footer, report image, the captured design
                // canvas and three text lines, as six grid columns.
                FixedPage p2 = new FixedPage();
                p2.Width = pageWidth;
                p2.Height = pageHeight;
                TextBlock tb_pageTitle2 = new TextBlock();
                tb_pageTitle2.Margin = new Thickness(0, 0, 0, 0);
                tb_pageTitle2.FontSize = 16;
                tb_pageTitle2.FontWeight = FontWeights.Bold;
                tb_pageTitle2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb_pageTitle2.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb_pageTitle2.Text = converterSpec.PartName + " Solution - Simplified Schematic";
                // From this page on, text lines use Height 20 to match the 20-wide columns they go
                // into, rather than the 30 used on page 1.
                tb_pageTitle2.Height = rowTextBoxHeight;
                RotateTransform r1_2_pt = new RotateTransform(90.0);
                tb_pageTitle2.LayoutTransform = r1_2_pt;

                TextBlock tb_LineData1_pg2 = new TextBlock();
                tb_LineData1_pg2.Margin = new Thickness(0, 0, 0, 0);
                tb_LineData1_pg2.FontSize = 14;
                tb_LineData1_pg2.FontStyle = FontStyles.Italic;
                tb_LineData1_pg2.FontWeight = FontWeights.Normal;
                tb_LineData1_pg2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb_LineData1_pg2.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb_LineData1_pg2.Text = "Vin : " + Convert.ToString(outputRailDataList[0].MinVin) + "V (min.), " + Convert.ToString(outputRailDataList[0].NomVin) + "V (nom.), " + Convert.ToString(outputRailDataList[0].MaxVin) + "V (max.)";
                tb_LineData1_pg2.Height = rowTextBoxHeight;
                RotateTransform r1_2_ld1 = new RotateTransform(90.0);
                tb_LineData1_pg2.LayoutTransform = r1_2_ld1;

                // Same rail text as on page 1, rebuilt with the same comma rule for this page's
                // smaller font.
                string VoutPrintString_pg2;
                VoutPrintString_pg2 = "Output Rails : ";
                for (int row = 0; row < outputRailDataList.Count; row++)
                {
                    VoutPrintString_pg2 += "Vout" + Convert.ToString(row + 1) + " = " + Convert.ToString(outputRailDataList[row].OutputVol) + "V / " + Convert.ToString(outputRailDataList[row].OutputCur) + "A (max.) ";
                    if ((row == 0 && outputRailDataList.Count > 1) || (row != outputRailDataList.Count - 1))
                        VoutPrintString_pg2 += ", ";
                }
                TextBlock tb_LineData2_pg2 = new TextBlock();
                tb_LineData2_pg2.Margin = new Thickness(0, 0, 0, 0);
                tb_LineData2_pg2.FontSize = 14;
                tb_LineData2_pg2.FontStyle = FontStyles.Italic;
                tb_LineData2_pg2.FontWeight = FontWeights.Normal;
                tb_LineData2_pg2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb_LineData2_pg2.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb_LineData2_pg2.Text = VoutPrintString_pg2;
                tb_LineData2_pg2.Height = rowTextBoxHeight;
                RotateTransform r1_2_ld2 = new RotateTransform(90.0);
                tb_LineData2_pg2.LayoutTransform = r1_2_ld2;

                // The design canvas is turned into a bitmap by getBitmapImageOfCanvas, and that
                // result is rotated 90 degrees by getRotatedBitMapImage. The freshly constructed
                // objects on the left are replaced by the returned values.
                BitmapImage bimg2 = new BitmapImage();
                bimg2 = getBitmapImageOfCanvas(designCanvas);
                TransformedBitmap tbp3 = new TransformedBitmap();
                tbp3 = getRotatedBitMapImage(bimg2, 90);
                Image i1_2 = new System.Windows.Controls.Image();
                i1_2.Source = tbp3;
                // Stretch.Uniform scales the schematic to fit the star column while preserving its
                // aspect ratio.
                i1_2.Stretch = viewboxImageStretch;

                // The same embedded Generated.png strip as on page 1, rotated to match.
                Image i2_2 = new System.Windows.Controls.Image();
                BitmapImage bitmap1_2 = new BitmapImage();
                bitmap1_2.BeginInit();
                bitmap1_2.UriSource = new Uri(@"pack://application:,,,/GalroNia;component/Images/Generated.png");
                bitmap1_2.EndInit();
                TransformedBitmap tb1_2 = new TransformedBitmap();
                tb1_2.BeginInit();
                tb1_2.Source = bitmap1_2;
                RotateTransform rotate1_2 = new RotateTransform(90.0);
                tb1_2.Transform = rotate1_2;
                tb1_2.EndInit();
                i2_2.Source = tb1_2;
                i2_2.Stretch = Stretch.Uniform;

                TextBlock pgNum_2 = new TextBlock();
                pgNum_2.Margin = new Thickness(0, 0, 0, 0);
                pgNum_2.FontSize = 10;
                pgNum_2.FontStyle = FontStyles.Normal;
                pgNum_2.FontWeight = FontWeights.Normal;
                pgNum_2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                pgNum_2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                pgNum_2.Text = "Printed : " + DateTime.Now.ToString("MM/dd/yyyy");
                pgNum_2.Height = rowTextBoxHeight;
                RotateTransform r1_2_pgN = new RotateTransform(90.0);
                pgNum_2.LayoutTransform = r1_2_pgN;

                TextBlock cpyRight_2 = new TextBlock();
                cpyRight_2.Margin = new Thickness(0, 0, 0, 0);
                cpyRight_2.FontSize = 10;
                cpyRight_2.FontStyle = FontStyles.Italic;
                cpyRight_2.FontWeight = FontWeights.Normal;
                cpyRight_2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                cpyRight_2.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                cpyRight_2.Text = "Copyright © 2014 Contoso Electronics";
                cpyRight_2.Height = rowTextBoxHeight;
                RotateTransform r1_2_cpyR = new RotateTransform(90.0);
                cpyRight_2.LayoutTransform = r1_2_cpyR;

                //Grid row for left & right image
                Grid gr_rl_img_2 = new System.Windows.Controls.Grid();
                // Columns are 20, 20, one star, 20, 20, 20. The schematic takes all width not used
                // by the five 20-wide columns, for example 760 - 100 = 660.
                gr_rl_img_2.Width = viewBoxWidth;
                gr_rl_img_2.Height = viewBoxHeight;

                RowDefinition row1_2 = new RowDefinition();
                row1_2.Height = new GridLength(viewBoxHeight / 3.0);
                gr_rl_img_2.RowDefinitions.Add(row1_2);
                RowDefinition row2_2 = new RowDefinition();
                row2_2.Height = new GridLength(viewBoxHeight / 3.0);
                gr_rl_img_2.RowDefinitions.Add(row2_2);
                RowDefinition row3_2 = new RowDefinition();
                row3_2.Height = new GridLength(viewBoxHeight / 3.0);
                gr_rl_img_2.RowDefinitions.Add(row3_2);

                ColumnDefinition col1_2 = new ColumnDefinition();
                col1_2.Width = new GridLength(rowTextBoxHeight);
                gr_rl_img_2.ColumnDefinitions.Add(col1_2);
                ColumnDefinition col2_2 = new ColumnDefinition();
                col2_2.Width = new GridLength(rowTextBoxHeight);
                gr_rl_img_2.ColumnDefinitions.Add(col2_2);
                ColumnDefinition col3_2 = new ColumnDefinition();
                // Unlike page 1, this star width is set explicitly with GridLength(1,
                // GridUnitType.Star), which is equivalent to the default.
                col3_2.Width = new GridLength(1, GridUnitType.Star);
                gr_rl_img_2.ColumnDefinitions.Add(col3_2);
                ColumnDefinition col4_2 = new ColumnDefinition();
                col4_2.Width = new GridLength(rowTextBoxHeight);
                gr_rl_img_2.ColumnDefinitions.Add(col4_2);
                ColumnDefinition col5_2 = new ColumnDefinition();
                col5_2.Width = new GridLength(rowTextBoxHeight);
                gr_rl_img_2.ColumnDefinitions.Add(col5_2);
                ColumnDefinition col6_2 = new ColumnDefinition();
                col6_2.Width = new GridLength(rowTextBoxHeight);
                gr_rl_img_2.ColumnDefinitions.Add(col6_2);

                //Add items to column row
                Grid.SetColumn(cpyRight_2, 0);
                Grid.SetRow(cpyRight_2, 0);
                Grid.SetRowSpan(cpyRight_2, 3);
                Grid.SetColumn(pgNum_2, 0);
                Grid.SetRow(pgNum_2, 0);
                Grid.SetRowSpan(pgNum_2, 1);
                // Generated.png takes column 1 and the schematic image column 2, both spanning all
                // three rows.
                Grid.SetColumn(i2_2, 1);
                Grid.SetRow(i2_2, 0);
                Grid.SetRowSpan(i2_2, 3);
                Grid.SetColumn(i1_2, 2);
                Grid.SetRow(i1_2, 0);
                Grid.SetRowSpan(i1_2, 3);
                // Rail text, Vin text and page title sit in columns 3, 4 and 5, so the title
                // prints at the top of the landscape page with the Vin line and rail line beneath
                // it.
                Grid.SetColumn(tb_LineData2_pg2, 3);
                Grid.SetRow(tb_LineData2_pg2, 0);
                Grid.SetRowSpan(tb_LineData2_pg2, 3);
                Grid.SetColumn(tb_LineData1_pg2, 4);
                Grid.SetRow(tb_LineData1_pg2, 0);
                Grid.SetRowSpan(tb_LineData1_pg2, 3);
                Grid.SetColumn(tb_pageTitle2, 5);
                Grid.SetRow(tb_pageTitle2, 0);
                Grid.SetRowSpan(tb_pageTitle2, 3);

                //Add Items to row
                gr_rl_img_2.Children.Add(cpyRight_2);
                gr_rl_img_2.Children.Add(pgNum_2);
                gr_rl_img_2.Children.Add(i2_2);
                gr_rl_img_2.Children.Add(i1_2);
                gr_rl_img_2.Children.Add(tb_LineData2_pg2);
                gr_rl_img_2.Children.Add(tb_LineData1_pg2);
                gr_rl_img_2.Children.Add(tb_pageTitle2);

                // Centred the same way as page 1, using the same 95% content area.
                p2.Children.Add(gr_rl_img_2);
                FixedPage.SetLeft(gr_rl_img_2, (pageWidth - viewBoxWidth) / 2.0);
                FixedPage.SetTop(gr_rl_img_2, (pageHeight - viewBoxHeight) / 2.0);

                PageContent p22 = new PageContent();
                p22.Child = p2;
                doc.Pages.Add(p22);

                //Page contains loss estimates plot & graph
                for (int VoutRowLossEst = 0; VoutRowLossEst < outputRailDataList.Count; VoutRowLossEst++)
                {
                    // One page is produced per rail, in list order. The loss tab is selected and
                    // its sub tab is set to the rail's index, so this relies on
                    // LossEstimateTabControl listing one tab per rail in the same order as
                    // outputRailDataList.
                    tabControl.SelectedIndex = 1;
                    LossEstimateTabControl.SelectedIndex = VoutRowLossEst;
                    // After the tab switch, UpdateBeforePrinting runs before the charts are laid
                    // out.
                    UpdateBeforePrinting();
                    // Both charts are laid out now so that their ActualWidth and ActualHeight are
                    // current. The RenderTargetBitmap sizes below come from these values, and a
                    // zero size makes the RenderTargetBitmap constructor throw.
                    outputRailDataList[VoutRowLossEst].lossEstimateCtrl.LossBreakDownChart2.UpdateLayout();
                    outputRailDataList[VoutRowLossEst].lossEstimateCtrl.EfficiencyChart2.UpdateLayout();

                    // Each rail's loss page uses a horizontal StackPanel rather than a grid: a
                    // footer grid, the two charts, a note, the rail line and the title, in that
                    // order.
                    FixedPage p3 = new FixedPage();
                    p3.Width = pageWidth;
                    p3.Height = pageHeight;
                    TextBlock tb_pg3_title = new TextBlock();
                    // Texts on this page carry a margin of 2 on every side, which adds 4 to each
                    // line's rotated width.
                    tb_pg3_title.Margin = new Thickness(2, 2, 2, 2);
                    tb_pg3_title.FontSize = 16;
                    tb_pg3_title.FontWeight = FontWeights.Bold;
                    tb_pg3_title.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    tb_pg3_title.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    tb_pg3_title.Text = converterSpec.PartName + " Solution - Efficiency & Loss Estimations";
                    tb_pg3_title.Height = rowTextBoxHeight;
                    RotateTransform rotate3_pg2_title = new RotateTransform(90.0);
                    tb_pg3_title.LayoutTransform = rotate3_pg2_title;

                    TextBlock tb_pg3_rd1 = new TextBlock();
                    tb_pg3_rd1.Margin = new Thickness(2, 2, 2, 2);
                    tb_pg3_rd1.FontSize = 14;
                    tb_pg3_rd1.FontStyle = FontStyles.Italic;
                    tb_pg3_rd1.FontWeight = FontWeights.Normal;
                    tb_pg3_rd1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    tb_pg3_rd1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    // For example, rail 1 at VinToCalc 12 and OutputVol 3.3 gives "Rail # 1 : Vin
                    // = 12V, Vout1 = 3.3V". The rail number comes from RailNumber, not from the
                    // loop index.
                    tb_pg3_rd1.Text = "Rail # " + Convert.ToString(outputRailDataList[VoutRowLossEst].RailNumber) + " : Vin = " + Convert.ToString(outputRailDataList[VoutRowLossEst].VinToCalc) + "V, Vout" + Convert.ToString(outputRailDataList[VoutRowLossEst].RailNumber) + " = " + Convert.ToString(outputRailDataList[VoutRowLossEst].OutputVol) + "V";
                    tb_pg3_rd1.Height = rowTextBoxHeight;
                    RotateTransform rotate3_pg2_rd1 = new RotateTransform(90.0);
                    tb_pg3_rd1.LayoutTransform = rotate3_pg2_rd1;

                    TextBlock tb_pg3_rd2 = new TextBlock();
                    tb_pg3_rd2.Margin = new Thickness(2, 2, 2, 2);
                    tb_pg3_rd2.FontSize = 12;
                    tb_pg3_rd2.FontStyle = FontStyles.Italic;
                    tb_pg3_rd2.FontWeight = FontWeights.Normal;
                    tb_pg3_rd2.Foreground = Brushes.Navy;
                    tb_pg3_rd2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    tb_pg3_rd2.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    tb_pg3_rd2.Text = " * Estimations For CCM Mode Only. Inductor AC Losses Entered by User";
                    tb_pg3_rd2.Height = rowTextBoxHeight;
                    RotateTransform rotate3_pg2_rd2 = new RotateTransform(90.0);
                    tb_pg3_rd2.LayoutTransform = rotate3_pg2_rd2;

                    // The efficiency chart is read from the rail's lossEstimateCtrl. It must be
                    // the instance currently shown and laid out, since it is rendered as it
                    // appears on screen.
                    Chart efficiencyChart = outputRailDataList[VoutRowLossEst].lossEstimateCtrl.EfficiencyChart2;
                    // The bitmap is sized in whole pixels from the chart's actual size at 96 dpi,
                    // where one device-independent unit equals one pixel. Casting to int truncates
                    // the size, so a 400.7-wide chart gives a 400-pixel bitmap.
                    RenderTargetBitmap rtb_3_1 = new RenderTargetBitmap((int)efficiencyChart.ActualWidth, (int)efficiencyChart.ActualHeight, 96d, 96d, System.Windows.Media.PixelFormats.Pbgra32);
                    rtb_3_1.Render(efficiencyChart);
                    // The rendered chart is rotated 90 degrees like every other element, so the
                    // final page rotation shows it upright.
                    TransformedBitmap tb3_1 = new TransformedBitmap();
                    tb3_1.BeginInit();
                    tb3_1.Source = rtb_3_1;
                    RotateTransform r3 = new RotateTransform(90.0);
                    tb3_1.Transform = r3;
                    tb3_1.EndInit();

                    Image i3_1 = new System.Windows.Controls.Image();
                    i3_1.Source = tb3_1;
                    i3_1.Margin = new Thickness(2, 2, 2, 2);

                    // The Viewbox scales its image to whatever height is assigned further down,
                    // keeping the chart's aspect ratio.
                    Viewbox vb3_1 = new Viewbox();
                    vb3_1.Child = i3_1;

                    // The loss breakdown chart is captured the same way as the efficiency chart,
                    // from the same rail's control.
                    Chart lossBreakDownChart = outputRailDataList[VoutRowLossEst].lossEstimateCtrl.LossBreakDownChart2;
                    RenderTargetBitmap rtb_3_2 = new RenderTargetBitmap((int)lossBreakDownChart.ActualWidth, (int)lossBreakDownChart.ActualHeight, 96d, 96d, System.Windows.Media.PixelFormats.Pbgra32);
                    rtb_3_2.Render(lossBreakDownChart);
                    TransformedBitmap tb3_2 = new TransformedBitmap();
                    tb3_2.BeginInit();
                    tb3_2.Source = rtb_3_2;
                    RotateTransform r3_2 = new RotateTransform(90.0);
                    tb3_2.Transform = r3_2;
                    tb3_2.EndInit();

                    Image i3_2 = new System.Windows.Controls.Image();
                    i3_2.Source = tb3_2;
                    i3_2.Margin = new Thickness(2, 2, 2, 2);
                    if (partType == "uModule" || partType == "Monolithic")
                    {
                        //do nothing
                    }
                    else
                    {
                        i3_2.Source = tb3_2;
                        i3_2.Margin = new Thickness(2, 2, 2, 2);
                    }

                    // The second Viewbox holds the loss breakdown image, and its height is later
                    // copied from the first Viewbox.
                    Viewbox vb3_2 = new Viewbox();
                    vb3_2.Child = i3_2;

                    // Generated.png is placed in a Viewbox this time, so it scales to the 20 by
                    // full-height strip set after the page is assembled.
                    Image i4 = new System.Windows.Controls.Image();
                    BitmapImage bitmap4 = new BitmapImage();
                    bitmap4.BeginInit();
                    bitmap4.UriSource = new Uri(@"pack://application:,,,/GalroNia;component/Images/Generated.png");
                    bitmap4.EndInit();
                    TransformedBitmap tb4 = new TransformedBitmap();
                    tb4.BeginInit();
                    tb4.Source = bitmap4;
                    RotateTransform rotate4 = new RotateTransform(90.0);
                    tb4.Transform = rotate4;
                    tb4.EndInit();
                    i4.Source = tb4;
                    i4.Margin = new Thickness(2, 2, 2, 2);

                    Viewbox vb4 = new Viewbox();
                    vb4.Child = i4;

                    // Footer print date for the loss page, formatted as on the earlier pages.
                    TextBlock pgNum_4 = new TextBlock();
                    pgNum_4.Margin = new Thickness(0, 0, 0, 0);
                    pgNum_4.FontSize = 10;
                    pgNum_4.FontStyle = FontStyles.Normal;
                    pgNum_4.FontWeight = FontWeights.Normal;
                    pgNum_4.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    pgNum_4.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                    pgNum_4.Text = "Printed : " + DateTime.Now.ToString("MM/dd/yyyy");
                    pgNum_4.Height = rowTextBoxHeight;
                    RotateTransform r4_1 = new RotateTransform(90.0);
                    pgNum_4.LayoutTransform = r4_1;

                    TextBlock cpyRight_4 = new TextBlock();
                    cpyRight_4.Margin = new Thickness(0, 0, 0, 0);
                    cpyRight_4.FontSize = 10;
                    cpyRight_4.FontStyle = FontStyles.Italic;
                    cpyRight_4.FontWeight = FontWeights.Normal;
                    cpyRight_4.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    cpyRight_4.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    cpyRight_4.Text = "Copyright © 2014 Contoso Electronics";
                    cpyRight_4.Height = rowTextBoxHeight;
                    RotateTransform r4_2 = new RotateTransform(90.0);
                    cpyRight_4.LayoutTransform = r4_2;

                    //Grid row for left & right image
                    Grid gr_rl_img_4 = new System.Windows.Controls.Grid();
                    gr_rl_img_4.Width = 2 * rowTextBoxHeight;
                    gr_rl_img_4.Height = viewBoxHeight;

                    RowDefinition rowa4 = new RowDefinition();
                    rowa4.Height = new GridLength(viewBoxHeight / 3.0);
                    gr_rl_img_4.RowDefinitions.Add(rowa4);
                    RowDefinition rowb4 = new RowDefinition();
                    rowb4.Height = new GridLength(viewBoxHeight / 3.0);
                    gr_rl_img_4.RowDefinitions.Add(rowb4);
                    RowDefinition rowc4 = new RowDefinition();
                    rowc4.Height = new GridLength(viewBoxHeight / 3.0);
                    gr_rl_img_4.RowDefinitions.Add(rowc4);

                    ColumnDefinition cola4 = new ColumnDefinition();
                    cola4.Width = new GridLength(rowTextBoxHeight);
                    gr_rl_img_4.ColumnDefinitions.Add(cola4);
                    ColumnDefinition colb4 = new ColumnDefinition();
                    colb4.Width = new GridLength(rowTextBoxHeight);
                    gr_rl_img_4.ColumnDefinitions.Add(colb4);

                    //Add items to column row
                    Grid.SetColumn(cpyRight_4, 0);
                    Grid.SetRow(cpyRight_4, 0);
                    Grid.SetRowSpan(cpyRight_4, 3);
                    Grid.SetColumn(pgNum_4, 0);
                    Grid.SetRow(pgNum_4, 0);
                    Grid.SetRowSpan(pgNum_4, 1);
                    // The image Viewbox fills the second 20-wide column across all three rows.
                    Grid.SetColumn(vb4, 1);
                    Grid.SetRow(vb4, 0);
                    Grid.SetRowSpan(vb4, 3);

                    //Add Items to row
                    gr_rl_img_4.Children.Add(pgNum_4);
                    gr_rl_img_4.Children.Add(cpyRight_4);
                    gr_rl_img_4.Children.Add(vb4);

                    // Width reserved next to the chart column: 5 × 20 = 100, meaning 40 for the
                    // footer grid plus one 20-wide band each for the note, the rail line and the
                    // title.
                    double offsetGridMain = rowTextBoxHeight * 5;

                    // The outer panel stacks its children left to right in portrait coordinates,
                    // which becomes bottom to top on the printed page.
                    StackPanel sp_main3 = new StackPanel();
                    sp_main3.Orientation = Orientation.Horizontal;
                    sp_main3.Width = viewBoxWidth;
                    sp_main3.Height = viewBoxHeight;

                    // The charts are stacked vertically in portrait, which after rotation places
                    // the efficiency chart to the left of the loss breakdown chart.
                    StackPanel sp_data3 = new StackPanel();
                    sp_data3.Orientation = Orientation.Vertical;
                    // The chart column gets the content width minus the 100 reserved above and 4
                    // more. For example, 760 - 100 - 4 = 656.
                    sp_data3.Width = viewBoxWidth - offsetGridMain - 4;
                    sp_data3.Height = viewBoxHeight;
                    sp_data3.Children.Add(vb3_1);
                    sp_data3.Children.Add(vb3_2);

                    // Order matters: footer grid first and title last means the title prints at
                    // the top edge and the footer at the bottom.
                    sp_main3.Children.Add(gr_rl_img_4);
                    sp_main3.Children.Add(sp_data3);
                    sp_main3.Children.Add(tb_pg3_rd2);
                    sp_main3.Children.Add(tb_pg3_rd1);
                    sp_main3.Children.Add(tb_pg3_title);

                    // The Viewbox sizes below are set after the tree is assembled and before the
                    // final page measure, which is when they take effect.
                    p3.Children.Add(sp_main3);
                    // The Generated.png strip is given the full content height and a 20 width,
                    // matching its footer column.
                    vb4.Height = sp_main3.Height;
                    vb4.Width = rowTextBoxHeight;
                    // For a uModule or Monolithic part, the efficiency Viewbox takes the full
                    // panel height. For any other part type, it takes half, so the two charts
                    // share the height, for example 1003.2 / 2 = 501.6 each.
                    if (partType == "uModule" || partType == "Monolithic")
                    {
                        vb3_1.Height = sp_main3.Height;
                    }
                    else
                    {
                        vb3_1.Height = sp_main3.Height / 2.0;
                    }
                    // The loss breakdown Viewbox always matches the efficiency Viewbox height,
                    // whichever branch ran.
                    vb3_2.Height = vb3_1.Height;

                    // Centring uses the panel's own size, which equals the 95% content area, so
                    // the offsets match the grid-based pages.
                    FixedPage.SetLeft(sp_main3, (pageWidth - sp_main3.Width) / 2.0);
                    FixedPage.SetTop(sp_main3, (pageHeight - sp_main3.Height) / 2.0);

                    // Each rail's loss page is appended inside the loop, so these pages follow the
                    // schematic page in rail order.
                    PageContent p33 = new PageContent();
                    p33.Child = p3;
                    doc.Pages.Add(p33);
                }

                //Page contains Loop Compensation Plot & Graph
                for (int VoutRowLoopComp = 0; VoutRowLoopComp < outputRailDataList.Count; VoutRowLoopComp++)
                {
                    // One loop gain page per rail, in list order. This relies on
                    // LoopCompTabControl's sub tab index matching the rail's index, as the loss
                    // pages do.
                    tabControl.SelectedIndex = 2;
                    LoopCompTabControl.SelectedIndex = VoutRowLoopComp;
                    // In voltage mode, the rail's curve/data tab control is switched to its tab at
                    // index 2 before layout, so that tab's content is what the bode plot grid
                    // shows when captured.
                    if (ControlType == "VoltageMode")
                        outputRailDataList[VoutRowLoopComp].loopCompCtrl.LoopCompCurveDataGridTabControl.SelectedIndex = 2;

                    // The two grids are laid out after the tab changes so that their actual sizes
                    // are valid for the RenderTargetBitmap calls below.
                    UpdateBeforePrinting();
                    outputRailDataList[VoutRowLoopComp].loopCompCtrl.bodePlotChartDataGrid.UpdateLayout();
                    outputRailDataList[VoutRowLoopComp].loopCompCtrl.loadTransientMethod2SpecGrid.UpdateLayout();

                    // The loop compensation page uses the same structure as the loss page: footer
                    // grid, two captured grids stacked vertically, then note, rail line and title.
                    FixedPage p4 = new FixedPage();
                    p4.Width = pageWidth;
                    p4.Height = pageHeight;
                    TextBlock tb_pg4_title = new TextBlock();
                    tb_pg4_title.Margin = new Thickness(2, 2, 2, 2);
                    tb_pg4_title.FontSize = 16;
                    tb_pg4_title.FontWeight = FontWeights.Bold;
                    tb_pg4_title.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    tb_pg4_title.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    tb_pg4_title.Text = converterSpec.PartName + " Solution - Loop Gain & Load Transient Estimations";
                    tb_pg4_title.Height = rowTextBoxHeight;
                    RotateTransform rotate3_pg3_title = new RotateTransform(90.0);
                    tb_pg4_title.LayoutTransform = rotate3_pg3_title;

                    TextBlock tb_pg4_rd1 = new TextBlock();
                    tb_pg4_rd1.Margin = new Thickness(2, 2, 2, 2);
                    tb_pg4_rd1.FontSize = 14;
                    tb_pg4_rd1.FontStyle = FontStyles.Italic;
                    tb_pg4_rd1.FontWeight = FontWeights.Normal;
                    tb_pg4_rd1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    tb_pg4_rd1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    // Adds the load current to the rail line. For example, rail 2 at 12V in, 1.8V
                    // out and IoToCalc 3 gives "Rail # 2 : Vin = 12V, Vout2 = 1.8V, Iout2 = 3A".
                    tb_pg4_rd1.Text = "Rail # " + Convert.ToString(outputRailDataList[VoutRowLoopComp].RailNumber) + " : Vin = " + Convert.ToString(outputRailDataList[VoutRowLoopComp].VinToCalc) + "V, Vout" + Convert.ToString(outputRailDataList[VoutRowLoopComp].RailNumber) + " = " + Convert.ToString(outputRailDataList[VoutRowLoopComp].OutputVol) + "V, Iout" + Convert.ToString(outputRailDataList[VoutRowLoopComp].RailNumber) + " = " + Convert.ToString(outputRailDataList[VoutRowLoopComp].IoToCalc) + "A";
                    tb_pg4_rd1.Height = rowTextBoxHeight;
                    RotateTransform rotate3_pg3_rd1 = new RotateTransform(90.0);
                    tb_pg4_rd1.LayoutTransform = rotate3_pg3_rd1;

                    TextBlock tb_pg4_rd2 = new TextBlock();
                    tb_pg4_rd2.Margin = new Thickness(2, 2, 2, 2);
                    tb_pg4_rd2.FontSize = 12;
                    tb_pg4_rd2.FontStyle = FontStyles.Italic;
                    tb_pg4_rd2.FontWeight = FontWeights.Normal;
                    tb_pg4_rd2.Foreground = Brushes.Navy;
                    tb_pg4_rd2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    tb_pg4_rd2.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    // Footnote printed in navy, placed between the charts and the rail line on the
                    // page.
                    tb_pg4_rd2.Text = " * Estimations For CCM Mode Only. Estimations Based On Small Signal Avg. Model";
                    tb_pg4_rd2.Height = rowTextBoxHeight;
                    RotateTransform rotate3_pg3_rd2 = new RotateTransform(90.0);
                    tb_pg4_rd2.LayoutTransform = rotate3_pg3_rd2;

                    // The bode plot grid is rendered at its laid-out size and 96 dpi, then rotated
                    // 90 degrees like the loss charts.
                    Grid bodePlotGrid = outputRailDataList[VoutRowLoopComp].loopCompCtrl.bodePlotChartDataGrid;
                    RenderTargetBitmap rtb_4_1 = new RenderTargetBitmap((int)bodePlotGrid.ActualWidth, (int)bodePlotGrid.ActualHeight, 96d, 96d, System.Windows.Media.PixelFormats.Pbgra32);
                    rtb_4_1.Render(bodePlotGrid);
                    TransformedBitmap tb4_1 = new TransformedBitmap();
                    tb4_1.BeginInit();
                    tb4_1.Source = rtb_4_1;
                    RotateTransform r4 = new RotateTransform(90.0);
                    tb4_1.Transform = r4;
                    tb4_1.EndInit();

                    // The load transient grid is captured the same way. Its Viewbox height always
                    // equals the bode plot's, set further down.
                    Grid loadTransientGrid = outputRailDataList[VoutRowLoopComp].loopCompCtrl.loadTransientMethod2SpecGrid;
                    RenderTargetBitmap rtb_4_2 = new RenderTargetBitmap((int)loadTransientGrid.ActualWidth, (int)loadTransientGrid.ActualHeight, 96d, 96d, System.Windows.Media.PixelFormats.Pbgra32);
                    rtb_4_2.Render(loadTransientGrid);
                    TransformedBitmap tb4_2 = new TransformedBitmap();
                    tb4_2.BeginInit();
                    tb4_2.Source = rtb_4_2;
                    RotateTransform rotate4_2 = new RotateTransform(90.0);
                    tb4_2.Transform = rotate4_2;
                    tb4_2.EndInit();

                    // Each captured grid is wrapped in a Viewbox so it scales to the height chosen
                    // for this page.
                    Image i4_1 = new System.Windows.Controls.Image();
                    i4_1.Source = tb4_1;
                    i4_1.Margin = new Thickness(2, 2, 2, 2);

                    Viewbox vb4_1 = new Viewbox();
                    vb4_1.Child = i4_1;

                    Image i4_2 = new System.Windows.Controls.Image();
                    i4_2.Source = tb4_2;
                    i4_2.Margin = new Thickness(2, 2, 2, 2);

                    Viewbox vb4_2 = new Viewbox();
                    vb4_2.Child = i4_2;

                    // Generated.png for the footer strip, loaded and rotated as on the loss page.
                    Image i4 = new System.Windows.Controls.Image();
                    BitmapImage bitmap4 = new BitmapImage();
                    bitmap4.BeginInit();
                    bitmap4.UriSource = new Uri(@"pack://application:,,,/GalroNia;component/Images/Generated.png");
                    bitmap4.EndInit();
                    TransformedBitmap tb5 = new TransformedBitmap();
                    tb5.BeginInit();
                    tb5.Source = bitmap4;
                    RotateTransform rotate4 = new RotateTransform(90.0);
                    tb5.Transform = rotate4;
                    tb5.EndInit();
                    i4.Source = tb5;
                    i4.Margin = new Thickness(2, 2, 2, 2);

                    Viewbox vb5 = new Viewbox();
                    vb5.Child = i4;

                    TextBlock pgNum_4 = new TextBlock();
                    pgNum_4.Margin = new Thickness(0, 0, 0, 0);
                    pgNum_4.FontSize = 10;
                    pgNum_4.FontStyle = FontStyles.Normal;
                    pgNum_4.FontWeight = FontWeights.Normal;
                    pgNum_4.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    pgNum_4.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                    pgNum_4.Text = "Printed : " + DateTime.Now.ToString("MM/dd/yyyy");
                    pgNum_4.Height = rowTextBoxHeight;
                    RotateTransform r4_1 = new RotateTransform(90.0);
                    pgNum_4.LayoutTransform = r4_1;

                    TextBlock cpyRight_4 = new TextBlock();
                    cpyRight_4.Margin = new Thickness(0, 0, 0, 0);
                    cpyRight_4.FontSize = 10;
                    cpyRight_4.FontStyle = FontStyles.Italic;
                    cpyRight_4.FontWeight = FontWeights.Normal;
                    cpyRight_4.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    cpyRight_4.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    cpyRight_4.Text = "Copyright © 2014 Contoso Electronics";
                    cpyRight_4.Height = rowTextBoxHeight;
                    RotateTransform r4_2 = new RotateTransform(90.0);
                    cpyRight_4.LayoutTransform = r4_2;

                    //Grid row for left & right image
                    Grid gr_rl_img_4 = new System.Windows.Controls.Grid();
                    gr_rl_img_4.Width = 2 * rowTextBoxHeight;
                    gr_rl_img_4.Height = viewBoxHeight;

                    RowDefinition rowa4 = new RowDefinition();
                    rowa4.Height = new GridLength(viewBoxHeight / 3.0);
                    gr_rl_img_4.RowDefinitions.Add(rowa4);
                    RowDefinition rowb4 = new RowDefinition();
                    rowb4.Height = new GridLength(viewBoxHeight / 3.0);
                    gr_rl_img_4.RowDefinitions.Add(rowb4);
                    RowDefinition rowc4 = new RowDefinition();
                    rowc4.Height = new GridLength(viewBoxHeight / 3.0);
                    gr_rl_img_4.RowDefinitions.Add(rowc4);

                    ColumnDefinition cola4 = new ColumnDefinition();
                    cola4.Width = new GridLength(rowTextBoxHeight);
                    gr_rl_img_4.ColumnDefinitions.Add(cola4);
                    ColumnDefinition colb4 = new ColumnDefinition();
                    colb4.Width = new GridLength(rowTextBoxHeight);
                    gr_rl_img_4.ColumnDefinitions.Add(colb4);

                    //Add items to column row
                    Grid.SetColumn(cpyRight_4, 0);
                    Grid.SetRow(cpyRight_4, 0);
                    Grid.SetRowSpan(cpyRight_4, 3);
                    Grid.SetColumn(pgNum_4, 0);
                    Grid.SetRow(pgNum_4, 0);
                    Grid.SetRowSpan(pgNum_4, 1);
                    Grid.SetColumn(vb5, 1);
                    Grid.SetRow(vb5, 0);
                    Grid.SetRowSpan(vb5, 3);

                    //Add Items to row
                    gr_rl_img_4.Children.Add(pgNum_4);
                    gr_rl_img_4.Children.Add(cpyRight_4);
                    gr_rl_img_4.Children.Add(vb5);

                    // Reserves the same 100 units beside the chart column as the loss page does.
                    double offsetGridMain = 5 * rowTextBoxHeight;

                    // Same outer and chart panel sizes as the loss page, so both page types line
                    // up when printed.
                    StackPanel sp_main4 = new StackPanel();
                    sp_main4.Orientation = Orientation.Horizontal;
                    sp_main4.Width = viewBoxWidth;
                    sp_main4.Height = viewBoxHeight;

                    StackPanel sp_data4 = new StackPanel();
                    sp_data4.Orientation = Orientation.Vertical;
                    sp_data4.Width = viewBoxWidth - offsetGridMain - 4;
                    sp_data4.Height = viewBoxHeight;
                    sp_data4.Children.Add(vb4_1);
                    sp_data4.Children.Add(vb4_2);

                    // Same child order as the loss page: footer first, title last.
                    sp_main4.Children.Add(gr_rl_img_4);
                    sp_main4.Children.Add(sp_data4);
                    sp_main4.Children.Add(tb_pg4_rd2);
                    sp_main4.Children.Add(tb_pg4_rd1);
                    sp_main4.Children.Add(tb_pg4_title);

                    p4.Children.Add(sp_main4);
                    // Image strip sized to the full content height and 20 wide, as on the loss
                    // page.
                    vb5.Height = sp_main4.Height;
                    vb5.Width = rowTextBoxHeight;

                    // A Boost topology gives the bode plot Viewbox the full height. For other
                    // topologies, a rail without an output LC filter gives it half the height, and
                    // a rail with the filter enabled gives it the full height.
                    if (partTopology == "Boost")
                    {
                        vb4_1.Height = sp_main4.Height;
                    }
                    else if (outputRailDataList[VoutRowLoopComp].OutputLCFilterEnabled == false)
                    {
                        vb4_1.Height = sp_main4.Height / 2.0;
                    }
                    else
                    {
                        vb4_1.Height = sp_main4.Height;
                    }
                    // The load transient Viewbox copies the bode plot height, so both are either
                    // full or half height together.
                    vb4_2.Height = vb4_1.Height;

                    // Centred with the same offsets as every other page.
                    FixedPage.SetLeft(sp_main4, (pageWidth - sp_main4.Width) / 2.0);
                    FixedPage.SetTop(sp_main4, (pageHeight - sp_main4.Height) / 2.0);

                    PageContent p44 = new PageContent();
                    p44.Child = p4;
                    doc.Pages.Add(p44);
                }

                //Page contains project summary table
                tabControl.SelectedIndex = 3;
                // The summary tab is selected last and its canvas and viewbox are laid out, so the
                // table is captured at its current on-screen size.
                UpdateBeforePrinting();
                summaryPageCanvas.UpdateLayout();
                canvasViewBox.UpdateLayout();

                // The final page holds the summary table image between the footer columns and the
                // title.
                FixedPage p5 = new FixedPage();
                p5.Width = pageWidth;
                p5.Height = pageHeight;
                TextBlock tb_pageTitle3 = new TextBlock();
                tb_pageTitle3.Margin = new Thickness(0, 0, 0, 0);
                tb_pageTitle3.FontSize = 16;
                tb_pageTitle3.FontWeight = FontWeights.Bold;
                tb_pageTitle3.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tb_pageTitle3.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tb_pageTitle3.Text = converterSpec.PartName + " Solution - Summary"; ;
                tb_pageTitle3.Height = rowTextBoxHeight;
                RotateTransform r5_2_pt = new RotateTransform(90.0);
                tb_pageTitle3.LayoutTransform = r5_2_pt;

                BitmapImage bimg5 = new BitmapImage();
                // canvasViewBox is converted by getBitmapImageOfViewbox, and the result is rotated
                // 90 degrees by getRotatedBitMapImage, as the schematic was on page 2.
                bimg5 = getBitmapImageOfViewbox(canvasViewBox);
                TransformedBitmap tbp5 = new TransformedBitmap();
                tbp5 = getRotatedBitMapImage(bimg5, 90);
                Image i1_5 = new System.Windows.Controls.Image();
                i1_5.Source = tbp5;
                i1_5.Stretch = viewboxImageStretch;

                // Generated.png strip for the summary page, loaded and rotated like the others.
                Image i2_5 = new System.Windows.Controls.Image();
                BitmapImage bitmap1_5 = new BitmapImage();
                bitmap1_5.BeginInit();
                bitmap1_5.UriSource = new Uri(@"pack://application:,,,/GalroNia;component/Images/Generated.png");
                bitmap1_5.EndInit();
                TransformedBitmap tb1_5 = new TransformedBitmap();
                tb1_5.BeginInit();
                tb1_5.Source = bitmap1_5;
                RotateTransform rotate1_5 = new RotateTransform(90.0);
                tb1_5.Transform = rotate1_5;
                tb1_5.EndInit();
                i2_5.Source = tb1_5;
                i2_2.Stretch = Stretch.Uniform;

                TextBlock pgNum_5 = new TextBlock();
                pgNum_5.Margin = new Thickness(0, 0, 0, 0);
                pgNum_5.FontSize = 10;
                pgNum_5.FontStyle = FontStyles.Normal;
                pgNum_5.FontWeight = FontWeights.Normal;
                pgNum_5.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                pgNum_5.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                pgNum_5.Text = "Printed : " + DateTime.Now.ToString("MM/dd/yyyy");
                pgNum_5.Height = rowTextBoxHeight;
                RotateTransform r5_2_pgN = new RotateTransform(90.0);
                pgNum_5.LayoutTransform = r5_2_pgN;

                TextBlock cpyRight_5 = new TextBlock();
                cpyRight_5.Margin = new Thickness(0, 0, 0, 0);
                cpyRight_5.FontSize = 10;
                cpyRight_5.FontStyle = FontStyles.Italic;
                cpyRight_5.FontWeight = FontWeights.Normal;
                cpyRight_5.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                cpyRight_5.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                cpyRight_5.Text = "Copyright © 2014 Contoso Electronics";
                cpyRight_5.Height = rowTextBoxHeight;
                RotateTransform r5_2_cpyR = new RotateTransform(90.0);
                cpyRight_5.LayoutTransform = r5_2_cpyR;

                //Grid row for left & right image
                Grid gr_rl_img_5 = new System.Windows.Controls.Grid();
                // The grid again fills the 95% content area and is centred further down.
                gr_rl_img_5.Width = viewBoxWidth;
                gr_rl_img_5.Height = viewBoxHeight;

                RowDefinition row1_5 = new RowDefinition();
                row1_5.Height = new GridLength(viewBoxHeight / 3.0);
                gr_rl_img_5.RowDefinitions.Add(row1_5);
                RowDefinition row2_5 = new RowDefinition();
                row2_5.Height = new GridLength(viewBoxHeight / 3.0);
                gr_rl_img_5.RowDefinitions.Add(row2_5);
                RowDefinition row3_5 = new RowDefinition();
                row3_5.Height = new GridLength(viewBoxHeight / 3.0);
                gr_rl_img_5.RowDefinitions.Add(row3_5);

                // Columns are 20, 20, one star, 20. The summary image gets all width except 80,
                // for example 760 - 80 = 680.
                ColumnDefinition col1_5 = new ColumnDefinition();
                col1_5.Width = new GridLength(rowTextBoxHeight);
                gr_rl_img_5.ColumnDefinitions.Add(col1_5);
                ColumnDefinition col2_5 = new ColumnDefinition();
                col2_5.Width = new GridLength(rowTextBoxHeight);
                gr_rl_img_5.ColumnDefinitions.Add(col2_5);
                ColumnDefinition col3_5 = new ColumnDefinition();
                col3_5.Width = new GridLength(1, GridUnitType.Star);
                gr_rl_img_5.ColumnDefinitions.Add(col3_5);
                ColumnDefinition col4_5 = new ColumnDefinition();
                col4_5.Width = new GridLength(rowTextBoxHeight);
                gr_rl_img_5.ColumnDefinitions.Add(col4_5);

                //Add items to column row
                Grid.SetColumn(cpyRight_5, 0);
                Grid.SetRow(cpyRight_5, 0);
                Grid.SetRowSpan(cpyRight_5, 3);
                Grid.SetColumn(pgNum_5, 0);
                Grid.SetRow(pgNum_5, 0);
                Grid.SetRowSpan(pgNum_5, 1);
                Grid.SetColumn(i2_5, 1);
                Grid.SetRow(i2_5, 0);
                Grid.SetRowSpan(i2_5, 3);
                // Generated.png goes in column 1, the summary image in the star column 2, and the
                // title in column 3, so the title prints along the top edge.
                Grid.SetColumn(i1_5, 2);
                Grid.SetRow(i1_5, 0);
                Grid.SetRowSpan(i1_5, 3);
                Grid.SetColumn(tb_pageTitle3, 3);
                Grid.SetRow(tb_pageTitle3, 0);
                Grid.SetRowSpan(tb_pageTitle3, 3);

                //Add Items to row
                gr_rl_img_5.Children.Add(cpyRight_5);
                gr_rl_img_5.Children.Add(pgNum_5);
                gr_rl_img_5.Children.Add(i2_5);
                gr_rl_img_5.Children.Add(i1_5);
                gr_rl_img_5.Children.Add(tb_pageTitle3);

                // The summary page is added last, after all per-rail pages.
                p5.Children.Add(gr_rl_img_5);
                FixedPage.SetLeft(gr_rl_img_5, (pageWidth - viewBoxWidth) / 2.0);
                FixedPage.SetTop(gr_rl_img_5, (pageHeight - viewBoxHeight) / 2.0);

                PageContent p55 = new PageContent();
                p55.Child = p5;
                doc.Pages.Add(p55);

                //Fit Pages
                int intRotate = 270;
                // Each page is turned from portrait into landscape. Its width and height are
                // swapped, and its content is rotated 270 degrees and shifted back into view.
                foreach (PageContent pageContent in doc.Pages)
                {
                    // The new size swaps the old height and width. An 816 by 1056 portrait page
                    // becomes 1056 wide by 816 high, and the same size is applied to both the
                    // FixedPage and its PageContent.
                    Size size = new Size(pageContent.Child.Height, pageContent.Child.Width);
                    pageContent.Child.Height = size.Height;
                    pageContent.Child.Width = size.Width;
                    pageContent.Height = size.Height;
                    pageContent.Width = size.Width;

                    // RotateTransform(270) maps a point (x, y) to (y, -x), and the translate then
                    // adds the new height H. So the point ends at (y, H - x), where H equals the
                    // old page width. For an 816-wide page, a point at x = 800 in the title column
                    // lands at 16, near the top, and one at x = 20 in the footer column lands at
                    // 796, near the bottom.
                    TransformGroup tg = new TransformGroup();
                    tg.Children.Add(new RotateTransform(intRotate));

                    // intRotate is set to 270 above, so the translate (0, size.Height) is the one
                    // added. The 90 and 180 branches would supply the matching offsets for those
                    // angles.
                    if (intRotate == 90)
                        tg.Children.Add(new TranslateTransform(size.Width, 0));

                    else if (intRotate == 180)
                        tg.Children.Add(new TranslateTransform(size.Width, size.Height));

                    else if (intRotate == 270)
                        tg.Children.Add(new TranslateTransform(0, size.Height));

                    // RenderTransform rotates only how the page is drawn, not its layout. Elements
                    // keep the portrait positions computed earlier, and the swapped Width and
                    // Height describe the landscape area they are drawn into.
                    pageContent.Child.RenderTransform = tg;

                    // Measuring and arranging the PageContent at the new size ensures the
                    // paginator reports landscape page dimensions before printing starts.
                    pageContent.Measure(size);
                    pageContent.Arrange(new Rect(size));
                    pageContent.UpdateLayout();
                }

                // The wait cursor set at the start is restored before the modal dialog opens, so
                // the user does not see a busy cursor while choosing a printer.
                Cursor = System.Windows.Input.Cursors.Arrow;
                //Print if approved
                PrintDialog dialog = new PrintDialog();
                // ShowDialog returns a nullable bool, and only an explicit true prints. Cancelling
                // or closing the dialog leaves the built document unprinted and discarded.
                if (dialog.ShowDialog() == true)
                {
                    // Landscape orientation is set on the chosen ticket after the dialog closes
                    // and before printing, to match the landscape size given to every page above.
                    dialog.PrintTicket.PageOrientation = PageOrientation.Landscape;
                    // The whole document is sent as one print job through its paginator, with
                    // "Project Summary" as the job description.
                    dialog.PrintDocument((doc.DocumentPaginator), "Project Summary");
                }
                #endregion
            }
        }


        #endregion //Print
    }
}
