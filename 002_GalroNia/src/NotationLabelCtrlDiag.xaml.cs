/*
 * Dialog that edits a notation label's size, text, background and font. Choices are held on the
 * dialog's own controls: the text boxes, plus the two buttons' Background and font properties.
 * They are written to their binding sources only when OK is pressed. Colors are picked with the
 * WinForms ColorDialog and FontDialog, so values are converted between System.Windows.Media and
 * System.Drawing color types. thisColor keeps the font color in Drawing form from one opening of
 * the font dialog to the next.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Data;
using System.Windows.Media;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for NotationLabelCtrlDiag.xaml
    /// </summary>
    public partial class NotationLabelCtrlDiag : Window
    {
        /// <summary>
        /// Font color handed to the FontDialog; it stays Blue unless the constructor gets a label,
        /// and is replaced after each accepted font choice.
        /// </summary>
        System.Drawing.Color thisColor = System.Drawing.Color.Blue;

        public NotationLabelCtrlDiag(NotationLabelCtrl thisNotationLabelCtrl)
        {
            InitializeComponent();
            // A null label keeps the Blue default; otherwise the label's Foreground must be a
            // SolidColorBrush, because the conversion casts to that type.
            if (thisNotationLabelCtrl != null)
                thisColor = ConvertMediaBrushToDrawingColor(thisNotationLabelCtrl.Foreground);
        }

        private void OK_Button_Click(object sender, RoutedEventArgs e)
        {
            // Pushes each control's current value to its bound source in turn; every property
            // listed must have a binding, since a missing one gives a null expression and the
            // UpdateSource call would then throw before the dialog closes.
            BindingExpression bindingExpression = tbWidth.GetBindingExpression(TextBox.TextProperty);
            bindingExpression.UpdateSource();
            BindingExpression bindingExpression1 = tbHeight.GetBindingExpression(TextBox.TextProperty);
            bindingExpression1.UpdateSource();
            BindingExpression bindingExpression2 = tbText.GetBindingExpression(TextBox.TextProperty);
            bindingExpression2.UpdateSource();
            BindingExpression bindingExpression3 = butBackGroundColor.GetBindingExpression(Button.BackgroundProperty);
            bindingExpression3.UpdateSource();
            BindingExpression bindingExpression4 = butFont.GetBindingExpression(Button.FontFamilyProperty);
            bindingExpression4.UpdateSource();
            BindingExpression bindingExpression5 = butFont.GetBindingExpression(Button.FontSizeProperty);
            bindingExpression5.UpdateSource();
            BindingExpression bindingExpression6 = butFont.GetBindingExpression(Button.ForegroundProperty);
            bindingExpression6.UpdateSource();
            BindingExpression bindingExpression7 = butFont.GetBindingExpression(Button.FontStyleProperty);
            bindingExpression7.UpdateSource();
            BindingExpression bindingExpression8 = butFont.GetBindingExpression(Button.FontWeightProperty);
            bindingExpression8.UpdateSource();



            this.Close();
        }

        private void butBackGroundColor_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.ColorDialog colorDiag = new System.Windows.Forms.ColorDialog();
            if (colorDiag.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The chosen color is kept as the button's own Background and reaches the label
                // through that binding on OK.
                SolidBrush colorBrush = new SolidBrush(colorDiag.Color);
                SolidColorBrush thisBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(colorBrush.Color.A, colorBrush.Color.R, colorBrush.Color.G, colorBrush.Color.B));
                butBackGroundColor.Background = thisBrush;
            }
        }

        private void butFont_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FontDialog fontDiag = new System.Windows.Forms.FontDialog();
            fontDiag.ShowColor = true;
            // The dialog opens on the button's current family and size, and on the remembered
            // color.
            fontDiag.Font = new Font(butFont.FontFamily.Source, Convert.ToSingle(butFont.FontSize));
            fontDiag.Color = thisColor;
            if (fontDiag.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Font thisfont = fontDiag.Font;
                SolidBrush colorBrush = new SolidBrush(fontDiag.Color);
                thisColor = fontDiag.Color;
                SolidColorBrush thisBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(colorBrush.Color.A, colorBrush.Color.R, colorBrush.Color.G, colorBrush.Color.B));
                butFont.FontFamily = new System.Windows.Media.FontFamily(thisfont.Name);
                butFont.FontSize = thisfont.Size;
                butFont.Foreground = thisBrush;
                // Only italic and bold are carried back from the chosen font; other font styles
                // are not applied.
                butFont.FontStyle = thisfont.Italic ? FontStyles.Italic : FontStyles.Normal;
                butFont.FontWeight = thisfont.Bold ? FontWeights.Bold : FontWeights.Regular;
            }
        }

        public static System.Drawing.Color ConvertMediaBrushToDrawingColor(System.Windows.Media.Brush brush)
        {
            // Any brush other than a SolidColorBrush makes this cast throw; the four channels,
            // alpha included, are copied one to one.
            System.Windows.Media.Color mediaColor = ((System.Windows.Media.SolidColorBrush)brush).Color;
            return System.Drawing.Color.FromArgb(mediaColor.A, mediaColor.R, mediaColor.G, mediaColor.B);
        }
    }

}
