/*
 * Turns the comma-separated selection strings into lists of numbers and, for voltage-mode rails,
 * sets the ranges of the two zero sliders and two pole sliders around the output filter's LC
 * double-pole frequency. The selection getters parse with the en-US culture and scale each entry
 * down. InitializeMoreControls reads the rail's capacitor banks, inductor and switching frequency
 * from outputRailData, so that data must be filled in before the call.
 */
using GalroNia;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GalroNia
{
    public partial class LoopCompCtrl : System.Windows.Controls.Control
    {
        private void LoadTransientCurveDataGridTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private List<double> GetRthSelectionList()
        {
            // A fixed en-US culture makes '.' the decimal separator whatever the machine's culture
            // is, so "2.5" always parses as 2.5. A non-numeric entry makes double.Parse throw.
            string ietfCultureName = "en-US";
            string[] separator = new string[] { "," };
            List<double> myRthSelectionList = new List<double>();
            if (RthSelectionsString != null)
            {
                // RemoveEmptyEntries skips blanks, so "1,,2" gives two values. A null string
                // returns an empty list.
                string[] StringArray = RthSelectionsString.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < StringArray.Length; ++i)
                {
                    // Each entry is divided by 1000, so "2.5,10" becomes 0.0025 and 0.01.
                    double mySelection = double.Parse(StringArray[i], CultureInfo.GetCultureInfo(ietfCultureName)) / 1000;
                    myRthSelectionList.Add(mySelection);
                }
            }
            return myRthSelectionList;
        }
        private List<double> GetGmSelectionList()
        {
            string ietfCultureName = "en-US";
            string[] separator = new string[] { "," };
            List<double> myGmSelectionList = new List<double>();
            if (GmSelectionsString != null)
            {
                string[] StringArray = GmSelectionsString.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < StringArray.Length; ++i)
                {
                    // Each entry is divided by m, the same way the Rth list is divided by 1000.
                    double mySelection = double.Parse(StringArray[i], CultureInfo.GetCultureInfo(ietfCultureName)) / m;
                    myGmSelectionList.Add(mySelection);
                }
            }
            return myGmSelectionList;
        }

        public void InitializeMoreControls()
        {
            // Sliders for other control types are left unchanged.
            if (outputRailData.icPara.ControlType == "VoltageMode")
            {
                double Coc = outputRailData.Coc;
                double ESRc = outputRailData.ESRc;
                double ESLc = outputRailData.ESLc;
                double Numc = outputRailData.Numc;

                Tuple<double, double, double, double> myParams = new Tuple<double, double, double, double>(Coc, ESRc, ESLc, Numc);

                if (outputRailData.icPara.HasInterOutputCap == true)
                {
                    // The internal and external banks are combined only when all four internal
                    // values are nonzero. Otherwise the external bank's values are used alone.
                    if ((outputRailData.intComponents.IntOutputC != 0) & (outputRailData.intComponents.IntOutputESR != 0) & (outputRailData.intComponents.IntOutputESL != 0) & (outputRailData.intComponents.IntOutputCNum != 0))
                    {
                        //need calc equiv Cout characteristics from intCOut and extCout
                        myParams = CombineIntAndExtCoutAndReturnEquivParams(outputRailData.intComponents.IntOutputC, outputRailData.intComponents.IntOutputESR, outputRailData.intComponents.IntOutputESL, outputRailData.intComponents.IntOutputCNum, outputRailData.Coc, outputRailData.ESRc, outputRailData.ESLc, outputRailData.Numc);
                        // Unpack the combined values so the pole calculation sees the equivalent
                        // bank, not just the external one.
                        Coc = myParams.Item1;
                        ESRc = myParams.Item2;
                        ESLc = myParams.Item3;
                        Numc = myParams.Item4;
                    }
                }
                double ZLC = outputRailData.circuitPara.CalcLCDoublePole(outputRailData.NPh, outputRailData.Cob, outputRailData.ESRb, outputRailData.ESLb, outputRailData.Numb, Coc, ESRc, ESLc, Numc, outputRailData.Lo, outputRailData.DCR);
                double KHz = 1000;

                // The zero sliders span one decade on each side of ZLC, in kHz. With ZLC = 20000
                // the range is 2 to 200. Math.Round rounds midpoints to even.
                double maxZKHz = Math.Round(10 * ZLC / KHz, 0);
                double minZKHz = Math.Round(0.1 * ZLC / KHz);

                z1Slider.Minimum = minZKHz;
                z1Slider.Maximum = maxZKHz;
                z2Slider.Minimum = minZKHz;
                z2Slider.Maximum = maxZKHz;

                double mySfreq = outputRailData.SwitchingFreq;
                // The pole sliders run from ZLC up to the switching frequency. With ZLC = 20000
                // and a switching frequency of 500000, the range is 20 to 500.0.
                double maxPoleKHz = Math.Round(outputRailData.SwitchingFreq / KHz, 1);
                double minPoleKHz = Math.Round(ZLC / KHz, 0);

                p1Slider.Minimum = minPoleKHz;
                p1Slider.Maximum = maxPoleKHz;
                p2Slider.Minimum = minPoleKHz;
                p2Slider.Maximum = maxPoleKHz;
            }
        }
    }
}
