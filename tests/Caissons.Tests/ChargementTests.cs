/*
 * Checks that constructing CaissonsMain puts the working directory back as it was. It also checks
 * that the .lua scripts are embedded resources rather than files next to the assembly, and that
 * script functions can be called afterwards.
 */
using System;
using System.IO;
using System.Linq;
using Caissons;
using Xunit;

namespace Caissons.Tests
{
    [Collection("Caissons")]
    public class ChargementTests
    {
        [Fact]
        public void LeConstructeurChargeLesScriptsEtRendLeDossierCourant()
        {
            // Captured before construction so the next assertion shows that any directory change
            // made during loading is undone.
            string avant = Directory.GetCurrentDirectory();
            CaissonsMain main = new CaissonsMain();
            Assert.Equal(avant, Directory.GetCurrentDirectory());
            string dossier = Path.GetDirectoryName(typeof(CaissonsMain).Assembly.Location);
            Assert.Empty(Directory.GetFiles(dossier, "*.lua", SearchOption.TopDirectoryOnly));
            Assert.Empty(Directory.GetFiles(dossier, "*.Lua", SearchOption.TopDirectoryOnly));
            // ToLower makes the ".lua" suffix check case-insensitive, so 19 resources are expected
            // whatever their casing.
            Assert.Equal(19, typeof(CaissonsMain).Assembly.GetManifestResourceNames().Count(n => n.ToLower().EndsWith(".lua")));
            // Le dernier script chargé répond.
            Assert.Empty(main.rapidMI2("Auto", "", "T9", 0, 0, 0, 0, "", "", 0, 0, "", "", "", ""));
            // Une fonction que nul script ne définit finit en erreur Lua.
            Assert.ThrowsAny<Exception>(() => main.call("fonctionAbsente"));
        }
    }
}
