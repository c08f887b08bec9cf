/*
 * Holds four boolean error flags as dependency properties, so a template or binding can show
 * warnings for the minimum, nominal and maximum input voltage specs and for the frequency spec. A
 * caller creates the control, optionally with an OutputRailData, and then pushes a fresh set of
 * flags through UpdateErrorWarnings. Each flag reads false until it is first set.
 */
namespace GalroNia
{
    #region Usings
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    using System.Windows.Controls.DataVisualization.Charting;
    using System.Windows.Resources;
    #endregion Usings

    public class ErrorWarningsForDisplays : Control
    {
        /// <summary>
        /// Set only by the second constructor; after the parameterless constructor it stays null.
        /// </summary>
        private OutputRailData outputRailData;

        #region Constructor
        /// <summary>
        /// Lets XAML or code create the control without rail data, leaving outputRailData null.
        /// </summary>
        public ErrorWarningsForDisplays()
        {
        }

        public ErrorWarningsForDisplays(OutputRailData outputData)
        {
            this.outputRailData = outputData;
        }
        #endregion Constructor

        #region Methods

        /// <summary>
        /// Overwrites all four flags in one call, in the order min, nom, max, frequency. Each
        /// SetValue raises its own change notification only when the value actually differs, so
        /// bound views react once per changed flag, not once per call.
        /// </summary>
        public void UpdateErrorWarnings(bool minVinSpecHasError, bool nomVinSpecHasError, bool maxVinSpecHasError, bool freqSpecHasError)
        {
            this.MinVinSpecHasError = minVinSpecHasError;
            this.NomVinSpecHasError = nomVinSpecHasError;
            this.MaxVinSpecHasError = maxVinSpecHasError;
            this.FreqSpecHasError = freqSpecHasError;
        }
        #endregion Methods

        #region MinVinSpecHasError

        public bool MinVinSpecHasError
        {
            get { return (bool)GetValue(MinVinSpecHasErrorProperty); }
            set { SetValue(MinVinSpecHasErrorProperty, value); }
        }

        /// <summary>
        /// Registered with default false, so a freshly created control reports no minimum-input
        /// error until told otherwise. The other three flags follow the same pattern.
        /// </summary>
        public static readonly DependencyProperty MinVinSpecHasErrorProperty =
          DependencyProperty.Register("MinVinSpecHasError", typeof(bool), typeof(ErrorWarningsForDisplays), new PropertyMetadata(false));
        #endregion MinVinSpecHasError

        #region NomVinSpecHasError

        public bool NomVinSpecHasError
        {
            get { return (bool)GetValue(NomVinSpecHasErrorProperty); }
            set { SetValue(NomVinSpecHasErrorProperty, value); }
        }

        public static readonly DependencyProperty NomVinSpecHasErrorProperty =
          DependencyProperty.Register("NomVinSpecHasError", typeof(bool), typeof(ErrorWarningsForDisplays), new PropertyMetadata(false));
        #endregion NomVinSpecHasError

        #region MaxVinSpecHasError

        public bool MaxVinSpecHasError
        {
            get { return (bool)GetValue(MaxVinSpecHasErrorProperty); }
            set { SetValue(MaxVinSpecHasErrorProperty, value); }
        }

        public static readonly DependencyProperty MaxVinSpecHasErrorProperty =
          DependencyProperty.Register("MaxVinSpecHasError", typeof(bool), typeof(ErrorWarningsForDisplays), new PropertyMetadata(false));
        #endregion MaxVinSpecHasError

        #region FreqSpecHasError

        public bool FreqSpecHasError
        {
            get { return (bool)GetValue(FreqSpecHasErrorProperty); }
            set { SetValue(FreqSpecHasErrorProperty, value); }
        }

        public static readonly DependencyProperty FreqSpecHasErrorProperty =
          DependencyProperty.Register("FreqSpecHasError", typeof(bool), typeof(ErrorWarningsForDisplays), new PropertyMetadata(false));
        #endregion FreqSpecHasError
    }
}
