/*
 * Builds a fixed catalogue of units: constructing a ListeSolution fills the list, in source order,
 * with Solution objects whose values are all literals. Each entry's nom, typeEchangeur,
 * largeurEchangeur and paramEchangeur later decide which calculator Solution.Calcul calls. Its
 * minDebit and maxDebit bound the flow that isValid accepts, inclusive at both ends. Rotary pairs
 * are built by cloning one entry and changing only its name, so both members of a pair carry the
 * same data.
 */
using System.Collections.Generic;

namespace Caissons
{
    /// <summary>
    /// Cette classe regroupe toutes les solutions disponibles
    /// </summary>
    public class ListeSolution : List<Solution>
    {
        /// <summary>
        /// The list is empty until this constructor runs, and each new ListeSolution builds fresh
        /// Solution objects, so changing an entry in one instance leaves other instances untouched.
        /// Every nom is unique here. This matters because Calcul picks its calculator by exact,
        /// case-sensitive comparison of nom.
        /// </summary>
        public ListeSolution()
        {
            // Entries that do not set paramEchangeur keep its default of 0, so Calcul sends them
            // to RekDriver with typeEchangeur and largeurEchangeur (here 1 and 400). It returns
            // that result only when its status is 1 or 2. For this entry isValid accepts 125 to
            // 550: 550 passes, 550.1 fails.
            this.Add(new Solution
                {
                    nom = "600",
                    minDebit = 125.0,
                    maxDebit = 550.0,
                    typeEchangeur = 1,
                    largeurEchangeur = 400,
                    dimensions = "496*271*400",
                    poids = 9.6,
                    isRotatif = false,
                    puissanceCaisson = 240.0,
                    vitesseMaxCaisson = 2600.0,
                    tensionCaisson = 230.0,
                    turbineCaisson = "Action",
                    moteurCaisson = "M3G074CF",
                    protectionThermiqueCaisson = "Thermique intégrée",
                    code = "549000"
                });
            // This entry differs from the previous one in typeEchangeur, which RekDriver receives
            // as its first argument, while largeurEchangeur stays at 400.
            this.Add(new Solution
                {
                    nom = "1000",
                    minDebit = 290.0,
                    maxDebit = 950.0,
                    typeEchangeur = 11,
                    largeurEchangeur = 400,
                    dimensions = "758*533*400",
                    poids = 20.3,
                    isRotatif = false,
                    puissanceCaisson = 514.0,
                    vitesseMaxCaisson = 1800.0,
                    tensionCaisson = 230.0,
                    turbineCaisson = "Action",
                    moteurCaisson = "ECM 3.0",
                    protectionThermiqueCaisson = "Thermique intégrée",
                    code = "549001"
                });
            // largeurEchangeur 600 is passed unchanged to RekDriver. The dimensions string is
            // separate text and is not computed from it here, so resizing an entry means editing
            // both.
            this.Add(new Solution
                {
                    nom = "1500",
                    minDebit = 550.0,
                    maxDebit = 1530.0,
                    typeEchangeur = 11,
                    largeurEchangeur = 600,
                    dimensions = "758*533*600",
                    poids = 28.6,
                    isRotatif = false,
                    puissanceCaisson = 892.0,
                    vitesseMaxCaisson = 1800.0,
                    tensionCaisson = 230.0,
                    turbineCaisson = "Action",
                    moteurCaisson = "ECM 3.1",
                    protectionThermiqueCaisson = "Thermique intégrée",
                    code = "549002"
                });
            // Flow ranges overlap between entries. A flow of 500 passes isValid here (400 to
            // 2100), for the 600 entry (125 to 550) and for the 1000 entry (290 to 950), so a
            // check against one entry does not rule out the others.
            this.Add(new Solution
                {
                    nom = "2000",
                    minDebit = 400.0,
                    maxDebit = 2100.0,
                    typeEchangeur = 11,
                    largeurEchangeur = 800,
                    dimensions = "758*533*800",
                    poids = 40.6,
                    isRotatif = false,
                    puissanceCaisson = 700.0,
                    vitesseMaxCaisson = 3450.0,
                    tensionCaisson = 230.0,
                    turbineCaisson = "Réaction",
                    moteurCaisson = "M3G084-FA",
                    protectionThermiqueCaisson = "Thermique intégrée",
                    code = "549266"
                });
            // This entry has the same dimensions and weight as the 2000 entry. Only the fan data,
            // flow range and code differ, and none of those fan fields feed Solution.Calcul.
            this.Add(new Solution
                {
                    nom = "2700",
                    minDebit = 320.0,
                    maxDebit = 2700.0,
                    typeEchangeur = 11,
                    largeurEchangeur = 800,
                    dimensions = "758*533*800",
                    poids = 40.6,
                    isRotatif = false,
                    puissanceCaisson = 1280.0,
                    vitesseMaxCaisson = 2900.0,
                    tensionCaisson = 400.0,
                    turbineCaisson = "Réaction",
                    moteurCaisson = "M3G084GF",
                    protectionThermiqueCaisson = "Thermique intégrée",
                    code = "549236"
                });
            // It shares its motor and fan values with the 2700 entry. maxDebit 3750 gives it the
            // highest ceiling so far: 600 to 3750 inclusive.
            this.Add(new Solution
                {
                    nom = "3700",
                    minDebit = 600.0,
                    maxDebit = 3750.0,
                    typeEchangeur = 11,
                    largeurEchangeur = 1200,
                    dimensions = "758*533*1200",
                    poids = 57.3,
                    isRotatif = false,
                    puissanceCaisson = 1280.0,
                    vitesseMaxCaisson = 2900.0,
                    tensionCaisson = 400.0,
                    turbineCaisson = "Réaction",
                    moteurCaisson = "M3G084GF",
                    protectionThermiqueCaisson = "Thermique intégrée",
                    code = "549683"
                });
            // Of all entries whose paramEchangeur stays 0, this one has the highest maxDebit.
            // Flows above 3750 and up to 4800 therefore pass isValid here and for no other entry
            // on the RekDriver path.
            this.Add(new Solution
                {
                    nom = "4700",
                    minDebit = 1000.0,
                    maxDebit = 4800.0,
                    typeEchangeur = 11,
                    largeurEchangeur = 1600,
                    dimensions = "758*533*800",
                    poids = 69.2,
                    isRotatif = false,
                    puissanceCaisson = 1700.0,
                    vitesseMaxCaisson = 2600.0,
                    tensionCaisson = 400.0,
                    turbineCaisson = "Réaction",
                    moteurCaisson = "M3G112-EA",
                    protectionThermiqueCaisson = "Thermique intégrée",
                    code = "549685"
                });
            //Solution rotatif
            Solution RH15 = new Solution
                {
                    nom = "RH15",
                    minDebit = 450.0,
                    maxDebit = 1550.0,
                    typeEchangeur = 11,
                    paramEchangeur = 580,
                    dimensions = "D580*200",
                    poids = 32,
                    isRotatif = true,
                    puissanceCaisson = 700.0,
                    vitesseMaxCaisson = 3450.0,
                    tensionCaisson = 230.0,
                    turbineCaisson = "Réaction",
                    moteurCaisson = "M3G084-FA",
                    protectionThermiqueCaisson = "Thermique intégrée",
                    code = "549244"
                };
            // RH15 is added after its object initializer has run, so the clone below copies every
            // value set above. paramEchangeur 580 is nonzero, which keeps this entry out of
            // Calcul's RekDriver branch, and its name matches neither the Hoval list nor the
            // DuoTechXL list.
            this.Add(RH15);
            // MemberwiseClone makes a new object with copied field values. Every property is a
            // value type or an immutable string, so the copy shares nothing that could change
            // under RH15.
            Solution RV15 = (Solution)RH15.Clone();
            // Only the name differs, so RV15 keeps RH15's code, flow range, dimensions and fan
            // data. Renaming without the clone would rename the object already in the list, and
            // the next Add would put that same object in twice.
            RV15.nom = "RV15";
            // It is added after renaming, so the list holds RH15 then RV15 as two distinct
            // objects.
            this.Add(RV15);
            // The second rotary pair is built the same way: the RH entry is defined in full, then
            // the RV entry is derived from it by cloning.
            Solution RH21 = new Solution
            {
                nom = "RH21",
                minDebit = 600.0,
                maxDebit = 2100.0,
                typeEchangeur = 11,
                paramEchangeur = 700,
                dimensions = "D700*200",
                poids = 39,
                isRotatif = true,
                puissanceCaisson = 700.0,
                vitesseMaxCaisson = 3450.0,
                tensionCaisson = 230.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "M3G084GF",
                protectionThermiqueCaisson = "Thermique intégrée",
                code = "549245"
            };
            // RH21 goes in ahead of its copy, keeping the RH-then-RV order of the first pair.
            this.Add(RH21);
            // This is a shallow copy, as for RV15, so RV21 inherits paramEchangeur 700 and the
            // same code as RH21.
            Solution RV21 = (Solution)RH21.Clone();
            // Only nom is overwritten; every other value stays equal to RH21.
            RV21.nom = "RV21";
            this.Add(RV21);
            // In the third rotary pair, puissanceCaisson is written as the int literal 1280, which
            // converts implicitly to double on assignment, as do the other whole-number literals
            // in this list.
            Solution RH27 = new Solution
            {
                nom = "RH27",
                minDebit = 600.0,
                maxDebit = 3000.0,
                typeEchangeur = 11,
                paramEchangeur = 830,
                dimensions = "D830*200",
                poids = 53,
                isRotatif = true,
                puissanceCaisson = 1280,
                vitesseMaxCaisson = 2900.0,
                tensionCaisson = 400.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "M3G084GF",
                protectionThermiqueCaisson = "",
                code = "549246"
            };
            // RH27 is added before cloning, so it sits ahead of RV27.
            this.Add(RH27);
            // The clone copies each string property as the same reference, which cannot change
            // because strings are immutable.
            Solution RV27 = (Solution)RH27.Clone();
            // Only the copy is renamed; RH27 keeps its own name.
            RV27.nom = "RV27";
            this.Add(RV27);
            // paramEchangeur 930 is also given later to R62 through R226. Those entries reach
            // Hoval by name, though, and Hoval is passed nom rather than paramEchangeur, so the
            // value does not steer them.
            Solution RH35 = new Solution
            {
                nom = "RH35",
                minDebit = 700.0,
                maxDebit = 3950.0,
                typeEchangeur = 11,
                paramEchangeur = 930,
                dimensions = "D930*200",
                poids = 67,
                isRotatif = true,
                puissanceCaisson = 1280,
                vitesseMaxCaisson = 2900.0,
                tensionCaisson = 400.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "",
                protectionThermiqueCaisson = "",
                code = "549247"
            };
            // RH35 is added before its clone, keeping the RH-then-RV order used for all four
            // pairs.
            this.Add(RH35);

            // RH35 is copied field by field. No later change to RH35 reaches RV35, and no change
            // to RV35 reaches RH35.
            Solution RV35 = (Solution)RH35.Clone();
            RV35.nom = "RV35";
            // After this Add the list holds 15 entries: seven rectangular ones, then four RH/RV
            // pairs.
            this.Add(RV35);


            //Nouveaux modèles
            this.Add(new Solution
            {
                nom = "5800",
                minDebit = 1500.0,
                maxDebit = 5800.0,
                typeEchangeur = 11,
                paramEchangeur = 1350,
                largeurEchangeur = 1200,
                dimensions = "1040x815x1350",
                poids = 109.5,
                isRotatif = false,
                puissanceCaisson = 1950.0,
                vitesseMaxCaisson = 2300.0,
                tensionCaisson = 400.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "RH40C-ZID.DC.1R",
                protectionThermiqueCaisson = "Thermique intégrée",
                code = "549036"
            });
            // This entry and the 5800 entry just above are the only two that Calcul hands to
            // DuoTechXL, matched by name before paramEchangeur is checked. DuoTechXL receives
            // paramEchangeur (1800 here, 1350 for 5800) instead of typeEchangeur or
            // largeurEchangeur. Its result is returned without the status filter used on the
            // RekDriver path.
            this.Add(new Solution
            {
                nom = "7500",
                minDebit = 2100.0,
                maxDebit = 7800.0,
                typeEchangeur = 11,
                paramEchangeur = 1800,
                largeurEchangeur = 1200,
                dimensions = "1040x815x1800",
                poids = 146,
                isRotatif = false,
                puissanceCaisson = 4100.0,
                vitesseMaxCaisson = 2900.0,
                tensionCaisson = 400.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "RH40C-ZID.GG.1R-EA",
                protectionThermiqueCaisson = "Thermique intégrée",
                code = "549037"
            });
            // R62 is the first of five names that Calcul routes to Hoval, which gets the name plus
            // both the winter and summer conditions. It is the only path that is handed recupEte.
            // Renaming this entry would move it to the paramEchangeur check, where 930 is nonzero
            // and Calcul returns null.
            this.Add(new Solution
            {
                nom = "R62",
                minDebit = 1500.0,
                maxDebit = 6000.0,
                typeEchangeur = 11,
                paramEchangeur = 930,
                dimensions = "D1150*290",
                poids = 106,
                isRotatif = true,
                puissanceCaisson = 2250.0,
                vitesseMaxCaisson = 2800.0,
                tensionCaisson = 400.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "K3G 355-BC92-02",
                protectionThermiqueCaisson = "",
                code = "549421"
            });
            // R80 has the same dimensions and weight as R62. Its routing to Hoval depends only on
            // the exact string R80.
            this.Add(new Solution
            {
                nom = "R80",
                minDebit = 1800.0,
                maxDebit = 8000.0,
                typeEchangeur = 11,
                paramEchangeur = 930,
                dimensions = "D1150*290",
                poids = 106,
                isRotatif = true,
                puissanceCaisson = 3470.0,
                vitesseMaxCaisson = 2680.0,
                tensionCaisson = 400.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "K3G 400-AQ31-01",
                protectionThermiqueCaisson = "",
                code = "549422"
            });
            // R113 and R226 share a motor value but remain distinct entries, because Calcul passes
            // nom to Hoval, not the motor.
            this.Add(new Solution
            {
                nom = "R113",
                minDebit = 2100.0,
                maxDebit = 10300.0,
                typeEchangeur = 11,
                paramEchangeur = 930,
                dimensions = "D1480*320",
                poids = 185,
                isRotatif = true,
                puissanceCaisson = 5370.0,
                vitesseMaxCaisson = 2750.0,
                tensionCaisson = 400.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "K3G 450-AZ30-01",
                protectionThermiqueCaisson = "",
                code = "549423"
            });
            // isValid accepts 4500 to 16500 for this entry. Only this entry and R226 have ranges
            // that reach above 10300.
            this.Add(new Solution
            {
                nom = "R164",
                minDebit = 4500.0,
                maxDebit = 16500.0,
                typeEchangeur = 11,
                paramEchangeur = 930,
                dimensions = "D1810*320",
                poids = 289,
                isRotatif = true,
                puissanceCaisson = 6940.0,
                vitesseMaxCaisson = 2680.0,
                tensionCaisson = 400.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "K3G 400-AQ31-01",
                protectionThermiqueCaisson = "",
                code = "549419"
            });
            // This is the largest flow range in the catalogue, 5500 to 20000, so a flow above
            // 16500 passes isValid only here.
            this.Add(new Solution
            {
                nom = "R226",
                minDebit = 5500.0,
                maxDebit = 20000.0,
                typeEchangeur = 11,
                paramEchangeur = 930,
                dimensions = "D2140*320",
                poids = 366,
                isRotatif = true,
                puissanceCaisson = 10740.0,
                vitesseMaxCaisson = 2750.0,
                tensionCaisson = 400.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "K3G 450-AZ30-01",
                protectionThermiqueCaisson = "",
                code = "549420"
            });
            // From here to the end, paramEchangeur is left at 0. Each remaining entry therefore
            // goes to RekDriver with its own typeEchangeur and largeurEchangeur, and this one
            // passes 13 and 500.
            this.Add(new Solution
            {
                nom = "F500",
                minDebit = 125.0,
                maxDebit = 550.0,
                typeEchangeur = 13,
                largeurEchangeur=500,
                dimensions = "D2140*320",
                poids = 85,
                isRotatif = false,
                puissanceCaisson = 169,
                vitesseMaxCaisson = 4120.0,
                tensionCaisson = 220.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "K3G 190-RD45-03",
                protectionThermiqueCaisson = "",
                code = "514072"
            });
            // typeEchangeur 14 and largeurEchangeur 950 are the pair that RekDriver receives for
            // this entry.
            this.Add(new Solution
            {
                nom = "F1000",
                minDebit = 250.0,
                maxDebit = 1270.0,
                typeEchangeur = 14,
                largeurEchangeur = 950,
                dimensions = "D2140*320",
                poids = 110,
                isRotatif = false,
                puissanceCaisson = 490,
                vitesseMaxCaisson = 3700.0,
                tensionCaisson = 220.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "R3G 250-RO40-A1",
                protectionThermiqueCaisson = "",
                code = "514073"
            });
            // F1500 and F2000 share typeEchangeur 15 and the motor fields. RekDriver tells them
            // apart only through largeurEchangeur: 846 here, 1276 in the next entry.
            this.Add(new Solution
            {
                nom = "F1500",
                minDebit = 250.0,
                maxDebit = 1500.0,
                typeEchangeur = 15,
                largeurEchangeur = 846,
                dimensions = "D2140*320",
                poids = 175,
                isRotatif = false,
                puissanceCaisson = 448,
                vitesseMaxCaisson = 3175,
                tensionCaisson = 220.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "R3G250-AT39-71",
                protectionThermiqueCaisson = "",
                code = "514074"
            });
            // A flow of 1600 passes isValid here (250 to 1750) but not for F1500, whose ceiling is
            // 1500.
            this.Add(new Solution
            {
                nom = "F2000",
                minDebit = 250.0,
                maxDebit = 1750.0,
                typeEchangeur = 15,
                largeurEchangeur = 1276,
                dimensions = "D2140*320",
                poids = 230,
                isRotatif = false,
                puissanceCaisson = 448,
                vitesseMaxCaisson = 3175,
                tensionCaisson = 220.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "R3G250-AT39-71",
                protectionThermiqueCaisson = "",
                code = "514075"
            });
            // A flow of 3000 passes isValid for F4000 (up to 3425) but not here, where the ceiling
            // is 2820. Both entries pass typeEchangeur 16 to RekDriver.
            this.Add(new Solution
            {
                nom = "F3000",
                minDebit = 500.0,
                maxDebit = 2820.0,
                typeEchangeur = 16,
                largeurEchangeur = 1240,
                dimensions = "D2140*320",
                poids = 290,
                isRotatif = false,
                puissanceCaisson = 1000,
                vitesseMaxCaisson = 3100,
                tensionCaisson = 400.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "K3G 280-AU11-C2",
                protectionThermiqueCaisson = "",
                code = "514076"
            });
            // vitesseMaxCaisson is given as the int literal 2140 and is converted to double on
            // assignment.
            this.Add(new Solution
            {
                nom = "F4000",
                minDebit = 500.0,
                maxDebit = 3425.0,
                typeEchangeur = 16,
                largeurEchangeur = 1600,
                dimensions = "D2140*320",
                poids = 360,
                isRotatif = false,
                puissanceCaisson = 1000,
                vitesseMaxCaisson = 2140,
                tensionCaisson = 400.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "K3G 355-AX56-90",
                protectionThermiqueCaisson = "",
                code = "514077"
            });
            // The XP entries set isRotatif to true but leave paramEchangeur at 0. Calcul reads
            // paramEchangeur and not isRotatif, so they take the RekDriver branch, here with
            // typeEchangeur 1 and largeurEchangeur 400.
            this.Add(new Solution
            {
                nom = "XP450",
                minDebit = 125.0,
                maxDebit = 500.0,
                typeEchangeur = 1,
                largeurEchangeur = 400,
                dimensions = "D1150*290",
                poids = 106,
                isRotatif = true,
                puissanceCaisson = 169,
                vitesseMaxCaisson = 4120.0,
                tensionCaisson = 230.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "K3G 190-RD45-03",
                protectionThermiqueCaisson = "",
                code = "549813"
            });
            // XP800 has the same typeEchangeur as XP450. RekDriver tells them apart only through
            // largeurEchangeur: 400 for XP450, 850 here.
            this.Add(new Solution
            {
                nom = "XP800",
                minDebit = 200.0,
                maxDebit = 795.0,
                typeEchangeur = 1,
                largeurEchangeur = 850,
                dimensions = "D1150*290",
                poids = 106,
                isRotatif = true,
                puissanceCaisson = 170,
                vitesseMaxCaisson = 2860.0,
                tensionCaisson = 230.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "K3G 225-RE07-03",
                protectionThermiqueCaisson = "",
                code = "549814"
            });
            // XP1300 and XP1800 share the flow range 200 to 795 with XP800, so isValid gives the
            // same answer for all three at any flow.
            this.Add(new Solution
            {
                nom = "XP1300",
                minDebit = 200.0,
                maxDebit = 795.0,
                typeEchangeur = 12,
                largeurEchangeur = 850,
                dimensions = "D1150*290",
                poids = 106,
                isRotatif = true,
                puissanceCaisson = 490,
                vitesseMaxCaisson = 3700.0,
                tensionCaisson = 230.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "R3G 250-RO40-A1",
                protectionThermiqueCaisson = "",
                code = "549815"
            });
            // List order follows the Add calls, so this entry ends up last, at index 31 of 32.
            this.Add(new Solution
            {
                nom = "XP1800",
                minDebit = 200.0,
                maxDebit = 795.0,
                typeEchangeur = 12,
                largeurEchangeur = 1200,
                dimensions = "D1150*290",
                poids = 106,
                isRotatif = true,
                puissanceCaisson = 750,
                vitesseMaxCaisson = 3450.0,
                tensionCaisson = 230.0,
                turbineCaisson = "Réaction",
                moteurCaisson = "R3G 250-AV29-03",
                protectionThermiqueCaisson = "",
                code = "549816"
            });
        }
    }
}
