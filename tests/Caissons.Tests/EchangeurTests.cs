/*
 * Picks heat-exchanger solutions by name from a ListeSolution and runs their Calcul method. It
 * checks the winter Recuperator and the summer one returned through the ref argument. It also
 * covers flow ranges, the double-flow efficiency lookup and the RT XML export. The culture test
 * reruns R62 with a comma decimal separator and expects an identical result.
 */
using System.Globalization;
using System.IO;
using Caissons;
using RekPlus;
using Xunit;

namespace Caissons.Tests
{
    [Collection("Caissons")]
    public class EchangeurTests
    {
        /// <summary>
        /// Builds a new ListeSolution on every call and returns the entry whose nom matches.
        /// </summary>
        static Solution solution(string nom)
        {
            return new ListeSolution().Find(s => s.nom == nom);
        }

        /// <summary>
        /// Checks NotNull first so a missing result fails an assertion instead of throwing
        /// NullReferenceException. Each outlet must gain or lose at least 0.1 K without crossing
        /// the other inlet temperature.
        /// </summary>
        static void verifieHiver(Recuperator r, double tNeuf, double tExtrait)
        {
            Assert.NotNull(r);
            Assert.InRange(r.temperature_supplyOut, tNeuf + 0.1, tExtrait);
            Assert.InRange(r.temperature_exhaustOut, tNeuf, tExtrait - 0.1);
            Assert.InRange(r.exchangeEfficiencyWet_supply, 1, 100);
        }

        [Fact]
        public void EchangeurAPlaques()
        {
            Recuperator ete = null;
            // verifieHiver reads −5 and 20 as the winter outdoor and extract temperatures, and 28
            // and 23 bound the summer supply outlet.
            Recuperator r = solution("1000").Calcul(-5, 20, 90, 50, 28, 23, 30, 30, 600, 600, ref ete);
            verifieHiver(r, -5, 20);
            Assert.True(r.status == 1 || r.status == 2);
            // Plate solution "1000" produces no summer result, so ete stays null.
            Assert.Null(ete);
        }

        [Fact]
        public void EchangeurRotatifAvecEte()
        {
            Recuperator ete = null;
            Recuperator r = solution("R62").Calcul(-5, 20, 90, 50, 28, 23, 30, 30, 3000, 3000, ref ete);
            verifieHiver(r, -5, 20);
            // Status 1 means computed without condensation.
            Assert.Equal(1, ete.status);
            Assert.InRange(ete.temperature_supplyOut, 23, 28);
            // Chaque efficacité lit sa clé : l'air extrait condense en hiver, l'air neuf froid est
            // plus lourd, et l'été a les siennes.
            Assert.True(r.exchangeEfficiencyWet_supply > r.exchangeEfficiencyDry_supply);
            Assert.True(r.exchangeEfficiencyDry_exhaust > r.exchangeEfficiencyDry_supply);
            Assert.NotEqual(r.exchangeEfficiencyDry_exhaust, ete.exchangeEfficiencyDry_exhaust);
            // Plus d'air neuf que d'air extrait : plus de perte de charge côté air neuf.
            Recuperator inegal = solution("R62").Calcul(-5, 20, 90, 50, 28, 23, 30, 30, 3000, 2000, ref ete);
            Assert.True(inegal.pressureDrop_supplyOut > inegal.pressureDrop_exhaustOut);
        }

        [Fact]
        public void EchangeurRotatifSousCultureAVirgule()
        {
            Recuperator ete = null;
            Recuperator attendu = solution("R62").Calcul(-5.5, 20.5, 90, 50, 28, 23, 30, 30, 3000, 3000, ref ete);
            CultureInfo virgule = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            virgule.NumberFormat.NumberDecimalSeparator = ",";
            // Setting "." as the group separator makes a dot-decimal string such as "-5.5" parse
            // silently as -55 instead of failing. Any culture-dependent parse therefore shows up
            // as a wrong value.
            virgule.NumberFormat.NumberGroupSeparator = ".";
            CultureInfo avant = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = virgule;
            try
            {
                Recuperator r = solution("R62").Calcul(-5.5, 20.5, 90, 50, 28, 23, 30, 30, 3000, 3000, ref ete);
                // Exact equality: the same inputs must give the same double whatever the current
                // culture.
                Assert.Equal(attendu.temperature_supplyOut, r.temperature_supplyOut);
            }
            finally
            {
                // Restored in finally so a failing assertion does not leave the comma culture in
                // place for later tests on this thread.
                CultureInfo.CurrentCulture = avant;
            }
        }

        [Fact]
        public void EchangeurXL()
        {
            Recuperator ete = null;
            verifieHiver(solution("5800").Calcul(-5, 20, 90, 50, 28, 23, 30, 30, 4000, 4000, ref ete), -5, 20);
        }

        [Fact]
        public void RotatifHSansCalcul()
        {
            Recuperator ete = null;
            // Solution "RH15" returns null from Calcul instead of a result.
            Assert.Null(solution("RH15").Calcul(-5, 20, 90, 50, 28, 23, 30, 30, 1000, 1000, ref ete));
        }

        [Fact]
        public void SansDebitLePlaquesNeRendRien()
        {
            Recuperator ete = null;
            // A zero flow in the ninth argument makes Calcul return null.
            Assert.Null(solution("1000").Calcul(-5, 20, 90, 50, 28, 23, 30, 30, 0, 600, ref ete));
        }

        [Fact]
        public void PlageDeDebitBornesIncluses()
        {
            Solution s = solution("600");
            // Both limits are inclusive: 125 and 550 are valid, but anything just outside them is
            // not.
            Assert.True(s.isValid(125) && s.isValid(550));
            Assert.False(s.isValid(124.9) || s.isValid(550.1));
        }

        [Fact]
        public void RendementDoubleFluxParNom()
        {
            string certificat = "";
            // An unknown model name yields −1.
            Assert.Equal(-1, ExportRT.calculRendementDF(-5, "DUOTECH 9999", 600, 600, 3, ref certificat));
            // 950 se calcule comme le 1000 ; OPTIMOCOSY certifie au-delà de 5 sanitaires.
            Assert.Equal(ExportRT.calculRendementDF(-5, "DUOTECH 1000", 600, 600, 3, ref certificat),
                         ExportRT.calculRendementDF(-5, "Duotech 950", 600, 600, 3, ref certificat));
            // The value 91 is returned and certificat is set to "1" through the ref argument.
            Assert.Equal(91, ExportRT.calculRendementDF(-5, "OPTIMOCOSY", 600, 600, 6, ref certificat));
            Assert.Equal("1", certificat);
        }

        /// <summary>
        /// Exports with fixed flows and powers to a new temporary file. It checks that the returned
        /// XML is exactly what was written, then deletes the file.
        /// </summary>
        static string exporte(string typeVentilation, int typeFlux, string nom)
        {
            string fichier = Path.GetTempFileName();
            string xml = ExportRT.creeXml(fichier, typeVentilation, typeFlux, nom, nom, false, 300, 450, 200, 300, 300, 250,
                                          40, 60, 30, 50, 0, -5, false, false, true, 90, 4, "1");
            Assert.Equal(xml, File.ReadAllText(fichier));
            File.Delete(fichier);
            return xml;
        }

        [Fact]
        public void ExportSimpleFluxHygroB()
        {
            string xml = exporte("Hygro B", 0, "CAISSON");
            Assert.Contains("<Type_Systeme>2</Type_Systeme>", xml);
            Assert.Contains("<Type_SystHygro>2</Type_SystHygro>", xml);
            // With typeFlux 0 the exported Epsilon is −1.
            Assert.Contains("<Epsilon>-1</Epsilon>", xml);
            // En hygro, les débits de base et de pointe exportés sont le débit de référence.
            Assert.Contains("<Q_pointe_rep>200</Q_pointe_rep>", xml);
        }

        [Fact]
        public void ExportDoubleFlux()
        {
            string certificat = "";
            double rendement = ExportRT.calculRendementDF(-5, "DUOTECH 1000", 300, 300, 4, ref certificat);
            Assert.InRange(rendement, 1, 100);
            // The arguments −5, 300, 300 and 4 match values that exporte passes to creeXml, so the
            // exported Epsilon must equal this direct calculation.
            Assert.Contains("<Epsilon>" + rendement + "</Epsilon>", exporte("Auto", 1, "DUOTECH 1000"));
            // DUOCOSY HR exports a fixed Epsilon of 89.
            Assert.Contains("<Epsilon>89</Epsilon>", exporte("Auto", 1, "DUOCOSY HR"));
        }
    }
}
