/*
 * Changes the font of a text box as an undoable command. The constructor records the font settings
 * in effect before the change. Execute shows a modal Windows Forms font dialog and, only when the
 * user confirms with OK, converts the chosen font to WPF family, style, weight and size, applies
 * them to the box's MyText and records them in the AfterExe properties. Undo writes the earlier
 * settings back and Redo writes the AfterExe ones, so Redo relies on an Execute that ended with
 * OK. Every path ends by recomputing the box's height and reassigning its text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PellaRen
{
    /// <summary>
    /// Undoable command that changes the font of a text box.
    /// </summary>
    internal class ChangeTextSetting : IDiagramCommand
    {

        /// <summary>
        /// Element being edited. Execute treats it as a Text_box without a type test, while Undo
        /// and Redo skip any other type.
        /// </summary>
        UIElement _uiElement;

        #region Design Time
        public UIElement uiElement
        {
            get { return _uiElement; }
            set { _uiElement = value; }
        }

        /// <summary>
        /// Fontfamily through Fontsize hold the settings passed to the constructor; Undo writes
        /// them back.
        /// </summary>
        FontFamily fontfamily;
        public FontFamily Fontfamily
        {
            get { return fontfamily; }
            set { fontfamily = value; }
        }

        FontStyle fontstyle;
        public FontStyle Fontstyle
        {
            get { return fontstyle; }
            set { fontstyle = value; }
        }

        FontWeight fontweight;
        public FontWeight Fontweight
        {
            get { return fontweight; }
            set { fontweight = value; }
        }

        double fontsize;
        public double Fontsize
        {
            get { return fontsize; }
            set { fontsize = value; }
        }

        /// <summary>
        /// The AfterExe values are set only by an Execute that ends with OK. Until then they keep
        /// their defaults, such as a null family and a size of 0, and Redo copies whatever they
        /// hold.
        /// </summary>
        FontFamily afterExeFontfamily;
        public FontFamily AfterExeFontfamily
        {
            get { return afterExeFontfamily; }
            set { afterExeFontfamily = value; }
        }

        FontStyle afterExeFontstyle;
        public FontStyle AfterExeFontstyle
        {
            get { return afterExeFontstyle; }
            set { afterExeFontstyle = value; }
        }

        FontWeight afterExeFontweight;
        public FontWeight AfterExeFontweight
        {
            get { return afterExeFontweight; }
            set { afterExeFontweight = value; }
        }

        double afterExeSize;
        public double AfterExeSize
        {
            get { return afterExeSize; }
            set { afterExeSize = value; }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeTextSetting"/> class.
        /// </summary>
        /// <param name="element">The UI element.</param>
        /// <param name="fontfamily">The initial font family.</param>
        /// <param name="fontstyle">The initial font style.</param>
        /// <param name="fontweight">The initial font weight.</param>
        /// <param name="fontsize">The initial font size.</param>
        /// <exception cref="System.ArgumentNullException">element</exception>
        public ChangeTextSetting(UIElement element, FontFamily fontfamily, FontStyle fontstyle, FontWeight fontweight, double fontsize)
        {
            // Only the element is checked; a null font family is stored as given and later
            // assigned by Undo.
            if (element == null)
                throw new System.ArgumentNullException("element");

            this.uiElement = element;
            this.Fontfamily = fontfamily;
            this.Fontstyle = fontstyle;
            this.Fontweight = fontweight;
            this.Fontsize = fontsize;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public void Execute()
        {
            if (uiElement != null)
            {
                Text_box controlInfo = new Text_box();
                controlInfo = this.uiElement as Text_box;

                // The dialog is modal, so Execute blocks until the user closes it. The Apply
                // button and the effects options (underline, strikeout, color) are hidden, and
                // vector fonts are listed.
                System.Windows.Forms.FontDialog fontDlg = new System.Windows.Forms.FontDialog();

                fontDlg.ShowApply = false;
                fontDlg.ScriptsOnly = false;
                fontDlg.ShowEffects = false;
                fontDlg.AllowScriptChange = false;
                fontDlg.AllowVectorFonts = true;

                FontFamilyConverter fontFamilyConverter = new FontFamilyConverter();

                // Cancelling leaves the text box and every AfterExe value untouched.
                if (fontDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {

                    System.Drawing.FontFamily fontFamily = fontDlg.Font.FontFamily;
                    System.Drawing.FontStyle fontStyle = fontDlg.Font.Style;
                    // A fresh System.Drawing.Font built from the chosen family, size and style has
                    // the family name as its Name, which FontFamilyConverter turns into a WPF
                    // FontFamily.
                    System.Drawing.Font font = new System.Drawing.Font(fontFamily, fontDlg.Font.Size, fontStyle);

                    FontFamilyConverter fontConverter = new FontFamilyConverter();
                    // The family is set on the Text_box itself and then copied to MyText; the
                    // MyText value is the one recorded for Redo.
                    controlInfo.FontFamily = fontConverter.ConvertFromString(font.Name) as System.Windows.Media.FontFamily;
                    controlInfo.MyText.FontFamily = controlInfo.FontFamily;
                    AfterExeFontfamily = controlInfo.MyText.FontFamily;

                    // System.Drawing.FontStyle is a flags enum whose ToString lists the set flags,
                    // for example "Regular", "Bold" or "Bold, Italic". WPF keeps slant and weight
                    // apart, so each match sets both; "Bold, Italic" becomes FontStyles.Italic
                    // plus FontWeights.Bold. A string matching no branch leaves MyText's style and
                    // weight, and the recorded AfterExe ones, as they were.
                    if (fontStyle.ToString() == "Normal" || fontStyle.ToString() == "Regular")
                    {
                        controlInfo.MyText.FontStyle = FontStyles.Normal;
                        controlInfo.MyText.FontWeight = FontWeights.Regular;
                        AfterExeFontstyle = FontStyles.Normal;
                        AfterExeFontweight = FontWeights.Regular;
                    }
                    else if (fontStyle.ToString() == "Italic")
                    {
                        controlInfo.MyText.FontStyle = FontStyles.Italic;
                        controlInfo.MyText.FontWeight = FontWeights.Regular;
                        AfterExeFontstyle = FontStyles.Italic;
                        AfterExeFontweight = FontWeights.Regular;
                    }
                    else if (fontStyle.ToString() == "Oblique")
                    {
                        controlInfo.MyText.FontStyle = FontStyles.Oblique;
                        controlInfo.MyText.FontWeight = FontWeights.Regular;
                        AfterExeFontstyle = FontStyles.Oblique;
                        AfterExeFontweight = FontWeights.Regular;
                    }
                    else if (fontStyle.ToString() == "Bold")
                    {
                        controlInfo.MyText.FontStyle = FontStyles.Normal;
                        controlInfo.MyText.FontWeight = FontWeights.Bold;
                        AfterExeFontstyle = FontStyles.Normal;
                        AfterExeFontweight = FontWeights.Bold;
                    }
                    else if (fontStyle.ToString() == "Bold, Italic")
                    {
                        controlInfo.MyText.FontStyle = FontStyles.Italic;
                        controlInfo.MyText.FontWeight = FontWeights.Bold;
                        AfterExeFontstyle = FontStyles.Italic;
                        AfterExeFontweight = FontWeights.Bold;
                    }

                    // The dialog's size is taken as points (1/72 inch), while WPF FontSize counts
                    // units of 1/96 inch. For example, 12 pt becomes 12 × 96 / 72 = 16.
                    controlInfo.MyText.FontSize = fontDlg.Font.Size * 96f / 72f;
                    // The converted size is recorded, not the point size, so Redo can assign it
                    // directly.
                    AfterExeSize = controlInfo.MyText.FontSize;
                    controlInfo.AdjustHeight();

                    // display bug fix
                    string text = controlInfo.MyText.Text;
                    // Assigning the same string again would not count as a change, so the text is
                    // cleared first and then restored.
                    controlInfo.MyText.Text = "";
                    controlInfo.MyText.Text = text;
                }
            }

        }

        /// <summary>
        /// Unexecutes this instance.
        /// </summary>
        public void Undo()
        {
            // Writes the constructor's values to MyText, then runs the same height and text
            // refresh as Execute, so the box resizes for the restored size.
            if (uiElement != null)
            {
                if (uiElement is Text_box)
                {
                    Text_box controlInfo = new Text_box();
                    controlInfo = this.uiElement as Text_box;

                    controlInfo.MyText.FontFamily = Fontfamily;
                    controlInfo.MyText.FontStyle = Fontstyle;
                    controlInfo.MyText.FontWeight = Fontweight;
                    controlInfo.MyText.FontSize = Fontsize;
                    controlInfo.AdjustHeight();

                    // display bug fix
                    string text = controlInfo.MyText.Text;
                    controlInfo.MyText.Text = "";
                    controlInfo.MyText.Text = text;
                }
            }
        }

        /// <summary>
        /// Shows no dialog, so redoing reproduces the confirmed choice without asking the user
        /// again.
        /// </summary>
        public void Redo()
        {
            if (uiElement != null)
            {
                if (uiElement is Text_box)
                {
                    Text_box controlInfo = new Text_box();
                    controlInfo = this.uiElement as Text_box;

                    controlInfo.MyText.FontFamily = AfterExeFontfamily;
                    controlInfo.MyText.FontStyle = AfterExeFontstyle;
                    controlInfo.MyText.FontWeight = AfterExeFontweight;
                    controlInfo.MyText.FontSize = AfterExeSize;
                    controlInfo.AdjustHeight();

                    // display bug fix
                    string text = controlInfo.MyText.Text;
                    controlInfo.MyText.Text = "";
                    controlInfo.MyText.Text = text;
                }
            }
        }


        /// <summary>
        /// command title
        /// </summary>
        public string Title
        {
            // The type name follows with no space, for example "ChangeFontPellaRen.Text_box".
            // The setter ignores any value.
            get { return ("ChangeFont" + uiElement.GetType().ToString()); }
            set { }
        }

        /// <summary>
        /// Fixed at 0 with an ignored setter, as in ChangeColor.
        /// </summary>
        public int Grouping
        {
            get { return 0; }
            set { }
        }

    }

}
