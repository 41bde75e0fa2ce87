// Stand-in for the rotary heat-exchanger engine (isc.Eng35.Hov), which can't be had here: it reads
// the flat JSON command and, for CALCRTX, computes a sensible rotary wheel in winter and summer,
// with condensation on the extract side.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Stubs;

namespace isc.Eng35.Hov
{
    public class HovEngine
    {
        const double p = 101325.0;      // Pa

        /// <summary>
        /// Answers the command as flat text, each value followed by a comma.
        /// </summary>
        public string ExecuteCommand(ref string command)
        {
            Dictionary<string, string> cmd = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(command, "\"(\\w+)\"\\s*:\\s*(\"[^\"]*\"|[^,}]*)"))
                cmd[m.Groups[1].Value] = m.Groups[2].Value.Trim().Trim('"');
            string verbe;
            cmd.TryGetValue("CMD", out verbe);
            if (verbe != "CALCRTX")
                return "{ \"Status\": " + (verbe == "STARTUP" ? "0" : "1") + ",}";
            double taille = nombre(cmd, "NSize"), pas = nombre(cmd, "FDist");
            if (taille <= 0 || pas <= 0)
                return "{ \"Status\": 2,}";
            StringBuilder sb = new StringBuilder("{ \"Status\": 0,");
            calcule(sb, cmd, "w", taille, pas);
            calcule(sb, cmd, "s", taille, pas);
            sb.Append("}");
            return sb.ToString();
        }

        static double nombre(Dictionary<string, string> cmd, string cle)
        {
            string s;
            double d;
            if (cmd.TryGetValue(cle, out s) && Double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return d;
            return 0;
        }

        /// <summary>
        /// Roue de diamètre taille (mm), ailettes espacées de pas (mm), profondeur 200 mm ; côté 1 l'air
        /// extrait, côté 2 l'air neuf ; suffixe w hiver, s été. Les pertes de charge et les efficacités
        /// sont numérotées comme Hoval.Calcul les lit : 1 l'air neuf, 2 l'air extrait.
        /// </summary>
        static void calcule(StringBuilder sb, Dictionary<string, string> cmd, string saison, double taille, double pas)
        {
            double v1 = nombre(cmd, "V1" + saison), v2 = nombre(cmd, "V2" + saison);
            double t11 = nombre(cmd, "T11" + saison), t21 = nombre(cmd, "T21" + saison);
            double f11 = nombre(cmd, "F11" + saison), f21 = nombre(cmd, "F21" + saison);
            if (v1 <= 0 || v2 <= 0)
                return;
            double face = Math.PI / 4 * Math.Pow(taille / 1000, 2) * 0.95 / 2;
            double dh = 2 * pas / 1000;
            // h.A d'un côté : Nu = 3.66, air k = 0.026, porosité 0.9, profondeur 0.2 m.
            double hA = 3.66 * 0.026 / dh * (4 / dh) * 0.9 * 0.2 * face;
            // Débits massiques à la masse volumique de l'air entrant de chaque côté.
            double c1 = AirHumide.masseVolumique(t11, p) * v1 / 3600 * 1006, c2 = AirHumide.masseVolumique(t21, p) * v2 / 3600 * 1006;
            double eps = efficacite(hA, c1, c2);
            double q = eps * Math.Min(c1, c2) * (t11 - t21);
            double t12 = t11 - q / c1;
            double x11 = AirHumide.humiditeAbsolue(t11, f11, p), x21 = AirHumide.humiditeAbsolue(t21, f21, p);
            double x12Sat = AirHumide.humiditeAbsolue(t12, 100, p);
            double c1Humide = c1, qHumide = q;
            if (q > 0 && x12Sat < x11)
            {
                // L'air extrait condense : sa chaleur latente (2501 kJ/kg) le fait agir comme un débit
                // plus grand.
                c1Humide = c1 * (1 + c1 / 1006 * (x11 - x12Sat) * 2501000 / q);
                qHumide = efficacite(hA, c1Humide, c2) * Math.Min(c1Humide, c2) * (t11 - t21);
                t12 = t11 - qHumide / c1Humide;
            }
            double t22 = t21 + qHumide / c2;
            double vel1 = v1 / 3600 / face, vel2 = v2 / 3600 / face;
            ajoute(sb, "T22" + saison, t22);
            ajoute(sb, "T12" + saison, t12);
            ajoute(sb, "PTot2" + saison, qHumide / 1000);
            ajoute(sb, "PTot1" + saison, qHumide / 1000);
            ajoute(sb, "X21" + saison, x21 * 1000);
            ajoute(sb, "X11" + saison, x11 * 1000);
            ajoute(sb, "F22" + saison, AirHumide.humiditeRelative(t22, x21, p));
            ajoute(sb, "F12" + saison, AirHumide.humiditeRelative(t12, x11, p));
            ajoute(sb, "DP1" + saison, (60 * vel2 + 5 * vel2 * vel2) * 0.2 / pas * 1.6);
            ajoute(sb, "DP2" + saison, (60 * vel1 + 5 * vel1 * vel1) * 0.2 / pas * 1.6);
            double etaD1 = 100 * eps * Math.Min(c1, c2) / c2, etaD2 = 100 * eps * Math.Min(c1, c2) / c1;
            ajoute(sb, "EtaD1" + saison, etaD1);
            ajoute(sb, "EtaD2" + saison, etaD2);
            ajoute(sb, "EtaW1" + saison, q == 0 ? etaD1 : 100 * qHumide / (c2 * (t11 - t21)));
            ajoute(sb, "EtaW2" + saison, q == 0 ? etaD2 : 100 * qHumide / (c1Humide * (t11 - t21)));
            ajoute(sb, "Vel2" + saison, vel2);
            ajoute(sb, "Vel1" + saison, vel1);
        }

        /// <summary>
        /// Efficacité d'une roue à débits équilibrés (NTU d'un demi-tour de chaque côté).
        /// </summary>
        static double efficacite(double hA, double c1, double c2)
        {
            double ntu = hA / 2 / Math.Min(c1, c2);
            return ntu / (1 + ntu);
        }

        static void ajoute(StringBuilder sb, string cle, double valeur)
        {
            sb.Append(" \"" + cle + "\": " + Math.Round(valeur, 3).ToString(CultureInfo.InvariantCulture) + ",");
        }
    }
}
