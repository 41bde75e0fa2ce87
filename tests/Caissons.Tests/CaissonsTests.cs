/*
 * Tests the sizing, lookup, motor, accessory and discharge queries of a CaissonsMain taken from
 * CaissonsFixture, checking the exact catalogue results. The dimensionne helper turns the long
 * positional lanceCalculs signature into a few named choices. In double flux it also copies the
 * extraction flows onto the supply side. All tests in the class use the same instance.
 */
using System.Collections.Generic;
using System.Linq;
using Caissons;
using Xunit;

namespace Caissons.Tests
{
    /// <summary>
    /// xUnit does not run test classes in the same named collection in parallel with one another.
    /// </summary>
    [Collection("Caissons")]
    public class CaissonsTests
    {
        readonly CaissonsMain main;

        public CaissonsTests(CaissonsFixture fixture)
        {
            main = fixture.main;
        }

        /// <summary>
        /// Fixes every other lanceCalculs argument, for example "Auto", "T3" and 4. The supply base
        /// and peak flows are baseX and pointeX only when doubleFlux is set, and 0 otherwise. The
        /// supply pressure is always pression.
        /// </summary>
        List<CaissonResultat> dimensionne(double baseX, double pointeX, int pression, int pctfuite = 0, string nom = "",
                                          string alimentation = "", bool doubleFlux = false)
        {
            return main.lanceCalculs("1", baseX, pointeX, pression, doubleFlux ? baseX : 0, doubleFlux ? pointeX : 0, pression, pctfuite,
                                     "Auto", 0, 4, false, doubleFlux, false, nom, "T3", 1, 1, 0, 0, false, "", "", "", "",
                                     alimentation, 0, 0, 0, 0, 0, 0);
        }

        [Fact]
        public void DimensionnementSimpleFlux()
        {
            List<CaissonResultat> liste = dimensionne(500, 900, 150);
            // The candidates are compared element by element, so both their order and their count
            // matter.
            Assert.Equal(new[] { "CAISSON 1000 MONO", "CAISSON 2500 MONO" }, liste.Select(c => c.ToString()));
            foreach (CaissonResultat c in liste)
            {
                // With no leakage percentage, the peak extraction flow is returned unchanged at
                // 900 m3/h.
                Assert.Equal(900, c.debitPointeExtraction);
                // InRange is inclusive, so base power must be at least 1 W and at least 1 W below
                // peak power.
                Assert.InRange(c.puissanceBase, 1, c.puissancePointe - 1);
                Assert.InRange(c.puissanceMoy, c.puissanceBase, c.puissancePointe);
                // The computed base pressure must be positive and below the 150 Pa requested.
                Assert.InRange(c.pressionBaseCalculee, 1, 149);
            }
            // La déclinaison invalide du CAISSON 1000 n'est pas reprise.
            Assert.Single(liste[0].declinaisons);
            Assert.Equal(2, liste[1].declinaisons.Count);
            // At 1000 Pa no box qualifies, and the result is an empty list, not null.
            Assert.Empty(dimensionne(500, 900, 1000));
            // A non-empty name limits the results to that box, leaving a single candidate.
            Assert.Equal("CAISSON 2500 MONO", dimensionne(500, 900, 150, 0, "CAISSON 2500").Single().ToString());
        }

        [Fact]
        public void FuiteEtAlimentationFiltrent()
        {
            // 1100 + 10 % dépasse la plage du CAISSON 1000.
            Assert.Equal("CAISSON 1000 MONO", dimensionne(600, 1100, 150).First().ToString());
            CaissonResultat c = dimensionne(600, 1100, 150, 10).First();
            Assert.Equal("CAISSON 2500 MONO", c.ToString());
            // 1100 × 1.10 = 1210 m3/h. The comparison uses 6 decimals because the floating-point
            // product need not be exactly 1210.
            Assert.Equal(1210, c.debitPointeExtraction, 6);
            // The "Tri" supply argument leaves one result holding only one variant.
            Assert.Equal("CAISSON 2500 TRI", dimensionne(500, 900, 150, 0, "", "Tri").Single().declinaisons.Single().nom);
        }

        [Fact]
        public void DimensionnementDoubleFlux()
        {
            // Setting doubleFlux copies 500/900 onto the supply side.
            CaissonResultat c = dimensionne(500, 900, 150, 0, "", "", true).Single();
            Assert.Equal("DUOTECH 1000", c.ToString());
            Assert.True(c.isDoubleFlux);
            Assert.InRange(c.puissanceBaseInsufflation, 1, c.puissancePointeInsufflation - 1);
            // The outdoor-air curve is stored as two parallel lists that must have the same
            // length, here three points.
            Assert.Equal(c.airNeufX.Count, c.airNeufY.Count);
            Assert.Equal(3, c.airNeufX.Count);
            // Raising the flows to 2000/3000 m3/h at 200 Pa yields two candidates, in this order.
            Assert.Equal(new[] { "ROTATECH 62", "DUOTECH 5800" }, dimensionne(2000, 3000, 200, 0, "", "", true).Select(d => d.ToString()));
        }

        [Fact]
        public void RechercheDeCaisson()
        {
            CaissonResultat c = main.getCaracCaisson("CAISSON 2500");
            // Variants come back in a fixed order, which the indexes below rely on.
            Assert.Equal(new[] { "512021", "512654" }, c.declinaisons.Select(d => d.code));
            Assert.Equal(3, c.declinaisons[1].listeVariateurs.Count);
            Assert.False(c.declinaisons[1].monophase);
            // A requested 450 gives 400 for this variant. Further down, 500 gives 450 for the
            // second variant of 512655.
            Assert.Equal(400, c.declinaisons[0].getDiametrePiquage(450));
            Assert.Equal("M2", c.declinaisons[0].corel.codeMoteur);
            // Unknown names and unknown codes give null rather than an exception.
            Assert.Null(main.getCaracCaisson("INCONNU"));
            CaissonResultat c5000 = main.getCaracCaissonParCode("512655");
            Assert.Equal(new[] { true, false }, c5000.declinaisons.Select(d => d.isErp));
            Assert.Equal(450, c5000.declinaisons[1].getDiametrePiquage(500));
            // Le TRI 2500 garde ses spectres ; le HORS ERP, qui n'en a pas, reçoit une copie de ceux
            // du TRI 5000.
            Assert.Equal(57.0, c.declinaisons[1].bruitRayonneY[0]);
            Assert.Equal(56.0, c.declinaisons[0].bruitRayonneY[0]);
            Assert.Equal(c5000.declinaisons[0].bruitConduitY, c5000.declinaisons[1].bruitConduitY);
            // Equal compares contents and NotSame compares references. Together they show that
            // each variant owns its own list, so editing one does not change the other.
            Assert.NotSame(c5000.declinaisons[0].bruitConduitY, c5000.declinaisons[1].bruitConduitY);
            Assert.Null(main.getCaracCaissonParCode("000000"));
        }

        [Fact]
        public void PuissanceAuPointDeFonctionnement()
        {
            // Raising either number, 1000 to 1500 or 200 to 300, must increase the power.
            double p = main.getPuissanceVentilateurParCode("512021", 200, 1000, false);
            Assert.True(p > 0);
            Assert.True(main.getPuissanceVentilateurParCode("512021", 200, 1500, false) > p);
            Assert.True(main.getPuissanceVentilateurParCode("512021", 300, 1000, false) > p);
        }

        [Fact]
        public void Moteurs()
        {
            Assert.Equal("PTI11", main.getCorelMoteur("M1").CDPTI1);
            Assert.Null(main.getCorelMoteur("M9"));
            // The codes come back in order. An unknown motor gives an empty array, while
            // getCorelMoteur gives null for the same unknown motor.
            Assert.Equal(new[] { "D11M1", "CD12" }, main.corel(1, "M1", 2, 1, 0, 0, ""));
            Assert.Equal(new[] { "D10M1", "PTI10-6A" }, main.corel(1, "M1", 0, 0, 1, 0, "6A"));
            Assert.Equal(new[] { "D30M3" }, main.corel(0, "M3", 0, 0, 0, 1, ""));
            Assert.Empty(main.corel(0, "M9", 0, 0, 0, 0, ""));
        }

        [Fact]
        public void AccessoiresEtOptions()
        {
            // With a count of 2 the MS/CAR pair appears twice and PLENUM is added. With 1 there is
            // a single pair and no plenum. An unlisted diameter gives null.
            Assert.Equal(new[] { "MS315", "CAR315", "MS315", "CAR315", "PLENUM315" }, main.getAccessoiresCaisson2(315, 2));
            Assert.Equal(new[] { "MS250", "CAR250" }, main.getAccessoiresCaisson2(250, 1));
            Assert.Null(main.getAccessoiresCaisson2(123, 1));
            Assert.Contains("ACC-PRES", main.getAccessoiresCaisson("512021"));
            Assert.Equal(new[] { "OPT-ISOLE", "OPT-CO2" }, main.getOptionsCaisson("512021"));
            Assert.Null(main.getOptionsCaisson("512001"));
            Assert.Equal("PRS315-2500", main.getCodePRS("512021", 315));
            // When no code matches the diameter, the result is an empty string, not null.
            Assert.Equal("", main.getCodePRS("512021", 250));
        }

        [Fact]
        public void RejetsEtArriveesAir()
        {
            RejetCaisson r = main.getRejet("Chapeau de toiture");
            Assert.Equal(0.00005, r.a);
            Assert.Equal(2.0, r.c);
            Assert.Equal(0.001, main.getAmeneeAir("Grille murale").b);
            Assert.Null(main.getRejet("Inconnu"));
            // getRejet and getAmeneeAir search separate lists. "Rejet vertical" is valid as a
            // discharge in ChiffragesTests but is not found as an air inlet.
            Assert.Null(main.getAmeneeAir("Rejet vertical"));
        }
    }
}
