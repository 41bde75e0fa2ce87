/*
 * Checks dwelling calculations on the shared CaissonsMain: base temperatures, base and peak flows
 * per dwelling type, extraction vents, air inlets and regulators, vent references,
 * individual-house pressure and the heat-pump sizing built on these flows. Several tests pass ref
 * variables that CaissonsMain updates, so some assertions depend on the calls made earlier in the
 * same test.
 */
using System.Collections.Generic;
using System.Linq;
using Caissons;
using Xunit;

namespace Caissons.Tests
{
    [Collection("Caissons")]
    public class LogementsTests
    {
        readonly CaissonsMain main;

        public LogementsTests(CaissonsFixture fixture)
        {
            main = fixture.main;
        }

        [Fact]
        public void TemperatureDeBase()
        {
            // The same first argument gives -5 at 150 and -7 at 500, so a larger second argument
            // lowers the result; an unrecognised first argument returns 0.
            Assert.Equal(-5, main.getTemperature("75", 150));
            Assert.Equal(-7, main.getTemperature("75", 500));
            Assert.Equal(-15, main.getTemperature("67", 0));
            Assert.Equal(0, main.getTemperature("99", 0));
        }

        [Fact]
        public void DebitsDesLogements()
        {
            InfoLogement t2 = main.getInfo("Auto", "", "T2", 1, 1, 0, 0, false);
            InfoLogement t5 = main.getInfo("Auto", "", "T5", 1, 1, 0, 0, false);
            // In Auto mode T2 gives 60 base and 120 peak, T5 gives 105 and 195, and Qvrep stays 0.
            Assert.Equal(new[] { 60.0, 120.0 }, new[] { t2.debit, t2.debitPointe });
            Assert.Equal(new[] { 105.0, 195.0 }, new[] { t5.debit, t5.debitPointe });
            Assert.Equal(0, t2.Qvrep);
            InfoLogement hygro = main.getInfo("Hygro B", "", "T2", 1, 1, 0, 0, false);
            // Hygro B on the same T2 lowers the base flow to 36 but sets Qvrep to 45 and cdep1 to
            // 1.2.
            Assert.Equal(36, hygro.debit, 9);
            Assert.Equal(45, hygro.Qvrep, 9);
            Assert.Equal(1.2, hygro.cdep1);
            // Une seconde salle de bains ajoute 15 en base et 30 en pointe.
            InfoLogement bains = main.getInfo("Auto", "", "T5", 2, 1, 0, 0, false);
            Assert.Equal(new[] { 120.0, 225.0 }, new[] { bains.debit, bains.debitPointe });
            // En maison individuelle smeaMI remplace smea ; la puissance suit le groupe donné.
            Assert.Equal(135, main.getInfo("Auto", "", "T5", 1, 1, 0, 0, true).smea);
            Assert.Equal(105, t5.smea);
            Assert.True(main.getInfo("Auto", "MI AUTO", "T5", 1, 1, 0, 0, true).puissance > 0);
        }

        [Fact]
        public void BouchesExtraction()
        {
            double qMax = 0, qMin = 0, qNonFoisonne = 0;
            InfoBouche cuisine = main.getInfoBouche(0, "Hygro B", "T3", 1, false, false);
            Assert.Equal("BH cuisine 105", cuisine.nom);
            // calcule writes its results through the ref arguments; for the T3 kitchen vent with
            // 0.1 the expected triple is 46.5, 10 and 105.
            cuisine.calcule(0.1, ref qMax, ref qMin, ref qNonFoisonne);
            Assert.Equal(new[] { 46.5, 10, 105 }, new[] { qMax, qMin, qNonFoisonne });
            InfoBouche wc = main.getInfoBouche(0, "Auto", "T3", 3, false, false);
            wc.calcule(0.1, ref qMax, ref qMin, ref qNonFoisonne);
            Assert.Equal("Non", wc.typeBouche);
            // The expected 15 shows the WC call does not add onto the 46.5 the kitchen call left
            // in qMax.
            Assert.Equal(15, qMax);
            // Index 9 has no vent and yields an empty name rather than null.
            Assert.Equal("", main.getInfoBouche(0, "Auto", "T3", 9, false, false).nom);
        }

        [Fact]
        public void EntreesAirEtRegulateurs()
        {
            ConfigLogementInsufflation t3 = main.getBoucheInsufflation(0, "Auto", "T3", false);
            Assert.Equal(new[] { "EA45", "", "EA30", "EA30", "" }, new[] { t3.sejour1, t3.sejour2, t3.chambre1, t3.chambre2, t3.chambre3 });
            Assert.Equal(new[] { 150.0, 75.0, 105.0 }, new[] { t3.qvMax, t3.qvMin, t3.smea });
            Assert.Equal("MAR-EA", t3.mar);
            Assert.Equal("RD-BS45", main.getBoucheInsufflation(1, "Auto", "T3", false).rm);

            Dictionary<string, int> entrees = new Dictionary<string, int>();
            Dictionary<string, int> regulateurs = new Dictionary<string, int>();
            EntreeAir.ajoutEntreeAir(main, 0, "Hygro B", "T1", 10, entrees, regulateurs);
            EntreeAir.ajoutEntreeAir(main, 0, "Hygro B", "T3", 5, entrees, regulateurs);
            EntreeAir.ajoutEntreeAir(main, 0, "Hygro B", "T9", 5, entrees, regulateurs);
            // Both dictionaries collect counts across the three calls; T9 adds nothing, so only
            // two inlet references appear.
            Assert.Equal(30, entrees["EH5-35"]);
            Assert.Equal(5, entrees["EH5-45"]);
            Assert.Equal(25, regulateurs["RM-EH"]);
            Assert.Equal(10, regulateurs["MAR-EH"]);
            Assert.Equal(2, entrees.Count);
            // T3 under Hygro B gives 115, while the unknown T9 gives 0 instead of failing.
            Assert.Equal(115, new ListSmeaCollectif().get(main, 0, "Hygro B", "T3"));
            Assert.Equal(0, new ListSmeaCollectif().get(main, 0, "Hygro B", "T9"));
        }

        [Fact]
        public void ReferenceDeBouche()
        {
            Assert.Equal("BT 45/135", main.caracteriseBouche("Cuisine", "Hygro", "Temporisee", "Pile", "Hygro"));
            Assert.Equal("BP 5/30", main.caracteriseBouche("WC", "Hygro", "Temporisee", "Pile", "Hygro"));
            Assert.Equal("EA30 A", main.caracteriseBouche("Chambre", "Acoustique", "Temporisee", "Pile", "Hygro"));
            // With Hygro as the fourth argument no WC reference exists, so an empty string comes
            // back.
            Assert.Equal("", main.caracteriseBouche("WC", "Hygro", "Temporisee", "Hygro", "Hygro"));
        }

        [Fact]
        public void PressionMaisonIndividuelle()
        {
            double p100 = main.getPressionMi("MI AUTO", 100);
            // Pressure must fall as flow rises from 100 to 200, reach 0 at 1000, and be 0 for an
            // unknown group.
            Assert.True(p100 > main.getPressionMi("MI AUTO", 200));
            Assert.True(p100 > 0);
            Assert.Equal(0, main.getPressionMi("MI AUTO", 1000));
            Assert.Equal(0, main.getPressionMi("INCONNU", 100));
        }

        [Fact]
        public void PompesAChaleur()
        {
            double qvRepMoyen = 0, ua = 0, cop = 0, pabs = 0;
            // qvRepMoyen is passed by ref, and the next expectation adds onto the 625 left here,
            // so it accumulates across calls.
            main.calculLigneAeraulixCollectif("Auto", "T2", 10, 0, 1, 1, 0, ref qvRepMoyen, "", true, ref ua, ref cop, ref pabs, false);
            Assert.Equal(625, qvRepMoyen, 9);
            main.calculLigneAeraulixCollectif("Hygro B", "T3", 5, 0, 1, 1, 0, ref qvRepMoyen, "", true, ref ua, ref cop, ref pabs, false);
            Assert.Equal(625 + 5 * 56.25 * 1.1, qvRepMoyen, 9);
            // 61.875 is 56.25 × 1.1, the per-dwelling flow of the Hygro B line, so the expected
            // COP is a linear function of the latest line's flow.
            Assert.Equal(0.0037 * 61.875 + 3.262, cop, 9);

            InfoAquacosy info = main.calculDonneesAeraulix("Auto", "AQUACOSY 200", 150, ref ua, ref cop, ref pabs, false);
            Assert.Equal(3.15, info.cop, 9);
            Assert.Equal(info.puissance / info.cop, info.pabs, 9);
            // An unknown model returns an object whose aqua is null, not a null result.
            Assert.Null(main.calculDonneesAeraulix("Auto", "INCONNU", 150, ref ua, ref cop, ref pabs, false).aqua);

            // Without a cdep string only AQUACOSY 100 is offered; passing 1.1 adds AQUACOSY 200.
            Assert.Equal(new[] { "AQUACOSY 100" }, main.infoAquacosy("Auto", "", "T3", 1, 1, 0, 0, false, "").Select(a => a.aqua));
            List<InfoAquacosy> avecCdep = main.infoAquacosy("Auto", "", "T3", 1, 1, 0, 0, false, "1.1");
            Assert.Equal(new[] { "AQUACOSY 100", "AQUACOSY 200" }, avecCdep.Select(a => a.aqua));
            // The flow weights 75 by 23 and 150 by 1 over 24, the T3 qvMin and qvMax seen above:
            // (1725 + 150) / 24 = 78.125, times 1.1 gives 85.9375.
            Assert.Equal((23 * 75 + 150) / 24.0 * 1.1, avecCdep[0].debit, 9);
            Assert.Equal(55, main.pdcAquacosy("AQUACOSY 100", 100), 9);
            Assert.Equal(0, main.pdcAquacosy("INCONNU", 100));
        }
    }
}
