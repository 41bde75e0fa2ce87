using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Caissons;

namespace Exemple
{
    /// <summary>
    /// Ce que fait un appelant : dimensionner les caissons d'un immeuble, puis exporter le XML de
    /// la réglementation thermique d'une centrale double flux dimensionnée.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            CaissonsMain main = new CaissonsMain();

            // Immeuble en extraction simple flux : 600 m3/h en base, 1100 en pointe, 150 Pa, 5 % de fuite.
            Console.WriteLine("Simple flux, 600 / 1100 m3/h à 150 Pa :");
            foreach (CaissonResultat c in main.lanceCalculs("1", 600, 1100, 150, 0, 0, 0, 5, "Auto", 0, 12, false, false, false,
                                                            "", "T3", 1, 1, 0, 0, false, "", "", "", "", "", 0, 0, 0, 0, 0, 0))
            {
                Console.WriteLine("  {0} : base {1:0} W, pointe {2:0} W, moyenne {3:0} W", c, c.puissanceBase, c.puissancePointe, c.puissanceMoy);
                foreach (Declinaison d in c.declinaisons)
                    Console.WriteLine("    {0} ({1}) {2}", d.nom, d.code, d.label);
            }

            // Centrale double flux : 500 / 900 m3/h à 150 Pa de chaque côté.
            CaissonResultat df = main.lanceCalculs("2", 500, 900, 150, 500, 900, 150, 0, "Auto", 0, 12, false, true, false,
                                                   "", "T3", 1, 1, 0, 0, true, "", "", "", "", "", 0, 0, 0, 0, 0, 0).First();
            Console.WriteLine("Double flux : {0}, extraction {1:0} W, soufflage {2:0} W", df, df.puissanceBase, df.puissanceBaseInsufflation);

            string fichier = Path.Combine(Path.GetTempPath(), "exportRT.xml");
            string xml = ExportRT.creeXml(fichier, "Auto", 1, df.ToString(), df.ToString(), false,
                                          df.debitBaseExtraction, df.debitPointeExtraction, 0, df.debitBaseSoufflage, df.debitPointeSoufflage, 0,
                                          df.puissanceBase, df.puissancePointe, df.puissanceBaseInsufflation, df.puissancePointeInsufflation,
                                          0, -7, false, false, true, 0, 12, "1");
            Console.WriteLine("Export RT écrit dans {0} : efficacité de l'échangeur {1} %", fichier,
                              XDocument.Parse(xml).Descendants("Epsilon").First().Value);
        }
    }
}
