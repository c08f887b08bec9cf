/*
 * Registers the WPF dependency properties that store LossEstimateCtrl's values: loss totals and
 * their per-stage display copies, inductor and rail figures, capacitor losses, control and sync
 * MOSFET parameters for two stages, and control-IC thermal values. Each field is a static readonly
 * DependencyProperty created once during static initialisation of the type, in declaration order
 * within this file. Each name string must therefore be unique on this owner, or Register throws
 * and the type cannot initialise. Numeric properties are typed double with a boxed double default,
 * mostly 0; string properties pass no metadata and start as null; MOSFETpara properties start at
 * their type's default. No metadata here attaches change, coercion or validation callbacks, so
 * setting any value only stores it per instance and notifies bindings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace GalroNia
{
    public partial class LossEstimateCtrl : Control
    {
        //Loss estimate summary
        public static readonly DependencyProperty TotalNonSynchronousDiodeLossProperty =
            DependencyProperty.Register("TotalNonSynchronousDiodeLoss", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty TotalControlFetLossProperty =
            DependencyProperty.Register("TotalControlFetLoss", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Stage 1 display value stored apart from TotalControlFetLoss; nothing in this
        /// registration links the two, so they agree only when both are written.
        /// </summary>
        public static readonly DependencyProperty TotalControlFetLossStage1DisplayProperty =
            DependencyProperty.Register("TotalControlFetLossStage1Display", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Stage 2 counterpart of the display property above, with the same 0 default and the same
        /// independence from the total.
        /// </summary>
        public static readonly DependencyProperty TotalControlFetLossStage2DisplayProperty =
            DependencyProperty.Register("TotalControlFetLossStage2Display", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Reading this before any set or binding returns the shared default 0.0, never null,
        /// because the property type is the value type double.
        /// </summary>
        public static readonly DependencyProperty TotalSyncFetLossProperty =
            DependencyProperty.Register("TotalSyncFetLoss", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Sync FET stage 1 display value, kept in its own storage, so it can differ from
        /// TotalSyncFetLoss unless both are assigned.
        /// </summary>
        public static readonly DependencyProperty TotalSyncFetLossStage1DisplayProperty =
            DependencyProperty.Register("TotalSyncFetLossStage1Display", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Stage 2 sync display counterpart; it reads 0 on a fresh control until something sets it.
        /// </summary>
        public static readonly DependencyProperty TotalSyncFetLossStage2DisplayProperty =
            DependencyProperty.Register("TotalSyncFetLossStage2Display", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The inductor loss terms are three separate properties; the property system does not
        /// derive InductorTotalLoss from this one and InductorCoreLoss.
        /// </summary>
        public static readonly DependencyProperty InductorDCRLossProperty =
            DependencyProperty.Register("InductorDCRLoss", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, and set independently of the DCR and total values around it.
        /// </summary>
        public static readonly DependencyProperty InductorCoreLossProperty =
            DependencyProperty.Register("InductorCoreLoss", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// On a fresh control this reads 0 along with both parts, but a later change to either part
        /// leaves this value unchanged, because no callback is registered.
        /// </summary>
        public static readonly DependencyProperty InductorTotalLossProperty =
            DependencyProperty.Register("InductorTotalLoss", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// InductorTw and InductorDCRAtTw are separate values with no coercion between them; both
        /// start at 0.
        /// </summary>
        public static readonly DependencyProperty InductorTwProperty =
            DependencyProperty.Register("InductorTw", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Changing InductorTw does not refresh this value, because its metadata carries only a
        /// default.
        /// </summary>
        public static readonly DependencyProperty InductorDCRAtTwProperty =
            DependencyProperty.Register("InductorDCRAtTw", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// RailPLoss, RailPin, RailPout and RailEfficiency are each stored independently, so they
        /// stay consistent with one another only if the code that sets them keeps them so.
        /// </summary>
        public static readonly DependencyProperty RailPLossProperty =
            DependencyProperty.Register("RailPLoss", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0; no validation callback is given, so negative values are stored as they are
        /// set.
        /// </summary>
        public static readonly DependencyProperty RailPinProperty =
            DependencyProperty.Register("RailPin", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Same 0 default as RailPin, with no relationship between the two enforced here.
        /// </summary>
        public static readonly DependencyProperty RailPoutProperty =
            DependencyProperty.Register("RailPout", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0 rather than a computed ratio; no division happens in this file, so an unset
        /// control shows 0, not NaN, even while RailPin is also 0.
        /// </summary>
        public static readonly DependencyProperty RailEfficiencyProperty =
            DependencyProperty.Register("RailEfficiency", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        //Setup tab
        public static readonly DependencyProperty ExtvccVoltageProperty =
            DependencyProperty.Register("ExtvccVoltage", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        //Capacitor
        public static readonly DependencyProperty TotalCinLossProperty =
            DependencyProperty.Register("TotalCinLoss", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// TotalCinbLoss and TotalCincLoss differ from TotalCinLoss by one letter. A typo in a name
        /// string would silently register a new property rather than fail, unless it happens to
        /// duplicate an existing name.
        /// </summary>
        public static readonly DependencyProperty TotalCinbLossProperty =
            DependencyProperty.Register("TotalCinbLoss", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Third input capacitor term, 0 until set, and not summed into TotalCinLoss by any
        /// metadata here.
        /// </summary>
        public static readonly DependencyProperty TotalCincLossProperty =
            DependencyProperty.Register("TotalCincLoss", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The output capacitor losses follow the same three-name pattern as the input ones, and
        /// each defaults to 0.
        /// </summary>
        public static readonly DependencyProperty TotalCoutLossProperty =
            DependencyProperty.Register("TotalCoutLoss", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Independent of TotalCoutLoss; changing one does not update the other.
        /// </summary>
        public static readonly DependencyProperty TotalCoutbLossProperty =
            DependencyProperty.Register("TotalCoutbLoss", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Last capacitor term, which reads 0 until a value is set or bound.
        /// </summary>
        public static readonly DependencyProperty TotalCoutcLossProperty =
            DependencyProperty.Register("TotalCoutcLoss", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        //Control Fet Part 1 Stage 1
        public static readonly DependencyProperty ControlFetThermalImpedanceStage1Property =
            DependencyProperty.Register("ControlFetThermalImpedanceStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, and not tied by metadata to ControlFetThermalImpedanceStage1; any relation
        /// between impedance, loss and temperature rise is not enforced at this level.
        /// </summary>
        public static readonly DependencyProperty ControlFetTempRiseStage1Property =
            DependencyProperty.Register("ControlFetTempRiseStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// No PropertyMetadata is passed, so this string's default is null. Bindings or formatting
        /// that read it must accept null before a value arrives.
        /// </summary>
        public static readonly DependencyProperty ControlMosfetVendorStage1Property =
            DependencyProperty.Register("ControlMosfetVendorStage1", typeof(string), typeof(LossEstimateCtrl));
        /// <summary>
        /// Also null until set. Null and an empty string are different values to the property
        /// system, so moving between them raises change notification.
        /// </summary>
        public static readonly DependencyProperty ControlMosfetUserNoteStage1Property =
            DependencyProperty.Register("ControlMosfetUserNoteStage1", typeof(string), typeof(LossEstimateCtrl));
        //Control Fet Part 2 Stage 1
        public static readonly DependencyProperty VdssControlStage1Property =
            DependencyProperty.Register("VdssControlStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0; like VdssControlStage1, it has no validation, so any double, including
        /// negatives, is stored as given.
        /// </summary>
        public static readonly DependencyProperty VdiodeControlStage1Property =
            DependencyProperty.Register("VdiodeControlStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Part name string, null by default like the vendor and note fields of this stage.
        /// </summary>
        public static readonly DependencyProperty ControlMosfetPartNameStage1Property =
            DependencyProperty.Register("ControlMosfetPartNameStage1", typeof(string), typeof(LossEstimateCtrl));
        /// <summary>
        /// Defaults to 1, parsed from "1" to 1.0, not 0. The type is double with no validation
        /// callback, so 0, negatives and fractions such as 1.5 are all stored if set.
        /// </summary>
        public static readonly DependencyProperty NumOfControlMosfetsStage1Property =
            DependencyProperty.Register("NumOfControlMosfetsStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("1")));
        /// <summary>
        /// RdsControlStage1 is registered separately from RdsOn1ControlStage1 and
        /// RdsOn2ControlStage1 that follow; none of them is computed from the others here.
        /// </summary>
        public static readonly DependencyProperty RdsControlStage1Property =
            DependencyProperty.Register("RdsControlStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, stored independently of RdsControlStage1 above.
        /// </summary>
        public static readonly DependencyProperty RdsOn1ControlStage1Property =
            DependencyProperty.Register("RdsOn1ControlStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Vgs1 and Vgs2 are two independent doubles, each starting at 0.
        /// </summary>
        public static readonly DependencyProperty Vgs1ControlStage1Property =
            DependencyProperty.Register("Vgs1ControlStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0 like Vgs1ControlStage1, with nothing here keeping the two values distinct.
        /// </summary>
        public static readonly DependencyProperty Vgs2ControlStage1Property =
           DependencyProperty.Register("Vgs2ControlStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The slope is its own stored property, not derived from the Rds or Vgs values by any
        /// callback in this registration.
        /// </summary>
        public static readonly DependencyProperty RdsControlStage1SlopeProperty =
            DependencyProperty.Register("RdsControlStage1Slope", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Qg, Qgs and Qgd are three independent doubles, each 0 until set, with no coercion
        /// relating them.
        /// </summary>
        public static readonly DependencyProperty QgControlStage1Property =
            DependencyProperty.Register("QgControlStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0; setting Qg does not change this value.
        /// </summary>
        public static readonly DependencyProperty QgsControlStage1Property =
            DependencyProperty.Register("QgsControlStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, and independent of Qg and Qgs.
        /// </summary>
        public static readonly DependencyProperty QgdControlStage1Property =
            DependencyProperty.Register("QgdControlStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Coss for the control FET stage 1, stored as a double that starts at 0.
        /// </summary>
        public static readonly DependencyProperty CossControlStage1Property =
            DependencyProperty.Register("CossControlStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// RdsOn2 and Qg2 form a second set beside RdsOn1 and Qg, with the same 0 default.
        /// </summary>
        public static readonly DependencyProperty RdsOn2ControlStage1Property =
            DependencyProperty.Register("RdsOn2ControlStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, separate from QgControlStage1 above.
        /// </summary>
        public static readonly DependencyProperty Qg2ControlStage1Property =
            DependencyProperty.Register("Qg2ControlStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0; values are not checked against VthControlStage1.
        /// </summary>
        public static readonly DependencyProperty VmillerControlStage1Property =
            DependencyProperty.Register("VmillerControlStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, stored independently of the Miller value.
        /// </summary>
        public static readonly DependencyProperty VthControlStage1Property =
            DependencyProperty.Register("VthControlStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Last numeric control FET stage 1 parameter in this group, 0 until set.
        /// </summary>
        public static readonly DependencyProperty RgateControlStage1Property =
            DependencyProperty.Register("RgateControlStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        //Control Fet Part 3 Stage 1
        public static readonly DependencyProperty ControlMosfetPackageStage1Property =
            DependencyProperty.Register("ControlMosfetPackageStage1", typeof(string), typeof(LossEstimateCtrl));
        /// <summary>
        /// MOSFETpara-typed property with an empty PropertyMetadata, so there is no explicit
        /// default and it starts at the type's default. No callback copies its contents into the
        /// individual Stage 1 fields above, or the reverse.
        /// </summary>
        public static readonly DependencyProperty ControlMOSparaStage1Property =
           DependencyProperty.Register("ControlMOSparaStage1", typeof(MOSFETpara), typeof(LossEstimateCtrl),
               new PropertyMetadata());
        /// <summary>
        /// Length, width and height are each 0 until set, and nothing here requires positive
        /// values.
        /// </summary>
        public static readonly DependencyProperty LengthControlStage1Property =
            DependencyProperty.Register("LengthControlStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Independent of the length value; updating one leaves the others unchanged.
        /// </summary>
        public static readonly DependencyProperty WidthControlStage1Property =
            DependencyProperty.Register("WidthControlStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Last control FET stage 1 dimension, with the same 0 default.
        /// </summary>
        public static readonly DependencyProperty HeightControlStage1Property =
            DependencyProperty.Register("HeightControlStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        //Sync Fet Part 1 Stage 1
        public static readonly DependencyProperty SyncFetThermalImpedanceStage1Property =
            DependencyProperty.Register("SyncFetThermalImpedanceStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Sync FET stage 1 temperature rise, default 0, stored separately from the thermal
        /// impedance above.
        /// </summary>
        public static readonly DependencyProperty SyncFetTempRiseStage1Property =
            DependencyProperty.Register("SyncFetTempRiseStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Null until set, as no metadata is passed for this string.
        /// </summary>
        public static readonly DependencyProperty SyncMosfetVendorStage1Property =
            DependencyProperty.Register("SyncMosfetVendorStage1", typeof(string), typeof(LossEstimateCtrl));
        /// <summary>
        /// User note string, null on a fresh control.
        /// </summary>
        public static readonly DependencyProperty SyncMosfetUserNoteStage1Property =
            DependencyProperty.Register("SyncMosfetUserNoteStage1", typeof(string), typeof(LossEstimateCtrl));
        //Sync Fet Part 2 Stage 1
        public static readonly DependencyProperty VdssSyncStage1Property =
            DependencyProperty.Register("VdssSyncStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Qgs and Qgd for the sync stage 1 appear here, while QgSyncStage1 is registered later in
        /// Part 3. Order affects only initialisation sequence, not behaviour.
        /// </summary>
        public static readonly DependencyProperty QgsSyncStage1Property =
            DependencyProperty.Register("QgsSyncStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, independent of QgsSyncStage1.
        /// </summary>
        public static readonly DependencyProperty QgdSyncStage1Property =
            DependencyProperty.Register("QgdSyncStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Sync Coss, 0 until set.
        /// </summary>
        public static readonly DependencyProperty CossSyncStage1Property =
            DependencyProperty.Register("CossSyncStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Sync names use Rds1/Rds2 where the control FET uses RdsOn1/RdsOn2, so bindings must use
        /// each name string exactly as registered.
        /// </summary>
        public static readonly DependencyProperty Rds2SyncStage1Property =
            DependencyProperty.Register("Rds2SyncStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Stored slope for the sync FET, not recomputed from Rds1, Rds2 or the Vgs values.
        /// </summary>
        public static readonly DependencyProperty RdsSyncStage1SlopeProperty =
            DependencyProperty.Register("RdsSyncStage1Slope", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, separate from QgSyncStage1.
        /// </summary>
        public static readonly DependencyProperty Qg2SyncStage1Property =
            DependencyProperty.Register("Qg2SyncStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, with no validation.
        /// </summary>
        public static readonly DependencyProperty VmillerSyncStage1Property =
            DependencyProperty.Register("VmillerSyncStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, and independent of the Miller value above.
        /// </summary>
        public static readonly DependencyProperty VthSyncStage1Property =
            DependencyProperty.Register("VthSyncStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        //Sync Fet Part 3 Stage 1
        public static readonly DependencyProperty SyncMosfetPartNameStage1Property =
            DependencyProperty.Register("SyncMosfetPartNameStage1", typeof(string), typeof(LossEstimateCtrl));
        /// <summary>
        /// Package string, null until set. In this stage the sync part name sits in Part 3, while
        /// the control part name sits in Part 2.
        /// </summary>
        public static readonly DependencyProperty SyncMosfetPackageStage1Property =
            DependencyProperty.Register("SyncMosfetPackageStage1", typeof(string), typeof(LossEstimateCtrl));
        /// <summary>
        /// The sync FET count defaults to 1, like the control count, and is an unvalidated double.
        /// </summary>
        public static readonly DependencyProperty NumOfSyncMosfetsStage1Property =
            DependencyProperty.Register("NumOfSyncMosfetsStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("1")));
        /// <summary>
        /// Default 0, not derived from Rds1SyncStage1 or Rds2SyncStage1.
        /// </summary>
        public static readonly DependencyProperty RdsSyncStage1Property =
            DependencyProperty.Register("RdsSyncStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0; its counterpart Rds2SyncStage1 is registered in Part 2 above.
        /// </summary>
        public static readonly DependencyProperty Rds1SyncStage1Property =
            DependencyProperty.Register("Rds1SyncStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0; Vgs1 and Vgs2 are not checked against each other.
        /// </summary>
        public static readonly DependencyProperty Vgs1SyncStage1Property =
            DependencyProperty.Register("Vgs1SyncStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, like Vgs1SyncStage1.
        /// </summary>
        public static readonly DependencyProperty Vgs2SyncStage1Property =
            DependencyProperty.Register("Vgs2SyncStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0 and independent of QgsSyncStage1 and QgdSyncStage1.
        /// </summary>
        public static readonly DependencyProperty QgSyncStage1Property =
            DependencyProperty.Register("QgSyncStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Sync gate resistance, 0 until set.
        /// </summary>
        public static readonly DependencyProperty RgateSyncStage1Property =
            DependencyProperty.Register("RgateSyncStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Named VdiodeSyncFets, in the plural, unlike VdiodeControlStage1, and bindings must match
        /// that exact string; default 0.
        /// </summary>
        public static readonly DependencyProperty VdiodeSyncFetsStage1Property =
            DependencyProperty.Register("VdiodeSyncFetsStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        //Sync Fet Part 4 Stage 1
        public static readonly DependencyProperty SyncMOSparaStage1Property =
            DependencyProperty.Register("SyncMOSparaStage1", typeof(MOSFETpara), typeof(LossEstimateCtrl),
                new PropertyMetadata());
        /// <summary>
        /// Sync stage 1 dimensions are each 0 until set, and the MOSFETpara value above is not
        /// linked to them.
        /// </summary>
        public static readonly DependencyProperty LengthSyncStage1Property =
            DependencyProperty.Register("LengthSyncStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Independent of the length value, with a 0 default.
        /// </summary>
        public static readonly DependencyProperty WidthSyncStage1Property =
            DependencyProperty.Register("WidthSyncStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0; the last stage 1 field.
        /// </summary>
        public static readonly DependencyProperty HeightSyncStage1Property =
            DependencyProperty.Register("HeightSyncStage1", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        //Control Fet Part I Stage 2
        public static readonly DependencyProperty ControlFetThermalImpedanceStage2Property =
            DependencyProperty.Register("ControlFetThermalImpedanceStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// The stage 2 blocks repeat the stage 1 names one for one with a Stage2 suffix. Each pair
        /// needs distinct strings, or registration throws on the duplicate.
        /// </summary>
        public static readonly DependencyProperty ControlFetTempRiseStage2Property =
            DependencyProperty.Register("ControlFetTempRiseStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Null default, as no metadata is given.
        /// </summary>
        public static readonly DependencyProperty ControlMosfetVendorStage2Property =
            DependencyProperty.Register("ControlMosfetVendorStage2", typeof(string), typeof(LossEstimateCtrl));
        /// <summary>
        /// Null until set, like the stage 1 note.
        /// </summary>
        public static readonly DependencyProperty ControlMosfetUserNoteStage2Property =
            DependencyProperty.Register("ControlMosfetUserNoteStage2", typeof(string), typeof(LossEstimateCtrl));
        //Control Fet Part 2 Stage 2
        public static readonly DependencyProperty VdssControlStage2Property =
            DependencyProperty.Register("VdssControlStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, independent of VdiodeControlStage1.
        /// </summary>
        public static readonly DependencyProperty VdiodeControlStage2Property =
            DependencyProperty.Register("VdiodeControlStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Stage 2 control part name, null by default.
        /// </summary>
        public static readonly DependencyProperty ControlMosfetPartNameStage2Property =
            DependencyProperty.Register("ControlMosfetPartNameStage2", typeof(string), typeof(LossEstimateCtrl));
        /// <summary>
        /// Count defaults to 1 for stage 2 as well; any double is accepted.
        /// </summary>
        public static readonly DependencyProperty NumOfControlMosfetsStage2Property =
            DependencyProperty.Register("NumOfControlMosfetsStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("1")));
        /// <summary>
        /// Stage 2 Rds values are stored apart from their stage 1 counterparts, so setting one
        /// stage never changes the other.
        /// </summary>
        public static readonly DependencyProperty RdsControlStage2Property =
            DependencyProperty.Register("RdsControlStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, separate from RdsControlStage2.
        /// </summary>
        public static readonly DependencyProperty RdsOn1ControlStage2Property =
            DependencyProperty.Register("RdsOn1ControlStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, independent of Vgs2ControlStage2.
        /// </summary>
        public static readonly DependencyProperty Vgs1ControlStage2Property =
            DependencyProperty.Register("Vgs1ControlStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, like Vgs1ControlStage2.
        /// </summary>
        public static readonly DependencyProperty Vgs2ControlStage2Property =
           DependencyProperty.Register("Vgs2ControlStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Stored slope for stage 2, not derived from the Rds or Vgs values here.
        /// </summary>
        public static readonly DependencyProperty RdsControlStage2SlopeProperty =
            DependencyProperty.Register("RdsControlStage2Slope", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Stage 2 Qg, 0 until set.
        /// </summary>
        public static readonly DependencyProperty QgControlStage2Property =
            DependencyProperty.Register("QgControlStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, independent of QgControlStage2.
        /// </summary>
        public static readonly DependencyProperty QgsControlStage2Property =
            DependencyProperty.Register("QgsControlStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, like QgsControlStage2.
        /// </summary>
        public static readonly DependencyProperty QgdControlStage2Property =
            DependencyProperty.Register("QgdControlStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Stage 2 Coss, 0 until set.
        /// </summary>
        public static readonly DependencyProperty CossControlStage2Property =
            DependencyProperty.Register("CossControlStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, stored apart from RdsOn1ControlStage2.
        /// </summary>
        public static readonly DependencyProperty RdsOn2ControlStage2Property =
            DependencyProperty.Register("RdsOn2ControlStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, separate from QgControlStage2.
        /// </summary>
        public static readonly DependencyProperty Qg2ControlStage2Property =
            DependencyProperty.Register("Qg2ControlStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, with no validation.
        /// </summary>
        public static readonly DependencyProperty VmillerControlStage2Property =
            DependencyProperty.Register("VmillerControlStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, independent of the stage 2 Miller value.
        /// </summary>
        public static readonly DependencyProperty VthControlStage2Property =
            DependencyProperty.Register("VthControlStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Stage 2 gate resistance, 0 until set.
        /// </summary>
        public static readonly DependencyProperty RgateControlStage2Property =
            DependencyProperty.Register("RgateControlStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        //Control Fet Part3 Stage 2
        public static readonly DependencyProperty ControlMosfetPackageStage2Property =
            DependencyProperty.Register("ControlMosfetPackageStage2", typeof(string), typeof(LossEstimateCtrl));
        /// <summary>
        /// Stage 2 MOSFETpara with no explicit default. It is distinct from ControlMOSparaStage1,
        /// and nothing here syncs it with the stage 2 fields.
        /// </summary>
        public static readonly DependencyProperty ControlMOSparaStage2Property =
           DependencyProperty.Register("ControlMOSparaStage2", typeof(MOSFETpara), typeof(LossEstimateCtrl),
               new PropertyMetadata());
        /// <summary>
        /// Stage 2 dimensions each start at 0.
        /// </summary>
        public static readonly DependencyProperty LengthControlStage2Property =
            DependencyProperty.Register("LengthControlStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Independent of LengthControlStage2.
        /// </summary>
        public static readonly DependencyProperty WidthControlStage2Property =
            DependencyProperty.Register("WidthControlStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0.
        /// </summary>
        public static readonly DependencyProperty HeightControlStage2Property =
            DependencyProperty.Register("HeightControlStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        //Sync Fet Part1 Stage 2
        public static readonly DependencyProperty SyncFetThermalImpedanceStage2Property =
            DependencyProperty.Register("SyncFetThermalImpedanceStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Sync stage 2 temperature rise, 0 until set and not computed from the impedance above.
        /// </summary>
        public static readonly DependencyProperty SyncFetTempRiseStage2Property =
            DependencyProperty.Register("SyncFetTempRiseStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Null until set.
        /// </summary>
        public static readonly DependencyProperty SyncMosfetVendorStage2Property =
            DependencyProperty.Register("SyncMosfetVendorStage2", typeof(string), typeof(LossEstimateCtrl));
        /// <summary>
        /// Null default, like the other note strings.
        /// </summary>
        public static readonly DependencyProperty SyncMosfetUserNoteStage2Property =
            DependencyProperty.Register("SyncMosfetUserNoteStage2", typeof(string), typeof(LossEstimateCtrl));
        //Sync Fet Part 2 Stage 2
        public static readonly DependencyProperty VdssSyncStage2Property =
            DependencyProperty.Register("VdssSyncStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0, separate from the stage 1 value.
        /// </summary>
        public static readonly DependencyProperty QgsSyncStage2Property =
            DependencyProperty.Register("QgsSyncStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0.
        /// </summary>
        public static readonly DependencyProperty QgdSyncStage2Property =
            DependencyProperty.Register("QgdSyncStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Sync stage 2 Coss, 0 until set.
        /// </summary>
        public static readonly DependencyProperty CossSyncStage2Property =
            DependencyProperty.Register("CossSyncStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Keeps the Rds2 naming of the sync stage 1 block.
        /// </summary>
        public static readonly DependencyProperty Rds2SyncStage2Property =
            DependencyProperty.Register("Rds2SyncStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Stored slope, not derived.
        /// </summary>
        public static readonly DependencyProperty RdsSyncStage2SlopeProperty =
            DependencyProperty.Register("RdsSyncStage2Slope", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0.
        /// </summary>
        public static readonly DependencyProperty Qg2SyncStage2Property =
            DependencyProperty.Register("Qg2SyncStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0.
        /// </summary>
        public static readonly DependencyProperty VmillerSyncStage2Property =
            DependencyProperty.Register("VmillerSyncStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0.
        /// </summary>
        public static readonly DependencyProperty VthSyncStage2Property =
            DependencyProperty.Register("VthSyncStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        //Sync Fet Part 3 Stage 2
        public static readonly DependencyProperty SyncMosfetPartNameStage2Property =
            DependencyProperty.Register("SyncMosfetPartNameStage2", typeof(string), typeof(LossEstimateCtrl));
        /// <summary>
        /// Null until set.
        /// </summary>
        public static readonly DependencyProperty SyncMosfetPackageStage2Property =
            DependencyProperty.Register("SyncMosfetPackageStage2", typeof(string), typeof(LossEstimateCtrl));
        /// <summary>
        /// Sync stage 2 count defaults to 1, unvalidated.
        /// </summary>
        public static readonly DependencyProperty NumOfSyncMosfetsStage2Property =
            DependencyProperty.Register("NumOfSyncMosfetsStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("1")));
        /// <summary>
        /// Default 0.
        /// </summary>
        public static readonly DependencyProperty RdsSyncStage2Property =
            DependencyProperty.Register("RdsSyncStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0.
        /// </summary>
        public static readonly DependencyProperty Rds1SyncStage2Property =
            DependencyProperty.Register("Rds1SyncStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0.
        /// </summary>
        public static readonly DependencyProperty Vgs1SyncStage2Property =
            DependencyProperty.Register("Vgs1SyncStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0.
        /// </summary>
        public static readonly DependencyProperty Vgs2SyncStage2Property =
            DependencyProperty.Register("Vgs2SyncStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0.
        /// </summary>
        public static readonly DependencyProperty QgSyncStage2Property =
            DependencyProperty.Register("QgSyncStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0.
        /// </summary>
        public static readonly DependencyProperty RgateSyncStage2Property =
            DependencyProperty.Register("RgateSyncStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Keeps the plural VdiodeSyncFets naming; default 0.
        /// </summary>
        public static readonly DependencyProperty VdiodeSyncFetsStage2Property =
            DependencyProperty.Register("VdiodeSyncFetsStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        //Sync Fet Part 4 Stage 2
        public static readonly DependencyProperty SyncMOSparaStage2Property =
            DependencyProperty.Register("SyncMOSparaStage2", typeof(MOSFETpara), typeof(LossEstimateCtrl),
                new PropertyMetadata());
        /// <summary>
        /// Sync stage 2 dimensions are each 0 until set and not linked to SyncMOSparaStage2.
        /// </summary>
        public static readonly DependencyProperty LengthSyncStage2Property =
            DependencyProperty.Register("LengthSyncStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0.
        /// </summary>
        public static readonly DependencyProperty WidthSyncStage2Property =
            DependencyProperty.Register("WidthSyncStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0.
        /// </summary>
        public static readonly DependencyProperty HeightSyncStage2Property =
            DependencyProperty.Register("HeightSyncStage2", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        //Control IC
        public static readonly DependencyProperty IcThetaJAProperty =
            DependencyProperty.Register("IcThetaJA", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Apart from the MOSFET counts, this is the only default other than 0 here: "25" parses to
        /// 25.0, and that is what reads back until a value is set or bound.
        /// </summary>
        public static readonly DependencyProperty IcTaProperty =
            DependencyProperty.Register("IcTa", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("25")));
        /// <summary>
        /// IcTempRise and IcTj are stored separately, and no callback recomputes IcTj from IcTa and
        /// IcTempRise. With the defaults, IcTj reads 0 even though IcTa reads 25.
        /// </summary>
        public static readonly DependencyProperty IcTempRiseProperty =
            DependencyProperty.Register("IcTempRise", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        public static readonly DependencyProperty IcTjProperty =
            DependencyProperty.Register("IcTj", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
        /// <summary>
        /// Default 0; like the other totals, the property system does not sum it from anything.
        /// </summary>
        public static readonly DependencyProperty TotalIcLossProperty =
            DependencyProperty.Register("TotalIcLoss", typeof(double), typeof(LossEstimateCtrl),
                new PropertyMetadata(Convert.ToDouble("0")));
    }
}
