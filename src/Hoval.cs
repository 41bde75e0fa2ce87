/*
 * Computes rotary heat-exchanger performance through an external engine. Calcul builds one JSON
 * CALCRTX command carrying winter (w) and summer (s) conditions and sends it through the shared
 * HovalDLL.hovEngine. It then reads each result key from the response text with extract. Winter
 * results go to the returned Recuperator and summer ones to RecupEte; a failure anywhere returns
 * null.
 */
using System;
using System.Globalization;
using System.Linq;
using Tools;

namespace Caissons
{
    public class Hoval
    {
        /// <summary>
        /// Initializing this field runs the HovalDLL constructor, which sends the engine's STARTUP
        /// command.
        /// </summary>
        public static HovalDLL hovalDLL = new HovalDLL();
        public static bool bStarted = false;

        public RekPlus.Recuperator Calcul(string nom, double tempIn, double tempOut, double relHumidityIn, double relHumidityOut,
            double tempInEte, double tempOutEte,
            double relHumidityInEte, double relHumidityOutEte,
            double airDebitIn, double airDebitOut, ref RekPlus.Recuperator RecupEte)
        {
            RekPlus.Recuperator r = new RekPlus.Recuperator();
            // RecupEte is replaced before the try, so the caller's reference points to a new
            // object even when the calculation fails and null is returned.
            RecupEte = new RekPlus.Recuperator();

            // Numbers use the invariant culture, so the JSON always has '.' as decimal separator:
            // 45.5, never 45,5. Suffix s takes the summer (Ete) inputs and suffix w the winter
            // ones. Index 11 is fed from the Out values and 21 from the In values.
            string _F11s = relHumidityOutEte.ToString(CultureInfo.InvariantCulture);
            string _F11w = relHumidityOut.ToString(CultureInfo.InvariantCulture);
            string _F21s = relHumidityInEte.ToString(CultureInfo.InvariantCulture);
            string _F21w = relHumidityIn.ToString(CultureInfo.InvariantCulture);
            string _T11s = tempOutEte.ToString(CultureInfo.InvariantCulture);
            string _T11w = tempOut.ToString(CultureInfo.InvariantCulture);
            string _T21s = tempInEte.ToString(CultureInfo.InvariantCulture);
            string _T21w = tempIn.ToString(CultureInfo.InvariantCulture);

            string _FDist = "1.6"; //interdistance lamelles
            //dimension pour calcul de vitesse frontale
            string _NSize = "";
            string _Casw = "";
            string _Cash = "";
            // The size values depend on nom; R62 and R80 share the same dimensions.
            switch (nom)
            {
                case "R62":
                case "R80":
                    _NSize = "1150";
                    _Casw = "1230";
                    _Cash = "1230";
                    break;
                case "R113":
                    _NSize = "1480";
                    _Casw = "1560";
                    _Cash = "1560";
                    break;
                case "R164":
                    _NSize = "1810";
                    _Casw = "1890";
                    _Cash = "1890";
                    break;
                case "R226":
                    _NSize = "2140";
                    _Casw = "2220";
                    _Cash = "2220";
                    break;

            }

            try
            {
                //parametres generaux
                String str = "{ \"CMD\":\"CALCRTX\",\"BatchMode\":0,\"RebateKey\":\"<REBATE_KEY>\",\"Actives\": true,\"Activew\": true,\"BPres\": 1013.25,\"BSea\": 0.0,\"CasExec\":1" +
                                    ",\"CasH\": " + _Cash + ",\"CasW\": " + _Casw + ",\"CtrlAss\": 1,\"CtrlPan\": 1,\"DParts\": 0,\"DriveTp\": 1" +
                                    ",\"EtaDs\": null,\"EtaDw\": null,\"EtaWs\": null,\"EtaWw\": null" +
                                    ",\"F11s\": " + _F11s + ",\"F11w\": " + _F11w + ",\"F21s\": " + _F21s + ",\"F21w\": " + _F21w + ",\"Family\": \"RT\",\"FDist\": " + _FDist + ",\"HClass\": 0,\"InsPort\": 0,\"Install\":1111" +
                                    ",\"M1s\": null,\"M1w\": null,\"M2s\": null,\"M2w\": null" +
                                    ",\"NSize\": " + _NSize + ",\"Pmax1\": null,\"Pmax2\": null,\"Product\": \"A\",\"PurgeSec\": 1" +
                                    ",\"S1s\": null,\"S1w\": null,\"S2s\": null,\"S2w\": null,\"SCode\": \"\",\"ShaftX\": null,\"ShaftY\": null,\"SizeStep\":50,\"SpeedCtrl\": 1" +
                                    ",\"T11s\": " + _T11s + ",\"T11w\": " + _T11w + ",\"T21s\": " + _T21s + ",\"T21w\": " + _T21w;
                  // airDebitOut is sent as V1 and airDebitIn as V2, with the same flow in both
                  // seasons.
                  str +=                  ",\"V1s\": " + airDebitOut.ToString(CultureInfo.InvariantCulture) + ",\"V1w\": " + airDebitOut.ToString(CultureInfo.InvariantCulture) + ",\"V2s\": " + airDebitIn.ToString(CultureInfo.InvariantCulture) + ",\"V2w\": " + airDebitIn.ToString(CultureInfo.InvariantCulture);
                
                str += ",\"PDifs\": 250.0,\"PDifw\": 250.0,\"W11s\": null,\"W11w\": null,\"W21s\": null,\"W21w\": null,\"SealSys\": 3,\"CtrlExec\": 1,}";
                // ExecuteCommand takes the command by reference and returns the response text that
                // extract parses.
                String pout = HovalDLL.hovEngine.ExecuteCommand(ref str);

                //je lis les donnees de sortie_hiver                
                r.temperature_supplyOut = extract(pout, "T22w");
                RecupEte.temperature_supplyOut = extract(pout, "T22s");

                r.temperature_exhaustOut = extract(pout, "T12w");
                RecupEte.temperature_exhaustOut = extract(pout, "T12s");

                r.heatRecoveryWet_supply = extract(pout, "PTot2w");
                RecupEte.heatRecoveryWet_supply = extract(pout, "PTot2s");

                r.heatRecoveryWet_exhaust = extract(pout, "PTot1w");
                RecupEte.heatRecoveryWet_exhaust = extract(pout, "PTot1s");

                r.absHumidity_supplyIn = extract(pout, "X21w");
                RecupEte.absHumidity_supplyIn = extract(pout, "X21s");

                r.absHumidity_exhaustIn = extract(pout, "X11w");
                RecupEte.absHumidity_exhaustIn = extract(pout, "X11s");

                r.relHumidity_supplyOut = extract(pout, "F22w");
                RecupEte.relHumidity_supplyOut = extract(pout, "F22s");

                r.relHumidity_exhaustOut = extract(pout, "F12w");
                RecupEte.relHumidity_exhaustOut = extract(pout, "F12s");

                // Zeroed here, then set from Vel1w further down.
                r.faceAirVelocity_exhaustIn = 0;

                r.pressureDrop_supplyOut = extract(pout, "DP1w");
                RecupEte.pressureDrop_supplyOut = extract(pout, "DP1s");

                r.pressureDrop_exhaustOut = extract(pout, "DP2w");
                RecupEte.pressureDrop_exhaustOut = extract(pout, "DP2s");

                r.exchangeEfficiencyDry_exhaust = extract(pout, "EtaD2w");
                RecupEte.exchangeEfficiencyDry_exhaust = extract(pout, "EtaD2s");

                r.exchangeEfficiencyWet_exhaust = extract(pout, "EtaW2w");
                RecupEte.exchangeEfficiencyWet_exhaust = extract(pout, "EtaW2s");

                r.exchangeEfficiencyDry_supply = extract(pout, "EtaD1w");
                RecupEte.exchangeEfficiencyDry_supply = extract(pout, "EtaD1s");

                r.exchangeEfficiencyWet_supply = extract(pout, "EtaW1w");
                RecupEte.exchangeEfficiencyWet_supply = extract(pout, "EtaW1s");

                r.faceAirVelocity_supplyIn = extract(pout, "Vel2w");
                RecupEte.faceAirVelocity_supplyIn = extract(pout, "Vel2s");

                r.faceAirVelocity_exhaustIn = extract(pout, "Vel1w");
                RecupEte.faceAirVelocity_exhaustIn = extract(pout, "Vel1s");

                // status 1 is set on both results only when every read succeeded. An exception
                // from the engine or from extract skips it and returns null.
                r.status = 1;
                RecupEte.status = 1;

                return r;
            }
            catch (Exception)
            {


            }
            return null;

        }
        /// <summary>
        /// Finds the first plain-text occurrence of key anywhere in the response, then takes the
        /// text between the next ':' and the next ','. For example '"T22w": 18.4,' yields ' 18.4'
        /// once quotes are removed, read as 18.4. A missing key, colon or following comma returns
        /// 0, so a value with no comma after it, such as the last one in an object, reads as 0.
        /// </summary>
        private double extract(string s, string key)
        {
            if (!s.Contains(key)) return 0;
            int p1 = s.IndexOf(key);
            if (p1 < 0) return 0;
            int p2 = s.IndexOf(":", p1 + 1);
            if (p2 < 0) return 0;
            int p3 = s.IndexOf(",", p2 + 1);
            if (p3 < 0) return 0;

            string valeur = s.Substring(p2 + 1, p3 - p2 - 1).Replace("\"", "");
            try
            {
                return valeur.ToInvariantDouble();
            }
            catch (Exception)
            {
                // Retried with a decimal comma in the current culture. A second failure throws to
                // the caller.
                return Convert.ToDouble(valeur.Replace(".", ","));
            }

        }
    }

}
