/*
 * Sizes and checks an overvoltage-protection divider and estimates what a remote sense point sees.
 * The OVP methods share a fixed 499 kΩ top resistor and a fixed 1 MΩ bottom resistor. The wanted
 * divider ratio is VOVP_Desired*Vref/OutputVol. Above 0.665 a parallel top resistor RTOV (and
 * capacitor COV) is suggested; below it a parallel bottom resistor RBOV is suggested.
 * CalcCOV_OVP_Sug calls CalcRTOV_OVP_Sug, and CalcVOVP_PGM turns chosen resistors back into a trip
 * voltage. The remote methods work out the DC drop and the ripple attenuation across a series
 * Ls/DCRs output filter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Data.SqlServerCe;
using System.Numerics;


namespace GalroNia
{
    public partial class CircuitPara : Control
    {
        /// <summary>
        /// Adds 1 to RTOV/(RMOV+RBOV) and halves the result. For example, RTOV=200k with
        /// RMOV+RBOV=200k gives (1+1)/2 = 1.
        /// </summary>
        public double CalcVOV_NonLatch(
          double RTOV,
          double RMOV,
          double RBOV)
        {
            double OV = ((RTOV / (RMOV + RBOV)) + 1) / 2;
            return OV;
        }

        public double CalcRTOV_OVP_Sug(
            double OutputVol,
            double Vref,
            double VOVP_Desired)
        {
            double RefVideal = 0.665;

            // The divider ratio the chosen trip voltage needs. For example, VOVP_Desired=1.2,
            // Vref=0.6 and OutputVol=0.9 give 0.8.
            double inputTRefV = VOVP_Desired * (Vref / OutputVol);
            double tempRTOV = 0.0;

            if (inputTRefV > RefVideal)
            {
                // Exactly 1 would divide by zero in requiredTopConductance; 0 marks this case
                // and makes CalcCOV_OVP_Sug return 0.
                if (inputTRefV == 1)
                {
                    tempRTOV = 0.0;
                }
                else
                {
                    // With the 1 MΩ bottom fixed, a ratio x needs a total top conductance of
                    // x/((1-x)·1M). RTOV supplies whatever the fixed 499 kΩ does not. For x=0.8:
                    // 4e-6 - 2.004e-6 = 1.996e-6 S, so RTOV is about 501 kΩ.
                    double requiredTopConductance = inputTRefV / ((1 - inputTRefV) * 1000000.0);
                    double Resistor = 499000.0;//chip resistor 0402 499K 1%
                    double fixedTopConductance = 1 / Resistor;
                    tempRTOV = 1 / (requiredTopConductance - fixedTopConductance);
                }
            }
            else
            {
                // A 1 GΩ value in parallel with 499 kΩ changes the top leg by only about 0.05%.
                tempRTOV = 1000000000.0;
            }
            // Both branches pass through FindResistorValue, so the caller receives that method's
            // result and not the raw calculation.
            tempRTOV = this.FindResistorValue(tempRTOV);

            return tempRTOV;
        }

        public double CalcRBOV_OVP_Sug(
            double OutputVol,
            double Vref,
            double VOVP_Desired)
        {
            double RefVideal = 0.665;

            double inputTRefV = VOVP_Desired * (Vref / OutputVol);
            double tempRBOV = 0.0;

            if (inputTRefV < RefVideal)
            {

                // With the 499 kΩ top fixed, a ratio x needs a total bottom conductance of
                // (1-x)/(x·499k), and RBOV adds the part beyond the fixed 1 MΩ. For x=0.5:
                // 2.004e-6 - 1e-6 gives about 996 kΩ.
                double requiredBottomConductance = (1 - inputTRefV) / (inputTRefV * 499.0 * 1000.0);
                double Resistor = 1000000.0;//chip resistor 0402 1M 1%
                double fixedBottomConductance = 1 / Resistor;
                tempRBOV = 1 / (requiredBottomConductance - fixedBottomConductance);

            }
            else
            {
                tempRBOV = 1000000000.0;
            }
            tempRBOV = this.FindResistorValue(tempRBOV);

            return tempRBOV;
        }

        public double CalcCOV_OVP_Sug(
            double OutputVol,
            double Vref,
            double VOVP_Desired)
        {
            double RefVideal = 0.665;

            double inputTRefV = VOVP_Desired * (Vref / OutputVol);
            double tempCOV = 0.0;

            if (inputTRefV > RefVideal)
            {
                double Capacitor = 15.6E-6;//COV=15.6uF
                double Resistor = 499000.0;//chip resistor 0402 499K 1%
                double fixedTopConductance = 1 / Resistor;
                Resistor = 1000000.0;//chip resistor 0402 1M 1%
                double fixedBottomConductance = 1 / Resistor;
                // COV is sized from the RTOV value returned after FindResistorValue, so it matches
                // the resistor that would actually be suggested.
                double tempRTOV_Report = this.CalcRTOV_OVP_Sug(OutputVol, Vref, VOVP_Desired);

                if (tempRTOV_Report == 0.0)
                {
                    tempCOV = 0.0;
                }
                else
                {
                    double rtovConductance = 1 / tempRTOV_Report;
                    // Rdual is the parallel combination of 499 kΩ, 1 MΩ and RTOV. The capacitor
                    // result is divided by it before the fixed offset is subtracted.
                    double Rdual = 1 / (fixedTopConductance + fixedBottomConductance + rtovConductance);
                    double capacitanceOffset = 4.7000008929521476E-11;
                    tempCOV = Capacitor / Rdual - capacitanceOffset;
                }
            }
            else
            {
                tempCOV = 0.0;
            }

            return tempCOV;
        }

        /// <summary>
        /// Inverse of the suggestion methods. RBOV goes in parallel with 1 MΩ and RTOV goes in
        /// parallel with 499 kΩ, and the ratio is scaled back by OutputVol/Vref. With RTOV=RBOV=1
        /// GΩ the ratio is about 1M/1.499M ≈ 0.667.
        /// </summary>
        public double CalcVOVP_PGM(
            double RTOV_OVP,
            double RBOV_OVP,
            double Vref,
            double OutputVol)
        {
            double ratio = 0.0;
            double Resistor = 1000000.0;//chip resistor 0402 1M 1%
            double fixedBottomConductance = 1 / Resistor;
            double rbovConductance = 1 / RBOV_OVP;
            double Rbottom = 1 / (fixedBottomConductance + rbovConductance);
            double Resistor2 = 499000.0;//chip resistor 0402 499K 1%
            double fixedTopConductance = 1 / Resistor2;
            double rtovConductance = 1 / RTOV_OVP;
            double Rtop = 1 / (fixedTopConductance + rtovConductance);
            double fixedBottomConductance2 = 1 / Resistor;
            double rbovConductance2 = 1 / RBOV_OVP;
            double Rbottom2 = 1 / (fixedBottomConductance2 + rbovConductance2);
            // Rbottom2 is built the same way as Rbottom, so this is the plain bottom/(top+bottom)
            // divider ratio.
            ratio = Rbottom / (Rtop + Rbottom2);
            double VOVP = ratio * OutputVol / Vref;
            return VOVP;
        }



        public double CalcOutputVoltageRemoteActual(
          bool OutputLCFilterEnabled,
          bool OutputLCFilterSensingIsLocal,
          bool OutputLCFilterSensingIsRemote,
          double Vo,
          double IoMax,
          double DCRs)
        {
            double VoRemote;
            if (OutputLCFilterEnabled)
            {
                // Only local sensing behind an enabled filter loses the DC drop across DCRs. For
                // example, Vo=1.0, IoMax=20 and DCRs=0.001 give 0.98.
                if (OutputLCFilterSensingIsLocal)
                    VoRemote = Vo - (IoMax * DCRs);
                else
                    VoRemote = Vo;
            }
            else
                VoRemote = Vo;
            return VoRemote;
        }

        public double CalcVoutRemoteRipplePkPk(
            double Vin,
            double Vo,
            double Lo,
            double Fs,
            double NPh,
            double EquivNumc,
            double EquivCoc,
            double EquivESLc,
            double EquivESRc,
            double Numb,
            double Cob,
            double ESLb,
            double ESRb,
            bool OutputLCFilterEnabled,
            bool OutputLCFilterSensingIsLocal,
            bool OutputLCFilterSensingIsRemote,
            double Cocf,
            double ESRcf,
            double ESLcf,
            double Numcf,
            double Cobf,
            double ESRbf,
            double ESLbf,
            double Numbf,
            double Ls,
            double DCRs)
        {
            // Peak-to-peak ripple at the output capacitors, before the series filter element.
            double rippleAtOutput = CalcVoutRipplePkPk(Vin, Vo, Lo, Fs, NPh, EquivNumc, EquivCoc, EquivESLc, EquivESRc, Numb, Cob, ESLb, ESRb);
            // Ripple is evaluated at the effective switching frequency NPh*Fs; jw is s = jω
            // there and jwSquared is s².
            Complex jw = new Complex(0.0, NPh * Fs * (2.0 * CircuitPara.pi));
            Complex jwSquared = jw * jw;

            Complex left2 = Numcf * Cocf * jw;
            Complex left3 = ESLcf * Cocf * jwSquared;
            Complex right3 = ESRcf * Cocf * jw + Complex.One;
            Complex complex2 = left2 / (left3 + right3);

            Complex left4 = Numbf * Cobf * jw;
            Complex left5 = ESLbf * Cobf * jwSquared;
            Complex right5 = ESRbf * Cobf * jw + Complex.One;
            Complex complex3 = left4 / (left5 + right5);

            // Each bank's admittance is Num*C*s/(ESL*C*s² + ESR*C*s + 1), i.e. Num parallel
            // series-RLC branches; capBankImpedance is the impedance of both banks in parallel.
            Complex capBankImpedance = Complex.One / (complex2 + complex3);

            double magnitude_capBank = Complex.Abs(capBankImpedance);

            // The series path is Ls (as jωLs) plus DCRs, placed ahead of the two filter capacitor
            // banks.
            Complex denom = capBankImpedance + (jw * Ls + DCRs);
            double magnitude_denom = Complex.Abs(denom);

            // The output ripple is scaled by the divider gain |Zcap|/|Zcap + jωLs + DCRs| at the
            // effective switching frequency.
            double rippleAtRemote = rippleAtOutput * (magnitude_capBank / magnitude_denom);
            // The attenuation is computed on every call but is only applied when the filter is
            // enabled.
            if (OutputLCFilterEnabled)
                return rippleAtRemote;
            else
                return rippleAtOutput;
        }

        public double CalcVoutRemoteRipplePercent(double VoRipple, double Vo)
        {
            // Reports half the peak-to-peak ripple as a percent of Vo. For example, 0.01 V on 1.0
            // V gives 0.5.
            return (VoRipple / Vo * 100.0 / 2.0);//Vo, 50:50
        }

    }
}
