/*
 * Sets up the per-rail parts of the design window. Each output rail's loss-estimate and
 * loop-compensation controls get a tab, and rail tabs can be reordered by drag and drop within
 * their own tab control. Saved per-rail settings become visibility properties for the external and
 * internal compensation views and for the sensing schematics. The compensation step also flips the
 * text of InterCompHideShow buttons already on designCanvas, so it only affects buttons once
 * mtdReadConfig has filled the canvas. Schematic visibility follows the first rail's
 * current-sensing type and is skipped until optionSchematicIsLoaded is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace GalroNia
{
    public partial class DesignWindow : Window
    {
        //---------------------------------------------------------------------
        // Initialize tab items
        //---------------------------------------------------------------------
        private void InitializeTabs(OutputRailData outputRailData, int i)
        {
            // Each rail gets a matching pair of tabs, one in LossEstimateTabControl and one in
            // LoopCompTabControl, both headed with the number passed as i and placed in the order
            // the calls are made.
            TabItem tabItemLossEstimate = new TabItem();
            // SetResourceReference keeps the style tied to the resource key, so a style defined or
            // replaced later under that key is still picked up.
            tabItemLossEstimate.SetResourceReference(TabItem.StyleProperty, "OutputRailNameTabItemStyle");
            tabItemLossEstimate.Header = "Output Rail # " + i;
            tabItemLossEstimate.Content = outputRailData.lossEstimateCtrl;
            this.LossEstimateTabControl.Items.Add(tabItemLossEstimate);
            // ApplyTemplate builds the control's template now rather than on first display, so its
            // template parts exist before the tab is ever selected.
            outputRailData.lossEstimateCtrl.ApplyTemplate();

            TabItem tabItemLoopComp = new TabItem();
            tabItemLoopComp.SetResourceReference(TabItem.StyleProperty, "OutputRailNameTabItemStyle");
            tabItemLoopComp.Header = "Output Rail # " + i;
            tabItemLoopComp.Content = outputRailData.loopCompCtrl;
            this.LoopCompTabControl.Items.Add(tabItemLoopComp);
            outputRailData.loopCompCtrl.ApplyTemplate();
            // The nested L and Cout display components get the same early template build as the
            // loop-compensation control that holds them.
            outputRailData.loopCompCtrl.outputRailDataDisplayComponentL.ApplyTemplate();
            outputRailData.loopCompCtrl.outputRailDataDisplayComponentCout.ApplyTemplate();
        }

        /// <summary>
        /// Dragging an output rail tab with the left button held starts moving it.
        /// </summary>
        private void TabItem_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // e.Source is the element that raised the event, so moves over content that is not a
            // tab give null and start no drag.
            TabItem tabItem = e.Source as TabItem;
            // The dragged data is the TabItem itself, which TabItem_Drop reads back by type;
            // DoDragDrop runs a modal drag loop and returns only after the drop or a cancel.
            if (tabItem != null && e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                DragDrop.DoDragDrop(tabItem, tabItem, DragDropEffects.Move);
        }

        /// <summary>
        /// Dropping a rail tab on another tab of the same tab control puts it in that tab's place.
        /// </summary>
        private void TabItem_Drop(object sender, DragEventArgs e)
        {
            // The tab under the drop point is the target, and the dragged TabItem is read back
            // from the data object; either can be null when other content is dragged or dropped.
            TabItem targetTab = e.Source as TabItem;
            TabItem sourceTab = e.Data.GetData(typeof(TabItem)) as TabItem;
            TabControl tabControlOfTabs = targetTab == null ? null : targetTab.Parent as TabControl;
            // Drops onto the same tab, drops onto a tab of another control and drops of data that
            // is not a tab are ignored, so a rail tab never moves between the loss-estimate and
            // loop-compensation controls.
            if (sourceTab == null || tabControlOfTabs == null || sourceTab == targetTab || sourceTab.Parent != tabControlOfTabs)
                return;
            // The target index is read before removal, so the result depends on direction: with
            // the source at 3 and the target at 1, the source lands at 1, ahead of the target;
            // with the source at 0 and the target at 2, removal shifts the target to 1, and
            // inserting at 2 puts the source just after it.
            int targetIndex = tabControlOfTabs.Items.IndexOf(targetTab);
            tabControlOfTabs.Items.Remove(sourceTab);
            tabControlOfTabs.Items.Insert(targetIndex, sourceTab);
            // Removing an item from a TabControl can change its selection, so the moved tab is
            // selected again to keep it showing.
            sourceTab.IsSelected = true;
        }

        /// <summary>
        /// Turns each saved rail's CompConfigurationType into a pair of visibility properties: type
        /// 0 shows the external compensation view and type 1 the internal one. A null list leaves
        /// every property untouched.
        /// </summary>
        private void InitializeCompConfigurationVisibility(List<OutputRailData> projectOutputRailDataList)
        {
            if (projectOutputRailDataList != null)
            {
                // All five rail slots are first reset to external, so a slot with no list entry,
                // or with a type other than 0 or 1, ends up showing the external view.
                ExterCompVisibility0 = Visibility.Visible;
                InterCompVisibility0 = Visibility.Hidden;

                ExterCompVisibility1 = Visibility.Visible;
                InterCompVisibility1 = Visibility.Hidden;

                ExterCompVisibility2 = Visibility.Visible;
                InterCompVisibility2 = Visibility.Hidden;

                ExterCompVisibility3 = Visibility.Visible;
                InterCompVisibility3 = Visibility.Hidden;

                ExterCompVisibility4 = Visibility.Visible;
                InterCompVisibility4 = Visibility.Hidden;


                // Only indexes 0 to 4 have properties; list entries after the fifth match no
                // branch and are skipped.
                for (int j = 0; j < projectOutputRailDataList.Count(); j++)
                {

                    if (projectOutputRailDataList[j].CompConfigurationType == 0)
                    {
                        if (j == 0)
                        {
                            ExterCompVisibility0 = Visibility.Visible;
                            InterCompVisibility0 = Visibility.Hidden;
                        }
                        else if (j == 1)
                        {
                            ExterCompVisibility1 = Visibility.Visible;
                            InterCompVisibility1 = Visibility.Hidden;
                        }
                        else if (j == 2)
                        {
                            ExterCompVisibility2 = Visibility.Visible;
                            InterCompVisibility2 = Visibility.Hidden;
                        }
                        else if (j == 3)
                        {
                            ExterCompVisibility3 = Visibility.Visible;
                            InterCompVisibility3 = Visibility.Hidden;
                        }
                        else if (j == 4)
                        {
                            ExterCompVisibility4 = Visibility.Visible;
                            InterCompVisibility4 = Visibility.Hidden;
                        }
                    }
                    else if (projectOutputRailDataList[j].CompConfigurationType == 1)
                    {
                        if (j == 0)
                        {
                            // A rail saved as internal also has its InterCompHideShow button text
                            // flipped. Example: if the second entry has type 1,
                            // ExterCompVisibility1 is hidden, InterCompVisibility1 is shown and
                            // InitializeCompButtonText(1, false) runs.
                            ExterCompVisibility0 = Visibility.Hidden;
                            InterCompVisibility0 = Visibility.Visible;

                            InitializeCompButtonText(j, false);

                        }
                        else if (j == 1)
                        {
                            ExterCompVisibility1 = Visibility.Hidden;
                            InterCompVisibility1 = Visibility.Visible;

                            InitializeCompButtonText(j, false);
                        }
                        else if (j == 2)
                        {
                            ExterCompVisibility2 = Visibility.Hidden;
                            InterCompVisibility2 = Visibility.Visible;

                            InitializeCompButtonText(j, false);
                        }
                        else if (j == 3)
                        {
                            ExterCompVisibility3 = Visibility.Hidden;
                            InterCompVisibility3 = Visibility.Visible;

                            InitializeCompButtonText(j, false);
                        }
                        else if (j == 4)
                        {
                            ExterCompVisibility4 = Visibility.Hidden;
                            InterCompVisibility4 = Visibility.Visible;

                            InitializeCompButtonText(j, false);
                        }

                   }


                }
            }

        }

        /// <summary>
        /// Flips the label of every InterCompHideShow button on designCanvas that belongs to
        /// railNumber between TextDefaultSetup and TextOptSetup; with isDefaultSetting true it
        /// changes nothing.
        /// </summary>
        private void InitializeCompButtonText(int railNumber, bool isDefaultSetting)
        {
            if (!isDefaultSetting)
            {
                // Only direct children of designCanvas are searched, and GetType() equality
                // matches ButtonCtrl exactly, so a subclass of ButtonCtrl is not touched.
                foreach (UIElement uIElement in this.designCanvas.Children)
                {
                    if (uIElement.GetType() == typeof(ButtonCtrl))
                    {
                        if (((ButtonCtrl)uIElement).DisplayType == EnumTypes.enumButtonDispType.InterCompHideShow)
                        {
                            int railNumCurrFound = 0;
                            // The rail enum maps to a zero-based index from 0 to 3, and any other
                            // value falls to 0. Such a button is therefore treated as rail 0, and
                            // a call with railNumber 4 finds no button.
                            switch (((ButtonCtrl)uIElement).OutputRailNum)
                            {
                                case EnumTypes.enumOutputRailNum.OutputRail1:
                                    railNumCurrFound = 0;
                                    break;
                                case EnumTypes.enumOutputRailNum.OutputRail2:
                                    railNumCurrFound = 1;
                                    break;
                                case EnumTypes.enumOutputRailNum.OutputRail3:
                                    railNumCurrFound = 2;
                                    break;
                                case EnumTypes.enumOutputRailNum.OutputRail4:
                                    railNumCurrFound = 3;
                                    break;
                                default:
                                    railNumCurrFound = 0;  // default
                                    break;
                            }
                            if (railNumCurrFound == railNumber)
                            {

                                // This is a toggle, not a set: a second call for the same rail
                                // flips the text back, and a button whose Text matches neither
                                // setup string is left as it is. Text and Content are changed
                                // together so the shown label follows Text.
                                if (((ButtonCtrl)uIElement).Text == ((ButtonCtrl)uIElement).TextDefaultSetup)
                                {
                                    ((ButtonCtrl)uIElement).Text = ((ButtonCtrl)uIElement).TextOptSetup;
                                    ((ButtonCtrl)uIElement).Content = ((ButtonCtrl)uIElement).TextOptSetup;
                                }

                                else if (((ButtonCtrl)uIElement).Text == ((ButtonCtrl)uIElement).TextOptSetup)
                                {
                                    ((ButtonCtrl)uIElement).Text = ((ButtonCtrl)uIElement).TextDefaultSetup;
                                    ((ButtonCtrl)uIElement).Content = ((ButtonCtrl)uIElement).TextDefaultSetup;
                                }
                            }

                        }


                    }
                }
            }
                    

        }


        //---------------------------------------------------------------------
        // Initialize Schematic visibility
        //---------------------------------------------------------------------
        private void InitializeSchVisibility(List<OutputRailData> projectOutputRailDataList)
        {
            // Nothing runs until the option schematic is loaded. After that, the first rail's
            // current-sensing type decides both schematic visibility and button text, so the list
            // must be non-null with at least one entry or the indexing throws.
            if (this.optionSchematicIsLoaded == true)
            {
                var currentSensingConfigurationType = projectOutputRailDataList[0].CurrentSensingConfigurationType;
                var temporaryInt = currentSensingConfigurationType.ToString();

                UpdateCurrentSensingConfigSchVisibility(currentSensingConfigurationType);                
                UpdateCurrentSensingConfigButtonText(currentSensingConfigurationType);
            }
        }

        /// <summary>
        /// Chooses which of the DCR and option schematics is visible from the sensing type. The
        /// type is a double matched by its string form, so only the whole values 0, 1 and 2 hit a
        /// case; any other value, such as 1.5, leaves both properties as they were.
        /// </summary>
        private void UpdateCurrentSensingConfigSchVisibility(double currentSensingConfigurationType)
        {
            // The local flag is true only when both the ultra-low DCR and ultra-low Rsense
            // capabilities are set; inside this method it shadows the property of the same name.
            bool CanDoUltraLowDCRSensing = (this.CanDoUltraLowDCRSensing && this.CanDoUltraLowRsenseSensing) ? true : false;

            var temporaryInt = currentSensingConfigurationType.ToString();
            switch (temporaryInt)
            {
                case "0":
                    this.DCRSchVisibility = System.Windows.Visibility.Visible;
                    this.OptionSchVisibility = System.Windows.Visibility.Hidden;
                    break;
                case "1":
                    // Type 1 shows the option schematic and hides the DCR one whichever way the
                    // flag falls.
                    if (CanDoUltraLowDCRSensing)
                    {
                        this.DCRSchVisibility = System.Windows.Visibility.Hidden;
                        this.OptionSchVisibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        this.DCRSchVisibility = System.Windows.Visibility.Hidden;
                        this.OptionSchVisibility = System.Windows.Visibility.Visible;
                    }
                    break;
                case "2":
                    // Type 2 shows the DCR schematic only when both capabilities are available;
                    // otherwise it shows the option schematic, as type 1 does.
                    if (CanDoUltraLowDCRSensing)
                    {
                        this.DCRSchVisibility = System.Windows.Visibility.Visible;
                        this.OptionSchVisibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        this.DCRSchVisibility = System.Windows.Visibility.Hidden;
                        this.OptionSchVisibility = System.Windows.Visibility.Visible;
                    }
                    break;
                default:
                    break;
            }
          }
    }
}
