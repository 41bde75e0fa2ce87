// Stand-in for the REK plate heat-exchanger library (RekPlus), which can't be had here: only the
// members that the Caissons library uses, with a plain counter-flow plate calculation (NTU model).
using System;
using Stubs;

namespace RekPlus
{
    /// <summary>
    /// Inputs and results of one plate heat-exchanger calculation. Supply is the outdoor air going
    /// in, exhaust the extract air; temperatures in °C, humidities in % or g/kg, airflows in m3/h.
    /// </summary>
    public class Recuperator
    {
        public int type;
        public double packageWidth;
        public double altitude;
        public double temperature_supplyIn, temperature_exhaustIn;
        public double temperature_supplyOut, temperature_exhaustOut;
        public double relHumidity_supplyIn, relHumidity_exhaustIn;
        public double relHumidity_supplyOut, relHumidity_exhaustOut;
        public double absHumidity_supplyIn, absHumidity_exhaustIn;
        public double airVolume_supplyIn, airVolume_exhaustIn;
        public double faceAirVelocity_supplyIn, faceAirVelocity_exhaustIn;
        public double pressureDrop_supplyOut, pressureDrop_exhaustOut;
        public double exchangeEfficiencyDry_supply, exchangeEfficiencyDry_exhaust;
        public double exchangeEfficiencyWet_supply, exchangeEfficiencyWet_exhaust;
        public double heatRecoveryWet_supply, heatRecoveryWet_exhaust;
        /// <summary>
        /// 1 computed, 2 computed with condensation on the exhaust side, 0 no result.
        /// </summary>
        public int status;
    }

    public class RekCalculator
    {
        const double cp = 1006.0;       // J/kg.K
        const double lv = 2501000.0;    // J/kg
        const double U = 25.0;          // W/m2.K
        const double pas = 0.0025;      // écartement des plaques, m

        public void process(Recuperator r)
        {
            r.status = 0;
            double cote = coteVersType(r.type);
            if (r.airVolume_supplyIn <= 0 || r.airVolume_exhaustIn <= 0 || r.packageWidth <= 0 || cote <= 0)
                return;
            double largeur = r.packageWidth / 1000.0;
            double p = 101325.0 * Math.Pow(1 - 2.25577e-5 * r.altitude, 5.25588);
            double mSup = AirHumide.masseVolumique(r.temperature_supplyIn, p) * r.airVolume_supplyIn / 3600.0;
            double mExh = AirHumide.masseVolumique(r.temperature_exhaustIn, p) * r.airVolume_exhaustIn / 3600.0;
            double cSup = mSup * cp, cExh = mExh * cp;
            double ua = U * (largeur / pas) * cote * cote;
            double eps = efficacite(ua, cSup, cExh);
            double ecart = r.temperature_exhaustIn - r.temperature_supplyIn;
            double q = eps * Math.Min(cSup, cExh) * ecart;
            r.temperature_exhaustOut = r.temperature_exhaustIn - q / cExh;
            double xSup = AirHumide.humiditeAbsolue(r.temperature_supplyIn, r.relHumidity_supplyIn, p);
            double xExh = AirHumide.humiditeAbsolue(r.temperature_exhaustIn, r.relHumidity_exhaustIn, p);
            double xExhSat = AirHumide.humiditeAbsolue(r.temperature_exhaustOut, 100, p);
            double cExhHumide = cExh, qHumide = q;
            r.status = 1;
            if (ecart > 0 && xExhSat < xExh)
            {
                // L'air extrait condense : sa chaleur latente le fait agir comme un débit plus grand.
                cExhHumide = cExh * (1 + mExh * (xExh - xExhSat) * lv / q);
                qHumide = efficacite(ua, cSup, cExhHumide) * Math.Min(cSup, cExhHumide) * ecart;
                r.temperature_exhaustOut = r.temperature_exhaustIn - qHumide / cExhHumide;
                r.status = 2;
            }
            r.temperature_supplyOut = r.temperature_supplyIn + qHumide / cSup;
            r.absHumidity_supplyIn = xSup * 1000;
            r.absHumidity_exhaustIn = xExh * 1000;
            r.relHumidity_supplyOut = AirHumide.humiditeRelative(r.temperature_supplyOut, xSup, p);
            r.relHumidity_exhaustOut = AirHumide.humiditeRelative(r.temperature_exhaustOut, Math.Min(xExh, xExhSat), p);
            r.exchangeEfficiencyDry_supply = 100 * eps * Math.Min(cSup, cExh) / cSup;
            r.exchangeEfficiencyDry_exhaust = 100 * eps * Math.Min(cSup, cExh) / cExh;
            r.exchangeEfficiencyWet_supply = q == 0 ? r.exchangeEfficiencyDry_supply : 100 * qHumide / (cSup * ecart);
            r.exchangeEfficiencyWet_exhaust = q == 0 ? r.exchangeEfficiencyDry_exhaust : 100 * qHumide / (cExhHumide * ecart);
            r.heatRecoveryWet_supply = qHumide;
            r.heatRecoveryWet_exhaust = qHumide;
            // Chaque flux passe par la moitié de la face du paquet de plaques.
            double face = largeur * cote / 2;
            r.faceAirVelocity_supplyIn = r.airVolume_supplyIn / 3600.0 / face;
            r.faceAirVelocity_exhaustIn = r.airVolume_exhaustIn / 3600.0 / face;
            r.pressureDrop_supplyOut = perteCharge(r.faceAirVelocity_supplyIn, cote);
            r.pressureDrop_exhaustOut = perteCharge(r.faceAirVelocity_exhaustIn, cote);
        }

        /// <summary>
        /// Efficacité d'un échangeur à contre-courant (méthode NTU).
        /// </summary>
        static double efficacite(double ua, double c1, double c2)
        {
            double cMin = Math.Min(c1, c2), cr = cMin / Math.Max(c1, c2), ntu = ua / cMin;
            if (cr > 0.999)
                return ntu / (1 + ntu);
            return (1 - Math.Exp(-ntu * (1 - cr))) / (1 - cr * Math.Exp(-ntu * (1 - cr)));
        }

        /// <summary>
        /// Côté de plaque (m) de chaque type d'échangeur ; 0 pour un type inconnu.
        /// </summary>
        static double coteVersType(int type)
        {
            if (type >= 1 && type <= 9) return 0.25;
            if (type == 11 || type == 12) return 0.4;
            if (type >= 13 && type <= 16) return 0.5;
            return 0;
        }

        static double perteCharge(double vitesse, double cote)
        {
            return (40 * vitesse + 4 * vitesse * vitesse) * cote;
        }
    }
}
