/*
 * Holds a converter specification as a set of WPF dependency properties: input voltage limits, an
 * output count with up to four voltage and current pairs, a parallel count, topology and
 * device-type filters, and a culture string. The constructor makes the control its own
 * DataContext, so bindings in its template or XAML can name these properties directly without a
 * source. The class has no logic of its own; other code reads and writes the values, and every
 * change goes through the WPF property system, so bindings and change notification apply.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace PellaRen
{
    public class ConverterSpec : Control
    {
        public ConverterSpec()
        {
            // Without this, bindings inside the control would resolve against an inherited
            // DataContext instead of the control's own properties.
            DataContext = this;
        }

        #region variables
        /// <summary>
        /// Each property follows the same pattern: the static field registers the property with a
        /// name, type and default, and the CLR wrapper only forwards to GetValue and SetValue.
        /// Bindings and XAML set values through the property system, not the wrapper, so any checks
        /// or side effects added to a setter would be skipped.
        /// </summary>
        public static readonly DependencyProperty MaxVinProperty =
            DependencyProperty.Register("MaxVin", typeof(double), typeof(ConverterSpec), new PropertyMetadata(Convert.ToDouble("0")));
        public double MaxVin
        {
            get { return (double)GetValue(MaxVinProperty); }
            set { SetValue(MaxVinProperty, value); }
        }

        public static readonly DependencyProperty NomVinProperty =
            DependencyProperty.Register("NomVin", typeof(double), typeof(ConverterSpec), new PropertyMetadata(Convert.ToDouble("0")));
        public double NomVin
        {
            get { return (double)GetValue(NomVinProperty); }
            set { SetValue(NomVinProperty, value); }
        }

        public static readonly DependencyProperty MinVinProperty =
            DependencyProperty.Register("MinVin", typeof(double), typeof(ConverterSpec), new PropertyMetadata(Convert.ToDouble("0")));
        public double MinVin
        {
            get { return (double)GetValue(MinVinProperty); }
            set { SetValue(MinVinProperty, value); }
        }

        /// <summary>
        /// Members start at One = 1, so casting an OutputNum to int gives the number of outputs, 1
        /// to 4, matching the four voltage and current pairs below; the default is One.
        /// </summary>
        public enum enumOutputNum { One = 1, Two, Three, Four };
        public static readonly DependencyProperty OutputNumProperty =
            DependencyProperty.Register("OutputNum", typeof(enumOutputNum), typeof(ConverterSpec), new PropertyMetadata(enumOutputNum.One));
        public enumOutputNum OutputNum
        {
            get { return (enumOutputNum)GetValue(OutputNumProperty); }
            set { SetValue(OutputNumProperty, value); }
        }

        /// <summary>
        /// NPara defaults to 1, unlike the numeric properties around it, which default to 0.
        /// </summary>
        public static readonly DependencyProperty NParaProperty =
            DependencyProperty.Register("NPara", typeof(double), typeof(ConverterSpec), new PropertyMetadata(Convert.ToDouble("1")));
        public double NPara
        {
            get { return (double)GetValue(NParaProperty); }
            set { SetValue(NParaProperty, value); }
        }

        /// <summary>
        /// Each output has a voltage and a current property, numbered 1 to 4; all of them exist
        /// whatever OutputNum holds, and nothing in this class clears or hides the higher-numbered
        /// pairs.
        /// </summary>
        public static readonly DependencyProperty OutputVol1Property =
            DependencyProperty.Register("OutputVol1", typeof(double), typeof(ConverterSpec), new PropertyMetadata(Convert.ToDouble("0")));
        public double OutputVol1
        {
            get { return (double)GetValue(OutputVol1Property); }
            set { SetValue(OutputVol1Property, value); }
        }

        public static readonly DependencyProperty OutputCur1Property =
            DependencyProperty.Register("OutputCur1", typeof(double), typeof(ConverterSpec), new PropertyMetadata(Convert.ToDouble("0")));
        public double OutputCur1
        {
            get { return (double)GetValue(OutputCur1Property); }
            set { SetValue(OutputCur1Property, value); }
        }

        public static readonly DependencyProperty OutputVol2Property =
            DependencyProperty.Register("OutputVol2", typeof(double), typeof(ConverterSpec), new PropertyMetadata(Convert.ToDouble("0")));
        public double OutputVol2
        {
            get { return (double)GetValue(OutputVol2Property); }
            set { SetValue(OutputVol2Property, value); }
        }

        public static readonly DependencyProperty OutputCur2Property =
            DependencyProperty.Register("OutputCur2", typeof(double), typeof(ConverterSpec), new PropertyMetadata(Convert.ToDouble("0")));
        public double OutputCur2
        {
            get { return (double)GetValue(OutputCur2Property); }
            set { SetValue(OutputCur2Property, value); }
        }

        public static readonly DependencyProperty OutputVol3Property =
            DependencyProperty.Register("OutputVol3", typeof(double), typeof(ConverterSpec), new PropertyMetadata(Convert.ToDouble("0")));
        public double OutputVol3
        {
            get { return (double)GetValue(OutputVol3Property); }
            set { SetValue(OutputVol3Property, value); }
        }

        public static readonly DependencyProperty OutputCur3Property =
            DependencyProperty.Register("OutputCur3", typeof(double), typeof(ConverterSpec), new PropertyMetadata(Convert.ToDouble("0")));
        public double OutputCur3
        {
            get { return (double)GetValue(OutputCur3Property); }
            set { SetValue(OutputCur3Property, value); }
        }

        public static readonly DependencyProperty OutputVol4Property =
            DependencyProperty.Register("OutputVol4", typeof(double), typeof(ConverterSpec), new PropertyMetadata(Convert.ToDouble("0")));
        public double OutputVol4
        {
            get { return (double)GetValue(OutputVol4Property); }
            set { SetValue(OutputVol4Property, value); }
        }

        public static readonly DependencyProperty OutputCur4Property =
            DependencyProperty.Register("OutputCur4", typeof(double), typeof(ConverterSpec), new PropertyMetadata(Convert.ToDouble("0")));
        public double OutputCur4
        {
            get { return (double)GetValue(OutputCur4Property); }
            set { SetValue(OutputCur4Property, value); }
        }


        /// <summary>
        /// Topology starts at 1 with All and the property defaults to All, so an int cast yields 1
        /// for All through 4 for BuckBoost.
        /// </summary>
        public enum enumTopology
        {
            All = 1, Buck, Boost, BuckBoost
        };
        public static readonly DependencyProperty TopologyProperty =
            DependencyProperty.Register("Topology", typeof(enumTopology), typeof(ConverterSpec), new PropertyMetadata(enumTopology.All));
        public enumTopology Topology
        {
            get { return (enumTopology)GetValue(TopologyProperty); }
            set { SetValue(TopologyProperty, value); }
        }

        public enum enumType { All = 1, Monolithic, uModule, Controller };
        public static readonly DependencyProperty TypeProperty =
            DependencyProperty.Register("Type", typeof(enumType), typeof(ConverterSpec), new PropertyMetadata(enumType.All));
        public enumType Type
        {
            get { return (enumType)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so the value is null until something sets it; this class
        /// neither reads nor sets it.
        /// </summary>
        public static readonly DependencyProperty LastSavedFilesCultureInfoProperty =
            DependencyProperty.Register("LastSavedFilesCultureInfo", typeof(String), typeof(ConverterSpec));
        public String LastSavedFilesCultureInfo
        {
            get { return (String)GetValue(LastSavedFilesCultureInfoProperty); }
            set { SetValue(LastSavedFilesCultureInfoProperty, value); }
        }

        #endregion
    }

}
