// Part of the stand-ins for the exchanger engines (RekPlus.cs, HovEngine.cs): the moist-air
// properties that both compute with.
using System;

namespace Stubs
{
    static class AirHumide
    {
        /// <summary>
        /// Masse volumique (kg/m3) de l'air à t °C sous la pression p (Pa).
        /// </summary>
        public static double masseVolumique(double t, double p)
        {
            return p / (287.05 * (t + 273.15));
        }

        public static double pressionSaturante(double t)
        {
            return 610.94 * Math.Exp(17.625 * t / (t + 243.04));
        }

        /// <summary>
        /// Humidité absolue (kg/kg) de l'air à t °C et hr % sous la pression p (Pa).
        /// </summary>
        public static double humiditeAbsolue(double t, double hr, double p)
        {
            double pv = hr / 100 * pressionSaturante(t);
            return 0.622 * pv / (p - pv);
        }

        public static double humiditeRelative(double t, double x, double p)
        {
            double pv = x * p / (0.622 + x);
            return Math.Min(100, 100 * pv / pressionSaturante(t));
        }
    }
}
