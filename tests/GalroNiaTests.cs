using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Reflection;
using System.Xml.Linq;
using System.Data.Objects.DataClasses;
using GalroNia;
using Xunit;

public class GalroNiaTests
{
    // A 12 V -> 3.3 V, 10 A, 500 kHz single-phase synchronous buck in peak current mode with
    // resistor sensing: 1.5 uH, 3 mOhm sense resistor, 2 x 330 uF bulk and 2 x 100 uF ceramic
    // output capacitors, Gm compensator Rth 10 kOhm / Cth 2.2 nF / Cthp 100 pF, 45.3k/10k divider.
    class Buck
    {
        public string ControlType = "PeakCurrentMode";
        public double Vin = 12, Vo = 3.3, Io = 10, Fs = 500e3, Lo = 1.5e-6, DCR = 2e-3, Rsense = 3e-3, NPh = 1;
        public double Cob = 330e-6, ESRb = 9e-3, ESLb = 1e-9, Numb = 2;
        public double Coc = 100e-6, ESRc = 2e-3, ESLc = 0.5e-9, Numc = 2;
        public double Gm = 2e-3, Roth = 2e6, Rth = 10e3, Cth = 2.2e-9, Cthp = 100e-12;
        public double RfbTop = 45.3e3, RfbBot = 10e3, CfbTop = 0, Vref = 0.6;
        public double Ilim = 0.075, Vith = 1.2, OpAmpHFPole = 10e6;
        public double[] SlopCompSlop = Enumerable.Repeat(0.01, 101).ToArray();
        public bool ExcludeFBDividerGain = false;
        // Current sensing: 1 = sense resistor, 0 = inductor DCR through the SenseRs/SenseC filter (SenseRp across SenseC).
        public double SenseConfig = 1, SenseRs = 0, SenseC = 0, SenseRp = 0;

        public Complex Tv(double f) => new TransferFunc().Tv(freq: f,
            Cob: Cob, ESRb: ESRb, ESLb: ESLb, Numb: Numb, EquivCoc: Coc, EquivESRc: ESRc, EquivESLc: ESLc, EquivNumc: Numc,
            Vin: Vin, Vo: Vo, Io: Io, Fs: Fs, Lo: Lo, DCR: DCR, SenseC: SenseC, SenseRs: SenseRs, SenseRp: SenseRp, SlopCompSlop: SlopCompSlop,
            Ilim: Ilim, Vith: Vith, RfbTopActual: RfbTop, RfbBotActual: RfbBot, CfbTopActual: CfbTop, CfbBotActual: 0,
            Cthp: Cthp, IntCthp: 0, Cth: Cth, IntCth: 0, Rth: Rth, IntRth: 0, Roth: Roth, Gm: Gm, Rsense: Rsense, CurrentSensingConfigurationType: SenseConfig,
            CompConfigurationType: 0, CanDisableInterComp: false, HasInterComp: false, Ccomp: 0, IlimOfSlopeCompSlope: Ilim, NPh: NPh, OpAmpHFPole: OpAmpHFPole,
            ControlType: ControlType, CanDisableOtherGmForPara: false, NIc: 1, CurrentSenseDCPathGainKc: 1, SenseRsDC: 0, SenseCDC: 0,
            UltraLowDCRSensingInternalRx: 0, UltraLowDCRSensingInternalCx: 0,
            IsSynchronous: true, TonMin: 50e-9, RdsOnControl: 5e-3, Vdiode: 0.5, PartTopology: "Buck",
            OutputCur: Io, RdsControl: 5e-3, RdsSync: 3e-3, IoutProgType: 0, IlimRangeSelectedMaxValue: 0, VoutProgType: 1, RemoteSenseAmpR: 0,
            SenseCdcr2: 0, dcrSensingNetworkHasCdcr2: false, Amod: 0, RfbTop: RfbTop, R3: 0, C3: 0, R2: 0, C1: 0, C2: 0,
            IncludeNonIdealEASpecs: false, NonIdealEAAvol: 0, NonIdealEAGBW: 0, NonIdealEASlope: 0, Mode: "Buck", HasNoKcGainForStdDCRSensing: false, HasAthFixed: false, FixedAth: 0,
            RthAreParalleledForPolyPhase: false, IsMasterSlave: false, NPhSlave: 0,
            CurrentSensingAmpRx: 0, CurrentSensingAmpGm: 0, CurrentSensingAmpRcs1: 0, CurrentSensingAmpRcs2: 0, CurrentSensingAmpCcs1: 0, CurrentSensingAmpCcs2: 0, ExcludeFBDividerGain: ExcludeFBDividerGain, R1: 0, HasInterCthpOnly: false,
            CurrentSensingAmpRcs3: 0, CurrentSensingAmpCcs3: 0, CurrentSensingAmpRceaFilter: 0, CurrentSensingAmpCceaFilter: 0,
            CompensatorHFPole: 0, IntCfbTop: 0, IntCfbBot: 0,
            CanDoUltraLowDCRSensing: false, CanDoUltraLowRsenseSensing: false, SenseRpDC: 0, CanDisableOtherRothForPara: false,
            Cobf: 0, ESRbf: 0, ESLbf: 0, Numbf: 0, Cocf: 0, ESRcf: 0, ESLcf: 0, Numcf: 0, Ls: 0, DCRs: 0, OutputLCFilterEnabled: false, OutputLCFilterSensingIsLocal: false, OutputLCFilterSensingIsRemote: false);

        // Output deviation (mV) at time t after a load step from IstepLow to IstepHigh at slew Didt (A/s).
        public double Transient(double t, double IstepLow, double IstepHigh, double Didt, double LoopBW) => new TransferFunc().LoadTransientApproxByOutputImpedance(t: t,
            Vin: Vin, Io: Io, NPh: NPh, Vo: Vo, Fs: Fs, Lo: Lo, DCR: DCR, SenseRp: SenseRp, SenseRs: SenseRs, SenseC: SenseC,
            SlopCompSlop: SlopCompSlop, Cob: Cob, ESRb: ESRb, ESLb: ESLb, Numb: Numb, EquivCoc: Coc, EquivESRc: ESRc, EquivESLc: ESLc, EquivNumc: Numc,
            Roth: Roth, Gm: Gm, Cthp: Cthp, IntCthp: 0, Cth: Cth, IntCth: 0, Rth: Rth, IntRth: 0, RfbTopActual: RfbTop, RfbBotActual: RfbBot, CfbTopActual: CfbTop, CfbBotActual: 0, Rsense: Rsense,
            CurrentSensingConfigurationType: SenseConfig, CompConfigurationType: 0, CanDisableInterComp: false, HasInterComp: false, Ccomp: 0, Ilim: Ilim, Vith: Vith,
            IlimOfSlopeCompSlope: Ilim, ControlType: ControlType, CanDisableOtherGmForPara: false, NIc: 1,
            Vref: Vref, IstepHigh: IstepHigh, Didt: Didt, IstepLow: IstepLow, CurrentSenseDCPathGainKc: 1, SenseRsDC: 0, SenseCDC: 0,
            UltraLowDCRSensingInternalRx: 0, UltraLowDCRSensingInternalCx: 0,
            PartTopology: "Buck", OutputCur: Io, RdsControl: 5e-3, RdsSync: 3e-3, IoutProgType: 0, IlimRangeSelectedMaxValue: 0, VoutProgType: 1, RemoteSenseAmpR: 0,
            SenseCdcr2: 0, dcrSensingNetworkHasCdcr2: false, Amod: 0, RfbTop: RfbTop, R3: 0, C3: 0, R2: 0, C1: 0, C2: 0,
            OpAmpHFPole: OpAmpHFPole, IsSynchronous: true, TonMin: 50e-9, Vdiode: 0.5,
            IncludeNonIdealEASpecs: false, NonIdealEAAvol: 0, NonIdealEAGBW: 0, NonIdealEASlope: 0, Mode: "Buck", HasNoKcGainForStdDCRSensing: false, HasAthFixed: false, FixedAth: 0,
            RthAreParalleledForPolyPhase: false, IsMasterSlave: false, NPhSlave: 0,
            LoopBW: LoopBW, GainY3_forLoadTrans: new double[100], DOT: 100, AxisX3_forLoadTrans: new double[100],
            CurrentSensingAmpRx: 0, CurrentSensingAmpGm: 0, CurrentSensingAmpRcs1: 0, CurrentSensingAmpRcs2: 0, CurrentSensingAmpCcs1: 0, CurrentSensingAmpCcs2: 0, ExcludeFBDividerGain: ExcludeFBDividerGain, R1: 0, HasInterCthpOnly: false,
            CurrentSensingAmpRcs3: 0, CurrentSensingAmpCcs3: 0, CurrentSensingAmpRceaFilter: 0, CurrentSensingAmpCceaFilter: 0,
            CompensatorHFPole: 0, IntCfbTop: 0, IntCfbBot: 0,
            CanDoUltraLowDCRSensing: false, CanDoUltraLowRsenseSensing: false, SenseRpDC: 0, CanDisableOtherRothForPara: false,
            Cobf: 0, ESRbf: 0, ESLbf: 0, Numbf: 0, Cocf: 0, ESRcf: 0, ESLcf: 0, Numcf: 0, Ls: 0, DCRs: 0, OutputLCFilterEnabled: false, OutputLCFilterSensingIsLocal: false, OutputLCFilterSensingIsRemote: false).Item1;
    }

    // The loop compensation view's Bode curves: gain 20*log10|Tv| and phase margin angle(-Tv).
    static double GainDb(Complex tv) => 20 * Math.Log10(Complex.Abs(tv));
    static double PhaseMarginDeg(Complex tv) => Math.Atan2(-tv.Imaginary, -tv.Real) * 180 / Math.PI;

    static double Crossover(Buck d)
    {
        double f = 100;
        while (GainDb(d.Tv(f)) > 0) f *= 1.01;
        return f;
    }

    [Fact]
    public void LoopGainOfBuckCrossesOverNearCurrentModeEstimateWithPositivePhaseMargin()
    {
        var d = new Buck();
        // Current-mode estimate: fc = Kdiv*Gm*Rth*(Ath/Rsense) / (2*pi*Cout) = 0.181*20*20.8/(2*pi*860uF) = 14 kHz.
        double kdiv = d.RfbBot / (d.RfbTop + d.RfbBot);
        double estimate = kdiv * d.Gm * d.Rth * (d.Ilim / d.Vith / d.Rsense) / (2 * Math.PI * (d.Numb * d.Cob + d.Numc * d.Coc));

        Assert.True(GainDb(d.Tv(100)) > 30);
        double fc = Crossover(d);
        Assert.InRange(fc, estimate / 1.5, estimate * 1.5);
        Assert.InRange(PhaseMarginDeg(d.Tv(fc)), 30, 90);
        Assert.True(GainDb(d.Tv(d.Fs / 2)) < -10);

        // A feed-forward capacitor across the top resistor adds phase margin at crossover.
        double pm = PhaseMarginDeg(d.Tv(fc));
        d.CfbTop = 1 / (2 * Math.PI * 15e3 * d.RfbTop);
        Assert.True(PhaseMarginDeg(d.Tv(Crossover(d))) > pm + 10);
    }

    [Fact]
    public void ExcludingTheDividerGainLeavesTheDividerOutOfTheLoopGain()
    {
        var d = new Buck();
        var tv = d.Tv(10e3);
        d.ExcludeFBDividerGain = true;
        Assert.Equal((d.RfbTop + d.RfbBot) / d.RfbBot, Complex.Abs(d.Tv(10e3)) / Complex.Abs(tv), 6);
    }

    [Fact]
    public void DcrSensingWithMatchedFilterGivesTheLoopGainOfASenseResistorEqualToDcr()
    {
        var r = new Buck { Rsense = 2e-3 };
        var dcr = new Buck { SenseConfig = 0, SenseRs = 1e3, SenseC = 1.5e-6 / 2e-3 / 1e3, SenseRp = 1e12 };
        foreach (var f in new[] { 1e3, 10e3, 100e3 })
        {
            Assert.Equal(GainDb(r.Tv(f)), GainDb(dcr.Tv(f)), 3);
            Assert.Equal(PhaseMarginDeg(r.Tv(f)), PhaseMarginDeg(dcr.Tv(f)), 3);
        }
    }

    [Fact]
    public void LoadStepDeviationPeaksNearCurrentOverCrossoverCapacitanceAndSettlesBack()
    {
        var d = new Buck();
        double fc = Crossover(d);
        // 0 -> 5 A at 5 A/us: ramp of 1 us.
        var times = Enumerable.Range(0, 2000).Select(k => k * 0.25e-6).ToArray();
        var mv = times.Select(t => d.Transient(t, 0, 5, 5e6, fc)).ToArray();
        // Rule of thumb for the deviation: dI / (2*pi*fc*Cout), in mV.
        double estimate = 1e3 * 5 / (2 * Math.PI * fc * (d.Numb * d.Cob + d.Numc * d.Coc));

        Assert.Equal(0, d.Transient(-1e-6, 0, 5, 5e6, fc));
        Assert.Equal(0, mv[0], 9);
        Assert.InRange(mv.Max(), estimate / 2, estimate * 1.5);
        Assert.InRange(Array.IndexOf(mv, mv.Max()) * 0.25e-6, 1e-6, 1 / fc);
        Assert.True(Math.Abs(d.Transient(1e-3, 0, 5, 5e6, fc)) < 0.01);
    }

    // Output LC filter (100 nH, 1 mOhm, 2 x 22 uF ceramic, resonance near 76 kHz) behind the buck's
    // output capacitors: sensing beyond the filter adds its roll-off to the control-to-output path.
    [Fact]
    public void RemoteSensingBeyondOutputLcFilterAddsTheFilterRollOffLocalSensingDoesNot()
    {
        var d = new Buck();
        Func<double, bool, Complex> gvi = (f, remote) => new TransferFunc().Gvi(f, d.Cob, d.ESRb, d.ESLb, d.Numb, d.Coc, d.ESRc, d.ESLc, d.Numc, d.Vo, d.Io,
            0, 0, 0, 0, 22e-6, 2e-3, 0.5e-9, 2, 100e-9, 1e-3, true, !remote, remote);

        Assert.InRange(Complex.Abs(gvi(1e3, true)) / Complex.Abs(gvi(1e3, false)), 0.95, 1.05);
        Assert.True(Complex.Abs(gvi(1e6, true)) < Complex.Abs(gvi(1e6, false)) / 10);
    }

    // At zero load the load resistance Vo/Io is infinite: the results must be the limit of a
    // vanishing load, not NaN. The boost is a 5 V -> 12 V, 2.2 uH, 1 MHz non-synchronous one
    // with a 0.4 V diode, which runs discontinuous at light load.
    [Fact]
    public void ZeroLoadCurrentGivesTheLightLoadLimitOfTheFilteredBuckAndTheBoostCurrentGain()
    {
        var d = new Buck();
        var tf = new TransferFunc();
        Func<double, Complex> gvi = io => tf.Gvi(10e3, d.Cob, d.ESRb, d.ESLb, d.Numb, d.Coc, d.ESRc, d.ESLc, d.Numc, d.Vo, io,
            0, 0, 0, 0, 22e-6, 2e-3, 0.5e-9, 2, 100e-9, 1e-3, true, false, true);
        Func<double, Complex> gid = io => tf.GidBoost(10e3, d.Cob, d.ESRb, d.ESLb, d.Numb, d.Coc, d.ESRc, d.ESLc, d.Numc,
            5, 12, io, 2.2e-6, 5e-3, 1, false, 50e-9, 5e-3, 0.4, 1e6, 0);

        Assert.Equal(Complex.Abs(gvi(1e-9)), Complex.Abs(gvi(0)), 9);
        // 12 V over 1.2 uA is the 10 MOhm the boost takes for an open load.
        Assert.InRange(Complex.Abs(gid(0)) / Complex.Abs(gid(1.2e-6)), 0.999, 1.001);
    }

    [Fact]
    public void UpgradeSyncListingHoldsRelativeNamesSizesAndCrcAndSkipsTempXls()
    {
        string root = Path.Combine(Path.GetTempPath(), "GalroNiaTests" + Guid.NewGuid().ToString("N"));
        try
        {
            Directory.CreateDirectory(Path.Combine(root, "sub"));
            File.WriteAllText(Path.Combine(root, "a.txt"), "123456789");
            File.WriteAllBytes(Path.Combine(root, "sub", "b.bin"), new byte[0]);
            File.WriteAllText(Path.Combine(root, "TempXLS.xlsm"), "skipped");

            var rows = new GenUserLibUpgrades(root).dtUserLib.Rows.Cast<DataRow>().ToList();

            var sep = Path.DirectorySeparatorChar.ToString();
            // Subfolders are listed before the folder's own files.
            Assert.Equal(new[] { sep + "sub" + sep + "b.bin", sep + "a.txt" }, rows.Select(r => (string)r["Name"]));
            Assert.Equal(new[] { 0L, 9L }, rows.Select(r => (long)r["Size"]));
            Assert.Equal(new[] { "0", "CBF43926" }, rows.Select(r => (string)r["CRC32"]));
            Assert.Equal(File.GetLastWriteTimeUtc(Path.Combine(root, "a.txt")), (DateTime)rows[1]["Date"]);
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }

    // The library windows load their parts through the entity model: each entity class must
    // declare exactly the properties of its conceptual type, and each of those must be mapped to
    // a column of its table, or the object context refuses to load.
    [Fact]
    public void EveryPartEntityClassMatchesItsConceptualTypeAndEveryPropertyIsMappedToAColumn()
    {
        var assembly = typeof(CustMOSFET).Assembly;
        Func<string, XDocument[]> models = extension => assembly.GetManifestResourceNames().Where(n => n.EndsWith(extension))
            .Select(n => XDocument.Load(assembly.GetManifestResourceStream(n))).ToArray();
        var conceptual = models(".csdl");
        var mappings = models(".msl");
        var stores = models(".ssdl");
        Type[] types;
        try { types = assembly.GetTypes(); }
        catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }

        var entityClasses = types.Select(t => new { Type = t, Entity = t.GetCustomAttribute<EdmEntityTypeAttribute>() }).Where(c => c.Entity != null).ToList();
        Assert.Contains(entityClasses, c => c.Type == typeof(MOSFET));
        Assert.Contains(entityClasses, c => c.Type == typeof(CustMOSFET));
        foreach (var c in entityClasses)
        {
            string typeName = c.Entity.NamespaceName + "." + c.Entity.Name;
            var entityType = conceptual.Where(d => (string)d.Root.Attribute("Namespace") == c.Entity.NamespaceName)
                .SelectMany(d => d.Root.Elements().Where(e => e.Name.LocalName == "EntityType" && (string)e.Attribute("Name") == c.Entity.Name))
                .SingleOrDefault();
            Assert.True(entityType != null, typeName + " has no conceptual type");
            var modelProperties = entityType.Elements().Where(e => e.Name.LocalName == "Property").Select(e => (string)e.Attribute("Name")).OrderBy(n => n);
            var classProperties = c.Type.GetProperties().Where(p => p.GetCustomAttribute<EdmScalarPropertyAttribute>() != null).Select(p => p.Name).OrderBy(n => n);
            Assert.Equal(modelProperties, classProperties);

            var fragment = mappings.SelectMany(d => d.Descendants()).Where(e => e.Name.LocalName == "EntityTypeMapping" && (string)e.Attribute("TypeName") == typeName)
                .SelectMany(e => e.Elements()).Single();
            var table = stores.SelectMany(d => d.Root.Elements()).Single(e => e.Name.LocalName == "EntityType" && (string)e.Attribute("Name") == (string)fragment.Attribute("StoreEntitySet"));
            var columns = table.Elements().Where(e => e.Name.LocalName == "Property").Select(e => (string)e.Attribute("Name")).ToList();
            var mapped = fragment.Elements().ToDictionary(e => (string)e.Attribute("Name"), e => (string)e.Attribute("ColumnName"));
            foreach (string property in modelProperties)
                Assert.True(mapped.ContainsKey(property) && columns.Contains(mapped[property]), typeName + "." + property + " is not mapped to a column");
        }
    }

    // Design curves: a 12 V -> 3.3 V, 10 A, 1.5 uH, 500 kHz buck (D = 0.275, ripple 3.19 A) and a
    // 5 V -> 12 V, 2 A, two-phase, 2.2 uH, 1 MHz boost (D = 7/12) with lossless switches.
    static readonly DesignCurvesFunc curves = new DesignCurvesFunc();

    [Fact]
    public void BuckDesignCurvesGiveInductorPeakValleyRippleAndInputRms()
    {
        Assert.Equal(11.595, curves.CalcPeakCur(12, 3.3, 10, 1.5e-6, 500e3, 1), 3);
        Assert.Equal(8.405, curves.CalcValleyCur(12, 3.3, 10, 1.5e-6, 500e3, 1), 3);
        Assert.Equal(31.9, curves.CalcCurRipplePercent(12, 3.3, 10, 1.5e-6, 500e3, 1), 3);
        // One phase: Io * sqrt(D (1 - D)).
        Assert.Equal(10 * Math.Sqrt(0.275 * 0.725), curves.CalcIinRMS(12, 3.3, 10, 1.5e-6, 500e3, 1), 6);
    }

    [Fact]
    public void BoostInductorCarriesOutputCurrentOnlyDuringOffTime()
    {
        double d = 7.0 / 12, ripple = 5 * d / (2.2e-6 * 1e6);
        Assert.Equal(2.4, curves.CalcILAvgBoost(5, 2, 12, 2, 0, 0), 9);
        Assert.Equal(2.4 + ripple / 2, curves.CalcPeakCurBoost(5, 12, 2, 2.2e-6, 1e6, 0, 0, 2), 9);
        Assert.Equal(2.4 - ripple / 2, curves.CalcValleyCurBoost(5, 12, 2, 2.2e-6, 1e6, 0, 0, 2), 9);
        Assert.Equal(ripple / 2.4 * 100, curves.CalcCurRipplePercentBoost(5, 12, 2, 2.2e-6, 1e6, 0, 0, 2), 9);
        // A 50 mV / 10 mOhm peak limit per phase reaches the output only through 1 - D.
        Assert.Equal(2 * (5 - ripple / 2) * (1 - d), curves.CalcOutputCurrentLimitActualRsenseBoost(5, 0.05, 0.01, 2, 12, 2.2e-6, 1e6, "", 2, 0, 0, "PeakCurrentMode", 1, 0, 0, 0), 9);
    }

    [Fact]
    public void SinglePhaseBoostOutputCapacitorRmsIsIoTimesRootOfDOverOneMinusD()
    {
        // 5 V -> 8 V, 2 A, one 10 uH phase at 1 MHz: D = 3/8, below one half; the ripple adds under 0.1 %.
        double d = 3.0 / 8, rms = 2 * Math.Sqrt(d / (1 - d));
        Assert.InRange(curves.CalcIoutRMSBoost(5, 8, 10e-6, 1e6, 1, 2, 0, 0), rms, rms * 1.001);
    }

    [Fact]
    public void SenseResistorLimitTakesHalfRippleOffInPeakModeAddsItInValleyModeAndProgrammedLimitIsCappedByInductor()
    {
        // 75 mV over 3 mOhm is 25 A at the sensed peak or valley.
        Assert.Equal(25 - 3.19 / 2, curves.CalcOutputCurrentLimitActualRsense(0.075, 3e-3, 1, 12, 3.3, 1.5e-6, 500e3, "", "PeakCurrentMode", 1, 0, 0, 0), 6);
        Assert.Equal(25 + 3.19 / 2, curves.CalcOutputCurrentLimitActualRsense(0.075, 3e-3, 1, 12, 3.3, 1.5e-6, 500e3, "", "ValleyCurrentMode", 1, 0, 0, 0), 6);
        Assert.Equal(10, curves.CalcOutputCurrentLimitActualRsense(0.075, 3e-3, 1, 12, 3.3, 1.5e-6, 500e3, "", "PeakCurrentMode", 3, 0.1, 0.01, 15), 9);
        Assert.Equal(8, curves.CalcOutputCurrentLimitActualRsense(0.075, 3e-3, 1, 12, 3.3, 1.5e-6, 500e3, "", "PeakCurrentMode", 3, 0.1, 0.01, 8), 9);
    }

    [Fact]
    public void DcrSensingLimitFollowsTheRsRpDividerAndUltraLowPathUsesLOverRsC()
    {
        // Matched filter: Rs C = L / DCR = 750 us, so the sensed ripple is 3.19 A x 2 mOhm.
        double Limit(double rp, int config, double kc) => curves.CalcOutputCurrentLimitActualDCR(12, 3.3, 500e3, 7.5e3, rp, 100e-9, 1, 2e-3, 0.05, "", config, kc, 0, 1.5e-6, "PeakCurrentMode", false);
        Assert.Equal(25 - 3.19 / 2, Limit(1e15, 0, 1), 6);
        Assert.Equal(2 * (25 - 3.19 / 2), Limit(7.5e3, 0, 1), 6);
        Assert.Equal(50 - 3.19 / 2, Limit(7.5e3, 2, 2), 6);
    }

    [Fact]
    public void IcParaNumberCheckUnderACommaCultureReportsTextThatIsNoNumberAsFailedInsteadOfThrowing()
    {
        // Built without a constructor: the other IcPara constructor names a WPF-based type, which
        // Mono cannot load when it resolves the constructor call.
        var icPara = (IcPara)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(IcPara));
        Assert.Equal(Tuple.Create(false, 0.0), icPara.CheckIfNumAndReturnManyConsiderCulture("n/a", "de-DE"));
        // An apostrophe decimal mark is still read through the invariant retry.
        Assert.Equal(Tuple.Create(true, 1.5), icPara.CheckIfNumAndReturnManyConsiderCulture("1'5", "de-DE"));
    }
}
