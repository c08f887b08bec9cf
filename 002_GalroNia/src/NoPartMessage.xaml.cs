/*
 * Backs a dialog that, on request, opens a browser search for regulator parts matching the current
 * converter spec. The first button probes the design-tool server with a HEAD request. If the probe
 * succeeds, it builds a search URL from the spec's input range and first output voltage and
 * current, launches it and closes the dialog; otherwise it shows a warning and stays open so the
 * user can retry. The second button just closes the dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Windows.Resources;
using System.Net;
using System.Media;
using System.Windows.Markup;
using System.Globalization;

namespace GalroNia
{
    public partial class NoPartMessage : Window
    {

        /// <summary>
        /// Supplied by the constructor and read only in WebSearch, which would throw if it were
        /// null.
        /// </summary>
        ConverterSpec converterSpec;

        public NoPartMessage(ConverterSpec ConverterSpec)
        {
            InitializeComponent();

            converterSpec = ConverterSpec;
        }

        /// <summary>
        /// Returns true only for a 200 OK reply. Redirects are not followed, so a redirect answer
        /// counts as unavailable, and any exception (no network, DNS failure, or an error status
        /// that makes GetResponse throw) yields false.
        /// </summary>
        private bool CheckConnection()
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://designtool.vendor.example");
                request.Method = "HEAD";
                request.AllowAutoRedirect = false;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                if (response.StatusCode == HttpStatusCode.OK) return true;
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The probe is synchronous on the UI thread, so the window stays unresponsive until the
        /// server answers or the request times out.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            bool connectionAvailable = CheckConnection();

            if (connectionAvailable == true)
            {
                this.WebSearch();
                this.Close();
            }
            else
            {
                MessageBox.Show("Oops... Either our server is down or your system does not currently have internet access. Please check your connection and try again.", "No Access Detected", MessageBoxButton.OK, MessageBoxImage.Warning);

            }
        }

        private void WebSearch()
        {
            // Convert.ToString uses the invariant culture, so a value like 4.5 stays "4.5" in
            // the URL regardless of the system's decimal separator.
            string txMinVin = Convert.ToString(converterSpec.MinVin, CultureInfo.InvariantCulture);
            string txMaxVin = Convert.ToString(converterSpec.MaxVin, CultureInfo.InvariantCulture);
            string txVout = Convert.ToString(converterSpec.OutputVol1, CultureInfo.InvariantCulture);
            string txIot = Convert.ToString(converterSpec.OutputCur1, CultureInfo.InvariantCulture);
            // The four values go into the URL fragment as key_value segments separated by "!",
            // followed by a fixed trailing segment. For example, MinVin 4.5 becomes the segment
            // vinmin_4.5.
            string searchString = "http://parametric.vendor.example/switching_regulator#!vinmin_" + txMinVin + "!vinmax_" + txMaxVin + "!vout_" + txVout + "!iout_" + txIot + "!doqs_1";

            try
            {
                // Starting a URL depends on the shell's default-browser association. A
                // Win32Exception, for example when no handler is registered, is shown in a message
                // box, and button1_Click still closes the dialog afterwards.
                Process.Start(searchString);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                MessageBox.Show(noBrowser.Message);
            }
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}
