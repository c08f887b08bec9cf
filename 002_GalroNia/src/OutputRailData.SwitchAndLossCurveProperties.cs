/*
 * Exposes the values shown by the OutputRailData control as CLR properties, each a thin wrapper
 * whose getter casts GetValue of a matching ...Property identifier and whose setter forwards to
 * SetValue, so every value is held by the WPF dependency property system rather than in a backing
 * field. The properties fall into four parallel device groups (control and sync device for stage 1
 * and for stage 2), then rail-level results, then loss-curve fit values. The fit values are laid
 * out as named cells of two grids, with string forms of the first grid's rows beside them. No
 * wrapper reads or writes any property other than its own, so they can be set in any order and
 * each keeps only what was last written to it.
 */
using MathNet.Numerics.LinearAlgebra;
using System.Windows.Controls;

namespace GalroNia;


public partial class OutputRailData : Control
{

    

    //Define the Dependency Properties. This is what allows the user interface to bind to the data values
    public double Qg2ControlStage1 { get { return (double)GetValue(Qg2ControlStage1Property); } set { SetValue(Qg2ControlStage1Property, value); } }
    /// <summary>
    /// Control stage 1 values are read back with a (double) cast, which unboxes the stored object,
    /// so the value held must be a boxed double; a stored int or null throws on read instead of
    /// converting. WPF bindings, styles and animations call SetValue directly and do not pass
    /// through this setter, so any logic added inside a setter would be skipped on bound updates.
    /// </summary>
    public double VmillerControlStage1 { get { return (double)GetValue(VmillerControlStage1Property); } set { SetValue(VmillerControlStage1Property, value); } }
    public double VthControlStage1 { get { return (double)GetValue(VthControlStage1Property); } set { SetValue(VthControlStage1Property, value); } }
    public double RgControlStage1 { get { return (double)GetValue(RgControlStage1Property); } set { SetValue(RgControlStage1Property, value); } }
    /// <summary>
    /// String properties cast with (string), which lets a null stored value come back as null, so
    /// code that reads vendor, package, note or part-name text must handle null where the double
    /// properties cannot return it.
    /// </summary>
    public string VendorControlStage1 { get { return (string)GetValue(VendorControlStage1Property); } set { SetValue(VendorControlStage1Property, value); } }
    /// <summary>
    /// Each double is stored exactly as written: the wrappers apply no range check, unit conversion
    /// or rounding, so zero, negative, NaN or infinite values pass through unchanged to whatever
    /// binds to them.
    /// </summary>
    public double VdssControlStage1 { get { return (double)GetValue(VdssControlStage1Property); } set { SetValue(VdssControlStage1Property, value); } }
    public double VdiodeControlStage1 { get { return (double)GetValue(VdiodeControlStage1Property); } set { SetValue(VdiodeControlStage1Property, value); } }
    /// <summary>
    /// The three size values are independent of each other and of the package text; changing
    /// PackageControlStage1 does not update them, so a writer must set all four together to keep
    /// them consistent.
    /// </summary>
    public double LengthControlStage1 { get { return (double)GetValue(LengthControlStage1Property); } set { SetValue(LengthControlStage1Property, value); } }
    public double WidthControlStage1 { get { return (double)GetValue(WidthControlStage1Property); } set { SetValue(WidthControlStage1Property, value); } }
    public double HeightControlStage1 { get { return (double)GetValue(HeightControlStage1Property); } set { SetValue(HeightControlStage1Property, value); } }
    public string PackageControlStage1 { get { return (string)GetValue(PackageControlStage1Property); } set { SetValue(PackageControlStage1Property, value); } }
    public string UserNoteControlStage1 { get { return (string)GetValue(UserNoteControlStage1Property); } set { SetValue(UserNoteControlStage1Property, value); } }
    /// <summary>
    /// Each stage group ends with package text, user note and this value in the same order, which
    /// keeps the four device groups parallel when read side by side.
    /// </summary>
    public double ThetaJXControlStage1 { get { return (double)GetValue(ThetaJXControlStage1Property); } set { SetValue(ThetaJXControlStage1Property, value); } }

    /// <summary>
    /// Sync stage 1 carries the same parameter set as the control device, though RgSyncStage1 and
    /// VdiodeSyncStage1 sit right after QgSyncStage1; declaration order has no run-time effect
    /// because each wrapper is tied only to its own identifier.
    /// </summary>
    public string PartNameSyncStage1 { get { return (string)GetValue(PartNameSyncStage1Property); } set { SetValue(PartNameSyncStage1Property, value); } }
    /// <summary>
    /// NumFetsSyncStage1 is a double, not an integer, so a fractional count such as 1.5 can be
    /// stored; any code that uses it as a count must round or truncate it itself.
    /// </summary>
    public double NumFetsSyncStage1 { get { return (double)GetValue(NumFetsSyncStage1Property); } set { SetValue(NumFetsSyncStage1Property, value); } }
    /// <summary>
    /// RdsonSyncStage1, Rdson1SyncStage1 and Rdson2SyncStage1 are three separate stored values;
    /// none is computed from the others here, so writing one leaves the other two as they were.
    /// </summary>
    public double RdsonSyncStage1 { get { return (double)GetValue(RdsonSyncStage1Property); } set { SetValue(RdsonSyncStage1Property, value); } }
    public double Rdson1SyncStage1 { get { return (double)GetValue(Rdson1SyncStage1Property); } set { SetValue(Rdson1SyncStage1Property, value); } }
    /// <summary>
    /// Vgs1 and Vgs2 are stored independently of the Rdson values beside them; nothing here checks
    /// that each pair was written together.
    /// </summary>
    public double Vgs1SyncStage1 { get { return (double)GetValue(Vgs1SyncStage1Property); } set { SetValue(Vgs1SyncStage1Property, value); } }
    public double Vgs2SyncStage1 { get { return (double)GetValue(Vgs2SyncStage1Property); } set { SetValue(Vgs2SyncStage1Property, value); } }
    public double QgSyncStage1 { get { return (double)GetValue(QgSyncStage1Property); } set { SetValue(QgSyncStage1Property, value); } }
    public double RgSyncStage1 { get { return (double)GetValue(RgSyncStage1Property); } set { SetValue(RgSyncStage1Property, value); } }
    public double VdiodeSyncStage1 { get { return (double)GetValue(VdiodeSyncStage1Property); } set { SetValue(VdiodeSyncStage1Property, value); } }
    public string VendorSyncStage1 { get { return (string)GetValue(VendorSyncStage1Property); } set { SetValue(VendorSyncStage1Property, value); } }
    /// <summary>
    /// Writing a value equal to the current one through SetValue raises no property-changed
    /// notification, so bound text will not refresh for a repeated identical write.
    /// </summary>
    public double VdssSyncStage1 { get { return (double)GetValue(VdssSyncStage1Property); } set { SetValue(VdssSyncStage1Property, value); } }
    public double QgdSyncStage1 { get { return (double)GetValue(QgdSyncStage1Property); } set { SetValue(QgdSyncStage1Property, value); } }
    public double CossSyncStage1 { get { return (double)GetValue(CossSyncStage1Property); } set { SetValue(CossSyncStage1Property, value); } }
    public double Rdson2SyncStage1 { get { return (double)GetValue(Rdson2SyncStage1Property); } set { SetValue(Rdson2SyncStage1Property, value); } }
    /// <summary>
    /// Qg2SyncStage1 is stored apart from QgSyncStage1; neither wrapper reads the other, so the two
    /// can differ freely.
    /// </summary>
    public double Qg2SyncStage1 { get { return (double)GetValue(Qg2SyncStage1Property); } set { SetValue(Qg2SyncStage1Property, value); } }
    public double QgsSyncStage1 { get { return (double)GetValue(QgsSyncStage1Property); } set { SetValue(QgsSyncStage1Property, value); } }
    public double VmillerSyncStage1 { get { return (double)GetValue(VmillerSyncStage1Property); } set { SetValue(VmillerSyncStage1Property, value); } }
    public double VthSyncStage1 { get { return (double)GetValue(VthSyncStage1Property); } set { SetValue(VthSyncStage1Property, value); } }
    public double LengthSyncStage1 { get { return (double)GetValue(LengthSyncStage1Property); } set { SetValue(LengthSyncStage1Property, value); } }
    public double WidthSyncStage1 { get { return (double)GetValue(WidthSyncStage1Property); } set { SetValue(WidthSyncStage1Property, value); } }
    public double HeightSyncStage1 { get { return (double)GetValue(HeightSyncStage1Property); } set { SetValue(HeightSyncStage1Property, value); } }
    public string PackageSyncStage1 { get { return (string)GetValue(PackageSyncStage1Property); } set { SetValue(PackageSyncStage1Property, value); } }
    public string UserNoteSyncStage1 { get { return (string)GetValue(UserNoteSyncStage1Property); } set { SetValue(UserNoteSyncStage1Property, value); } }
    public double ThetaJXSyncStage1 { get { return (double)GetValue(ThetaJXSyncStage1Property); } set { SetValue(ThetaJXSyncStage1Property, value); } }


    /// <summary>
    /// Control stage 2 repeats the control stage 1 parameter set under the Stage2 suffix, beginning
    /// with the part name; each name differs from its stage 1 twin only in that suffix, so a stage
    /// 2 binding that names a Stage1 property silently shows stage 1 data.
    /// </summary>
    public string PartNameControlStage2 { get { return (string)GetValue(PartNameControlStage2Property); } set { SetValue(PartNameControlStage2Property, value); } }
    /// <summary>
    /// As in the sync groups, the device count is a double and may hold a fractional value.
    /// </summary>
    public double NumFetsControlStage2 { get { return (double)GetValue(NumFetsControlStage2Property); } set { SetValue(NumFetsControlStage2Property, value); } }
    public double RdsonControlStage2 { get { return (double)GetValue(RdsonControlStage2Property); } set { SetValue(RdsonControlStage2Property, value); } }
    public double Rdson1ControlStage2 { get { return (double)GetValue(Rdson1ControlStage2Property); } set { SetValue(Rdson1ControlStage2Property, value); } }
    public double Vgs1ControlStage2 { get { return (double)GetValue(Vgs1ControlStage2Property); } set { SetValue(Vgs1ControlStage2Property, value); } }
    public double Vgs2ControlStage2 { get { return (double)GetValue(Vgs2ControlStage2Property); } set { SetValue(Vgs2ControlStage2Property, value); } }
    public double QgControlStage2 { get { return (double)GetValue(QgControlStage2Property); } set { SetValue(QgControlStage2Property, value); } }
    public double QgsControlStage2 { get { return (double)GetValue(QgsControlStage2Property); } set { SetValue(QgsControlStage2Property, value); } }
    public double QgdControlStage2 { get { return (double)GetValue(QgdControlStage2Property); } set { SetValue(QgdControlStage2Property, value); } }
    public double CossControlStage2 { get { return (double)GetValue(CossControlStage2Property); } set { SetValue(CossControlStage2Property, value); } }
    public double Rdson2ControlStage2 { get { return (double)GetValue(Rdson2ControlStage2Property); } set { SetValue(Rdson2ControlStage2Property, value); } }
    public double Qg2ControlStage2 { get { return (double)GetValue(Qg2ControlStage2Property); } set { SetValue(Qg2ControlStage2Property, value); } }
    public double VmillerControlStage2 { get { return (double)GetValue(VmillerControlStage2Property); } set { SetValue(VmillerControlStage2Property, value); } }
    public double VthControlStage2 { get { return (double)GetValue(VthControlStage2Property); } set { SetValue(VthControlStage2Property, value); } }
    public double RgControlStage2 { get { return (double)GetValue(RgControlStage2Property); } set { SetValue(RgControlStage2Property, value); } }
    public string VendorControlStage2 { get { return (string)GetValue(VendorControlStage2Property); } set { SetValue(VendorControlStage2Property, value); } }
    public double VdssControlStage2 { get { return (double)GetValue(VdssControlStage2Property); } set { SetValue(VdssControlStage2Property, value); } }
    public double VdiodeControlStage2 { get { return (double)GetValue(VdiodeControlStage2Property); } set { SetValue(VdiodeControlStage2Property, value); } }
    public double LengthControlStage2 { get { return (double)GetValue(LengthControlStage2Property); } set { SetValue(LengthControlStage2Property, value); } }
    public double WidthControlStage2 { get { return (double)GetValue(WidthControlStage2Property); } set { SetValue(WidthControlStage2Property, value); } }
    public double HeightControlStage2 { get { return (double)GetValue(HeightControlStage2Property); } set { SetValue(HeightControlStage2Property, value); } }
    public string PackageControlStage2 { get { return (string)GetValue(PackageControlStage2Property); } set { SetValue(PackageControlStage2Property, value); } }
    public string UserNoteControlStage2 { get { return (string)GetValue(UserNoteControlStage2Property); } set { SetValue(UserNoteControlStage2Property, value); } }
    public double ThetaJXControlStage2 { get { return (double)GetValue(ThetaJXControlStage2Property); } set { SetValue(ThetaJXControlStage2Property, value); } }

    /// <summary>
    /// Sync stage 2 mirrors sync stage 1 property for property, including the placement of Rg and
    /// Vdiode directly after Qg.
    /// </summary>
    public string PartNameSyncStage2 { get { return (string)GetValue(PartNameSyncStage2Property); } set { SetValue(PartNameSyncStage2Property, value); } }
    public double NumFetsSyncStage2 { get { return (double)GetValue(NumFetsSyncStage2Property); } set { SetValue(NumFetsSyncStage2Property, value); } }
    public double RdsonSyncStage2 { get { return (double)GetValue(RdsonSyncStage2Property); } set { SetValue(RdsonSyncStage2Property, value); } }
    public double Rdson1SyncStage2 { get { return (double)GetValue(Rdson1SyncStage2Property); } set { SetValue(Rdson1SyncStage2Property, value); } }
    public double Vgs1SyncStage2 { get { return (double)GetValue(Vgs1SyncStage2Property); } set { SetValue(Vgs1SyncStage2Property, value); } }
    public double Vgs2SyncStage2 { get { return (double)GetValue(Vgs2SyncStage2Property); } set { SetValue(Vgs2SyncStage2Property, value); } }
    public double QgSyncStage2 { get { return (double)GetValue(QgSyncStage2Property); } set { SetValue(QgSyncStage2Property, value); } }
    public double RgSyncStage2 { get { return (double)GetValue(RgSyncStage2Property); } set { SetValue(RgSyncStage2Property, value); } }
    public double VdiodeSyncStage2 { get { return (double)GetValue(VdiodeSyncStage2Property); } set { SetValue(VdiodeSyncStage2Property, value); } }
    public string VendorSyncStage2 { get { return (string)GetValue(VendorSyncStage2Property); } set { SetValue(VendorSyncStage2Property, value); } }
    public double VdssSyncStage2 { get { return (double)GetValue(VdssSyncStage2Property); } set { SetValue(VdssSyncStage2Property, value); } }
    public double QgdSyncStage2 { get { return (double)GetValue(QgdSyncStage2Property); } set { SetValue(QgdSyncStage2Property, value); } }
    public double CossSyncStage2 { get { return (double)GetValue(CossSyncStage2Property); } set { SetValue(CossSyncStage2Property, value); } }
    public double Rdson2SyncStage2 { get { return (double)GetValue(Rdson2SyncStage2Property); } set { SetValue(Rdson2SyncStage2Property, value); } }
    public double Qg2SyncStage2 { get { return (double)GetValue(Qg2SyncStage2Property); } set { SetValue(Qg2SyncStage2Property, value); } }
    public double QgsSyncStage2 { get { return (double)GetValue(QgsSyncStage2Property); } set { SetValue(QgsSyncStage2Property, value); } }
    public double VmillerSyncStage2 { get { return (double)GetValue(VmillerSyncStage2Property); } set { SetValue(VmillerSyncStage2Property, value); } }
    public double VthSyncStage2 { get { return (double)GetValue(VthSyncStage2Property); } set { SetValue(VthSyncStage2Property, value); } }
    public double LengthSyncStage2 { get { return (double)GetValue(LengthSyncStage2Property); } set { SetValue(LengthSyncStage2Property, value); } }
    public double WidthSyncStage2 { get { return (double)GetValue(WidthSyncStage2Property); } set { SetValue(WidthSyncStage2Property, value); } }
    public double HeightSyncStage2 { get { return (double)GetValue(HeightSyncStage2Property); } set { SetValue(HeightSyncStage2Property, value); } }
    public string PackageSyncStage2 { get { return (string)GetValue(PackageSyncStage2Property); } set { SetValue(PackageSyncStage2Property, value); } }
    public string UserNoteSyncStage2 { get { return (string)GetValue(UserNoteSyncStage2Property); } set { SetValue(UserNoteSyncStage2Property, value); } }
    /// <summary>
    /// ThetaJXSyncStage2 closes the last device group; the rail-level results that follow have no
    /// stage suffix.
    /// </summary>
    public double ThetaJXSyncStage2 { get { return (double)GetValue(ThetaJXSyncStage2Property); } set { SetValue(ThetaJXSyncStage2Property, value); } }

    
    /// <summary>
    /// Efficiency is stored as written with no clamp, so values below zero or above full scale are
    /// kept and shown as is.
    /// </summary>
    public double Efficiency { get { return (double)GetValue(EfficiencyProperty); } set { SetValue(EfficiencyProperty, value);} }
    /// <summary>
    /// VoutRipplePercent is a plain double like Efficiency; the wrapper does not scale it, so
    /// whatever number is written is exactly what is displayed.
    /// </summary>
    public double VoutRipplePercent { get { return (double)GetValue(VoutRipplePercentProperty); } set { SetValue(VoutRipplePercentProperty, value); } }

    /// <summary>
    /// Three coefficients indexed 2, 1 and 0 plus LossCurveR2 are four independent values; updating
    /// one does not refresh the others, so all four must be written together to describe one fit.
    /// </summary>
    public double LossCurveA2 { get { return (double)GetValue(LossCurveA2Property); } set { SetValue(LossCurveA2Property, value); } }
    public double LossCurveA1 { get { return (double)GetValue(LossCurveA1Property); } set { SetValue(LossCurveA1Property, value); } }
    public double LossCurveA0 { get { return (double)GetValue(LossCurveA0Property); } set { SetValue(LossCurveA0Property, value); } }
    public double LossCurveR2 { get { return (double)GetValue(LossCurveR2Property); } set { SetValue(LossCurveR2Property, value); } }

    /// <summary>
    /// Twelve doubles form a 3 by 4 grid named b{column}a{row}: rows a2, a1, a0 and columns b2, b1,
    /// b0, r2. For example, b1a2 is the cell in row a2, column b1. Declarations walk row a2 from b2
    /// to r2, then row a1, then row a0.
    /// </summary>
    public double LossCurveFit_BMatrix_b2a2 { get { return (double)GetValue(LossCurveFit_BMatrix_b2a2Property); } set { SetValue(LossCurveFit_BMatrix_b2a2Property, value); } }
    public double LossCurveFit_BMatrix_b1a2 { get { return (double)GetValue(LossCurveFit_BMatrix_b1a2Property); } set { SetValue(LossCurveFit_BMatrix_b1a2Property, value); } }
    public double LossCurveFit_BMatrix_b0a2 { get { return (double)GetValue(LossCurveFit_BMatrix_b0a2Property); } set { SetValue(LossCurveFit_BMatrix_b0a2Property, value); } }
    /// <summary>
    /// r2a2 is the fourth column of row a2; each row ends with its r2 cell in the same way.
    /// </summary>
    public double LossCurveFit_BMatrix_r2a2 { get { return (double)GetValue(LossCurveFit_BMatrix_r2a2Property); } set { SetValue(LossCurveFit_BMatrix_r2a2Property, value); } }
    /// <summary>
    /// Row a1 starts here, in the same column order b2, b1, b0, r2 as row a2.
    /// </summary>
    public double LossCurveFit_BMatrix_b2a1 { get { return (double)GetValue(LossCurveFit_BMatrix_b2a1Property); } set { SetValue(LossCurveFit_BMatrix_b2a1Property, value); } }
    public double LossCurveFit_BMatrix_b1a1 { get { return (double)GetValue(LossCurveFit_BMatrix_b1a1Property); } set { SetValue(LossCurveFit_BMatrix_b1a1Property, value); } }
    public double LossCurveFit_BMatrix_b0a1 { get { return (double)GetValue(LossCurveFit_BMatrix_b0a1Property); } set { SetValue(LossCurveFit_BMatrix_b0a1Property, value); } }
    public double LossCurveFit_BMatrix_r2a1 { get { return (double)GetValue(LossCurveFit_BMatrix_r2a1Property); } set { SetValue(LossCurveFit_BMatrix_r2a1Property, value); } }
    /// <summary>
    /// Row a0 starts here and ends with r2a0, completing the twelve cells.
    /// </summary>
    public double LossCurveFit_BMatrix_b2a0 { get { return (double)GetValue(LossCurveFit_BMatrix_b2a0Property); } set { SetValue(LossCurveFit_BMatrix_b2a0Property, value); } }
    public double LossCurveFit_BMatrix_b1a0 { get { return (double)GetValue(LossCurveFit_BMatrix_b1a0Property); } set { SetValue(LossCurveFit_BMatrix_b1a0Property, value); } }
    public double LossCurveFit_BMatrix_b0a0 { get { return (double)GetValue(LossCurveFit_BMatrix_b0a0Property); } set { SetValue(LossCurveFit_BMatrix_b0a0Property, value); } }
    public double LossCurveFit_BMatrix_r2a0 { get { return (double)GetValue(LossCurveFit_BMatrix_r2a0Property); } set { SetValue(LossCurveFit_BMatrix_r2a0Property, value); } }

    /// <summary>
    /// Text forms of grid rows a2, a1 and a0. They are stored separately from the twelve doubles
    /// and are not built from them here, so the text matches the numeric cells only if the writer
    /// sets both.
    /// </summary>
    public string LossCurveFit_BMatrix_RowA2 { get { return (string)GetValue(LossCurveFit_BMatrix_RowA2Property); } set { SetValue(LossCurveFit_BMatrix_RowA2Property, value); } }
    public string LossCurveFit_BMatrix_RowA1 { get { return (string)GetValue(LossCurveFit_BMatrix_RowA1Property); } set { SetValue(LossCurveFit_BMatrix_RowA1Property, value); } }
    public string LossCurveFit_BMatrix_RowA0 { get { return (string)GetValue(LossCurveFit_BMatrix_RowA0Property); } set { SetValue(LossCurveFit_BMatrix_RowA0Property, value); } }


    /// <summary>
    /// The second grid is named c{k}_b{j}a{i}: for each b-a pair there are four cells c2, c1, c0
    /// and r2. For example, c0_b1a2 is the c0 cell of pair b1a2. Pairs follow the first grid's
    /// order, with b varying fastest within each a: b2a2, b1a2, b0a2, then b2a1, and so on.
    /// </summary>
    public double LossCurveFit_CMatrix_c2_b2a2 { get { return (double)GetValue(LossCurveFit_CMatrix_c2_b2a2Property); } set { SetValue(LossCurveFit_CMatrix_c2_b2a2Property, value); } }
    public double LossCurveFit_CMatrix_c1_b2a2 { get { return (double)GetValue(LossCurveFit_CMatrix_c1_b2a2Property); } set { SetValue(LossCurveFit_CMatrix_c1_b2a2Property, value); } }
    public double LossCurveFit_CMatrix_c0_b2a2 { get { return (double)GetValue(LossCurveFit_CMatrix_c0_b2a2Property); } set { SetValue(LossCurveFit_CMatrix_c0_b2a2Property, value); } }
    /// <summary>
    /// r2_b2a2 closes the four cells of pair b2a2; each later pair likewise ends with its r2 cell
    /// before the next pair begins.
    /// </summary>
    public double LossCurveFit_CMatrix_r2_b2a2 { get { return (double)GetValue(LossCurveFit_CMatrix_r2_b2a2Property); } set { SetValue(LossCurveFit_CMatrix_r2_b2a2Property, value); } }
    /// <summary>
    /// Pair b1a2 starts here, still in row a2 of the pairing.
    /// </summary>
    public double LossCurveFit_CMatrix_c2_b1a2 { get { return (double)GetValue(LossCurveFit_CMatrix_c2_b1a2Property); } set { SetValue(LossCurveFit_CMatrix_c2_b1a2Property, value); } }
    public double LossCurveFit_CMatrix_c1_b1a2 { get { return (double)GetValue(LossCurveFit_CMatrix_c1_b1a2Property); } set { SetValue(LossCurveFit_CMatrix_c1_b1a2Property, value); } }
    public double LossCurveFit_CMatrix_c0_b1a2 { get { return (double)GetValue(LossCurveFit_CMatrix_c0_b1a2Property); } set { SetValue(LossCurveFit_CMatrix_c0_b1a2Property, value); } }
    public double LossCurveFit_CMatrix_r2_b1a2 { get { return (double)GetValue(LossCurveFit_CMatrix_r2_b1a2Property); } set { SetValue(LossCurveFit_CMatrix_r2_b1a2Property, value); } }
    /// <summary>
    /// Pair b0a2 is the last pair with a2; the pairs after it switch to a1.
    /// </summary>
    public double LossCurveFit_CMatrix_c2_b0a2 { get { return (double)GetValue(LossCurveFit_CMatrix_c2_b0a2Property); } set { SetValue(LossCurveFit_CMatrix_c2_b0a2Property, value); } }
    public double LossCurveFit_CMatrix_c1_b0a2 { get { return (double)GetValue(LossCurveFit_CMatrix_c1_b0a2Property); } set { SetValue(LossCurveFit_CMatrix_c1_b0a2Property, value); } }
    public double LossCurveFit_CMatrix_c0_b0a2 { get { return (double)GetValue(LossCurveFit_CMatrix_c0_b0a2Property); } set { SetValue(LossCurveFit_CMatrix_c0_b0a2Property, value); } }
    public double LossCurveFit_CMatrix_r2_b0a2 { get { return (double)GetValue(LossCurveFit_CMatrix_r2_b0a2Property); } set { SetValue(LossCurveFit_CMatrix_r2_b0a2Property, value); } }
    /// <summary>
    /// The a1 pairs begin here, again with b2 first.
    /// </summary>
    public double LossCurveFit_CMatrix_c2_b2a1 { get { return (double)GetValue(LossCurveFit_CMatrix_c2_b2a1Property); } set { SetValue(LossCurveFit_CMatrix_c2_b2a1Property, value); } }
    public double LossCurveFit_CMatrix_c1_b2a1 { get { return (double)GetValue(LossCurveFit_CMatrix_c1_b2a1Property); } set { SetValue(LossCurveFit_CMatrix_c1_b2a1Property, value); } }
    public double LossCurveFit_CMatrix_c0_b2a1 { get { return (double)GetValue(LossCurveFit_CMatrix_c0_b2a1Property); } set { SetValue(LossCurveFit_CMatrix_c0_b2a1Property, value); } }
    public double LossCurveFit_CMatrix_r2_b2a1 { get { return (double)GetValue(LossCurveFit_CMatrix_r2_b2a1Property); } set { SetValue(LossCurveFit_CMatrix_r2_b2a1Property, value); } }
    /// <summary>
    /// Pair b1a1 takes its four cells in the same c2, c1, c0, r2 order.
    /// </summary>
    public double LossCurveFit_CMatrix_c2_b1a1 { get { return (double)GetValue(LossCurveFit_CMatrix_c2_b1a1Property); } set { SetValue(LossCurveFit_CMatrix_c2_b1a1Property, value); } }
    public double LossCurveFit_CMatrix_c1_b1a1 { get { return (double)GetValue(LossCurveFit_CMatrix_c1_b1a1Property); } set { SetValue(LossCurveFit_CMatrix_c1_b1a1Property, value); } }
    public double LossCurveFit_CMatrix_c0_b1a1 { get { return (double)GetValue(LossCurveFit_CMatrix_c0_b1a1Property); } set { SetValue(LossCurveFit_CMatrix_c0_b1a1Property, value); } }
    public double LossCurveFit_CMatrix_r2_b1a1 { get { return (double)GetValue(LossCurveFit_CMatrix_r2_b1a1Property); } set { SetValue(LossCurveFit_CMatrix_r2_b1a1Property, value); } }
    /// <summary>
    /// Pair b0a1 closes the a1 pairs.
    /// </summary>
    public double LossCurveFit_CMatrix_c2_b0a1 { get { return (double)GetValue(LossCurveFit_CMatrix_c2_b0a1Property); } set { SetValue(LossCurveFit_CMatrix_c2_b0a1Property, value); } }
    public double LossCurveFit_CMatrix_c1_b0a1 { get { return (double)GetValue(LossCurveFit_CMatrix_c1_b0a1Property); } set { SetValue(LossCurveFit_CMatrix_c1_b0a1Property, value); } }
    public double LossCurveFit_CMatrix_c0_b0a1 { get { return (double)GetValue(LossCurveFit_CMatrix_c0_b0a1Property); } set { SetValue(LossCurveFit_CMatrix_c0_b0a1Property, value); } }
    public double LossCurveFit_CMatrix_r2_b0a1 { get { return (double)GetValue(LossCurveFit_CMatrix_r2_b0a1Property); } set { SetValue(LossCurveFit_CMatrix_r2_b0a1Property, value); } }
    /// <summary>
    /// The a0 pairs begin here, starting with b2a0.
    /// </summary>
    public double LossCurveFit_CMatrix_c2_b2a0 { get { return (double)GetValue(LossCurveFit_CMatrix_c2_b2a0Property); } set { SetValue(LossCurveFit_CMatrix_c2_b2a0Property, value); } }
    public double LossCurveFit_CMatrix_c1_b2a0 { get { return (double)GetValue(LossCurveFit_CMatrix_c1_b2a0Property); } set { SetValue(LossCurveFit_CMatrix_c1_b2a0Property, value); } }
    public double LossCurveFit_CMatrix_c0_b2a0 { get { return (double)GetValue(LossCurveFit_CMatrix_c0_b2a0Property); } set { SetValue(LossCurveFit_CMatrix_c0_b2a0Property, value); } }
    public double LossCurveFit_CMatrix_r2_b2a0 { get { return (double)GetValue(LossCurveFit_CMatrix_r2_b2a0Property); } set { SetValue(LossCurveFit_CMatrix_r2_b2a0Property, value); } }
    /// <summary>
    /// Pair b1a0 begins with its c2 and c1 cells; like every grid cell, each is an independent
    /// value with no check against the cells of the other grid.
    /// </summary>
    public double LossCurveFit_CMatrix_c2_b1a0 { get { return (double)GetValue(LossCurveFit_CMatrix_c2_b1a0Property); } set { SetValue(LossCurveFit_CMatrix_c2_b1a0Property, value); } }
    public double LossCurveFit_CMatrix_c1_b1a0 { get { return (double)GetValue(LossCurveFit_CMatrix_c1_b1a0Property); } set { SetValue(LossCurveFit_CMatrix_c1_b1a0Property, value); } }

}
