using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace GalroNia
{
    /// <summary>
    /// Starts a new design: lists the factory parts that meet the converter spec, or whose name
    /// holds the part number the user entered, and opens the chosen part's design window.
    /// </summary>
    public partial class PartSearchWindow : Window
    {
        private MainWindow mainWindow;
        private ConverterSpec converterSpec;

        public PartSearchWindow(MainWindow mainWindow)
            : this(new ConverterSpec(), mainWindow)
        {
        }

        public PartSearchWindow(ConverterSpec convSpec, MainWindow mainWindow)
        {
            InitializeComponent();
            this.mainWindow = mainWindow;
            this.converterSpec = convSpec;
            this.DataContext = convSpec;
            ClosePageCheckBox.IsChecked = Properties.Settings.Default.PartSearchClosePageIsChecked;
        }

        /// <summary>
        /// The parts whose input range holds the spec's, that have enough outputs, whose output
        /// voltage range holds each rail of the spec, and whose phases together (Imax per phase
        /// times the phase count, as the design window counts it) carry the rails' total current.
        /// A topology or type of All (or none given) matches every part; a value the part list
        /// leaves empty excludes nothing.
        /// </summary>
        public void SearchButton_Search()
        {
            int outputNum = Math.Max(1, Convert.ToInt32(converterSpec.OutputNum));
            double[] vouts = { converterSpec.OutputVol1, converterSpec.OutputVol2, converterSpec.OutputVol3, converterSpec.OutputVol4 };
            double[] iouts = { converterSpec.OutputCur1, converterSpec.OutputCur2, converterSpec.OutputCur3, converterSpec.OutputCur4 };
            string topology = converterSpec.Topology > ConverterSpec.enumTopology.All ? converterSpec.Topology.ToString() : null;
            string type = converterSpec.Type > ConverterSpec.enumType.All ? converterSpec.Type.ToString() : null;

            ShowParts(part =>
                !(part.Vinmin > converterSpec.MinVin) && !(part.Vinmax < converterSpec.MaxVin) && !(part.VoutNum < outputNum)
                && (topology == null || string.Equals(part.Topology?.Replace("-", ""), topology, StringComparison.OrdinalIgnoreCase))
                && (type == null || string.Equals(part.Type, type, StringComparison.OrdinalIgnoreCase))
                && !(part.Imax * (part.PhasesNum ?? 1) < iouts.Take(outputNum).Sum())
                && Enumerable.Range(0, outputNum).All(i => !(part.Vomin > vouts[i]) && !(part.Vomax < vouts[i])));
        }

        public void FindUserEnteredPartNumberButton_Search()
        {
            string partNumber = converterSpec.UserEnteredPartNumber.ToString(CultureInfo.InvariantCulture);
            ShowParts(part => part.PartName.Contains(partNumber));
        }

        private void ShowParts(Func<PartList, bool> fits)
        {
            List<PartList> parts;
            using (PrideDor prideDor = new PrideDor())
            {
                parts = prideDor.PartLists.ToList().Where(fits).OrderBy(part => part.PartName).ToList();
            }
            partsDataGrid.ItemsSource = parts;

            if (parts.Count == 0)
            {
                NoPartMessage noPartMessage = new NoPartMessage(converterSpec);
                noPartMessage.Topmost = true;
                noPartMessage.ShowDialog();
            }
        }

        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            SearchButton_Search();
        }

        private void FindUserEnteredPartNumberButton_Click(object sender, RoutedEventArgs e)
        {
            FindUserEnteredPartNumberButton_Search();
        }

        private void ClosePageCheckBox_Click(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.PartSearchClosePageIsChecked = ClosePageCheckBox.IsChecked == true;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Opens a new design of the chosen part for the spec's rails, the way MainWindow opens a
        /// saved design: one rail per output with the spec's input range, voltage and current, and
        /// the part's phases shared among the rails; the "PARA" schematic for one output over more
        /// than one phase on parts that have it.
        /// </summary>
        private void OpenDesignButton_Click(object sender, RoutedEventArgs e)
        {
            PartList part = partsDataGrid.SelectedItem as PartList;
            if (part == null) return;

            converterSpec.PartName = part.PartName;
            // The part's nominal switching frequency (Hz) starts each rail.
            ConverterSpec partSpec = new ConverterSpec(part.PartName);
            int outputNum = Math.Max(1, Convert.ToInt32(converterSpec.OutputNum));
            double[] vouts = { converterSpec.OutputVol1, converterSpec.OutputVol2, converterSpec.OutputVol3, converterSpec.OutputVol4 };
            double[] iouts = { converterSpec.OutputCur1, converterSpec.OutputCur2, converterSpec.OutputCur3, converterSpec.OutputCur4 };
            double phasesPerRail = Math.Max(1, Math.Floor((part.PhasesNum ?? 1) / outputNum));

            List<OutputRailData> outputRailDataList = new List<OutputRailData>();
            for (int i = 0; i < outputNum; i++)
            {
                OutputRailData outputRailData = new OutputRailData();
                outputRailData.MinVin = converterSpec.MinVin;
                outputRailData.NomVin = converterSpec.NomVin;
                outputRailData.MaxVin = converterSpec.MaxVin;
                outputRailData.OutputVol = vouts[i];
                outputRailData.OutputCur = iouts[i];
                outputRailData.NPh = phasesPerRail;
                outputRailData.SwitchingFreq = partSpec.NomSwitchingFreq;
                outputRailDataList.Add(outputRailData);
            }

            string configFilesLocation = AppDomain.CurrentDomain.BaseDirectory + "LTCLib v2\\config\\" + part.PartName + ".config";
            if ((part.ParaConfig == true) && (outputNum == 1) && (phasesPerRail > 1))
            {
                configFilesLocation = AppDomain.CurrentDomain.BaseDirectory + "LTCLib v2\\config\\" + part.PartName + "PARA.config";
            }

            this.Cursor = System.Windows.Input.Cursors.Wait;
            DesignWindow designWindow = new DesignWindow(converterSpec, configFilesLocation, outputRailDataList, false, "", new List<IcAbsMax>(), new List<IcPara>());
            designWindow.Top = this.Top;
            designWindow.Left = this.Left;
            designWindow.Width = this.Width;
            designWindow.Height = this.Height;
            this.Cursor = System.Windows.Input.Cursors.Arrow;
            // Unless the user keeps it, the part search closes once the design opens; the design
            // window's closing then goes through the save prompt for a closed part search.
            if (ClosePageCheckBox.IsChecked != true) this.Close();
            designWindow.ShowDialog();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            mainWindow.WindowState = WindowState.Normal;
        }
    }
}
