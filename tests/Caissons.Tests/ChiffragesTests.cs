/*
 * Checks the quick-quote lists from rapidMI and rapidMI2 and the Atec hotel functions on the
 * fixture's CaissonsMain. Each quote is an ordered list of strings such as "n x item" or "n m
 * conduit". Each list is compared item by item, so reordering lines breaks the test.
 */
using Caissons;
using Xunit;

namespace Caissons.Tests
{
    [Collection("Caissons")]
    public class ChiffragesTests
    {
        readonly CaissonsMain main;

        public ChiffragesTests(CaissonsFixture fixture)
        {
            main = fixture.main;
        }

        [Fact]
        public void ChiffrageRapideSimpleFlux()
        {
            Assert.Equal(new[] { "1 x MI HYGRO", "1 x BH cuisine 105 Pile", "1 x BH 5/40", "1 x BT 5/30", "1 x BA 15",
                                 "1 x EH5-45 Acoustique", "2 x EH5-35 Acoustique", "9 m conduit Souple Ø80",
                                 "9 m conduit Souple Ø125", "1 x Chapeau de toiture" },
                         main.rapidMI("Hygro B", "MI HYGRO", "T3", 1, 2, 0, 0, "Pile", "Souple", 1, 0, "Acoustique",
                                      "Chapeau de toiture", "", "Non"));
            Assert.Equal(new[] { "1 x MI AUTO", "1 x BA cuisine 90", "1 x BA 15", "1 x BA 15", "1 x EA45", "1 x EA30" },
                         main.rapidMI("Auto", "MI AUTO", "T2", 0, 1, 1, 0, "", "Souple", 0, 0, "", "", "", "Oui"));
            // Dwelling type "T9" yields an empty quote, not null.
            Assert.Empty(main.rapidMI("Auto", "MI AUTO", "T9", 1, 1, 0, 0, "", "Souple", 0, 0, "", "", "", ""));
        }

        [Fact]
        public void ChiffrageRapideDoubleFlux()
        {
            Assert.Equal(new[] { "1 x MI DF", "1 x BA cuisine 105", "1 x BA 30", "1 x BA 15", "1 x BS45", "2 x BS30",
                                 "1 x Prise d'air en toiture", "1 x Puits canadien", "15 m conduit Rigide Ø80",
                                 "11 m conduit Rigide Ø125", "1 x Rejet vertical" },
                         main.rapidMI2("Auto", "MI DF", "T3", 1, 1, 0, 0, "", "Rigide", 2, 1, "", "Rejet vertical",
                                       "Prise d'air en toiture", "Non"));
            // With the eleventh argument at 0 and no discharge or inlet names, the "Puits
            // canadien" line disappears.
            Assert.DoesNotContain("1 x Puits canadien",
                                  main.rapidMI2("Auto", "MI DF", "T3", 1, 1, 0, 0, "", "Rigide", 2, 0, "", "", "", "Non"));
        }

        [Fact]
        public void HotelSousAvisTechnique()
        {
            string e1 = "a", e2 = "b";
            // An unknown reference leaves both ref strings untouched, so e1 and e2 keep "a" and
            // "b".
            main.getEntreesAirAtecHotel("14.5/99-0000", ref e1, ref e2);
            Assert.Equal(new[] { "a", "b" }, new[] { e1, e2 });
            main.getEntreesAirAtecHotel("14.5/17-2279", ref e1, ref e2);
            Assert.Equal(new[] { "EH5-35", "EH5-45" }, new[] { e1, e2 });

            double qMin = 0, qMax = 0, qMaxM = 0, tx = 0;
            // Worked values: qMin 165, qMaxM 495, tx = 0.5 + 1.5/√10 ≈ 0.974. Then qMax = 165 +
            // 0.974 × (495 − 165) ≈ 486.5.
            main.calculAtecHotel(10, 0, 0, 0, 0, 0, 0, 10, ref qMin, ref qMax, ref qMaxM, ref tx);
            Assert.Equal(165, qMin, 9);
            Assert.Equal(495, qMaxM, 9);
            Assert.Equal(0.5 + 1.5 / System.Math.Sqrt(10), tx, 9);
            Assert.Equal(165 + tx * 330, qMax, 9);
            double qMax10 = qMax, tx10 = tx;
            main.calculAtecHotel(40, 0, 0, 0, 0, 0, 0, 10, ref qMin, ref qMax, ref qMaxM, ref tx);
            // A larger first argument lowers tx but still raises qMax.
            Assert.True(qMax > qMax10 && tx < tx10);
            // qvMaxA fixe le débit maximal de chaque chambre.
            main.calculAtecHotel(0, 0, 0, 0, 0, 4, 50, 0, ref qMin, ref qMax, ref qMaxM, ref tx);
            // With tx at 1, the same relation gives qMax = 100 + 1 × (200 − 100) = 200, which
            // equals qMaxM.
            Assert.Equal(new[] { 100.0, 200.0, 200.0, 1.0 }, new[] { qMin, qMax, qMaxM, tx });

            // The hotel quote is also an ordered list and ends with the box, tees and ducts at the
            // given diameter.
            Assert.Equal(new[] { "10 x BH 15/45", "20 x BH 20/60", "1 x CAISSON 2500 MONO (512021)", "3 x té Ø315", "9 m conduit Ø315" },
                         main.chiffrageAtecHotel(10, 0, 20, 0, 0, 0, 0, 10, 315, 3));
        }
    }
}
