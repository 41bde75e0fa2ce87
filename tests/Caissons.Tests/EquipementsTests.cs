/*
 * Checks equipment selection on the shared CaissonsMain: octave spectra from acoustique,
 * anti-frost heater sizing from getBatterieAntiGivre and thermodynamic coil lists from
 * selectBatterieThermo. Each test asserts both the chosen references and the null or empty results
 * returned for unknown codes or flows beyond range.
 */
using System.Collections.Generic;
using System.Linq;
using Caissons;
using Xunit;

namespace Caissons.Tests
{
    /// <summary>
    /// Joining the shared collection gives every class the same fixture instance, and xUnit runs
    /// the classes of one collection one after another.
    /// </summary>
    [Collection("Caissons")]
    public class EquipementsTests
    {
        readonly CaissonsMain main;

        public EquipementsTests(CaissonsFixture fixture)
        {
            main = fixture.main;
        }

        [Fact]
        public void SpectresAcoustiques()
        {
            // The three zero arguments leave the second airflow unset; a and b differ only in
            // their third, fourth and ninth arguments.
            Acoustique a = main.acoustique("512021", 1000, 100, 1500, 0, 0, 0, 9, 100, 0);
            Acoustique b = main.acoustique("512021", 1000, 200, 1800, 0, 0, 0, 9, 150, 0);
            // With one airflow, octave slot 1 is filled and slot 2 stays null; only the
            // double-flow call below fills slot 3.
            Assert.NotNull(a.octave[1]);
            Assert.Null(a.octave[2]);
            // Huit bandes, sans le champ Lw.
            Assert.Equal(8, a.octave[0].Count);
            Assert.DoesNotContain(a.lw[0], a.octave[0]);
            // Raising those three inputs must lift the first sound power level by more than 5.
            Assert.True(b.lw[0] > a.lw[0] + 5);
            // Le bruit rayonné passe par l'enveloppe.
            Assert.True(a.lw[1] < a.lw[0]);
            // Un double flux ajoute ses spectres de soufflage ; un code inconnu n'en donne aucun.
            Assert.NotNull(main.acoustique("549001", 800, 150, 2500, 800, 150, 2500, 7, 100, 100).octave[3]);
            Assert.Null(main.acoustique("000000", 1000, 100, 1500, 0, 0, 0, 9, 100, 0).octave[0]);
        }

        [Fact]
        public void BatterieAntiGivre()
        {
            // The 800/300 input gives the 1000 single-phase unit at diameter 200, while 1800/900
            // steps up to 2000 at 315; puissance is compared as a string.
            BatterieAntiGivre petite = main.getBatterieAntiGivre(true, 800, 300);
            BatterieAntiGivre grande = main.getBatterieAntiGivre(true, 1800, 900);
            Assert.True(petite.monophase);
            Assert.Equal("1000", petite.puissance);
            Assert.Equal(200, petite.diametre);
            Assert.Equal("2000", grande.puissance);
            Assert.Equal(315, grande.diametre);
            BatterieAntiGivre tri = main.getBatterieAntiGivre(false, 5000, 2000);
            Assert.Equal("BAG-T6000-500", tri.code);
            Assert.False(tri.monophase);
            // When no unit fits, code is null and monophase reads false even though single-phase
            // was requested.
            BatterieAntiGivre impossible = main.getBatterieAntiGivre(true, 50000, 300);
            Assert.Null(impossible.code);
            Assert.False(impossible.monophase);
        }

        List<BatterieThermo> selectionne(double debit, bool chaudSeul, double puissanceEte = 0)
        {
            // Every argument except the flow, the heat-only flag and the value passed as
            // puissanceEte is fixed, so results depend on those three alone.
            return main.selectBatterieThermo("", debit, 0, puissanceEte, 28, 16, 18, 24, 20, -5, 26, 32, "", 0, false, chaudSeul, 0, 0);
        }

        [Fact]
        public void BatteriesThermodynamiques()
        {
            List<BatterieThermo> liste = selectionne(1000, false);
            Assert.Equal(new[] { "BTH 5", "BTH 10", "BTH 6 MONOBLOC" }, liste.Select(b => b.nom));
            BatterieThermo split = liste[0];
            Assert.True(split.isSplit());
            Assert.Equal("UE5", split.codeUE);
            Assert.Equal("BTH5G", split.getCode("BTH VG"));
            Assert.Equal("BTH5D", split.getCode("BTH VD"));
            Assert.True(split.accessoires[1].hasToiture);
            Assert.False(split.accessoires[0].hasToiture);
            // The pdc stored at selection must match calculPdc at the same 1000 flow to nine
            // decimals.
            Assert.Equal(split.calculPdc(1000), split.pdc, 9);
            Assert.Equal(liste[1].calculPdc(1000), liste[1].pdc, 9);
            Assert.False(liste[2].isSplit());
            Assert.Empty(liste[2].accessoires);
            // At 5000 no battery qualifies and the list is empty rather than null.
            Assert.Empty(selectionne(5000, false));
        }

        [Fact]
        public void BatteriesThermodynamiquesSelonLeBesoin()
        {
            // 4.7 kW de froid sensible : seule la BTH 5 suffit, sauf en chaud seul.
            Assert.Equal(new[] { "BTH 5" }, selectionne(1000, false, 4700).Select(b => b.nom));
            // In heat-only mode the 4.7 kW cooling need no longer filters, so all three batteries
            // of the 1000 list come back.
            Assert.Equal(3, selectionne(1000, true, 4700).Count);
            foreach (BatterieThermo b in selectionne(1000, true))
                Assert.InRange(b.puissanceMiniCalo, 1, b.puissanceCalo);
        }
    }
}
