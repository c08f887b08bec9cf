using System;
using System.Data.Objects;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GalroNia.Properties;

namespace GalroNia
{
    public partial class ConverterSpec : Control
    {

        #region Dependency property getters / setters
        #region Converter Spec panel getters / setters
        #region get the partList
        /// <summary>
        /// Builds a query for every PartLists row whose PartName equals the given name exactly.
        /// Nothing runs here: the database is only read when the caller enumerates the result, so
        /// the context passed in must still be open at that point.
        /// </summary>
        private IQueryable<PartList> GetPartList(PrideDor prideDor, String PartName)
        {
            // The query can return no rows, one row, or several rows with the same name. Callers
            // must handle all three cases and not assume a single match.
            IQueryable<PartList> PartList =
               from Part in prideDor.PartLists
               where Part.PartName == PartName
               select Part;
               
            // The query is returned unexecuted, so every enumeration reads the database again and
            // sees current data, not a copy taken now.
            return PartList;
        }
        #endregion
        /// <summary>
        /// Gets or sets the NomSwitchingFreq.
        /// </summary>
        /// <value>
        /// The NomSwitchingFreq.
        /// </value>
        public double NomSwitchingFreq
        {
            // The unbox cast works only if NomSwitchingFreqProperty holds a double. If its
            // registered default were an int or another numeric type, this cast would throw
            // InvalidCastException.
            get { return (double)GetValue(NomSwitchingFreqProperty); }
            set 
            {
                // WPF bindings, styles and animations set the value directly and bypass this
                // setter. Any validation or side effect added here would not run for those
                // changes; put it in the property metadata callbacks instead.
                SetValue(NomSwitchingFreqProperty, value); 
            
            }
        }
        /// <summary>
        /// Gets or sets the SwitchingFreq.
        /// </summary>
        /// <value>
        /// The SwitchingFreq.
        /// </value>
        public double SwitchingFreq
        {
            // The cast requires SwitchingFreqProperty to hold a double, as it does for
            // NomSwitchingFreq.
            get { return (double)GetValue(SwitchingFreqProperty); }
            set { SetValue(SwitchingFreqProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Topology.
        /// </summary>
        /// <value>
        /// The Topology.
        /// </value>
        public enumTopology Topology
        {
            // The value must be an enumTopology. An int stored through SetValue would make this
            // cast throw.
            get { return (enumTopology)GetValue(TopologyProperty); }
            set {
                // This setter is skipped when the value comes from a binding, so it cannot be the
                // only place that reacts to a change of topology.
                SetValue(TopologyProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        /// <value>The Type.</value>
        public enumType Type
        {
            // The cast requires TypeProperty to hold an enumType value.
            get { return (enumType)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the MaxVin.
        /// </summary>
        /// <value>The MAX VIN.</value>
        public double MaxVin
        {
            // The input voltage limits are stored independently. Nothing here requires MinVin,
            // NomVin and MaxVin to be in order, so consumers must not assume MinVin <= NomVin <=
            // MaxVin.
            get { return (double)GetValue(MaxVinProperty); }
            set {
                    
                // Like the other wrappers, this setter only forwards the value, so work added here
                // would be skipped for bound updates.
                SetValue(MaxVinProperty, value);
              
            }
        }

        /// <summary>
        /// Gets or sets the NomVin.
        /// </summary>
        /// <value>The NomVin.</value>
        public double NomVin
        {
            // The nominal input voltage is read back unchecked and may lie outside MinVin..MaxVin.
            get { return (double)GetValue(NomVinProperty); }
            set { SetValue(NomVinProperty, value);
            
            }
        }

        /// <summary>
        /// Gets or sets the MinVin.
        /// </summary>
        /// <value>The MIN VIN.</value>
        public double MinVin
        {
            // The cast requires MinVinProperty to hold a double.
            get { return (double)GetValue(MinVinProperty); }
            set {
                SetValue(MinVinProperty, value);
                
            }
        }
        /// <summary>
        /// The part number is stored as a double, so an entry with leading zeros or letters cannot
        /// be represented here.
        /// </summary>
        public double UserEnteredPartNumber
        {
            // The cast requires UserEnteredPartNumberProperty to hold a double.
            get { return (double)GetValue(UserEnteredPartNumberProperty); }
            set { SetValue(UserEnteredPartNumberProperty, value); }
        }
 
        /// <summary>
        /// Output Number Dependency Property
        /// </summary>
        public enumOutputNum OutputNum
        {
            // The value must be an enumOutputNum. It sets how many channels are meant, but the
            // per-channel properties for all four channels exist and hold values either way.
            get { return (enumOutputNum)GetValue(OutputNumProperty); }
            set { SetValue(OutputNumProperty, value); }
        }
        /// <summary>
        /// Gets or sets the n para.
        /// </summary>
        /// <value>The n para.</value>
        public double NPara
        {
            // NPara is a double and is not restricted to whole numbers here.
            get { return (double)GetValue(NParaProperty); }
            set { SetValue(NParaProperty, value); }
        }
        /// <summary>
        /// Gets or sets the output vol1.
        /// </summary>
        /// <value>The output vol1.</value>
        public double OutputVol1
        {
            // The output voltages and currents are kept per channel, from 1 to 4. Each is an
            // independent double, and nothing here ties them to OutputNum.
            get { return (double)GetValue(OutputVol1Property); }
            set { SetValue(OutputVol1Property, value);
            }
        }

        /// <summary>
        /// Gets or sets the output vol2.
        /// </summary>
        /// <value>The output vol2.</value>
        public double OutputVol2
        {
            get { return (double)GetValue(OutputVol2Property); }
            set { SetValue(OutputVol2Property, value);
            }
        }

        /// <summary>
        /// Gets or sets the output vol3.
        /// </summary>
        /// <value>The output vol3.</value>
        public double OutputVol3
        {
            get { return (double)GetValue(OutputVol3Property); }
            set { SetValue(OutputVol3Property, value);
            }
        }
        /// <summary>
        /// Gets or sets the output vol4.
        /// </summary>
        /// <value>The output vol4.</value>
        public double OutputVol4
        {
            get { return (double)GetValue(OutputVol4Property); }
            set { SetValue(OutputVol4Property, value);
            }
        }
        /// <summary>
        /// Gets or sets the output cur1.
        /// </summary>
        /// <value>The output cur1.</value>
        public double OutputCur1
        {
            // Channel 1 output current. Zero or negative values are not rejected here.
            get { return (double)GetValue(OutputCur1Property); }
            set { SetValue(OutputCur1Property, value);
            }
        }
        /// <summary>
        /// Gets or sets the output cur2.
        /// </summary>
        /// <value>The output cur2.</value>
        public double OutputCur2
        {
            get { return (double)GetValue(OutputCur2Property); }
            set { SetValue(OutputCur2Property, value);
            }
        }
        /// <summary>
        /// Gets or sets the output cur3.
        /// </summary>
        /// <value>The output cur3.</value>
        public double OutputCur3
        {
            get { return (double)GetValue(OutputCur3Property); }
            set { SetValue(OutputCur3Property, value);
            }
        }
        /// <summary>
        /// Gets or sets the output cur4.
        /// </summary>
        /// <value>The output cur4.</value>
        public double OutputCur4
        {
            get { return (double)GetValue(OutputCur4Property); }
            set { SetValue(OutputCur4Property, value); }
        }
        /// <summary>
        /// Gets or sets the burst mode.
        /// </summary>
        /// <value>The burst mode.</value>
        public bool BurstMode
        {
            // The feature flags below must be stored as bool. A null or non-bool value in the
            // dependency property would make these casts throw.
            get { return (bool)GetValue(BurstModeProperty); }
            set { SetValue(BurstModeProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Sync.
        /// </summary>
        /// <value>The Sync.</value>
        public bool Synchronous
        {
            // The Synchronous flag is stored separately from the stage 2 control FET values. Those
            // values keep whatever they hold when this flag is false.
            get { return (bool)GetValue(SynchronousProperty); }
            set { SetValue(SynchronousProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Isolated.
        /// </summary>
        /// <value>The Isolated.</value>
        public bool Isolated
        {
            get { return (bool)GetValue(IsolatedProperty); }
            set { SetValue(IsolatedProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Run.
        /// </summary>
        /// <value>The Run.</value>
        public bool Run
        {
            get { return (bool)GetValue(RunProperty); }
            set { SetValue(RunProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Ext Clock.
        /// </summary>
        /// <value>The Ext Clock.</value>
        public bool ExtClock
        {
            get { return (bool)GetValue(ExtClockProperty); }
            set { SetValue(ExtClockProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Tracking.
        /// </summary>
        /// <value>The Tracking.</value>
        public bool Tracking
        {
            get { return (bool)GetValue(TrackingProperty); }
            set { SetValue(TrackingProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Remote Sensing.
        /// </summary>
        /// <value>The Remote Sensing.</value>
        public bool RemoteSensing
        {
            get { return (bool)GetValue(RemoteSensingProperty); }
            set { SetValue(RemoteSensingProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Margin Control.
        /// </summary>
        /// <value>The Margin Control.</value>
        public bool MarginControl
        {
            get { return (bool)GetValue(MarginControlProperty); }
            set { SetValue(MarginControlProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Power Good.
        /// </summary>
        /// <value>The Power Good.</value>
        public bool PowerGood
        {
            get { return (bool)GetValue(PowerGoodProperty); }
            set { SetValue(PowerGoodProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Polyphase.
        /// </summary>
        /// <value>The Polyphase.</value>
        public bool PolyPhase
        {
            get { return (bool)GetValue(PolyPhaseProperty); }
            set { SetValue(PolyPhaseProperty, value); }
        }
        /// <summary>
        /// Gets or sets the I2Cor P M Bus Interface.
        /// </summary>
        /// <value>The I2Cor P M Bus Interface.</value>
        public bool I2CorPMBusInterface
        {
            get { return (bool)GetValue(I2CorPMBusInterfaceProperty); }
            set { SetValue(I2CorPMBusInterfaceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the part name.
        /// </summary>
        /// <value>The part name.</value>
        public string PartName
        {
            // The part name is a string and may be null. The cast itself does not throw on null,
            // but code that uses the name must allow for it.
            get { return (string)GetValue(PartNameProperty); }
            set { SetValue(PartNameProperty, value); }
        }
        /// <summary>
        /// Gets or sets the current sensing configuration.
        /// </summary>
        /// <value>The current sensing configuration.</value>
        public double CurrentSensingConfiguration
        {
            // The current sensing configuration is stored as a double rather than an enum, so any
            // numeric value is accepted.
            get { return (double)GetValue(CurrentSensingConfigurationProperty); }
            set { SetValue(CurrentSensingConfigurationProperty, value); }
        }
        #endregion
        #region Top/Boost Getter/Setter Properties for CH1
        /// <summary>
        /// Gets or sets the top FET part name.
        /// </summary>
        /// <value>The top FET part name.</value>
        public string TopFetCH1PartName
        {
            // The name used to look up the CH1 top FET. The electrical, thermal and package values
            // below are stored separately and are not refreshed here when the name changes.
            get { return (string)GetValue(TopFetCH1PartNameProperty); }
            set { SetValue(TopFetCH1PartNameProperty, value); }
        }
        /// <summary>
        /// Gets or sets the num of CH1 top mosfets.
        /// </summary>
        /// <value>The num of CH1 top mosfets.</value>
        public double NumOfCH1TopMosfets
        {
            // The FET count is a double, so a fractional count is representable. Code that divides
            // by it has to handle zero.
            get { return (double)GetValue(NumOfCH1TopMosfetsProperty); }
            set { SetValue(NumOfCH1TopMosfetsProperty, value); 
            }
        }
        /// <summary>
        /// Gets or sets the RDS on top.
        /// </summary>
        /// <value>The RDS on top.</value>
        public double RdsOnTopCH1
        {
            // RdsOnTopCH1, RdsOn1TopCH1 and RdsOn2TopCH1 are three independent values. Setting one
            // does not update the others.
            get { return (double)GetValue(RdsOnTopCH1Property); }
            set { SetValue(RdsOnTopCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the RDS1 on top CH1.
        /// </summary>
        /// <value>The RDS1 on top CH1.</value>
        public double RdsOn1TopCH1
        {
            get { return (double)GetValue(RdsOn1TopCH1Property); }
            set { SetValue(RdsOn1TopCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the VGS1 top CH1.
        /// </summary>
        /// <value>The VGS1 top CH1.</value>
        public double Vgs1TopCH1
        {
            // Vgs1 and Vgs2 go with RdsOn1 and RdsOn2 by name only; the pairing is not enforced
            // here.
            get { return (double)GetValue(Vgs1TopCH1Property); }
            set { SetValue(Vgs1TopCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the VGS2 top CH1.
        /// </summary>
        /// <value>The VGS2 top CH1.</value>
        public double Vgs2TopCH1
        {
            get { return (double)GetValue(Vgs2TopCH1Property); }
            set { SetValue(Vgs2TopCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the qg top CH1.
        /// </summary>
        /// <value>The qg top CH1.</value>
        public double QgTopCH1
        {
            // QgTopCH1 and Qg2TopCH1 are separate gate charge values. Changing one leaves the
            // other unchanged.
            get { return (double)GetValue(QgTopCH1Property); }
            set { SetValue(QgTopCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the RDS2 on top CH1.
        /// </summary>
        /// <value>The RDS2 on top CH1.</value>
        public double RdsOn2TopCH1
        {
            get { return (double)GetValue(RdsOn2TopCH1Property); }
            set { SetValue(RdsOn2TopCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the qg2 top.
        /// </summary>
        /// <value>The qg2 top.</value>
        public double Qg2TopCH1
        {
            get { return (double)GetValue(Qg2TopCH1Property); }
            set { SetValue(Qg2TopCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the qgs top CH1.
        /// </summary>
        /// <value>The qgs top CH1.</value>
        public double QgsTopCH1
        {
            // Qgs and Qgd are stored independently of Qg. Nothing here checks that they add up to
            // less than Qg.
            get { return (double)GetValue(QgsTopCH1Property); }
            set { SetValue(QgsTopCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the qgd top CH1.
        /// </summary>
        /// <value>The qgd top CH1.</value>
        public double QgdTopCH1
        {
            get { return (double)GetValue(QgdTopCH1Property); }
            set { SetValue(QgdTopCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the coss top CH1.
        /// </summary>
        /// <value>The coss top CH1.</value>
        public double CossTopCH1
        {
            get { return (double)GetValue(CossTopCH1Property); }
            set { SetValue(CossTopCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the V miller top CH1.
        /// </summary>
        /// <value>The V miller top CH1.</value>
        public double VmillerTopCH1
        {
            get { return (double)GetValue(VmillerTopCH1Property); }
            set { SetValue(VmillerTopCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the vth top CH1.
        /// </summary>
        /// <value>The vth top CH1.</value>
        public double VthTopCH1
        {
            get { return (double)GetValue(VthTopCH1Property); }
            set { SetValue(VthTopCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the rgate top CH1.
        /// </summary>
        /// <value>The rgate top CH1.</value>
        public double RgateTopCH1
        {
            get { return (double)GetValue(RgateTopCH1Property); }
            set { SetValue(RgateTopCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the top mosfet vendor CH1.
        /// </summary>
        /// <value>The top mosfet vendor CH1.</value>
        public string TopMosfetVendorCH1
        {
            // The vendor is a free text string that may be null.
            get { return (string)GetValue(TopMosfetVendorCH1Property); }
            set { SetValue(TopMosfetVendorCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the V DSS top CH1.
        /// </summary>
        /// <value>The V DSS top CH1.</value>
        public double VdssTopCH1
        {
            get { return (double)GetValue(VdssTopCH1Property); }
            set { SetValue(VdssTopCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the vdiode top CH1.
        /// </summary>
        /// <value>The vdiode top CH1.</value>
        public double VdiodeTopCH1
        {
            get { return (double)GetValue(VdiodeTopCH1Property); }
            set { SetValue(VdiodeTopCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the length of the top mosfet.
        /// </summary>
        /// <value>The length of the top mosfet.</value>
        public double TopMosfetLengthCH1
        {
            // Length, width and height are plain doubles with no unit or range check in this
            // class.
            get { return (double)GetValue(TopMosfetLengthCH1Property); }
            set { SetValue(TopMosfetLengthCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the width of the top mosfet.
        /// </summary>
        /// <value>The width of the top mosfet.</value>
        public double TopMosfetWidthCH1
        {
            get { return (double)GetValue(TopMosfetWidthCH1Property); }
            set { SetValue(TopMosfetWidthCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the height of the top mosfet.
        /// </summary>
        /// <value>The height of the top mosfet.</value>
        public double TopMosfetHeightCH1
        {
            get { return (double)GetValue(TopMosfetHeightCH1Property); }
            set { SetValue(TopMosfetHeightCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the top mosfet package CH1.
        /// </summary>
        /// <value>The top mosfet package CH1.</value>
        public string TopMosfetPackageCH1
        {
            // The package name and user note are strings that may be null.
            get { return (string)GetValue(TopMosfetPackageCH1Property); }
            set { SetValue(TopMosfetPackageCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the top mosfet user note CH1.
        /// </summary>
        /// <value>The top mosfet user note CH1.</value>
        public string TopMosfetUserNoteCH1
        {
            get { return (string)GetValue(TopMosfetUserNoteCH1Property); }
            set { SetValue(TopMosfetUserNoteCH1Property, value); }
        }
        /// <summary>
        /// Gets or sets the top FET thermal impedance CH1.
        /// </summary>
        /// <value>The top FET thermal impedance CH1.</value>
        public double TopFetThermalImpedanceCH1
        {
            // The thermal impedance is used as given. Zero or negative values are not rejected
            // here.
            get { return (double)GetValue(TopFetThermalImpedanceCH1Property); }
            set { SetValue(TopFetThermalImpedanceCH1Property, value); }
        }
        #endregion


        #region Top/Boost Getter/Setter Properties for CH2
        /// <summary>
        /// Gets or sets the top FET part name.
        /// </summary>
        /// <value>The top FET part name.</value>
        public string TopFetCH2PartName
        {
            // CH2 mirrors CH1 property for property. A field added to one channel must be added to
            // all four, or the channels drift apart.
            get { return (string)GetValue(TopFetCH2PartNameProperty); }
            set { SetValue(TopFetCH2PartNameProperty, value); }
        }
        /// <summary>
        /// Gets or sets the num of CH2 top mosfets.
        /// </summary>
        /// <value>The num of CH2 top mosfets.</value>
        public double NumOfCH2TopMosfets
        {
            // The cast requires NumOfCH2TopMosfetsProperty to hold a double, the same as for CH1.
            get { return (double)GetValue(NumOfCH2TopMosfetsProperty); }
            set { SetValue(NumOfCH2TopMosfetsProperty, value); 
            }
        }
        /// <summary>
        /// Gets or sets the RDS on top CH2.
        /// </summary>
        /// <value>The RDS on top CH2.</value>
        public double RdsOnTopCH2
        {
            get { return (double)GetValue(RdsOnTopCH2Property); }
            set { SetValue(RdsOnTopCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the RDS1 on top CH2.
        /// </summary>
        /// <value>The RDS1 on top CH2.</value>
        public double RdsOn1TopCH2
        {
            get { return (double)GetValue(RdsOn1TopCH2Property); }
            set { SetValue(RdsOn1TopCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the VGS1 top CH2.
        /// </summary>
        /// <value>The VGS1 top CH2.</value>
        public double Vgs1TopCH2
        {
            get { return (double)GetValue(Vgs1TopCH2Property); }
            set { SetValue(Vgs1TopCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the VGS2 top CH2.
        /// </summary>
        /// <value>The VGS2 top CH2.</value>
        public double Vgs2TopCH2
        {
            get { return (double)GetValue(Vgs2TopCH2Property); }
            set { SetValue(Vgs2TopCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the qg top CH2.
        /// </summary>
        /// <value>The qg top CH2.</value>
        public double QgTopCH2
        {
            get { return (double)GetValue(QgTopCH2Property); }
            set { SetValue(QgTopCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the RDS2 on top CH2.
        /// </summary>
        /// <value>The RDS2 on top CH2.</value>
        public double RdsOn2TopCH2
        {
            get { return (double)GetValue(RdsOn2TopCH2Property); }
            set { SetValue(RdsOn2TopCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the qg2 top CH2.
        /// </summary>
        /// <value>The qg2 top CH2.</value>
        public double Qg2TopCH2
        {
            get { return (double)GetValue(Qg2TopCH2Property); }
            set { SetValue(Qg2TopCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the qgs top CH2.
        /// </summary>
        /// <value>The qgs top CH2.</value>
        public double QgsTopCH2
        {
            get { return (double)GetValue(QgsTopCH2Property); }
            set { SetValue(QgsTopCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the qgd top CH2.
        /// </summary>
        /// <value>The qgd top CH2.</value>
        public double QgdTopCH2
        {
            get { return (double)GetValue(QgdTopCH2Property); }
            set { SetValue(QgdTopCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the coss top CH2.
        /// </summary>
        /// <value>The coss top CH2.</value>
        public double CossTopCH2
        {
            get { return (double)GetValue(CossTopCH2Property); }
            set { SetValue(CossTopCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the V miller top CH2.
        /// </summary>
        /// <value>The V miller top CH2.</value>
        public double VmillerTopCH2
        {
            get { return (double)GetValue(VmillerTopCH2Property); }
            set { SetValue(VmillerTopCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the vth top CH2.
        /// </summary>
        /// <value>The vth top CH2.</value>
        public double VthTopCH2
        {
            get { return (double)GetValue(VthTopCH2Property); }
            set { SetValue(VthTopCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the rgate top CH2.
        /// </summary>
        /// <value>The rgate top CH2.</value>
        public double RgateTopCH2
        {
            get { return (double)GetValue(RgateTopCH2Property); }
            set { SetValue(RgateTopCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the top mosfet vendor CH2.
        /// </summary>
        /// <value>The top mosfet vendor CH2.</value>
        public string TopMosfetVendorCH2
        {
            get { return (string)GetValue(TopMosfetVendorCH2Property); }
            set { SetValue(TopMosfetVendorCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the V DSS top CH2.
        /// </summary>
        /// <value>The V DSS top CH2.</value>
        public double VdssTopCH2
        {
            get { return (double)GetValue(VdssTopCH2Property); }
            set { SetValue(VdssTopCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the vdiode top CH2.
        /// </summary>
        /// <value>The vdiode top CH2.</value>
        public double VdiodeTopCH2
        {
            get { return (double)GetValue(VdiodeTopCH2Property); }
            set { SetValue(VdiodeTopCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the length of the top mosfet.
        /// </summary>
        /// <value>The length of the top mosfet.</value>
        public double TopMosfetLengthCH2
        {
            get { return (double)GetValue(TopMosfetLengthCH2Property); }
            set { SetValue(TopMosfetLengthCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the width of the top mosfet.
        /// </summary>
        /// <value>The width of the top mosfet.</value>
        public double TopMosfetWidthCH2
        {
            get { return (double)GetValue(TopMosfetWidthCH2Property); }
            set { SetValue(TopMosfetWidthCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the height of the top mosfet.
        /// </summary>
        /// <value>The height of the top mosfet.</value>
        public double TopMosfetHeightCH2
        {
            get { return (double)GetValue(TopMosfetHeightCH2Property); }
            set { SetValue(TopMosfetHeightCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the top mosfet package CH2.
        /// </summary>
        /// <value>The top mosfet package CH2.</value>
        public string TopMosfetPackageCH2
        {
            get { return (string)GetValue(TopMosfetPackageCH2Property); }
            set { SetValue(TopMosfetPackageCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the top mosfet user note CH2.
        /// </summary>
        /// <value>The top mosfet user note CH2.</value>
        public string TopMosfetUserNoteCH2
        {
            get { return (string)GetValue(TopMosfetUserNoteCH2Property); }
            set { SetValue(TopMosfetUserNoteCH2Property, value); }
        }
        /// <summary>
        /// Gets or sets the top FET thermal impedance CH2.
        /// </summary>
        /// <value>The top FET thermal impedance CH2.</value>
        public double TopFetThermalImpedanceCH2
        {
            get { return (double)GetValue(TopFetThermalImpedanceCH2Property); }
            set { SetValue(TopFetThermalImpedanceCH2Property, value); }
        }
        #endregion

        #region Top/Boost Getter/Setter Properties for CH3
        /// <summary>
        /// Gets or sets the top FET part name CH3.
        /// </summary>
        /// <value>The top FET part name CH3</value>
        public string TopFetCH3PartName
        {
            // The CH3 properties are declared in a different order from CH1 and CH2, but each one
            // still maps to its own CH3 dependency property.
            get { return (string)GetValue(TopFetCH3PartNameProperty); }
            set { SetValue(TopFetCH3PartNameProperty, value); }
        }
        /// <summary>
        /// Gets or sets the num of CH3 top mosfets.
        /// </summary>
        /// <value>The num of CH3 top mosfets.</value>
        public double NumOfCH3TopMosfets
        {
            // The cast requires NumOfCH3TopMosfetsProperty to hold a double.
            get { return (double)GetValue(NumOfCH3TopMosfetsProperty); }
            set { SetValue(NumOfCH3TopMosfetsProperty, value); 
            }
        }
        /// <summary>
        /// Gets or sets the RDS on top CH3.
        /// </summary>
        /// <value>The RDS on top CH3</value>
        public double RdsOnTopCH3
        {
            get { return (double)GetValue(RdsOnTopCH3Property); }
            set { SetValue(RdsOnTopCH3Property, value); }
        }

        /// <summary>
        /// Gets or sets the RDS1 on top CH3.
        /// </summary>
        /// <value>The RDS1 on top CH3</value>
        public double RdsOn1TopCH3
        {
            get { return (double)GetValue(RdsOn1TopCH3Property); }
            set { SetValue(RdsOn1TopCH3Property, value); }
        }

        /// <summary>
        /// Gets or sets the VGS1 top CH3.
        /// </summary>
        /// <value>The VGS1 top CH3</value>
        public double Vgs1TopCH3
        {
            get { return (double)GetValue(Vgs1TopCH3Property); }
            set { SetValue(Vgs1TopCH3Property, value); }
        }
        /// <summary>
        /// Gets or sets the VGS2 top CH3.
        /// </summary>
        /// <value>The VGS2 top CH3</value>
        public double Vgs2TopCH3
        {
            get { return (double)GetValue(Vgs2TopCH3Property); }
            set { SetValue(Vgs2TopCH3Property, value); }
        }
        /// <summary>
        /// Gets or sets the qg top CH3.
        /// </summary>
        /// <value>The qg top CH3.</value>
        public double QgTopCH3
        {
            get { return (double)GetValue(QgTopCH3Property); }
            set { SetValue(QgTopCH3Property, value); }
        }
        /// <summary>
        /// Gets or sets the qgs top CH3.
        /// </summary>
        /// <value>The qgs top CH3.</value>
        public double QgsTopCH3
        {
            get { return (double)GetValue(QgsTopCH3Property); }
            set { SetValue(QgsTopCH3Property, value); }
        }

        /// <summary>
        /// Gets or sets the qgd top CH3.
        /// </summary>
        /// <value>The qgd top CH3.</value>
        public double QgdTopCH3
        {
            get { return (double)GetValue(QgdTopCH3Property); }
            set { SetValue(QgdTopCH3Property, value); }
        }
        /// <summary>
        /// Gets or sets the coss top CH3.
        /// </summary>
        /// <value>The coss top CH3</value>
        public double CossTopCH3
        {
            get { return (double)GetValue(CossTopCH3Property); }
            set { SetValue(CossTopCH3Property, value); }
        }
        /// <summary>
        /// Gets or sets the RDS2 on top CH3.
        /// </summary>
        /// <value>The RDS2 on top CH3.</value>
        public double RdsOn2TopCH3
        {
            get { return (double)GetValue(RdsOn2TopCH3Property); }
            set { SetValue(RdsOn2TopCH3Property, value); }
        }
        /// <summary>
        /// Gets or sets the qg2 top CH3.
        /// </summary>
        /// <value>The qg2 top CH3.</value>
        public double Qg2TopCH3
        {
            get { return (double)GetValue(Qg2TopCH3Property); }
            set { SetValue(Qg2TopCH3Property, value); }
        }
        /// <summary>
        /// Gets or sets the V miller top CH3.
        /// </summary>
        /// <value>The V miller top CH3</value>
        public double VmillerTopCH3
        {
            get { return (double)GetValue(VmillerTopCH3Property); }
            set { SetValue(VmillerTopCH3Property, value); }
        }
        /// <summary>
        /// Gets or sets the vth top CH3.
        /// </summary>
        /// <value>The vth top CH3.</value>
        public double VthTopCH3
        {
            get { return (double)GetValue(VthTopCH3Property); }
            set { SetValue(VthTopCH3Property, value); }
        }
        /// <summary>
        /// Gets or sets the rgate top CH3.
        /// </summary>
        /// <value>The rgate top CH3.</value>
        public double RgateTopCH3
        {
            get { return (double)GetValue(RgateTopCH3Property); }
            set { SetValue(RgateTopCH3Property, value); }
        }
        /// <summary>
        /// Gets or sets the top mosfet vendor CH3.
        /// </summary>
        /// <value>The top mosfet vendor CH3.</value>
        public string TopMosfetVendorCH3
        {
            get { return (string)GetValue(TopMosfetVendorCH3Property); }
            set { SetValue(TopMosfetVendorCH3Property, value); }
        }
        /// <summary>
        /// Gets or sets the V DS top CH3.
        /// </summary>
        /// <value>The V DS top CH3.</value>
        public double VdssTopCH3
        {
            get { return (double)GetValue(VdssTopCH3Property); }
            set { SetValue(VdssTopCH3Property, value); }
        }
        /// <summary>
        /// Gets or sets the vdiode top CH3.
        /// </summary>
        /// <value>The vdiode top CH3.</value>
        public double VdiodeTopCH3
        {
            get { return (double)GetValue(VdiodeTopCH3Property); }
            set { SetValue(VdiodeTopCH3Property, value); }
        }
        /// <summary>
        /// Gets or sets the length of the top mosfet CH3.
        /// </summary>
        /// <value>The length of the top mosfet CH3.</value>
        public double TopMosfetLengthCH3
        {
            get { return (double)GetValue(TopMosfetLengthCH3Property); }
            set { SetValue(TopMosfetLengthCH3Property, value); }
        }
        /// <summary>
        /// Gets or sets the width of the top mosfet.
        /// </summary>
        /// <value>The width of the top mosfet.</value>
        public double TopMosfetWidthCH3
        {
            get { return (double)GetValue(TopMosfetWidthCH3Property); }
            set { SetValue(TopMosfetWidthCH3Property, value); }
        }
        /// <summary>
        /// Gets or sets the height of the top mosfet CH3.
        /// </summary>
        /// <value>The height of the top mosfet CH3.</value>
        public double TopMosfetHeightCH3
        {
            get { return (double)GetValue(TopMosfetHeightCH3Property); }
            set { SetValue(TopMosfetHeightCH3Property, value); }
        }
        /// <summary>
        /// Gets or sets the top mosfet package CH3.
        /// </summary>
        /// <value>The top mosfet package CH3.</value>
        public string TopMosfetPackageCH3
        {
            get { return (string)GetValue(TopMosfetPackageCH3Property); }
            set { SetValue(TopMosfetPackageCH3Property, value); }
        }
        /// <summary>
        /// Gets or sets the top mosfet user note CH3.
        /// </summary>
        /// <value>The top mosfet user note CH3.</value>
        public string TopMosfetUserNoteCH3
        {
            get { return (string)GetValue(TopMosfetUserNoteCH3Property); }
            set { SetValue(TopMosfetUserNoteCH3Property, value); }
        }
        /// <summary>
        /// Gets or sets the top FET thermal impedance CH3.
        /// </summary>
        /// <value>The top FET thermal impedance CH3.</value>
        public double TopFetThermalImpedanceCH3
        {
            get { return (double)GetValue(TopFetThermalImpedanceCH3Property); }
            set { SetValue(TopFetThermalImpedanceCH3Property, value); }
        }
        #endregion

        #region Top/Boost Getter/Setter Properties for CH4
        /// <summary>
        /// Gets or sets the top FET part name CH4.
        /// </summary>
        /// <value>The top FET part name CH4.</value>
        public string TopFetCH4PartName
        {
            // The CH4 block follows the CH3 layout and uses the CH4 dependency properties.
            get { return (string)GetValue(TopFetCH4PartNameProperty); }
            set { SetValue(TopFetCH4PartNameProperty, value); }
        }
        /// <summary>
        /// Gets or sets the num of CH4 top mosfets.
        /// </summary>
        /// <value>The num of CH4 top mosfets.</value>
        public double NumOfCH4TopMosfets
        {
            // The cast requires NumOfCH4TopMosfetsProperty to hold a double.
            get { return (double)GetValue(NumOfCH4TopMosfetsProperty); }
            set { SetValue(NumOfCH4TopMosfetsProperty, value); 
            }
        }
        /// <summary>
        /// Gets or sets the RDS on top CH4.
        /// </summary>
        /// <value>The RDS on top CH4.</value>
        public double RdsOnTopCH4
        {
            get { return (double)GetValue(RdsOnTopCH4Property); }
            set { SetValue(RdsOnTopCH4Property, value); }
        }

        /// <summary>
        /// Gets or sets the RDS1 on top CH4.
        /// </summary>
        /// <value>The RDS1 on top CH4.</value>
        public double RdsOn1TopCH4
        {
            get { return (double)GetValue(RdsOn1TopCH4Property); }
            set { SetValue(RdsOn1TopCH4Property, value); }
        }

        /// <summary>
        /// Gets or sets the VGS1 top CH4.
        /// </summary>
        /// <value>The VGS1 top CH4.</value>
        public double Vgs1TopCH4
        {
            get { return (double)GetValue(Vgs1TopCH4Property); }
            set { SetValue(Vgs1TopCH4Property, value); }
        }
        /// <summary>
        /// Gets or sets the VGS2 top CH4.
        /// </summary>
        /// <value>The VGS2 top CH4.</value>
        public double Vgs2TopCH4
        {
            get { return (double)GetValue(Vgs2TopCH4Property); }
            set { SetValue(Vgs2TopCH4Property, value); }
        }
        /// <summary>
        /// Gets or sets the qg top CH4.
        /// </summary>
        /// <value>The qg top CH4.</value>
        public double QgTopCH4
        {
            get { return (double)GetValue(QgTopCH4Property); }
            set { SetValue(QgTopCH4Property, value); }
        }
        /// <summary>
        /// Gets or sets the qgs top CH4.
        /// </summary>
        /// <value>The qgs top CH4.</value>
        public double QgsTopCH4
        {
            get { return (double)GetValue(QgsTopCH4Property); }
            set { SetValue(QgsTopCH4Property, value); }
        }
        /// <summary>
        /// Gets or sets the qgd top CH4.
        /// </summary>
        /// <value>The qgd top CH4.</value>
        public double QgdTopCH4
        {
            get { return (double)GetValue(QgdTopCH4Property); }
            set { SetValue(QgdTopCH4Property, value); }
        }
        /// <summary>
        /// Gets or sets the coss top CH4.
        /// </summary>
        /// <value>The coss top CH4.</value>
        public double CossTopCH4
        {
            get { return (double)GetValue(CossTopCH4Property); }
            set { SetValue(CossTopCH4Property, value); }
        }
        /// <summary>
        /// Gets or sets the RDS2 on top CH4.
        /// </summary>
        /// <value>The RDS2 on top CH4.</value>
        public double RdsOn2TopCH4
        {
            get { return (double)GetValue(RdsOn2TopCH4Property); }
            set { SetValue(RdsOn2TopCH4Property, value); }
        }
        /// <summary>
        /// Gets or sets the qg2 top CH4.
        /// </summary>
        /// <value>The qg2 top CH4.</value>
        public double Qg2TopCH4
        {
            get { return (double)GetValue(Qg2TopCH4Property); }
            set { SetValue(Qg2TopCH4Property, value); }
        }
        /// <summary>
        /// Gets or sets the V miller top CH4.
        /// </summary>
        /// <value>The V miller top CH4.</value>
        public double VmillerTopCH4
        {
            get { return (double)GetValue(VmillerTopCH4Property); }
            set { SetValue(VmillerTopCH4Property, value); }
        }
        /// <summary>
        /// Gets or sets the vth top CH4.
        /// </summary>
        /// <value>The vth top CH4.</value>
        public double VthTopCH4
        {
            get { return (double)GetValue(VthTopCH4Property); }
            set { SetValue(VthTopCH4Property, value); }
        }
        /// <summary>
        /// Gets or sets the rgate top CH4.
        /// </summary>
        /// <value>The rgate top CH4.</value>
        public double RgateTopCH4
        {
            get { return (double)GetValue(RgateTopCH4Property); }
            set { SetValue(RgateTopCH4Property, value); }
        }
        /// <summary>
        /// Gets or sets the top mosfet vendor CH4.
        /// </summary>
        /// <value>The top mosfet vendor CH4.</value>
        public string TopMosfetVendorCH4
        {
            get { return (string)GetValue(TopMosfetVendorCH4Property); }
            set { SetValue(TopMosfetVendorCH4Property, value); }
        }
        /// <summary>
        /// Gets or sets the V DSS top CH4.
        /// </summary>
        /// <value>The V DSS top CH4.</value>
        public double VdssTopCH4
        {
            get { return (double)GetValue(VdssTopCH4Property); }
            set { SetValue(VdssTopCH4Property, value); }
        }
        /// <summary>
        /// Gets or sets the vdiode top CH4.
        /// </summary>
        /// <value>The vdiode top CH4.</value>
        public double VdiodeTopCH4
        {
            get { return (double)GetValue(VdiodeTopCH4Property); }
            set { SetValue(VdiodeTopCH4Property, value); }
        }
        /// <summary>
        /// Gets or sets the length of the top mosfet CH4.
        /// </summary>
        /// <value>The length of the top mosfet CH4.</value>
        public double TopMosfetLengthCH4
        {
            get { return (double)GetValue(TopMosfetLengthCH4Property); }
            set { SetValue(TopMosfetLengthCH4Property, value); }
        }
        /// <summary>
        /// Gets or sets the width of the top mosfet CH4.
        /// </summary>
        /// <value>The width of the top mosfet CH4.</value>
        public double TopMosfetWidthCH4
        {
            get { return (double)GetValue(TopMosfetWidthCH4Property); }
            set { SetValue(TopMosfetWidthCH4Property, value); }
        }
        /// <summary>
        /// Gets or sets the height of the top mosfet CH4.
        /// </summary>
        /// <value>The height of the top mosfet CH4.</value>
        public double TopMosfetHeightCH4
        {
            get { return (double)GetValue(TopMosfetHeightCH4Property); }
            set { SetValue(TopMosfetHeightCH4Property, value); }
        }
        /// <summary>
        /// Gets or sets the top mosfet package CH4.
        /// </summary>
        /// <value>The top mosfet package CH4.</value>
        public string TopMosfetPackageCH4
        {
            get { return (string)GetValue(TopMosfetPackageCH4Property); }
            set { SetValue(TopMosfetPackageCH4Property, value); }
        }
        /// <summary>
        /// Gets or sets the top mosfet user note CH4.
        /// </summary>
        /// <value>The top mosfet user note CH4.</value>
        public string TopMosfetUserNoteCH4
        {
            get { return (string)GetValue(TopMosfetUserNoteCH4Property); }
            set { SetValue(TopMosfetUserNoteCH4Property, value); }
        }
        /// <summary>
        /// Gets or sets the top FET thermal impedance CH4.
        /// </summary>
        /// <value>The top FET thermal impedance CH4.</value>
        public double TopFetThermalImpedanceCH4
        {
            get { return (double)GetValue(TopFetThermalImpedanceCH4Property); }
            set { SetValue(TopFetThermalImpedanceCH4Property, value); }
        }
        #endregion
        #region Synchronous Control/Boost CH1Stage2 Getter/Setter Properties
        /// <summary>
        /// Gets or sets the control FET part name CH1 stage2.
        /// </summary>
        /// <value>The control FET part name CH1 stage2.</value>
        public string ControlFetCH1PartNameStage2
        {
            // Only channel 1 has stage 2 control FET properties in this class. The other channels
            // have none.
            get { return (string)GetValue(ControlFetCH1PartNameStage2Property); }
            set { SetValue(ControlFetCH1PartNameStage2Property, value); }
        }
        /// <summary>
        /// Gets or sets the num of CH1 control mosfets stage2.
        /// </summary>
        /// <value>The num of CH1 control mosfets stage2.</value>
        public double NumOfCH1ControlMosfetsStage2
        {
            // Like the top FET counts, this is a double that may be zero or fractional.
            get { return (double)GetValue(NumOfCH1ControlMosfetsStage2Property); }
            set { SetValue(NumOfCH1ControlMosfetsStage2Property, value);
            }
        }
        /// <summary>
        /// Gets or sets the RDS on control CH1 stage2.
        /// </summary>
        /// <value>The RDS on control CH1 stage2.</value>
        public double RdsOnControlCH1Stage2
        {
            // RdsOnControlCH1Stage2, RdsOn1ControlCH1Stage2 and RdsOn2ControlCH1Stage2 are stored
            // independently of each other.
            get { return (double)GetValue(RdsOnControlCH1Stage2Property); }
            set { SetValue(RdsOnControlCH1Stage2Property, value); }
        }
        /// <summary>
        /// Gets or sets the RDS1 on control CH1 stage2.
        /// </summary>
        /// <value>The RDS1 on control CH1 stage2.</value>
        public double RdsOn1ControlCH1Stage2
        {
            get { return (double)GetValue(RdsOn1ControlCH1Stage2Property); }
            set { SetValue(RdsOn1ControlCH1Stage2Property, value); }
        }
        /// <summary>
        /// Gets or sets the VGS1 control CH1 stage2.
        /// </summary>
        /// <value>The VGS1 control CH1 stage2.</value>
        public double Vgs1ControlCH1Stage2
        {
            get { return (double)GetValue(Vgs1ControlCH1Stage2Property); }
            set { SetValue(Vgs1ControlCH1Stage2Property, value); }
        }
        /// <summary>
        /// Gets or sets the VGS2 control CH1 stage2.
        /// </summary>
        /// <value>The VGS2 control CH1 stage2.</value>
        public double Vgs2ControlCH1Stage2
        {
            get { return (double)GetValue(Vgs2ControlCH1Stage2Property); }
            set { SetValue(Vgs2ControlCH1Stage2Property, value); }
        }
        /// <summary>
        /// Gets or sets the qg control CH1 stage2.
        /// </summary>
        /// <value>The qg control CH1 stage2.</value>
        public double QgControlCH1Stage2
        {
            // Qg and Qg2 for the stage 2 control FET are separate values. One does not follow the
            // other.
            get { return (double)GetValue(QgControlCH1Stage2Property); }
            set { SetValue(QgControlCH1Stage2Property, value); }
        }
        /// <summary>
        /// Gets or sets the RDS2 on control CH1 stage2.
        /// </summary>
        /// <value>The RDS2 on control CH1 stage2.</value>
        public double RdsOn2ControlCH1Stage2
        {
            get { return (double)GetValue(RdsOn2ControlCH1Stage2Property); }
            set { SetValue(RdsOn2ControlCH1Stage2Property, value); }
        }
        /// <summary>
        /// Gets or sets the qg2 control CH1 stage2.
        /// </summary>
        /// <value>The qg2 control CH1 stage2.</value>
        public double Qg2ControlCH1Stage2
        {
            get { return (double)GetValue(Qg2ControlCH1Stage2Property); }
            set { SetValue(Qg2ControlCH1Stage2Property, value); }
        }
        /// <summary>
        /// Gets or sets the qgs control CH1 stage2.
        /// </summary>
        /// <value>The qgs control CH1 stage2.</value>
        public double QgsControlCH1Stage2
        {
            get { return (double)GetValue(QgsControlCH1Stage2Property); }
            set { SetValue(QgsControlCH1Stage2Property, value); }
        }
        /// <summary>
        /// Gets or sets the qgd control CH1 stage2.
        /// </summary>
        /// <value>The qgd control CH1 stage2.</value>
        public double QgdControlCH1Stage2
        {
            get { return (double)GetValue(QgdControlCH1Stage2Property); }
            set { SetValue(QgdControlCH1Stage2Property, value); }
        }
        /// <summary>
        /// Gets or sets the coss control CH1 stage2.
        /// </summary>
        /// <value>The coss control CH1 stage2.</value>
        public double CossControlCH1Stage2
        {
            get { return (double)GetValue(CossControlCH1Stage2Property); }
            set { SetValue(CossControlCH1Stage2Property, value); }
        }
        /// <summary>
        /// Gets or sets the V miller control CH1 stage2.
        /// </summary>
        /// <value>The V miller control CH1 stage2.</value>
        public double VmillerControlCH1Stage2
        {
            get { return (double)GetValue(VmillerControlCH1Stage2Property); }
            set { SetValue(VmillerControlCH1Stage2Property, value); }
        }
        /// <summary>
        /// Gets or sets the vth control CH1 stage2.
        /// </summary>
        /// <value>The vth control CH1 stage2.</value>
        public double VthControlCH1Stage2
        {
            get { return (double)GetValue(VthControlCH1Stage2Property); }
            set { SetValue(VthControlCH1Stage2Property, value); }
        }
        /// <summary>
        /// Gets or sets the rgate control CH1 stage2.
        /// </summary>
        /// <value>The rgate control CH1 stage2.</value>
        public double RgateControlCH1Stage2
        {
            get { return (double)GetValue(RgateControlCH1Stage2Property); }
            set { SetValue(RgateControlCH1Stage2Property, value); }
        }
        #endregion
        #endregion



    }
    }
