/*
 * Builds a WPF control that shows an IC part's input, output and switching-frequency limits. The
 * part constructor reads the part's row from a PrideDor data context and turns each text field
 * into a number with a culture-aware parser. It then replaces the frequency limits with the output
 * rail's and, for generic parts, copies most limits from the first entry of a project list. It
 * also reads the part's IC parameter row to decide whether the frequency is fixed, and
 * OnApplyTemplate later uses that flag to relabel the frequency row and hide the maximum one. The
 * dependency properties carry the values to the template through DataContext bindings.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Data.Entity;
using System.Linq;

namespace GalroNia
{
    public class IcAbsMax : Control
    {

        /// <summary>
        /// Template parts looked up by name in OnApplyTemplate; they stay null until the template
        /// is applied, or if the template has no part of that name.
        /// </summary>
        private Label MaxVinLabel;
        private TextBox MaxVinTextBox;
        private Label MaxVinLabelUnits;

        private Label MinVinLabel;
        private TextBox MinVinTextBox;
        private Label MinVinLabelUnits;

        private Label MaxVoutLabel;
        private TextBox MaxVoutTextBox;
        private Label MaxVoutLabelUnits;

        private Label MaxIoutLabel;
        private TextBox MaxIoutTextBox;
        private Label MaxIoutLabelUnits;

        private Label MinFswLabel;
        private TextBox MinFswTextBox;
        private Label MinFswLabelUnits;

        private Label MaxFswLabel;
        private TextBox MaxFswTextBox;
        private Label MaxFswLabelUnits;

        /// <summary>
        /// Set by the part constructor from the IC parameter row and read in OnApplyTemplate, which
        /// runs after construction.
        /// </summary>
        private Boolean HasFixedFreq = false;

        /// <summary>
        /// Each limit is a Double dependency property defaulting to 0, so a control made with the
        /// parameterless constructor shows zeros.
        /// </summary>
        public static readonly DependencyProperty MaxVinProperty =
            DependencyProperty.Register("MaxVin", typeof(Double), typeof(IcAbsMax),
            new PropertyMetadata(Convert.ToDouble("0")));

        public static readonly DependencyProperty MinVinProperty =
            DependencyProperty.Register("MinVin", typeof(Double), typeof(IcAbsMax),
            new PropertyMetadata(Convert.ToDouble("0")));

        public static readonly DependencyProperty MaxVoutProperty =
            DependencyProperty.Register("MaxVout", typeof(Double), typeof(IcAbsMax),
            new PropertyMetadata(Convert.ToDouble("0")));

        public static readonly DependencyProperty MinVoutProperty =
            DependencyProperty.Register("MinVout", typeof(Double), typeof(IcAbsMax),
            new PropertyMetadata(Convert.ToDouble("0")));

        public static readonly DependencyProperty MaxIoutProperty =
            DependencyProperty.Register("MaxIout", typeof(Double), typeof(IcAbsMax),
            new PropertyMetadata(Convert.ToDouble("0")));

        public static readonly DependencyProperty MinFswProperty =
            DependencyProperty.Register("MinFsw", typeof(Double), typeof(IcAbsMax),
            new PropertyMetadata(Convert.ToDouble("0")));

        public static readonly DependencyProperty MaxFswProperty =
            DependencyProperty.Register("MaxFsw", typeof(Double), typeof(IcAbsMax),
            new PropertyMetadata(Convert.ToDouble("0")));

        public IcAbsMax()
            : base()
        {
            // Makes bindings in the control template resolve against this control's own limit
            // properties.
            this.DataContext = this;
        }
        /// <summary>
        /// True when the part's PartList row is flagged generic; set by GetPartInfo and read at the
        /// end of the part constructor.
        /// </summary>
        Boolean isGeneric;


        /// <summary>
        /// Opens its own data context just to read the generic flag. First throws when no row has
        /// this part name, and IsGeneric.Value throws when the flag is null.
        /// </summary>
        void GetPartInfo(string partName)
        {
            PrideDor prideDor = new PrideDor();
            PartList partList = (from part in GetPartList(prideDor, partName) select part).First();
            isGeneric = partList.IsGeneric.Value;
            prideDor.Dispose();
        }

        /// <summary>
        /// Parses a part field into (parsed, value). A direct parse under the given culture with
        /// any number style comes first. If it fails, an empty string counts as 0, and text
        /// containing OPEN in any letter case counts as 10 × 1e6 = 1e7. For cultures other than
        /// en-US, the text is parsed again under the invariant culture with commas and apostrophes
        /// turned into dots. Input that still fails returns (false, 0).
        /// </summary>
        public Tuple<bool, double> CheckIfNumAndReturnManyConsiderCulture(object Expression, string cultureInfo)
        {
            bool isNum;
            double retVal;

            isNum = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(cultureInfo), out retVal);
            if (!isNum)
            {
                // Convert.ToString turns a null field into an empty string too, so a missing value
                // also becomes 0 and counts as a number.
                if (Convert.ToString(Expression) == "")
                {
                    retVal = 0;
                    isNum = true;
                }
                else if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    double kilo = 1e6;
                    retVal = 10 * kilo;
                    isNum = true;
                }
                else if (cultureInfo != "en-US")
                {
                    // Example: if "2'5" fails under the culture, it becomes "2.5" and yields 2.5.
                    string usingRe3Quote = "\'",
                           comma = ",",
                           dot = ".",
                           rep2Both3Quotes = Convert.ToString(Expression).Replace(comma, dot).Replace(usingRe3Quote, dot);
                    double retValR;
                    Double.TryParse(rep2Both3Quotes, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out retValR);
                    // A zero result is not accepted in this step, so text that only reaches 0 here
                    // keeps the failure result.
                    if (retValR != 0)
                    {
                        retVal = retValR;
                        isNum = true;
                    }
                }
            }
            return new Tuple<bool, double>(isNum, retVal);
        }

        /// <summary>
        /// projectIcAbsMaxList may be null; when it is not and the part is generic, it must have a
        /// first entry or indexing throws. projectOutputRailData is read unconditionally, so it
        /// must not be null.
        /// </summary>
        public IcAbsMax(String PartName, List<IcAbsMax> projectIcAbsMaxList, OutputRailData projectOutputRailData)
            :
            base()
        {
            // Must run before the generic check below, which reads the isGeneric field this sets.
            GetPartInfo(PartName);
            this.DataContext = this;

            PrideDor prideDor = new PrideDor();
            PartList part = (from thisPart in GetPartList(prideDor, PartName) select thisPart).First();

            String cultureInfo = System.Globalization.CultureInfo.CurrentCulture.Name;

            // Only the parsed value is kept, so a field that fails to parse becomes 0.
            this.MaxVin = CheckIfNumAndReturnManyConsiderCulture(part.Vinmax, cultureInfo).Item2;
            this.MinVin = CheckIfNumAndReturnManyConsiderCulture(part.Vinmin, cultureInfo).Item2;
            this.MaxVout = CheckIfNumAndReturnManyConsiderCulture(part.Vomax, cultureInfo).Item2;
            this.MinVout = CheckIfNumAndReturnManyConsiderCulture(part.Vomin, cultureInfo).Item2;
            this.MaxIout = CheckIfNumAndReturnManyConsiderCulture(part.Imax, cultureInfo).Item2;
            this.MinFsw = CheckIfNumAndReturnManyConsiderCulture(part.Freqmin, cultureInfo).Item2;
            this.MaxFsw = CheckIfNumAndReturnManyConsiderCulture(part.Freqmax, cultureInfo).Item2;

            double icMinFsw = this.MinFsw, icMaxFsw = this.MaxFsw;
            double userMinFsw = projectOutputRailData.Freqmin, userMaxFsw = projectOutputRailData.Freqmax;
            // When either rail frequency differs, both are taken from the rail; when both match
            // they are already equal, so the limits end up as the rail's values either way.
            // Example: part 200000–2000000 with rail 500000–500000 gives 500000 for both.
            if (userMinFsw != icMinFsw || userMaxFsw != icMaxFsw)
            {
                this.MinFsw = userMinFsw;
                this.MaxFsw = userMaxFsw;
            }


            // Buck-Boost parts read their IC parameter row under the part name plus "_Buck"; every
            // other topology uses the part name as is.
            string Topology = part.Topology;
            string varying_IcParameterName_thru_Topology = "";
            if (Topology == "Buck-Boost") varying_IcParameterName_thru_Topology = "_Buck"; //Buck-Boost is a special case. 

            string IcParameterName = PartName + varying_IcParameterName_thru_Topology;
            // First throws if no IcParameter row has that name, and FreqSetType.Value throws if
            // the column is null.
            IcParameter icParameter = (from thisPart in GetIcParameters(prideDor, IcParameterName) select thisPart).First();
            int FreqSetType = icParameter.FreqSetType.Value;
            // Type 5 is the only frequency setting type treated as fixed here.
            if (FreqSetType == 5) HasFixedFreq = true;

            // Generic parts take their limits from the project's first entry, overriding the
            // parsed and rail values; MinVout keeps the parsed part value.
            if (isGeneric && projectIcAbsMaxList != null)
            {
                this.MinVin = projectIcAbsMaxList[0].MinVin;
                this.MaxVin = projectIcAbsMaxList[0].MaxVin;
                this.MaxVout = projectIcAbsMaxList[0].MaxVout;
                this.MaxIout = projectIcAbsMaxList[0].MaxIout;
                this.MinFsw = projectIcAbsMaxList[0].MinFsw;
                this.MaxFsw = projectIcAbsMaxList[0].MaxFsw;
            }
            // Releases the context opened above once its last query, the IC parameter lookup, has
            // run.
            prideDor.Dispose();
        }


        /// <summary>
        /// Runs after the constructor, so HasFixedFreq is already set when the fixed-frequency
        /// branch below checks it.
        /// </summary>
        public override void OnApplyTemplate()
        {

            base.OnApplyTemplate();

            this.MaxVinLabel = this.Template.FindName("MaxVinLabel", this) as Label;
            this.MaxVinTextBox = this.Template.FindName("MaxVinTextBox", this) as TextBox;
            this.MaxVinLabelUnits = this.Template.FindName("MaxVinLabelUnits", this) as Label;

            this.MinVinLabel = this.Template.FindName("MinVinLabel", this) as Label;
            this.MinVinTextBox = this.Template.FindName("MinVinTextBox", this) as TextBox;
            this.MinVinLabelUnits = this.Template.FindName("MinVinLabelUnits", this) as Label;

            this.MaxVoutLabel = this.Template.FindName("MaxVoutLabel", this) as Label;
            this.MaxVoutTextBox = this.Template.FindName("MaxVoutTextBox", this) as TextBox;
            this.MaxVoutLabelUnits = this.Template.FindName("MaxVoutLabelUnits", this) as Label;

            this.MaxIoutLabel = this.Template.FindName("MaxIoutLabel", this) as Label;
            this.MaxIoutTextBox = this.Template.FindName("MaxIoutTextBox", this) as TextBox;
            this.MaxIoutLabelUnits = this.Template.FindName("MaxIoutLabelUnits", this) as Label;

            this.MinFswLabel = this.Template.FindName("MinFswLabel", this) as Label;
            this.MinFswTextBox = this.Template.FindName("MinFswTextBox", this) as TextBox;
            this.MinFswLabelUnits = this.Template.FindName("MinFswLabelUnits", this) as Label;

            this.MaxFswLabel = this.Template.FindName("MaxFswLabel", this) as Label;
            this.MaxFswTextBox = this.Template.FindName("MaxFswTextBox", this) as TextBox;
            this.MaxFswLabelUnits = this.Template.FindName("MaxFswLabelUnits", this) as Label;

            // With a fixed frequency, the minimum row shows the one value and the maximum row is
            // hidden rather than collapsed, so the layout keeps its space. The template must
            // provide MinFswLabel and the three maximum-frequency parts, or these lines throw.
            if (HasFixedFreq)
            {
                this.MinFswLabel.Content = "Sw. Freq. (Fixed) : ";
                this.MaxFswLabel.Visibility = System.Windows.Visibility.Hidden;
                this.MaxFswTextBox.Visibility = System.Windows.Visibility.Hidden;
                this.MaxFswLabelUnits.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        public double MaxVin
        {
            get { return (Double)GetValue(MaxVinProperty); }
            set { SetValue(MaxVinProperty, value); }
        }

        public double MinVin
        {
            get { return (Double)GetValue(MinVinProperty); }
            set { SetValue(MinVinProperty, value); }
        }

        public double MaxVout
        {
            get { return (Double)GetValue(MaxVoutProperty); }
            set { SetValue(MaxVoutProperty, value); }
        }

        public double MinVout
        {
            get { return (Double)GetValue(MinVoutProperty); }
            set { SetValue(MinVoutProperty, value); }
        }

        public double MaxIout
        {
            get { return (Double)GetValue(MaxIoutProperty); }
            set { SetValue(MaxIoutProperty, value); }
        }

        public double MinFsw
        {
            get { return (Double)GetValue(MinFswProperty); }
            set { SetValue(MinFswProperty, value); }
        }
        public double MaxFsw
        {
            get { return (Double)GetValue(MaxFswProperty); }
            set { SetValue(MaxFswProperty, value); }
        }

        /// <summary>
        /// Returns a deferred query; nothing is read until the caller enumerates it, here through
        /// First, while the context is still open.
        /// </summary>
        IQueryable<PartList> GetPartList(PrideDor prideDor, String PartName)
        {
            return from Part in prideDor.PartLists where Part.PartName == PartName select Part ;   
        }

        /// <summary>
        /// Matches IcParameter rows by the given name, which the constructor may have suffixed with
        /// "_Buck".
        /// </summary>
        IQueryable<IcParameter> GetIcParameters(PrideDor prideDor, String PartName)
        {
            return from Part in prideDor.IcParameters where Part.PartName == PartName select Part;
        }

    }
}
