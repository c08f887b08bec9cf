namespace GalroNia
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    public partial class DesignWindow : Window
    {
        #region "legacy code"

        private void LoadDesignWindow(ConverterSpec convSpec, string configName, List<OutputRailData> projectOutputRailDataList, int outputNum, bool openedFromUserSavedFile, string savedFileName, List<IcAbsMax> projectIcAbsMaxList, List<IcPara> projectIcParaList)
        {
            // The tabs are marked uninitialized before InitializeComponent, so handlers fired
            // while the XAML and tabs are being built can tell the window is not ready; the flag
            // is set to true only after every rail's tab exists.
            this.tabsAreInitialized = false;
            InitializeComponent();

            //Assign OutputVol and OutputCur to ConverterSpec as constant, no user input.
            switch (convSpec.OutputNum)
            {
                // projectOutputRailDataList must hold at least as many entries as OutputNum
                // selects, or the indexing below throws.
                case ConverterSpec.enumOutputNum.One:
                    convSpec.OutputVol1 = projectOutputRailDataList[0].OutputVol;
                    convSpec.OutputCur1 = projectOutputRailDataList[0].OutputCur;
                    break;

                case ConverterSpec.enumOutputNum.Two:
                    convSpec.OutputVol1 = projectOutputRailDataList[0].OutputVol;
                    convSpec.OutputCur1 = projectOutputRailDataList[0].OutputCur;

                    convSpec.OutputVol2 = projectOutputRailDataList[1].OutputVol;
                    convSpec.OutputCur2 = projectOutputRailDataList[1].OutputCur;
                    break;

                case ConverterSpec.enumOutputNum.Three:
                    convSpec.OutputVol1 = projectOutputRailDataList[0].OutputVol;
                    convSpec.OutputCur1 = projectOutputRailDataList[0].OutputCur;

                    convSpec.OutputVol2 = projectOutputRailDataList[1].OutputVol;
                    convSpec.OutputCur2 = projectOutputRailDataList[1].OutputCur;

                    convSpec.OutputVol3 = projectOutputRailDataList[2].OutputVol;
                    convSpec.OutputCur3 = projectOutputRailDataList[2].OutputCur;
                    break;

                case ConverterSpec.enumOutputNum.Four:
                    convSpec.OutputVol1 = projectOutputRailDataList[0].OutputVol;
                    convSpec.OutputCur1 = projectOutputRailDataList[0].OutputCur;

                    convSpec.OutputVol2 = projectOutputRailDataList[1].OutputVol;
                    convSpec.OutputCur2 = projectOutputRailDataList[1].OutputCur;

                    convSpec.OutputVol3 = projectOutputRailDataList[2].OutputVol;
                    convSpec.OutputCur3 = projectOutputRailDataList[2].OutputCur;

                    convSpec.OutputVol4 = projectOutputRailDataList[3].OutputVol;
                    convSpec.OutputCur4 = projectOutputRailDataList[3].OutputCur;
                    break;
            }

            this.converterSpec = convSpec;

            // Both spec grids take rail 0's data when the abs-max panel is built, whatever the
            // number of rails.
            icAbsMax = new IcAbsMax(convSpec.PartName, projectIcAbsMaxList, projectOutputRailDataList[0]);
            this.specDataGrid.Children.Add(icAbsMax);

            icAbsMax2 = new IcAbsMax(convSpec.PartName, projectIcAbsMaxList, projectOutputRailDataList[0]);
            this.specDataGrid2.Children.Add(icAbsMax2);

            // Phase splitting by load current runs only for new designs. A design opened from a
            // saved file keeps the NPh values it was saved with.
            if (HasAsymmetricalPhases && !openedFromUserSavedFile)
            {
                //Generate a reference array that will tell us how many asymmetrical phases the part needs for each rail

                double TotalNumberOfOutputRails = Convert.ToInt16(converterSpec.OutputNum);
                string TotalNumberOfOutputRailsReferenceString = TotalNumberOfOutputRails.ToString();
                double TotalPartPhases = projectOutputRailDataList[0].NPh;
                double TotalLoadCurrent = 0;
                for (int i = 1; i <= TotalNumberOfOutputRails; i++)
                {
                    TotalLoadCurrent += GetObjProperty(converterSpec, "OutputCur" + i.ToString());
                }

                // True for a single rail spread over more than one phase, which is the paralleled
                // layout that selects the "PARA" schematic.
                bool isSinglePhasePart = TotalPartPhases > 1 && TotalNumberOfOutputRails == 1;


                // Splitting phases across rails requires more than one rail, more phases than
                // rails, polyphase support, and enough total current capability for the sum of all
                // rail currents.
                bool isPolyPhasingAndWantsMultipleOutputRails = TotalNumberOfOutputRails > 1 && VoutNum > TotalNumberOfOutputRails && this.canPolyPhase && this.partTotalCurrentCapability >= TotalLoadCurrent && !isSinglePhasePart;

                double[] IntialLoadCurrentList = new double[(int)TotalNumberOfOutputRails];
                double[] sortedLoadCurrentList = new double[(int)TotalNumberOfOutputRails];
                int[] phasesArrayBasedOnLoadCurrent = new int[(int)TotalNumberOfOutputRails];
                int[] sortedIndex = new int[(int)TotalNumberOfOutputRails];


                if (this.ParaConfigForThisPart && isPolyPhasingAndWantsMultipleOutputRails)
                {


                    var tupleResult = GenerateInitialRailReferenceArray(converterSpec, isPolyPhasingAndWantsMultipleOutputRails);


                    IntialLoadCurrentList = tupleResult.Item1;
                    sortedLoadCurrentList = tupleResult.Item2;
                    phasesArrayBasedOnLoadCurrent = tupleResult.Item3;
                    sortedIndex = tupleResult.Item4;

                    for (int i = 0; i < projectOutputRailDataList.Count(); i++)
                    {
                        // This writes the computed phase counts back into the project's rail list,
                        // so the OutputRailData objects built below start from the split phase
                        // counts. The counts are in descending-current order, so sortedIndex
                        // maps each one back to its rail.
                        projectOutputRailDataList[sortedIndex[i]].NPh = phasesArrayBasedOnLoadCurrent[i];
                    }


                } // End of Checking ParaConfigForThisPart

            }



            for (int i = 1; i <= outputNum; i++)
            {
                newOutputRailData = new OutputRailData(projectOutputRailDataList, convSpec, i, PartName, this, icAbsMax, openedFromUserSavedFile, savedFileName);
                // The rail number is 1-based, and it decides which phases and which tab the rail
                // belongs to.
                newOutputRailData.RailNumber = i; //makes it easy to decide which phases and tab to belong to for polyphase applications 


                InitializeTabs(newOutputRailData, i);

                outputRailDataList.Add(newOutputRailData);

            } // End of 'for (int i = 1; i <= outputNum; i++)'

            this.tabsAreInitialized = true;

            //Get a SystemDataDisplayCommon object
            SystemDataDisplayCommon systemDisplayCommon1 = new SystemDataDisplayCommon(outputRailDataList, this, icAbsMax);

            //Add the SystemDataDisplayCommon object to the leftmost StackPanel 
            this.specDataGrid.Children.Add(systemDisplayCommon1);

            // The common system panels bind to rail 0. Row 1 is used because row 0 already holds
            // the abs-max panel.
            systemDisplayCommon1.DataContext = outputRailDataList[0];

            //Set the row of the SystemDataDisplayCommon object
            Grid.SetRow(systemDisplayCommon1, 1);

            //Make a copy of the SystemDataDisplayCommon object
            this.systemDisplayCommon = systemDisplayCommon1;



            /* REPEAT CODE FOR SpecDataGrid2 */
            /* USED FOR TabWindowOutputRails0/2/3 */
            SystemDataDisplayCommon systemDisplayCommon2 = new SystemDataDisplayCommon(outputRailDataList, this, icAbsMax);
            this.specDataGrid2.Children.Add(systemDisplayCommon2);
            systemDisplayCommon2.DataContext = outputRailDataList[0];
            Grid.SetRow(systemDisplayCommon2, 1);
            this.systemDisplayCommon2 = systemDisplayCommon2;


            //Load Schematic File and Part Configuration File here...
            LoadGUI(convSpec.PartName, configName, openedFromUserSavedFile);

            for (int i = 0; i < outputRailDataList.Count(); i++)
            {
                // The project list is indexed in step with outputRailDataList, so it needs at
                // least outputNum entries.
                outputRailDataList[i].InitialOutputRailData(CanDoUltraLowDCRSensing, CanDoUltraLowRsenseSensing, projectOutputRailDataList[i]);
                // loop through outputRailDataList for the RailList, and update everything with their current value 

                // Want to load saved Ic Para.
                outputRailDataList[i].LoadAnySavedIcParaNecessary(projectIcParaList, i);
            }

            // Only Designs from "new Schematic Design" and "Open a File" (XML or ZIP) can trigger 
            // DesignWindow constructor. For GalroNia zip file, designs opened from zip file is regarded as opened from user saved file.
            for (int i = 0; i < outputRailDataList.Count(); i++)
            {
                OutputRailDataDisplayPhaseX specDataPhaseX = new OutputRailDataDisplayPhaseX(outputRailDataList, i + 1, this, icAbsMax);

                this.specDataGrid.Children.Add(specDataPhaseX);
                /* REPEAT CODE FOR SpecDataGrid2 */
                /* USED FOR TabWindowOutputRails0/2/3 */
                OutputRailDataDisplayPhaseX specDataPhaseX2 = new OutputRailDataDisplayPhaseX(outputRailDataList, i + 1, this, icAbsMax);
                this.specDataGrid2.Children.Add(specDataPhaseX2);

                specDataPhaseX.DataContext = outputRailDataList[i];
                // Rows 0 and 1 are taken by the abs-max and common panels, so rail i goes in row i
                // + 2.
                Grid.SetRow(specDataPhaseX, i + 2); // data phase1/2/3 display position in the right tab control

                specDataPhaseX2.DataContext = outputRailDataList[i];
                Grid.SetRow(specDataPhaseX2, i + 2); // data phase1/2/3 display position in the Full Schematic tab control
            }

            //We need to update the DesignDataList for each OutputRailData object
            UpdateOutputRailDataListOutputRailDataAndCircuitPara(null, null);

            UpdateSchematicTextboxCtrlWarnings();

            UpdateSchematicTabsDataDisplayErrors();

            InitializeSchVisibility(projectOutputRailDataList);

            InitializeCompConfigurationVisibility(projectOutputRailDataList);

            // To initialize the ComboBox UI 
            InitializeComboBoxValue();

            // To change textbox binding update trigger. As we use two different algorithms to control textbox LostFocus and TextChanged: one for estimated part, another for real part. 
            ChangeTextBoxBindingsUpdateTrigger();

            // Background worker for bill of material generation
            backgroundWorkerForBOM.WorkerReportsProgress = true;
            // The handlers are attached here, once per window load. Loading again on the same
            // worker would attach them a second time.
            backgroundWorkerForBOM.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorkerForBOM_RunWorkerCompleted);
            backgroundWorkerForBOM.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorkerForBOM_DoWork);


            for (int i = 0; i < outputRailDataList.Count(); i++)
            {
                // The tab order is updated before DesignWindowIsLoaded is set, so that reordering
                // the tabs does not happen while the control already counts as loaded.
                outputRailDataList[i].loopCompCtrl.UpdateTabItemOrder();
            }

            // To avoid instantly reset of LoopCompensationControl DesignWindowIsLoaded.
            // If DesignWindowIsLoaded property = false, after user selects one part tab form Full Schematic, values loaded to 
            // LoopCompensationControl will be reset to default.
            for (int i = 0; i < outputRailDataList.Count(); i++)
            {
                outputRailDataList[i].loopCompCtrl.DesignWindowIsLoaded = true;
            }
        }

        // Load Schematic File and Part Configuration File 
        private void LoadGUI(string partName, string configName, bool openedFromUserSavedFile)
        {
            // CAUTION:
            // Only 20-HD-PPM series part are un-adjustable DCR/Rsense both available, they have filename ending with "DCRSUB" and "RSNSSUB".
            // Other part only have Schematics for either DCR or Rsense sensing.

            bool UltraLowFeedBackLevel = CanDoUltraLowDCRSensing && CanDoUltraLowRsenseSensing;
            string schPartNameLocation; // file name of image and configurations
            string schFileLocation;
            string configFileLocation;
            string configSchFileLocation;

            // When only one of the two ultra-low sensing modes is available, the plain schematic
            // is the main image and the RSNS variant is the option image. When both are available,
            // the DCRSUB/RSNSSUB pair is used instead.
            if (!UltraLowFeedBackLevel)
            {
                schPartNameLocation = AppDomain.CurrentDomain.BaseDirectory + @"LTCLib v2\png\" + partName;
                configFileLocation = AppDomain.CurrentDomain.BaseDirectory + @"LTCLib v2\config\" + partName;

                schFileLocation = schPartNameLocation + ".png";

                configSchFileLocation = schPartNameLocation + "RSNS.png";
            }
            else // we know UltraLowFeedBackLevel = True in this situation
            {
                schPartNameLocation = AppDomain.CurrentDomain.BaseDirectory + @"LTCLib v2\png\" + partName;
                configFileLocation = AppDomain.CurrentDomain.BaseDirectory + @"LTCLib v2\config\" + partName;

                schFileLocation = schPartNameLocation + "DCRSUB.png";

                configSchFileLocation = schPartNameLocation + "RSNSSUB.png";
            }

            // Not all parts can be designed as polyPhase. 
            // (1) Need to know if the part can work as polyphase (2) need to know if the user actually wants to design a polyphase
            double TotalNumberOfOutputRails = Convert.ToInt16(converterSpec.OutputNum);
            string TotalNumberOfOutputRailsReferenceString = TotalNumberOfOutputRails.ToString();
            double TotalPartPhases = outputRailDataList[0].NPh;
            double TotalLoadCurrent = 0;
            for (int i = 1; i <= TotalNumberOfOutputRails; i++)
            {
                TotalLoadCurrent += GetObjProperty(converterSpec, "OutputCur" + i.ToString());
            }

            bool isSinglePhasePart = TotalPartPhases > 1 && TotalNumberOfOutputRails == 1;


            // This must match the same test in LoadDesignWindow; otherwise the phase split used to
            // name the files here differs from the one written into the rails.
            bool isPolyPhasingAndWantsMultipleOutputRails = TotalNumberOfOutputRails > 1 && VoutNum > TotalNumberOfOutputRails && this.canPolyPhase && this.partTotalCurrentCapability >= TotalLoadCurrent && !isSinglePhasePart;

            double[] sortedLoadCurrentList = new double[(int)TotalNumberOfOutputRails];
            int[] phasesArrayBasedOnLoadCurrent = new int[(int)TotalNumberOfOutputRails];
            int[] sortedIndex = new int[(int)TotalNumberOfOutputRails];

            if (this.ParaConfigForThisPart && isSinglePhasePart)
            {
                if (!UltraLowFeedBackLevel)
                {
                    schFileLocation = schPartNameLocation + "PARA.png";
                }
                else
                {
                    schFileLocation = schPartNameLocation + "DCRSUBPARA.png";
                }
            }
            else if (this.ParaConfigForThisPart && isPolyPhasingAndWantsMultipleOutputRails)
            {
                // This call also rewrites NPh on the first rails of outputRailDataList.
                var tupleResult = GenerateRailReferenceArray(converterSpec, isPolyPhasingAndWantsMultipleOutputRails);


                sortedLoadCurrentList = tupleResult.Item1;
                phasesArrayBasedOnLoadCurrent = tupleResult.Item2;
                sortedIndex = tupleResult.Item3;

                if (!UltraLowFeedBackLevel)
                {
                    /* Create Schematic File Location String for Polyphase Design for Non-UltraLowXxxSensing */
                    schFileLocation = schPartNameLocation + "PARA_" + PartPhasesNum + "P" + TotalNumberOfOutputRailsReferenceString + "VO";
                }
                else
                {
                    /* Create Schematic File Location String for Polyphase Design for UltraLowXxxSensing */
                    schFileLocation = schPartNameLocation + "DCRSUBPARA_" + PartPhasesNum + "P" + TotalNumberOfOutputRailsReferenceString + "VO";
                }


                for (int i = 1; i <= TotalNumberOfOutputRails; i++)
                {
                    // The file name records the phase count of each rail in descending-current
                    // order. For example, two rails split 3 and 1 on a 4-phase part give
                    // "...PARA_4P2VO_3_1.png".
                    schFileLocation = schFileLocation + "_" + Convert.ToString(phasesArrayBasedOnLoadCurrent[i - 1]);

                    // The extension is appended only after the last rail's count, so the name is
                    // complete only when the loop runs at least once.
                    if (i == TotalNumberOfOutputRails) schFileLocation = schFileLocation + ".png";
                }




            }
            else
            {
                if (!UltraLowFeedBackLevel)
                {
                    schFileLocation = schPartNameLocation + ".png";
                }
                else
                {
                    schFileLocation = schPartNameLocation + "DCRSUB.png";
                }
            } // End of Checking ParaConfigForThisPart


            mtdReadImage(schFileLocation, false);

            // uModule parts never load an option schematic, so optionSchematicIsLoaded stays false
            // for them.
            if (partType != "uModule")
            {
                if (supportsDCRSensing)
                {
                    if (this.ParaConfigForThisPart && isSinglePhasePart)
                    {
                        if (CanDoUltraLowDCRSensing && !CanDoUltraLowRsenseSensing)
                        {
                            configSchFileLocation = schPartNameLocation + "DCRSUBPARA.png";
                        }
                        else if (UltraLowFeedBackLevel)
                        {
                            configSchFileLocation = schPartNameLocation + "RSNSSUBPARA.png";
                        }
                        else
                        {
                            configSchFileLocation = schPartNameLocation + "RSNSPARA.png";
                        }
                    }
                    else if (!(this.ParaConfigForThisPart && isPolyPhasingAndWantsMultipleOutputRails))
                    {
                        if (CanDoUltraLowDCRSensing && !CanDoUltraLowRsenseSensing)
                        {
                            configSchFileLocation = schPartNameLocation + "DCRSUB.png";
                        }
                        else if (UltraLowFeedBackLevel)
                        {
                            configSchFileLocation = schPartNameLocation + "RSNSSUB.png";
                        }
                        else
                        {
                            configSchFileLocation = schPartNameLocation + "RSNS.png";
                        }
                    }



                    mtdReadImage(configSchFileLocation, true);
                }
            }

            /* Create configFile Location String for polyphase design */
            if (this.ParaConfigForThisPart && isPolyPhasingAndWantsMultipleOutputRails)
            {
                // This is the same naming scheme as the polyphase schematic above. The .config
                // file must exist under exactly the same phase-split suffix as the image, or the
                // two will describe different layouts.
                configName = configFileLocation + "PARA_" + PartPhasesNum + "P" + TotalNumberOfOutputRailsReferenceString + "VO";

                for (int i = 1; i <= TotalNumberOfOutputRails; i++)
                {
                    configName = configName + "_" + Convert.ToString(phasesArrayBasedOnLoadCurrent[i - 1]);

                    if (i == TotalNumberOfOutputRails) configName = configName + ".config";
                }
            }

            // The configuration must be read before the bindings that follow, because those
            // bindings attach to controls defined by the configuration.
            mtdReadConfig(configName, partName);

            BindingTextboxCtrl(openedFromUserSavedFile);
            BindingImageCtrl();
            BindingLabelCtrl();
            BindingComboBoxCtrl();

        }

        public Tuple<double[], int[], int[]> GenerateRailReferenceArray(ConverterSpec converterSpec, bool isPolyPhasingAndWantsMultipleOutputRails)
        {
            double TotalNumberOfOutputRails = Convert.ToInt16(converterSpec.OutputNum);

            double[] LoadCurrentList = new double[(int)TotalNumberOfOutputRails];
            int[] LoadPhasesList = new int[(int)TotalNumberOfOutputRails];
            int[] sortedIndex = new int[(int)TotalNumberOfOutputRails];
            double TotalPhases = 0;

            // Setup LoadCurrentList such that it holds the output currents
            for (int i = 0; i < (int)TotalNumberOfOutputRails; i++)
            {
                LoadCurrentList[i] = GetObjProperty(converterSpec, "OutputCur" + (i + 1).ToString());
                sortedIndex[i] = i;
                LoadPhasesList[i] = 1;
            }

            // Array.Sort orders ascending and reorders sortedIndex alongside it; the two reverses
            // then make both arrays run from the largest load current to the smallest, with
            // sortedIndex[k] still holding the rail number (0-based) of the k-th largest current.
            Array.Sort(LoadCurrentList, sortedIndex);

            Array.Reverse(LoadCurrentList);
            Array.Reverse(sortedIndex);

            // Determine the number of phases each output rail must have depending on the corresponding output current
            for (int i = (int)TotalNumberOfOutputRails - 1; i >= 0; i--)//starts at the end and counts backwards until  i = 0
            {
                if (LoadCurrentList[i] <= maxIoutPerPhase) // if current for the rail is less than max current per phase, assign it only 1 phase.
                {
                    LoadPhasesList[i] = 1;
                    TotalPhases++; // increase total number of phases
                }
                else if (LoadCurrentList[i] > maxIoutPerPhase) // if current for the rail is greater than max current per phase, assign more phases to it
                {
                    bool phasesAssigned = false;
                    int j = 2;

                    while (phasesAssigned == false)
                    {
                        // Each rail gets the smallest phase count j whose combined capacity
                        // maxIoutPerPhase * j covers its current. For example, with
                        // maxIoutPerPhase = 10 A, a 25 A rail gets 3 phases, since 20 < 25 <= 30.
                        if (LoadCurrentList[i] <= maxIoutPerPhase * j)
                        {
                            LoadPhasesList[i] = j;
                            TotalPhases += j;
                            phasesAssigned = true;
                        }
                        j++;
                    }
                }
            }

            double assignedPhasesTotal = 0;
            for (int i = 0; i < TotalNumberOfOutputRails; i++)
            {
                assignedPhasesTotal += LoadPhasesList[i];
            }

            // The phases left over are the part's phase count (VoutNum) minus the phases the
            // currents strictly need. For example, currents of 25 A and 8 A need 3 + 1 = 4 phases,
            // so a six-phase part has 2 spare.
            double extraphases = VoutNum - assignedPhasesTotal;

            // if the total number of phases calculated is less than the number of phases the part has then add an extra phase to a rail and keep iterating.
            if (assignedPhasesTotal < VoutNum)
            {
                // Spare phases are handed out one per rail, starting at index 0, which after
                // sorting is the rail with the largest current. In the 25 A / 8 A example with 2
                // spare, the result is 4 and 2.
                for (int i = 0; i < TotalNumberOfOutputRails; i++)
                {
                    LoadPhasesList[i] += 1;

                    extraphases = extraphases - 1;

                    if (i == TotalNumberOfOutputRails - 1 && extraphases > 0)
                    {
                        i = -1;
                    }

                    if (extraphases == 0)
                    {
                        // Setting i to the rail count ends the for loop once every spare phase has
                        // been placed.
                        i = Convert.ToInt16(TotalNumberOfOutputRails);
                    }
                }
            }

            // Create the array in the correct order (ie: in order of the rails according to the inputted output currents)
            for (int i = 0; i < (int)TotalNumberOfOutputRails; i++)
            {
                // LoadPhasesList is still in sorted, largest-current-first order here, so
                // sortedIndex maps each entry back to the rail whose current it was computed from.
                outputRailDataList[sortedIndex[i]].NPh = Convert.ToDouble(LoadPhasesList[i]);
            }

            // This returns, in order, the descending currents, the phase counts in that same
            // order, and the original rail index of each entry.
            return new Tuple<double[], int[], int[]>(LoadCurrentList, LoadPhasesList, sortedIndex);
        }
        #endregion

        #region "End of legacy code, below is new code"

        private void mtdReadImage(string SchFileLocation, bool isOptionSchematic)
        {
            ImageCtrl orgImageCtrl = new ImageCtrl();

            // The order of these checks matters. "RSNSSUB" also contains "RSNS", so it is tested
            // inside the RSNS branch, and any name without "RSNS" falls back to a DCR name.
            if (SchFileLocation.Contains("RSNS"))
            {
                if (SchFileLocation.Contains("RSNSSUB"))
                {
                    orgImageCtrl.Name = "RsenseSubSchematic";
                }
                else
                {
                    orgImageCtrl.Name = "RsenseSchematic";
                }
            }
            else if (SchFileLocation.Contains("DCRSUB"))
            {
                orgImageCtrl.Name = "DCRSubSchematic";
            }
            else
            {
                orgImageCtrl.Name = "DCRSchematic";
            }

            orgImageCtrl.SnapsToDevicePixels = true;
            orgImageCtrl.Stretch = Stretch.Uniform;
            orgImageCtrl.Visibility = Visibility.Visible;

            Canvas.SetLeft(orgImageCtrl, 0);
            Canvas.SetTop(orgImageCtrl, 0);
            // The image control is added to the canvas even when the file is missing, so the
            // canvas still holds one control per call; only its Source, Width and Height stay
            // unset.
            designCanvas.Children.Add(orgImageCtrl);

            if (!System.IO.File.Exists(SchFileLocation))
            {
                System.Windows.MessageBox.Show("Error. Can NOT find GalroNia library Schematic Image File for this part.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                BitmapImage SchImageFile = new BitmapImage(new Uri(@SchFileLocation));
                orgImageCtrl.Source = SchImageFile;
                // The control is sized to the bitmap's own size in device-independent units, so
                // that the positions read from the full schematic line up with the image.
                orgImageCtrl.Width = SchImageFile.Width;
                orgImageCtrl.Height = SchImageFile.Height;
            }


            // Why do we need to read schematic for whole design window? Because we need to read points information from full schematic.

            if (isOptionSchematic)
            {
                // This flag records only the most recent call. LoadGUI reads the main schematic
                // first and the option schematic second, which leaves the flag true whenever an
                // option schematic was loaded.
                this.optionSchematicIsLoaded = true;
            }
            else
            {
                this.optionSchematicIsLoaded = false;
            }
        }

        #endregion
    }
}
