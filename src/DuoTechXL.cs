/*
 * Runs a heat-exchanger calculation through the native GS_CALCULATION entry of GS.dll. Calcul
 * packs the conditions into a fixed-position input array and lets the native code fill a 37-slot
 * output array. It then copies chosen slots into a Recuperator.
 */
using System;
using RekPlus;
using System.Runtime.InteropServices;




namespace Caissons
{
    public class DuoTechXL
    {
        public Recuperator Calcul(double paramEchangeur,double tempIn, double tempOut, double relHumidityIn, double relHumidityOut, double airDebitIn, double airDebitOut)
        {
            Recuperator r = new Recuperator();

            try
            {

                // Positions matter to the native routine: the In flow, temperature and humidity
                // sit at indices 1 to 3, the Out ones at 4 to 6, and paramEchangeur comes last.
                double[] input = { 1013, airDebitIn, tempIn, relHumidityIn, airDebitOut, tempOut, relHumidityOut, 95, paramEchangeur };
                double[] output = new double[37];

                // The four pointer arguments are passed as null, and the two double arrays are
                // read and written in place.
                GS_CALCULATION(IntPtr.Zero, IntPtr.Zero, input, IntPtr.Zero, IntPtr.Zero, output);
                r.temperature_supplyOut = output[13];
                r.temperature_exhaustOut = output[26];
                r.heatRecoveryWet_supply = output[19];
                r.heatRecoveryWet_exhaust = output[32];
                r.absHumidity_supplyIn = output[11];                
                r.absHumidity_exhaustIn = output[24];
                r.relHumidity_supplyOut = output[14];
                r.relHumidity_exhaustOut = output[27];
                r.faceAirVelocity_exhaustIn = 0;
                r.pressureDrop_supplyOut = output[22];
                r.pressureDrop_exhaustOut = output[35];
                r.exchangeEfficiencyDry_exhaust = output[29];
                r.exchangeEfficiencyWet_exhaust = output[30];
                r.exchangeEfficiencyDry_supply = output[16];
                r.exchangeEfficiencyWet_supply = output[17];
                // faceAirVelocity_exhaustIn was zeroed above and is finally set from output[34]
                // below.
                r.faceAirVelocity_supplyIn = output[21];
                r.faceAirVelocity_exhaustIn = output[34];
                // status 1 marks success. Any exception, including a missing GS.dll, lands in the
                // catch and the method returns null instead.
                r.status = 1;
                return r;
            }
            catch (Exception)
            {

            }
            return null;
        }


        [DllImport("GS.dll", EntryPoint = "GS_CALCULATION")]
        public static extern void GS_CALCULATION(IntPtr z1, IntPtr z2, double[] GS_INPUT, IntPtr z3, IntPtr z4, double[] GS_OUTPUT);

    }
}
