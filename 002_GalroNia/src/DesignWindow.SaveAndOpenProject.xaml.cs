using System;
using System.Xml;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Documents.Serialization;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;
using System.Windows.Media;
using System.Xml.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Microsoft.Win32;
using System.Globalization;

namespace GalroNia
{
	#region DesignWindow - where all the action is
	/// <summary>
	/// Interaction logic for DesignWindow.xaml
	/// </summary>
	public partial class DesignWindow : Window
	{
		#region Methods_Menus
		private void menuPrintProject_Click(object sender, RoutedEventArgs e)
		{
			PrintProject();
		}

		private void updateWindowTitle(string configFileName)
		{
			string titleText = "GalroNia II V2.4.9";

			string partNumber = configFileName;
            // LastIndexOf gives -1 when there is no backslash, so adding 1 starts at 0 and the
            // whole name is used. "C:\a\b.ltpc" becomes "b.ltpc".
            int tempIndex = configFileName.LastIndexOf("\\") + 1;
			partNumber = configFileName.Substring(tempIndex);

			Title = titleText + " - " + partNumber;
		}

		private void menuSaveProjectAs_Click(object sender, RoutedEventArgs e)
		{
			SaveProjectAs();
		}

		private bool SaveProjectAs()
		{
            #region Discussion Only
       
			/* when this function is called, the user wants to save the
			 * configuration to a new file name
			 */
            #endregion


			string r = Properties.Settings.Default.ReleaseType;

            //if it is a factory release, we want to make sure that all the numbers are updated before we save the project
            //since this project might be loaded by factory where users don't have the opportunity to switch to a different tab
            //or have the opportunity to use the functions in other tabs to update the estimate outputs.
			if (r == "Factory")
			{
				Cursor = Cursors.Wait;

				// For factory builds each rail's estimate is recalculated through its update
				// button handler before anything is serialized, so the file carries current
				// numbers even if the estimate tab was never opened.
				for (int i = 0; i < outputRailDataList.Count(); i++)
				{
					outputRailDataList[i].lossEstimateCtrl.updateButton_Click(null, null);
				}
				Cursor = Cursors.Arrow;
			}

			bool saveAborted = false;
			//in the new framework, these items are not saved outside this window
			//so we need to update them before we call the save file functions below
			//this way we know we are saving the same data as what the user sees
			programUserInfo.UpdateProgramUserInfo();
			// Copies values still held in each rail's loss estimate control onto the rail data;
			// the serializer only reads the rail data, so skipping this saves stale values.
			PrepareStragglersForSaving();

			//this is the "root" of the XML file - everything goes into this and we save this element to the new file
			XElement xElement = new XElement("Root");

			//we should be ready to save
			//update the bill of materials Cin, Cout, DIri, D Iro, and ripple voltage
			UpdateBOMData();
            
            //update the foot print values 
			UpdateFootprintCalcs();

            //the maximum nominal input voltage may have been changed so that we need to update the performance specs data table
			UpdatePerformanceSpecsData();

            //From this point on, save to file

			//save the ConverterSpec
			List<ConverterSpec> projectConverterSpecList = new List<ConverterSpec>();
			projectConverterSpecList.Add(converterSpec);
			XElement xCsElement = SerializeConverterSpec(projectConverterSpecList);
			xElement.Add(xCsElement);

			//save the UserInfo
			List<ProgramUserInfo> projectProgramUserInfoList = new List<ProgramUserInfo>();
			projectProgramUserInfoList.Add(programUserInfo);
			XElement xUserInfoElement = SerializeProgramUserInfo(projectProgramUserInfoList);
			xElement.Add(xUserInfoElement);

            //save the OutputRailData
            //save the outputRail
			int outputCnt = outputRailDataList.Count();

			for (int i = 0; i < outputCnt; i++)
			{
				// An infinite bottom feedback resistor is replaced by the finite value 0.01E9,
				// which is 10,000,000, so the saved file holds a plain number that reads back as a
				// double.
				if ((double.IsPositiveInfinity(outputRailDataList[i].RfbBotActual)) || (double.IsNegativeInfinity(outputRailDataList[i].RfbBotActual)))
				{
					outputRailDataList[i].RfbBotActual = 0.01E9;
				}
			}

            //added for the efficieney estimate data update
            //in the save as function, the efficiency estimate data was not updated by the user.
			for (int i = 0; i < outputCnt; i++)
			{
				// Efficiency estimates are refreshed without user action so the saved rails match
				// what the estimate tab would show.
				outputRailDataList[i].lossEstimateCtrl.UpdateForEfficiencyEstimates(false);
			}

            //save the output rail data
			XElement xOutputRailElement = SerializeOutputRailData(outputRailDataList);
			//added for allowance of adding load later, save space

			xOutputRailElement = RemoveEmptyAndZeroFromXelement(xOutputRailElement);
			xElement.Add(xOutputRailElement);

			//save IcPara and IcAbsMax config file if adjustable or generic switching frequency converter
			if (isGeneric || isVrefAdjustable || isVdrAdjustable)
			{
				List<IcPara> projectIcParaList = new List<IcPara>();
				projectIcParaList.Add(outputRailDataList[0].icPara);
				XElement xIcParaOnlyElement = SerializeIcPara(projectIcParaList);
				xElement.Add(xIcParaOnlyElement);

				List<IcAbsMax> projectIcAbsMaxList = new List<IcAbsMax>();
				projectIcAbsMaxList.Add(icAbsMax);
				XElement xIcAbsMaxElement = SerializeIcAbsMax(projectIcAbsMaxList);
				xElement.Add(xIcAbsMaxElement);
			}

			//added to preserve the notation labels. 
			IEnumerable<NotationLabelCtrl> notationLabelCtrlList = designCanvas.Children.OfType<NotationLabelCtrl>();
			XElement xNotationLabelCtrl = SerializeNotationLabelCtrl(notationLabelCtrlList);
			xElement.Add(xNotationLabelCtrl);

			saveAborted = mtdSaveFileAs(xElement);

			return saveAborted;
		}

        private void PrepareStragglersForSaving()
        {
            converterSpec.UpdateConverterSpec(outputRailDataList);
            // The current culture name is stored with the spec, and the load path reapplies it, so
            // numbers written in one culture can be interpreted on open.
            converterSpec.UpdateCultureInfoLastSaved(CultureInfo.CurrentCulture.Name);

            //these properties were stored in the LossEstimateCtrl, so we need to move it to the outputrail data
            int outputCnt = outputRailDataList.Count();
            for (int i = 0; i < outputCnt; i++)
            {
                outputRailDataList[i].ExtvccVoltage = outputRailDataList[i].lossEstimateCtrl.ExtvccVoltage;
                outputRailDataList[i].InductorCoreLoss = outputRailDataList[i].lossEstimateCtrl.InductorCoreLoss;
                // Four MOSFET sets per rail: control and sync switches for stage 1 and stage 2.
                outputRailDataList[i].lossEstimateCtrl.UpdateMosfetDataToOutputRailData_ControlStage1();
                outputRailDataList[i].lossEstimateCtrl.UpdateMosfetDataToOutputRailData_SyncStage1();
                outputRailDataList[i].lossEstimateCtrl.UpdateMosfetDataToOutputRailData_ControlStage2();
                outputRailDataList[i].lossEstimateCtrl.UpdateMosfetDataToOutputRailData_SyncStage2();
            }
        }

		/// <summary>
		/// Value is the joined text of an element and all its descendants, so a parent whose only
		/// content is "0" is removed with its children. For example,
		/// &lt;A&gt;&lt;B&gt;0&lt;/B&gt;&lt;/A&gt; has A.Value "0" and both go, while
		/// &lt;A&gt;&lt;B&gt;0&lt;/B&gt;&lt;C&gt;1&lt;/C&gt;&lt;/A&gt; has A.Value "01" and only B
		/// goes.
		/// </summary>
		private XElement RemoveEmptyAndZeroFromXelement(XElement xelementToSimplify)
		{
			// added 2014/01/27 to make the unloaded rail xml file be as simple as possible using LINQ to remove the empty and zero elements.
			XElement xOutputRailElementSimplified = xelementToSimplify;

			// Remove the elements that has zero value
				xOutputRailElementSimplified.Descendants()
				.Where(n => n.Value == "0").Remove();

			// Remove the elements that has empty value
				xOutputRailElementSimplified.Descendants()
				.Where(n => n.Value == "").Remove();
			return xOutputRailElementSimplified;
		}

        #region Methods_SerializeDataFromClassToXmlElement
		private XElement SerializeTextboxCtrl(IEnumerable<TextboxCtrl> textboxCtrls)
		{
			XElement xTextboxControlCollection = new XElement("TextboxControls",
				from e in textboxCtrls select SerializeXmlFromClass(e));

			return xTextboxControlCollection;
		}

		private XElement SerializeLabelCtrl(IEnumerable<LabelCtrl> labelCtrls)
		{
			XElement xLabelControlCollection = new XElement("LabelControls",
				from e in labelCtrls select SerializeXmlFromClass(e));

			return xLabelControlCollection;
		}

		private XElement SerializeButtonCtrl(IEnumerable<ButtonCtrl> buttonCtrls)
		{
			XElement xButtonControlCollection = new XElement("ButtonControls",
				from e in buttonCtrls select SerializeXmlFromClass(e));

			return xButtonControlCollection;
		}

		private XElement SerializeComboBoxCtrl(IEnumerable<ComboBoxCtrl> comboBoxCtrls)
		{
			XElement xComboBoxControlCollection = new XElement("ComboBoxControls",
				from e in comboBoxCtrls select SerializeXmlFromClass(e));

			return xComboBoxControlCollection;
		}

		private XElement SerializeNotationLabelCtrl(IEnumerable<NotationLabelCtrl> notationLabelCtrls)
		{
			XElement xNotationLabelControlCollection = new XElement("NotationLabelControls",
				from e in notationLabelCtrls select SerializeXmlFromClass(e));

			return xNotationLabelControlCollection;
		}

		private XElement SerializeConverterSpec(List<ConverterSpec> projectConverterSpecList)
		{
			XElement xConverterSpec = new XElement("ConverterSpecs",
				from p in projectConverterSpecList select SerializeXmlFromClass(p));

			return xConverterSpec;
		}

		private XElement SerializeProgramUserInfo(List<ProgramUserInfo> projectProgramUserInfoList)
		{
			XElement xProgramUserInfo = new XElement("ProgramUserInfos",
				from p in projectProgramUserInfoList select SerializeXmlFromClass(p));

			return xProgramUserInfo;
		}
		
		private XElement SerializeOutputRailData(List<OutputRailData> outputRailDataListToSerialize)
		{
			XElement xOutputRail = new XElement("OutputRailDatas",
				from rail in outputRailDataListToSerialize select SerializeXmlFromClass(rail));
			return xOutputRail;
		}

        private XElement SerializeIcPara(List<IcPara> icParaListToSerialize)
        {
            XElement xIcPara = new XElement("IcParas",
                from para in icParaListToSerialize select SerializeXmlFromClass(para));
            return xIcPara;
        }

        private XElement SerializeIcAbsMax(List<IcAbsMax> icAbsMaxListToSerialize)
        {
            XElement xIcAbsMax = new XElement("IcAbsMaxs",
                from absmax in icAbsMaxListToSerialize select SerializeXmlFromClass(absmax));
            return xIcAbsMax;
        }        
        #endregion

		private bool mtdSaveFileAs(XElement xElement)
		{
			bool saveAborted = false;
			// here we do the rest of the SAVE AS stuff

			Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
			dlg.DefaultExt = ".ltpc";
			dlg.Filter = "Design Tool Config File (.ltpc)|*.ltpc";
			dlg.OverwritePrompt = true;
			dlg.Title = "Save Project File As";

			// Show save file dialog box
			Nullable<bool> result = dlg.ShowDialog();

			// Process save file dialog box results
			if (result == true)
			{
				// Save document
				string tempFileName = dlg.FileName + ".tmp";

				try
				{
					// UpdateSaveOptions records this path, so later plain saves go to it without a
					// prompt.
					xElement.Save(tempFileName);
					if (File.Exists(dlg.FileName))
					{
						File.Delete(dlg.FileName);
					}
					File.Move(tempFileName, dlg.FileName);
					UpdateSaveOptions(false, true, false, false, dlg.FileName);
					saveAborted = false;
				}

				catch (Exception ex2)
				{
					System.Windows.MessageBox.Show(ex2.StackTrace, ex2.Message,
						 MessageBoxButton.OK, MessageBoxImage.Error);
					saveAborted = true;

				}
                // The title is refreshed whenever a name was chosen, even if writing the file
                // raised an error.
                updateWindowTitle(dlg.FileName);
			}
			else
				saveAborted = true;

			return saveAborted;
		}

		private void menuSaveProject_Click(object sender, RoutedEventArgs e)
		{
            // called when user clicks File | Save Project file menu

            // Will write output design to current Project File
			SaveProject();
		}

		private void SaveProject()
		{
            #region Discussion Only
   
			/* when this function is called, the user wants to save the
			 * configuration to the current project file
			 */
            #endregion


			string r = Properties.Settings.Default.ReleaseType;

            //if it is a factory release, we want to make sure that all the numbers are updated before we save the project
            //since this project might be loaded by factory where users don't have the opportunity to switch to a different tab
            //or have the opportunity to use the functions in other tabs to update the estimate outputs.
			if (r == "Factory")
			{
				Cursor = Cursors.Wait;

				for (int i = 0; i < outputRailDataList.Count(); i++)
				{
					outputRailDataList[i].lossEstimateCtrl.updateButton_Click(null, null);
				}
				Cursor = Cursors.Arrow;
			}

			//in the new framework, these items are not saved outside this window
			//so we need to update them before we call the save file functions below
			//this way we know we are saving the same data as what the user sees
			programUserInfo.UpdateProgramUserInfo();
			PrepareStragglersForSaving();
			converterSpec.UpdateConverterSpec(outputRailDataList);
			converterSpec.UpdateCultureInfoLastSaved(CultureInfo.CurrentCulture.Name);

			XElement xElement = new XElement("Root");
			List<ConverterSpec> projectConverterSpecList = new List<ConverterSpec>();
			projectConverterSpecList.Add(converterSpec);
			XElement xCsElement = SerializeConverterSpec(projectConverterSpecList);
			xElement.Add(xCsElement);

			List<ProgramUserInfo> projectProgramUserInfoList = new List<ProgramUserInfo>();
			projectProgramUserInfoList.Add(programUserInfo);
			XElement xUserInfoElement = SerializeProgramUserInfo(projectProgramUserInfoList);
			xElement.Add(xUserInfoElement);

			//save the outputRail

			XElement xOutputRailElement = SerializeOutputRailData(outputRailDataList);
			xOutputRailElement = RemoveEmptyAndZeroFromXelement(xOutputRailElement);
			//added for allowance of adding load later, save space
			xElement.Add(xOutputRailElement);

			//save IcPara and IcAbsMax config file if generic switching frequency converter or is vrefadjustable converter or is vdradjustable converter
			if (isGeneric || isVrefAdjustable || isVdrAdjustable)
			{
				List<IcPara> projectIcParaList = new List<IcPara>();
				projectIcParaList.Add(outputRailDataList[0].icPara);
				XElement xIcParaOnlyElement = SerializeIcPara(projectIcParaList);
				xElement.Add(xIcParaOnlyElement);

				List<IcAbsMax> projectIcAbsMaxList = new List<IcAbsMax>();
				projectIcAbsMaxList.Add(icAbsMax);
				XElement xIcAbsMaxElement = SerializeIcAbsMax(projectIcAbsMaxList);
				xElement.Add(xIcAbsMaxElement);
			}

			//added to preserve the notation labels. 
			IEnumerable<NotationLabelCtrl> notationLabelCtrlList = designCanvas.Children.OfType<NotationLabelCtrl>();
			XElement xNotationLabelCtrl = SerializeNotationLabelCtrl(notationLabelCtrlList);
			xElement.Add(xNotationLabelCtrl);

			mtdSaveFile(xElement);
		}

		private void mtdSaveFile(XElement xElement)
		{
            #region Discussion Only
   
			// unlike SAVE AS, if we are saving to current config file we should NOT prompt for file name and location

			// we just need to check to make sure we are not supposed to switch to a save as
			// NOTE: if there is no savedFileName yet (like when app first runs) we always prompt for savefileas

			// The program needs to prompt for Save As after opening .ltpc as custom projects, hence NeedToSaveAs.
            #endregion


			if (NeedToSaveAs || savedFileLocation == null)
			{
				mtdSaveFileAs(xElement); // prompt for location and save the file
			}
			else
			{
				// we want to save to the current Project File location - no prompt
				string tempFileLocation = savedFileLocation + ".tmp";

				try
				{
					// Saving to the current location never shows a dialog; any error is reported
					// in a message box and the window state is left unchanged.
					xElement.Save(tempFileLocation);
					if (File.Exists(savedFileLocation))
					{
						File.Delete(savedFileLocation);
					}
					File.Move(tempFileLocation, savedFileLocation);
					UpdateSaveOptions(false, true, false, false, savedFileLocation);

				}
				catch (Exception ex2)
				{
					System.Windows.MessageBox.Show(ex2.StackTrace, ex2.Message,
						 MessageBoxButton.OK, MessageBoxImage.Error);
				}
			}
		}

        /// <summary>
        /// Keeps the save state and the File menu in step: an edit marks the design unsaved; a save
        /// or an open records the file that later plain saves write to; saveAsRequired sends the
        /// next save through Save As.
        /// </summary>
        private void UpdateSaveOptions(bool dataChanged, bool fileSaved, bool fileOpened, bool saveAsRequired, string fileName)
        {
            if (fileSaved || fileOpened)
            {
                savedFileLocation = fileName;
                NeedToSave = false;
                NeedToSaveAs = fileName == null;
            }
            if (dataChanged) NeedToSave = true;
            if (saveAsRequired) NeedToSaveAs = true;
            menuSaveProject.IsEnabled = NeedToSave || NeedToSaveAs;
        }

        public bool SaveProjectToUserSolutionsFolder(string filePath)
        {
            // Save Project to specified file

            bool saveFailed = false;

            //in the new framework, these items are not saved outside this window
            //so we need to update them before we call the save file functions below
            //this way we know we are saving the same data as what the user sees
            programUserInfo.UpdateProgramUserInfo();
            PrepareStragglersForSaving();
            converterSpec.UpdateConverterSpec(outputRailDataList);
            converterSpec.UpdateCultureInfoLastSaved(CultureInfo.CurrentCulture.Name);

            XElement xElement = new XElement("Root");
            List<ConverterSpec> projectConverterSpecList = new List<ConverterSpec>();
            projectConverterSpecList.Add(converterSpec);
            XElement xCsElement = SerializeConverterSpec(projectConverterSpecList);
            xElement.Add(xCsElement);

            List<ProgramUserInfo> projectProgramUserInfoList = new List<ProgramUserInfo>();
            projectProgramUserInfoList.Add(programUserInfo);
            XElement xUserInfoElement = SerializeProgramUserInfo(projectProgramUserInfoList);
            xElement.Add(xUserInfoElement);


            //save the outputRail
            int outputCnt = outputRailDataList.Count();

            for (int i = 0; i < outputCnt; i++)
            {
                if ((double.IsPositiveInfinity(outputRailDataList[i].RfbBotActual)) || (double.IsNegativeInfinity(outputRailDataList[i].RfbBotActual)))
                {
                    outputRailDataList[i].RfbBotActual = 0.01E9;
                }
            }

            // Unlike the menu save paths, rail data here is written without the zero and empty
            // removal, so every rail field appears in the file.
            XElement xOutputRailElement = SerializeOutputRailData(outputRailDataList);
            xElement.Add(xOutputRailElement);

            //save IcPara and IcAbsMax config file if adjustable or generic switching frequency converter
            if (isGeneric || isVrefAdjustable || isVdrAdjustable)
            {
                List<IcPara> projectIcParaList = new List<IcPara>();
                projectIcParaList.Add(outputRailDataList[0].icPara);
                XElement xIcParaOnlyElement = SerializeIcPara(projectIcParaList);
                xElement.Add(xIcParaOnlyElement);

                List<IcAbsMax> projectIcAbsMaxList = new List<IcAbsMax>();
                projectIcAbsMaxList.Add(icAbsMax);
                XElement xIcAbsMaxElement = SerializeIcAbsMax(projectIcAbsMaxList);
                xElement.Add(xIcAbsMaxElement);
            }

            //added to preserve the notation labels. 
            IEnumerable<NotationLabelCtrl> notationLabelCtrlList = designCanvas.Children.OfType<NotationLabelCtrl>();
            XElement xNotationLabelCtrl = SerializeNotationLabelCtrl(notationLabelCtrlList);
            xElement.Add(xNotationLabelCtrl);

            saveFailed = mtdSaveFileToUserSolutionsFolder(xElement, filePath);

            return saveFailed;
        }

        private bool mtdSaveFileToUserSolutionsFolder(XElement xElement, string filePath)
        {
            bool saveFailed = false;

            // Save document  
            string tempFilePath = filePath + ".tmp";




            // The user solutions folder is made to exist beside the running assembly, while the
            // file itself is written to the given filePath.
            string workingDirectory = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;
            string directoryDest = workingDirectory + "\\UserLibraries" + "\\UserSolutions";
            if (!Directory.Exists(directoryDest))
                Directory.CreateDirectory(directoryDest);
            try
            {
                xElement.Save(tempFilePath);
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                File.Move(tempFilePath, filePath);
                UpdateSaveOptions(false, true, false, false, filePath);
                saveFailed = false;
            }

            catch (Exception ex2)
            {
                System.Windows.MessageBox.Show(ex2.StackTrace, ex2.Message,
                     MessageBoxButton.OK, MessageBoxImage.Error);
                saveFailed = true;
            }
            return saveFailed;
        }

		#endregion

		#region Methods_LoadSavedProjectFile

		private void menuOpenProject_Click(object sender, RoutedEventArgs e)
		{
			// called when user clicks File | Open Projectfile menu
			// Prompts user for Project filename, loads into design window
			Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
			dlg.Title = "Open an Existing GalroNiav2 Design File";
			dlg.DefaultExt = ".ltpc";
			dlg.Filter = "GalroNia Design Tool Config File (.ltpc)|*.ltpc";

			// Show open file dialog box
			// Process open file dialog box results
			Nullable<bool> result = dlg.ShowDialog();

			if (result == true)
			{
				Cursor = Cursors.Wait;
				{
					string fileName;
					bool openedFromUserSavedFile;

					// Open document

					openedFromUserSavedFile = true;
					fileName = dlg.FileName;

                    //added on 29-AUG-2013
                    if (!PowerStageTab.IsSelected) PowerStageTab.IsSelected = true;

					// The save options are set to this file before loading, so a later plain save
					// goes back to it.
					UpdateSaveOptions(false, false, true, false, fileName);
					mtdLoadSavedProjectFile(fileName, openedFromUserSavedFile);
					updateWindowTitle(fileName);
				}
				Cursor = Cursors.Arrow;
			}
		}

        //made public to allow the press P button to load saved files. 
		public void mtdLoadSavedProjectFile(string savedFileName, bool openedFromUserSavedFile)
		{
            #region Discussion Only
   

			// this method loads the saved CONFIG file only - doesn't worry about save location


			/* this loads all the saved configs into DesignWindow variables
			 * - converterSpec
			 * - output rail data
			 * - IC parameters and absolute maximums
			 * - notation labels
			 */
            #endregion

            clearDesignWindow();
			// Read the user info first, because its GalroNiaUpdateVer is handed to every later
			// reader so that files from older releases can be interpreted.
			ProgramUserInfo savedProgramUserInfo = mtdGetSavedProgramUserInfo(savedFileName);
			ConverterSpec savedConverterSpec = mtdGetSavedConverterSpec(savedFileName, savedProgramUserInfo.GalroNiaUpdateVer);
			// GetPartInfo must run before PartName and the isGeneric, isVrefAdjustable and
			// isVdrAdjustable flags are read below, since those come from the part named in the
			// saved spec.
			GetPartInfo(savedConverterSpec);

			double currentGalroNiaUpdateVersion = Properties.Settings.Default.GalroNiaUpdateVer;
			double savedConfigGalroNiaUpdateVersion = savedProgramUserInfo.GalroNiaUpdateVer;
			List<OutputRailData> savedOutputRailDataList = mtdGetSavedOutputRailData(savedFileName, PartName, savedProgramUserInfo.GalroNiaUpdateVer);
			// Rail data saved by an older release may lack fields that now live on each rail; this
			// step fills them from the saved converter spec by comparing the saved and current
			// update versions.
			savedOutputRailDataList = appendAnyConverterSpecDataToOutputRailData(savedConfigGalroNiaUpdateVersion, 
                                                                                 currentGalroNiaUpdateVersion, 
                                                                                 savedConverterSpec, 
                                                                                 savedOutputRailDataList);

			//the config file above only contains info for the the number of actual outputs specified.
			// for example, if the IC supports 4 outputs and user only chooses 2, the config file only contains info 
			// for those 2 rails.  however, the data model requires all 4 rails be defined and then from there, 
			// some rails can have the enable turned off and others can be turned on as needed.

			// the issues we have here is especially apparent on the PMBus converters that can change the number of 
			// output rails and other key specs after power on.  For those scenarios, we may ask for and save config file
			// info easily.  However, when designer opens the file, we don't necessarily know how to populate the
			//  other fields and data in the document (datamodel)

			List<IcPara> savedIcParaList = new List<IcPara>();
			List<IcAbsMax> savedIcAbsMaxList = new List<IcAbsMax>();
			// Same condition the save path uses, so IC parameter and absolute maximum sections are
			// only read for part types that wrote them. For other parts the lists stay empty, not
			// null.
			if (isGeneric || isVrefAdjustable || isVdrAdjustable)
			{
				savedIcParaList = mtdGetSavedIcPara(savedFileName);
				savedIcAbsMaxList = mtdGetSavedIcAbsMax(savedFileName);
			}

			List<NotationLabelCtrl> savedNotationLabelCtrlList;
			savedNotationLabelCtrlList = mtdGetSavedNotationLabelCtrl(savedFileName, PartName, savedProgramUserInfo.GalroNiaUpdateVer);

			LoadFileToDesignWindow(PartName, savedConverterSpec, savedOutputRailDataList, savedIcParaList, savedIcAbsMaxList, savedConfigGalroNiaUpdateVersion, savedFileName, openedFromUserSavedFile, savedNotationLabelCtrlList);
		}

		private List<NotationLabelCtrl> mtdGetSavedNotationLabelCtrl(string fileName, string partName, double GalroNiaUpdateVer)
		{
			NotationLabelCtrl tempNotationLabelCtrl = new NotationLabelCtrl();
			List<NotationLabelCtrl> notationLabelCtrlListGot = new List<NotationLabelCtrl>();

			// Each reader loads the file again, so an unreadable file shows one error box per
			// section and every section falls back to an empty or default value.
			XElement xElement = LoadSerializedDataFromFile(fileName);

			if (xElement != null)
			{
				IEnumerable<XElement> xNotationLabelCtrls =
								from el in xElement.Elements("NotationLabelControls").Elements("NotationLabelControl")
								select el;
				foreach (XElement ncc in xNotationLabelCtrls)
				{
					tempNotationLabelCtrl = DeserializeNotationLabelCtrl(ncc, partName, GalroNiaUpdateVer);
					notationLabelCtrlListGot.Add(tempNotationLabelCtrl);
				}
			}

			return notationLabelCtrlListGot;
		}

		private void LoadFileToDesignWindow(string PartName, ConverterSpec projectConverterSpec, List<OutputRailData> projectOutputRailDataList, List<IcPara> projectIcParaList, List<IcAbsMax> projectIcAbsMaxList, double GalroNiaUpdateVer, string savedFileName, bool openedFromUserSavedFile, List<NotationLabelCtrl> notationLabelCtrlList)
		{
            #region Discussion Only
   

			// a single output with more than one phase uses the parallel config file of the part, if the part has one
            #endregion

            converterSpec = projectConverterSpec;

            double outputNum = Convert.ToDouble(projectConverterSpec.OutputNum);
            // The phase count is taken from the first rail, so the file must hold at least one
            // rail; an empty rail list throws here.
            double nPhConfigFromFile = projectOutputRailDataList[0].NPh;
            string configPath = AppDomain.CurrentDomain.BaseDirectory + "LTCLib v2\\config\\" + PartName + ".config";
			 
            // A single output running more than one phase uses the part's parallel config when one
            // exists. For example, part "X" with one output and NPh 2 loads "XPARA.config" instead
            // of "X.config".
            if ((ParaConfigForThisPart) && (outputNum == 1) && (nPhConfigFromFile > 1))
			{
                configPath = AppDomain.CurrentDomain.BaseDirectory + "LTCLib v2\\config\\" + PartName  + "PARA.config";
			}

			int num_out = projectOutputRailDataList.Count();

			LoadDesignWindow(projectConverterSpec, configPath, projectOutputRailDataList, num_out, openedFromUserSavedFile, savedFileName, projectIcAbsMaxList, projectIcParaList);
			LoadNewSaveFileFormatsNotationLabelCtrl(notationLabelCtrlList, PartName, GalroNiaUpdateVer);
		}

		private void LoadNewSaveFileFormatsNotationLabelCtrl(List<NotationLabelCtrl> notationLabelCtrlList, string PartName, double GalroNiaUpdateVer)
		{
			// this is a bad hack; the custom control got saved as XML then DeSerialized back to a NotationLabelCtrl.
			// got deserialized but the serialized data was non-existent for the Property bindings; had to make them constants at save time.

			// so the one solution to this problem is to FULLY make a copy of the control from the deserialized data; now with the copied controls bindings intact.

			int cnt = notationLabelCtrlList.Count();

			// Each label is rebuilt as a fresh control and only the listed properties are copied
			// across, so any other property of a deserialized label is dropped. A new property
			// must be added here to survive a load.
			for (int i = 0; i < cnt; i++)
			{
				NotationLabelCtrl notationLabelCtrl = new NotationLabelCtrl();

				#region copying everything from a deserialized control - a hack

				notationLabelCtrl.MinHeight = 10;
				notationLabelCtrl.MinWidth = 20;

				notationLabelCtrl.Left = notationLabelCtrlList[i].Left;
				notationLabelCtrl.Top = notationLabelCtrlList[i].Top;
				notationLabelCtrl.Width = notationLabelCtrlList[i].Width;
				notationLabelCtrl.Height = notationLabelCtrlList[i].Height;

				notationLabelCtrl.Text = notationLabelCtrlList[i].Text;
				notationLabelCtrl.Background = notationLabelCtrlList[i].Background;
				notationLabelCtrl.FontFamily = notationLabelCtrlList[i].FontFamily;
				notationLabelCtrl.FontSize = notationLabelCtrlList[i].FontSize;
				notationLabelCtrl.Foreground = notationLabelCtrlList[i].Foreground;
				notationLabelCtrl.FontStyle = notationLabelCtrlList[i].FontStyle;
				notationLabelCtrl.FontWeight = notationLabelCtrlList[i].FontWeight;
				#endregion

				// The canvas position comes from Left and Top; without these attached values every
				// label would sit at the canvas origin.
				Canvas.SetLeft(notationLabelCtrl, (double)notationLabelCtrl.Left);
				Canvas.SetTop(notationLabelCtrl, (double)notationLabelCtrl.Top);
				designCanvas.Children.Add(notationLabelCtrl);
			}

		}

		private XElement LoadSerializedDataFromFile(string fileName)
		{
			// load serialized data from the Xml formatted file
			XElement xElement = null;
			try
			{
				// On any load error the message is shown and null is returned; callers must check
				// for null.
				xElement = XElement.Load(fileName);
			}
			catch (Exception ex)
			{
				System.Windows.MessageBox.Show(ex.StackTrace, ex.Message,
					 MessageBoxButton.OK, MessageBoxImage.Error);
			}
			return xElement;
		}

		private ConverterSpec mtdGetSavedConverterSpec(string fileName, double GalroNiaUpdateVer)
		{
			ConverterSpec converterSpec = new ConverterSpec();

			// load serialized data from the Xml formatted file
			XElement xElement = LoadSerializedDataFromFile(fileName);

			if (xElement != null)
			{
				IEnumerable<XElement> ConverterSpecs =
								from el in xElement.Elements("ConverterSpecs").Elements("ConverterSpec")
								select el;
				// If the file holds several ConverterSpec elements, the last one wins; with none,
				// a default spec is returned.
				foreach (XElement el in ConverterSpecs)
				{
					converterSpec = (ConverterSpec)DeserializeXmlToClass(el, converterSpec);
				}
				// Reapplies the culture recorded when the file was saved, as stored by the save
				// path.
				converterSpec.UpdateCultureInfoLastSaved(converterSpec.LastSavedFilesCultureInfo);

			}

			designCanvas.InvalidateVisual();
			return converterSpec;
		}
			#endregion
	}

	#endregion
}
