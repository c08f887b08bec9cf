/*
 * Exposes as typed CLR properties the values a loss-estimate control keeps in dependency
 * properties: a stage-1 sync MOSFET, a stage-2 control MOSFET, a stage-2 sync MOSFET and an IC's
 * thermal figures. It also defines four static selectors over NumberDifferencePair<double,
 * double>. Each property's getter reads its value with GetValue and casts it, and its setter
 * passes the value to SetValue, so the dependency property system owns storage, defaults, bindings
 * and change notification. No wrapper here derives one value from another or checks a range, and
 * none keeps a field of its own. The selectors are pure functions with no shared state, so they
 * can be called in any order.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GalroNia
{
    /// <summary>
    /// Follow steps 1a and 1b to use this custom control in a XAML file.
    ///
    /// Step 1a) Using this custom control in a XAML file that exists in the current project.
    /// Add this XmlNamespace attribute to the root element of the markup file where it is 
    /// to be used:
    ///
    ///     xmlns:MyNamespace="clr-namespace:GalroNia"
    ///
    ///
    /// Step 1b) Using this custom control in a XAML file that exists in a different project.
    /// Add this XmlNamespace attribute to the root element of the markup file where it is 
    /// to be used:
    ///
    ///     xmlns:MyNamespace="clr-namespace:GalroNia;assembly=GalroNia"
    ///
    /// You will also need to add a project reference from the project where the XAML file lives
    /// to this project and Rebuild to avoid compilation errors:
    ///
    ///     Right click on the target project in the Solution Explorer and
    ///     "Add Reference"->"Projects"->[Browse to and select this project]
    ///
    ///
    /// Step 2)
    /// Go ahead and use your control in the XAML file.
    ///
    ///     <MyNamespace:LossEstimateCtrl/>
    ///
    /// </summary>
    public partial class LossEstimateCtrl : Control
    {
        #region For SyncMosfetUserNoteStage1
        /// <summary>
        /// The getter uses a (string) reference cast, so a null stored value reads back as null
        /// instead of throwing, and readers of the note must handle null. The setter only calls
        /// SetValue. XAML and data bindings write through SetValue directly and skip this setter,
        /// so logic added to any setter in this file would not run for them.
        /// </summary>
        public string SyncMosfetUserNoteStage1 
        {
            get { return (string)GetValue(SyncMosfetUserNoteStage1Property); }
            set { SetValue(SyncMosfetUserNoteStage1Property, value); }
        }
        #endregion

        #region For VdssSyncStage1
        /// <summary>
        /// The (double) cast here is an unbox, so the object stored under VdssSyncStage1Property
        /// must be a boxed double. A null or a boxed int, for example 5 rather than 5.0, throws
        /// InvalidCastException on read. The same holds for every double wrapper below.
        /// </summary>
        public double VdssSyncStage1
        {
            get { return (double)GetValue(VdssSyncStage1Property); }
            set { SetValue(VdssSyncStage1Property, value); }
        }
        #endregion


        #region For QgsSyncStage1
        /// <summary>
        /// The setter itself writes only QgsSyncStage1Property and leaves QgSyncStage1 and
        /// QgdSyncStage1 as they are. Any agreement among the charge values has to be kept by the
        /// code that writes them.
        /// </summary>
        public double QgsSyncStage1
        {
            get { return (double)GetValue(QgsSyncStage1Property); }
            set { SetValue(QgsSyncStage1Property, value); }
        }
        #endregion


        #region For QgdSyncStage1
        public double QgdSyncStage1
        {
            get { return (double)GetValue(QgdSyncStage1Property); }
            set { SetValue(QgdSyncStage1Property, value); }
        }
        #endregion


        #region For CossSyncStage1
        public double CossSyncStage1
        {
            get { return (double)GetValue(CossSyncStage1Property); }
            set { SetValue(CossSyncStage1Property, value); }
        }
        #endregion


        #region For Rds2SyncStage1
        public double Rds2SyncStage1
        {
            get { return (double)GetValue(Rds2SyncStage1Property); }
            set { SetValue(Rds2SyncStage1Property, value); }
        }
        #endregion


        #region For RdsSyncStage1Slope
        /// <summary>
        /// Stored as a plain double like its neighbours. No link is kept here between the slope and
        /// Rds1SyncStage1 or Rds2SyncStage1, so changing those does not refresh this value.
        /// </summary>
        public double RdsSyncStage1Slope
        {
            get { return (double)GetValue(RdsSyncStage1SlopeProperty); }
            set { SetValue(RdsSyncStage1SlopeProperty, value); }
        }
        #endregion


        #region For Qg2SyncStage1
        public double Qg2SyncStage1
        {
            get { return (double)GetValue(Qg2SyncStage1Property); }
            set { SetValue(Qg2SyncStage1Property, value); }
        }
        #endregion


        #region For VmillerSyncStage1
        public double VmillerSyncStage1
        {
            get { return (double)GetValue(VmillerSyncStage1Property); }
            set { SetValue(VmillerSyncStage1Property, value); }
        }
        #endregion


        #region For VthSyncStage1
        public double VthSyncStage1
        {
            get { return (double)GetValue(VthSyncStage1Property); }
            set { SetValue(VthSyncStage1Property, value); }
        }
        #endregion


        #region For SyncMosfetPartNameStage1
        /// <summary>
        /// A string like the user note, so an unset or cleared part name can read back as null.
        /// Code that builds text from it should check for null or empty first.
        /// </summary>
        public string SyncMosfetPartNameStage1
        {
            get { return (string)GetValue(SyncMosfetPartNameStage1Property); }
            set { SetValue(SyncMosfetPartNameStage1Property, value); }
        }
        #endregion


        #region For SyncMosfetPackageStage1
        /// <summary>
        /// The package is kept as free text and is not checked against any list here. Two parts
        /// whose package strings differ only in case or spacing are stored as different values.
        /// </summary>
        public string SyncMosfetPackageStage1
        {
            get { return (string)GetValue(SyncMosfetPackageStage1Property); }
            set { SetValue(SyncMosfetPackageStage1Property, value); }
        }
        #endregion


        #region For NumOfSyncMosfetsStage1
        /// <summary>
        /// Held as a double, so a binding may store a fractional count such as 1.5. The wrapper
        /// neither rounds nor rejects 0 or negative values, so code that divides by this count must
        /// guard against 0 itself.
        /// </summary>
        public double NumOfSyncMosfetsStage1
        {
            get { return (double)GetValue(NumOfSyncMosfetsStage1Property); }
            set { SetValue(NumOfSyncMosfetsStage1Property, value); }
        }
        #endregion


        #region For RdsSyncStage1
        /// <summary>
        /// RdsSyncStage1, Rds1SyncStage1 and Rds2SyncStage1 are three separate stored values.
        /// Setting one through its wrapper leaves the other two unchanged.
        /// </summary>
        public double RdsSyncStage1
        {
            get { return (double)GetValue(RdsSyncStage1Property); }
            set { SetValue(RdsSyncStage1Property, value); }
        }
        #endregion


        #region For Rds1SyncStage1
        public double Rds1SyncStage1
        {
            get { return (double)GetValue(Rds1SyncStage1Property); }
            set { SetValue(Rds1SyncStage1Property, value); }
        }
        #endregion


        #region For Vgs1SyncStage1
        /// <summary>
        /// Vgs1SyncStage1 and Vgs2SyncStage1 are independent properties. Nothing here orders them
        /// or requires the first to be below the second.
        /// </summary>
        public double Vgs1SyncStage1
        {
            get { return (double)GetValue(Vgs1SyncStage1Property); }
            set { SetValue(Vgs1SyncStage1Property, value); }
        }
        #endregion


        #region For Vgs2SyncStage1
        public double Vgs2SyncStage1
        {
            get { return (double)GetValue(Vgs2SyncStage1Property); }
            set { SetValue(Vgs2SyncStage1Property, value); }
        }
        #endregion


        #region For QgSyncStage1
        public double QgSyncStage1
        {
            get { return (double)GetValue(QgSyncStage1Property); }
            set { SetValue(QgSyncStage1Property, value); }
        }
        #endregion


        #region For RgateSyncStage1
        /// <summary>
        /// Any double passes through, including 0 and negative values. A calculation that divides
        /// by this value must check it first.
        /// </summary>
        public double RgateSyncStage1
        {
            get { return (double)GetValue(RgateSyncStage1Property); }
            set { SetValue(RgateSyncStage1Property, value); }
        }
        #endregion


        #region For VdiodeSyncStage1
        /// <summary>
        /// The region label says VdiodeSyncStage1, but the property and its backing field are named
        /// VdiodeSyncFetsStage1. XAML and binding paths must use the property name.
        /// </summary>
        public double VdiodeSyncFetsStage1
        {
            get { return (double)GetValue(VdiodeSyncFetsStage1Property); }
            set { SetValue(VdiodeSyncFetsStage1Property, value); }
        }
        #endregion


        #region For SyncFETpara
        /// <summary>
        /// Returns whatever object was last stored under SyncMOSparaStage1Property, cast to
        /// MOSFETpara. A stored object of any other type makes the getter throw
        /// InvalidCastException.
        /// </summary>
        public MOSFETpara SyncMOSparaStage1
        {
            get { return (MOSFETpara)GetValue(SyncMOSparaStage1Property); }
            set { SetValue(SyncMOSparaStage1Property, value); }
        }

        #endregion


        #region For LengthSyncStage1
        /// <summary>
        /// Length, width and height of the stage-1 sync part are three independent doubles. No area
        /// or volume is computed from them here.
        /// </summary>
        public double LengthSyncStage1
        {
            get { return (double)GetValue(LengthSyncStage1Property); }
            set { SetValue(LengthSyncStage1Property, value); }
        }

        #endregion


        #region For WidthSyncStage1
        public double WidthSyncStage1
        {
            get { return (double)GetValue(WidthSyncStage1Property); }
            set { SetValue(WidthSyncStage1Property, value); }
        }

        #endregion


        #region For HeightSyncStage1
        public double HeightSyncStage1
        {
            get { return (double)GetValue(HeightSyncStage1Property); }
            set { SetValue(HeightSyncStage1Property, value); }
        }

        #endregion


        #region For ControlFetThermalImpedanceStage2
        /// <summary>
        /// The thermal impedance and ControlFetTempRiseStage2 are separate stored values. This
        /// setter does not recompute the temperature rise, so a writer that changes one must update
        /// the other if the two are meant to agree.
        /// </summary>
        public double ControlFetThermalImpedanceStage2
        {
            get { return (double)GetValue(ControlFetThermalImpedanceStage2Property); }
            set { SetValue(ControlFetThermalImpedanceStage2Property, value); }
        }
        #endregion


        #region For ControlFetTempRiseStage2
        public double ControlFetTempRiseStage2
        {
            get { return (double)GetValue(ControlFetTempRiseStage2Property); }
            set { SetValue(ControlFetTempRiseStage2Property, value); }
        }
        #endregion


        #region For ControlMosfetVendorStage2
        /// <summary>
        /// Free-text vendor. Like every string wrapper here, it may read back as null when unset.
        /// </summary>
        public string ControlMosfetVendorStage2
        {
            get { return (string)GetValue(ControlMosfetVendorStage2Property); }
            set { SetValue(ControlMosfetVendorStage2Property, value); }
        }
        #endregion


        #region For ControlMosfetUserNoteStage2
        /// <summary>
        /// Stage-2 control note, kept apart from SyncMosfetUserNoteStage2. Writing one never
        /// changes the other.
        /// </summary>
        public string ControlMosfetUserNoteStage2
        {
            get { return (string)GetValue(ControlMosfetUserNoteStage2Property); }
            set { SetValue(ControlMosfetUserNoteStage2Property, value); }
        }
        #endregion


        #region For VdssControlStage2
        public double VdssControlStage2
        {
            get { return (double)GetValue(VdssControlStage2Property); }
            set { SetValue(VdssControlStage2Property, value); }
        }
        #endregion


        #region For VdiodeControlStage2
        public double VdiodeControlStage2
        {
            get { return (double)GetValue(VdiodeControlStage2Property); }
            set { SetValue(VdiodeControlStage2Property, value); }
        }
        #endregion


        #region For ControlMosfetPartNameStage2
        /// <summary>
        /// Part name for the stage-2 control MOSFET. It is separate from ControlMosfetPackageStage2
        /// and ControlMosfetVendorStage2, which are stored and read independently.
        /// </summary>
        public string ControlMosfetPartNameStage2
        {
            get { return (string)GetValue(ControlMosfetPartNameStage2Property); }
            set { SetValue(ControlMosfetPartNameStage2Property, value); }
        }
        #endregion


        #region For NumOfControlMosfetsStage2
        /// <summary>
        /// Also a double with no rounding or lower bound, so a count of 0 or 2.5 is stored as
        /// given. Callers must validate it before using it as a divisor or multiplier.
        /// </summary>
        public double NumOfControlMosfetsStage2
        {
            get { return (double)GetValue(NumOfControlMosfetsStage2Property); }
            set { SetValue(NumOfControlMosfetsStage2Property, value); }
        }
        #endregion


        #region For RdsControlStage2
        public double RdsControlStage2
        {
            get { return (double)GetValue(RdsControlStage2Property); }
            set { SetValue(RdsControlStage2Property, value); }
        }
        #endregion


        #region For RdsOn1ControlStage2
        /// <summary>
        /// The control set names its resistance points RdsOn1 and RdsOn2, while both sync sets use
        /// Rds1 and Rds2. Code that maps properties across stages by name must account for this.
        /// </summary>
        public double RdsOn1ControlStage2
        {
            get { return (double)GetValue(RdsOn1ControlStage2Property); }
            set { SetValue(RdsOn1ControlStage2Property, value); }
        }
        #endregion


        #region For Vgs1ControlStage2
        public double Vgs1ControlStage2
        {
            get { return (double)GetValue(Vgs1ControlStage2Property); }
            set { SetValue(Vgs1ControlStage2Property, value); }
        }
        #endregion


        #region For Vgs2ControlStage2
        public double Vgs2ControlStage2
        {
            get { return (double)GetValue(Vgs2ControlStage2Property); }
            set { SetValue(Vgs2ControlStage2Property, value); }
        }
        #endregion


        #region For RdsControlStage2Slope
        public double RdsControlStage2Slope
        {
            get { return (double)GetValue(RdsControlStage2SlopeProperty); }
            set { SetValue(RdsControlStage2SlopeProperty, value); }
        }
        #endregion


        #region For QgControlStage2
        /// <summary>
        /// Stored separately from QgsControlStage2, QgdControlStage2 and Qg2ControlStage2. No sum
        /// or difference among them is enforced here.
        /// </summary>
        public double QgControlStage2
        {
            get { return (double)GetValue(QgControlStage2Property); }
            set { SetValue(QgControlStage2Property, value); }
        }
        #endregion


        #region For QgsControlStage2
        public double QgsControlStage2
        {
            get { return (double)GetValue(QgsControlStage2Property); }
            set { SetValue(QgsControlStage2Property, value); }
        }
        #endregion


        #region For QgdControlStage2
        public double QgdControlStage2
        {
            get { return (double)GetValue(QgdControlStage2Property); }
            set { SetValue(QgdControlStage2Property, value); }
        }
        #endregion


        #region For CossControlStage2
        /// <summary>
        /// A plain stored double. A value of 0 is accepted unchanged.
        /// </summary>
        public double CossControlStage2
        {
            get { return (double)GetValue(CossControlStage2Property); }
            set { SetValue(CossControlStage2Property, value); }
        }
        #endregion


        #region For RdsOn2ControlStage2
        public double RdsOn2ControlStage2
        {
            get { return (double)GetValue(RdsOn2ControlStage2Property); }
            set { SetValue(RdsOn2ControlStage2Property, value); }
        }
        #endregion


        #region For Qg2ControlStage2
        public double Qg2ControlStage2
        {
            get { return (double)GetValue(Qg2ControlStage2Property); }
            set { SetValue(Qg2ControlStage2Property, value); }
        }
        #endregion


        #region For VmillerControlStage2
        /// <summary>
        /// VmillerControlStage2 and VthControlStage2 are independent properties, and the wrapper
        /// does not check how they compare.
        /// </summary>
        public double VmillerControlStage2
        {
            get { return (double)GetValue(VmillerControlStage2Property); }
            set { SetValue(VmillerControlStage2Property, value); }
        }
        #endregion


        #region For VthControlStage2
        public double VthControlStage2
        {
            get { return (double)GetValue(VthControlStage2Property); }
            set { SetValue(VthControlStage2Property, value); }
        }
        #endregion


        #region For RgateControlStage2
        /// <summary>
        /// Like RgateSyncStage1, any double is accepted, including 0.
        /// </summary>
        public double RgateControlStage2
        {
            get { return (double)GetValue(RgateControlStage2Property); }
            set { SetValue(RgateControlStage2Property, value); }
        }
        #endregion


        #region For ControlMosfetPackageStage2
        /// <summary>
        /// Package text for the control MOSFET. It may be null, and it is compared and stored
        /// exactly as written.
        /// </summary>
        public string ControlMosfetPackageStage2
        {
            get { return (string)GetValue(ControlMosfetPackageStage2Property); }
            set { SetValue(ControlMosfetPackageStage2Property, value); }
        }
        #endregion


        #region For ControlFETpara
        /// <summary>
        /// The region label ControlFETpara differs from the property name ControlMOSparaStage2.
        /// Bindings must use the property name, and the stored object must be a MOSFETpara for the
        /// getter's cast to succeed.
        /// </summary>
        public MOSFETpara ControlMOSparaStage2
        {
            get { return (MOSFETpara)GetValue(ControlMOSparaStage2Property); }
            set { SetValue(ControlMOSparaStage2Property, value); }
        }

        #endregion


        #region For LengthControlStage2
        public double LengthControlStage2
        {
            get { return (double)GetValue(LengthControlStage2Property); }
            set { SetValue(LengthControlStage2Property, value); }
        }

        #endregion


        #region For WidthControlStage2
        public double WidthControlStage2
        {
            get { return (double)GetValue(WidthControlStage2Property); }
            set { SetValue(WidthControlStage2Property, value); }
        }

        #endregion


        #region For HeightControlStage2
        public double HeightControlStage2
        {
            get { return (double)GetValue(HeightControlStage2Property); }
            set { SetValue(HeightControlStage2Property, value); }
        }

        #endregion


        #region For SyncFetThermalImpedanceStage2
        /// <summary>
        /// This starts the stage-2 sync block. Unlike the stage-1 sync block in this file, it also
        /// has thermal impedance, temperature rise and vendor properties, so code that walks both
        /// sync stages field by field cannot assume the same set of properties.
        /// </summary>
        public double SyncFetThermalImpedanceStage2
        {
            get { return (double)GetValue(SyncFetThermalImpedanceStage2Property); }
            set { SetValue(SyncFetThermalImpedanceStage2Property, value); }
        }
        #endregion


        #region For SyncFetTempRiseStage2
        /// <summary>
        /// A stored result, not derived here from SyncFetThermalImpedanceStage2. The two stay
        /// consistent only if the code that writes them keeps them so.
        /// </summary>
        public double SyncFetTempRiseStage2
        {
            get { return (double)GetValue(SyncFetTempRiseStage2Property); }
            set { SetValue(SyncFetTempRiseStage2Property, value); }
        }
        #endregion


        #region For SyncMosfetVendorStage2
        /// <summary>
        /// Vendor text for the stage-2 sync part. It can be null when unset, like the other string
        /// wrappers.
        /// </summary>
        public string SyncMosfetVendorStage2
        {
            get { return (string)GetValue(SyncMosfetVendorStage2Property); }
            set { SetValue(SyncMosfetVendorStage2Property, value); }
        }
        #endregion


        #region For SyncMosfetUserNoteStage2
        public string SyncMosfetUserNoteStage2
        {
            get { return (string)GetValue(SyncMosfetUserNoteStage2Property); }
            set { SetValue(SyncMosfetUserNoteStage2Property, value); }
        }
        #endregion


        #region For VdssSyncStage2
        public double VdssSyncStage2
        {
            get { return (double)GetValue(VdssSyncStage2Property); }
            set { SetValue(VdssSyncStage2Property, value); }
        }
        #endregion


        #region For QgsSyncStage2
        public double QgsSyncStage2
        {
            get { return (double)GetValue(QgsSyncStage2Property); }
            set { SetValue(QgsSyncStage2Property, value); }
        }
        #endregion


        #region For QgdSyncStage2
        public double QgdSyncStage2
        {
            get { return (double)GetValue(QgdSyncStage2Property); }
            set { SetValue(QgdSyncStage2Property, value); }
        }
        #endregion


        #region For CossSyncStage2
        public double CossSyncStage2
        {
            get { return (double)GetValue(CossSyncStage2Property); }
            set { SetValue(CossSyncStage2Property, value); }
        }
        #endregion


        #region For Rds2SyncStage2
        public double Rds2SyncStage2
        {
            get { return (double)GetValue(Rds2SyncStage2Property); }
            set { SetValue(Rds2SyncStage2Property, value); }
        }
        #endregion


        #region For RdsSyncStage2Slope
        public double RdsSyncStage2Slope
        {
            get { return (double)GetValue(RdsSyncStage2SlopeProperty); }
            set { SetValue(RdsSyncStage2SlopeProperty, value); }
        }
        #endregion


        #region For Qg2SyncStage2
        public double Qg2SyncStage2
        {
            get { return (double)GetValue(Qg2SyncStage2Property); }
            set { SetValue(Qg2SyncStage2Property, value); }
        }
        #endregion


        #region For VmillerSyncStage2
        public double VmillerSyncStage2
        {
            get { return (double)GetValue(VmillerSyncStage2Property); }
            set { SetValue(VmillerSyncStage2Property, value); }
        }
        #endregion


        #region For VthSyncStage2
        public double VthSyncStage2
        {
            get { return (double)GetValue(VthSyncStage2Property); }
            set { SetValue(VthSyncStage2Property, value); }
        }
        #endregion


        #region For SyncMosfetPartNameStage2
        /// <summary>
        /// Separate from ControlMosfetPartNameStage2, so the two stage-2 parts can carry different
        /// names.
        /// </summary>
        public string SyncMosfetPartNameStage2
        {
            get { return (string)GetValue(SyncMosfetPartNameStage2Property); }
            set { SetValue(SyncMosfetPartNameStage2Property, value); }
        }
        #endregion


        #region For SyncMosfetPackageStage2
        public string SyncMosfetPackageStage2
        {
            get { return (string)GetValue(SyncMosfetPackageStage2Property); }
            set { SetValue(SyncMosfetPackageStage2Property, value); }
        }
        #endregion


        #region For NumOfSyncMosfetsStage2
        /// <summary>
        /// Same rules as NumOfSyncMosfetsStage1: a double count with no rounding and no guard
        /// against 0.
        /// </summary>
        public double NumOfSyncMosfetsStage2
        {
            get { return (double)GetValue(NumOfSyncMosfetsStage2Property); }
            set { SetValue(NumOfSyncMosfetsStage2Property, value); }
        }
        #endregion


        #region For RdsSyncStage2
        /// <summary>
        /// One of three stage-2 sync resistance values alongside Rds1SyncStage2 and Rds2SyncStage2.
        /// Each is written and read on its own.
        /// </summary>
        public double RdsSyncStage2
        {
            get { return (double)GetValue(RdsSyncStage2Property); }
            set { SetValue(RdsSyncStage2Property, value); }
        }
        #endregion


        #region For Rds1SyncStage2
        public double Rds1SyncStage2
        {
            get { return (double)GetValue(Rds1SyncStage2Property); }
            set { SetValue(Rds1SyncStage2Property, value); }
        }
        #endregion


        #region For Vgs1SyncStage2
        public double Vgs1SyncStage2
        {
            get { return (double)GetValue(Vgs1SyncStage2Property); }
            set { SetValue(Vgs1SyncStage2Property, value); }
        }
        #endregion


        #region For Vgs2SyncStage2
        public double Vgs2SyncStage2
        {
            get { return (double)GetValue(Vgs2SyncStage2Property); }
            set { SetValue(Vgs2SyncStage2Property, value); }
        }
        #endregion


        #region For QgSyncStage2
        public double QgSyncStage2
        {
            get { return (double)GetValue(QgSyncStage2Property); }
            set { SetValue(QgSyncStage2Property, value); }
        }
        #endregion


        #region For RgateSyncStage2
        /// <summary>
        /// Any double is accepted. A divisor use must check for 0.
        /// </summary>
        public double RgateSyncStage2
        {
            get { return (double)GetValue(RgateSyncStage2Property); }
            set { SetValue(RgateSyncStage2Property, value); }
        }
        #endregion


        #region For VdiodeSyncStage2
        /// <summary>
        /// As in stage 1, the region label and the property name differ. The name to bind is
        /// VdiodeSyncFetsStage2.
        /// </summary>
        public double VdiodeSyncFetsStage2
        {
            get { return (double)GetValue(VdiodeSyncFetsStage2Property); }
            set { SetValue(VdiodeSyncFetsStage2Property, value); }
        }
        #endregion


        #region For SyncFETpara
        /// <summary>
        /// The region label SyncFETpara is shared with SyncMOSparaStage1, but the two are separate
        /// properties backed by separate fields. Setting one does not affect the other.
        /// </summary>
        public MOSFETpara SyncMOSparaStage2
        {
            get { return (MOSFETpara)GetValue(SyncMOSparaStage2Property); }
            set { SetValue(SyncMOSparaStage2Property, value); }
        }

        #endregion


        #region For LengthSyncStage2
        public double LengthSyncStage2
        {
            get { return (double)GetValue(LengthSyncStage2Property); }
            set { SetValue(LengthSyncStage2Property, value); }
        }

        #endregion


        #region For WidthSyncStage2
        /// <summary>
        /// Width of the stage-2 sync part, independent of LengthSyncStage2 and HeightSyncStage2. No
        /// unit conversion happens here.
        /// </summary>
        public double WidthSyncStage2
        {
            get { return (double)GetValue(WidthSyncStage2Property); }
            set { SetValue(WidthSyncStage2Property, value); }
        }
        #endregion


        #region For HeightSyncStage2
        public double HeightSyncStage2
        {
            get { return (double)GetValue(HeightSyncStage2Property); }
            set { SetValue(HeightSyncStage2Property, value); }
        }
        #endregion

        #region For IcLoss

        #region For IcThetaJA
        /// <summary>
        /// IcThetaJA, IcTa, IcTempRise, IcTj and TotalIcLoss are five separate stored doubles.
        /// These wrappers do not derive any of them from the others, so any relation among them
        /// must be kept by the code that sets them.
        /// </summary>
        public double IcThetaJA
        {
            get { return (double)GetValue(IcThetaJAProperty); }
            set { SetValue(IcThetaJAProperty, value); }
        }

        #endregion


        #region For IcTa
        /// <summary>
        /// A stored input. Changing it here leaves IcTj as it was.
        /// </summary>
        public double IcTa
        {
            get { return (double)GetValue(IcTaProperty); }
            set { SetValue(IcTaProperty, value); }
        }

        #endregion


        #region For IcTempRise
        /// <summary>
        /// A stored value, not computed in this wrapper from IcThetaJA or TotalIcLoss.
        /// </summary>
        public double IcTempRise
        {
            get { return (double)GetValue(IcTempRiseProperty); }
            set { SetValue(IcTempRiseProperty, value); }
        }

        #endregion


        #region For IcTj
        /// <summary>
        /// Read back exactly as last written. No limit is checked, so an out-of-range junction
        /// temperature is stored unchanged.
        /// </summary>
        public double IcTj
        {
            get { return (double)GetValue(IcTjProperty); }
            set { SetValue(IcTjProperty, value); }
        }

        #endregion

        #region For TotalIcLoss
        /// <summary>
        /// A plain stored double. The wrapper does not add up any loss terms to produce it.
        /// </summary>
        public double TotalIcLoss
        {
            get { return (double)GetValue(TotalIcLossProperty); }
            set { SetValue(TotalIcLossProperty, value); }
        }

        #endregion


        #endregion

        /// <summary>
        /// Returns the pair's difference field unchanged, keeping its sign and ignoring number. For
        /// example, a pair with number 2.0 and difference -0.5 yields -0.5. Because it is static
        /// and stateless, it can be passed as a method group wherever a selector from the pair to
        /// double is expected.
        /// </summary>
        private static double SelectDifference(NumberDifferencePair<double, double> d)
        {
            return d.difference;
        }

        /// <summary>
        /// Takes Math.Abs of number and ignores difference. Both -3.2 and 3.2 give 3.2, so sorting
        /// or taking a minimum by this key treats values of opposite sign alike. NaN stays NaN.
        /// </summary>
        private static double SelectAbsNumber(NumberDifferencePair<double, double> d)
        {
            return Math.Abs(d.number);
        }

        /// <summary>
        /// Returns number with its sign kept. Unlike SelectAbsNumber, -3.2 gives -3.2, so an
        /// ascending order by this key puts negative numbers first.
        /// </summary>
        private static double SelectNumber(NumberDifferencePair<double, double> d)
        {
            return d.number;
        }

        /// <summary>
        /// Returns the same field as SelectNumber with no extra step, so the two give equal results
        /// for every pair. Either can be used as the selector.
        /// </summary>
        private static double SelectNumberAsDouble(NumberDifferencePair<double, double> d)
        {
            return d.number;
        }
    }
}
