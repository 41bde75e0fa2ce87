/*
 * Exposes functions from a set of Lua scripts embedded in the assembly as typed C# methods. The
 * constructor copies each named script from the assembly's manifest resources into a file beside
 * the executable, loads it through the inherited chargeScript, then deletes the copies, so the
 * script functions are available before any public method runs. Each public method calls one Lua
 * function by name through the inherited call, reads its first result (usually a Lua table), and
 * turns it into C# objects, string lists or ref values. Fields the table leaves out usually keep
 * the target object's default, and numbers read through ConvertToDouble become 0. lisInfosCaisson
 * is the shared parser for fan-unit tables behind getCaracCaisson, getCaracCaissonParCode and
 * lanceCalculs, and lisInfosCorel serves both getCorelMoteur and the "corel" table nested in each
 * variant.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using LuaScript;
using NLua;
using Tools;

namespace Caissons
{
    /// <summary>
    /// Relies on LuaMain for chargeScript, which loads a script file, and for call, which runs a
    /// named Lua function and returns its results as an object array. Lua function names are
    /// case-sensitive, so each string passed to call must match the script exactly, even where it
    /// differs from the C# method name (calculAtecHotel calls "calculATECHotel").
    /// </summary>
    public class CaissonsMain : LuaMain
    {
        /// <summary>
        /// All scripts are loaded inside the constructor, in array order, so the instance is usable
        /// as soon as construction returns. A script that cannot be found or loaded makes
        /// construction throw.
        /// </summary>
        public CaissonsMain()
            : base()
        {
            // Each name is used twice: as the suffix of the manifest resource name and as the file
            // name written next to the executable. Resource lookup is case-sensitive, so an entry
            // such as "BaseACV.Lua" must keep the exact casing of the embedded resource.
            string[] liste = {"debugSV.lua", "BaseACV.Lua", "rejet.lua", "Batteries.lua", "bouches.lua", "accessoires.lua", "Acoustique.lua", "SFEquations.lua", "puissanceMI.lua", "puissanceMICalculs.lua", "Ventilateurs.lua", "Ventilateurs2.lua", "VentilPlus.lua", 
                              "acoustCalcul.lua", "VentilCalculs.lua", "rapidMi.lua", "BTH.lua", "AtecHotel.lua", "rapidMi2.lua"};
            chargeScripts(liste);
        }
        /// <summary>
        /// While the scripts load, the process current directory is switched to the executable's
        /// folder and restored afterwards. The relative names passed to File.Delete rely on this
        /// switch, because the copies were written using full paths into that same folder. If a
        /// load throws, the method exits before restoring the directory, and the extracted files
        /// stay on disk.
        /// </summary>
        private void chargeScripts(string[] liste)
        {
            string exePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string oldCurrentDir = Directory.GetCurrentDirectory();//On conserve l'ancien au cas où
            // Needed so that a bare script name resolves to the executable folder, where
            // chargeScriptFromResource writes each copy.
            Directory.SetCurrentDirectory(exePath);
            foreach (var item in liste)
            {
                // Each script is extracted and loaded before the next one is read, so the scripts
                // are loaded in the order of the list.
                chargeScriptFromResource(item);
            }
            //On prends le parti de supprimer les fichiers car les images embarqué sans tjr present (manque champs reseaux verticaux pour les surchauffés)
            foreach (var item in liste)
            {
                // The relative name resolves against the current directory set above, so this
                // deletes the copy written by chargeScriptFromResource. File.Delete does not throw
                // when the file is already gone.
                File.Delete(item);
            }

            // Restores the caller's working directory only after all extractions and deletions are
            // done.
            Directory.SetCurrentDirectory(oldCurrentDir);
        }

        // Load a script from a resource.
        public void chargeScriptFromResource(string scriptName) {
            try {
                Assembly thisApp = Assembly.GetExecutingAssembly();
                // The resource name is the assembly's simple name, a dot, and scriptName. If no
                // resource has that name, GetManifestResourceStream returns null and the
                // StreamReader constructor throws ArgumentNullException.
                StreamReader reader = new StreamReader(thisApp.GetManifestResourceStream(thisApp.GetName().Name + "." + scriptName));
                // The target is an absolute path next to the assembly. It does not depend on the
                // current directory, so this method also works when it is called from outside
                // chargeScripts.
                string path = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), scriptName);
                // This StreamWriter constructor overwrites any existing file of the same name and
                // writes UTF-8, so the text is re-encoded as it is copied.
                StreamWriter writer = new StreamWriter(path);
                // The buffer is 0x2000 = 8192 characters. Despite its name, bytesRead counts
                // characters, not bytes.
                char[] buffer = new char[0x2000];
                int bytesRead;
                // Read returns 0 only at the end of the stream. Shorter reads just write fewer
                // characters, so a resource of any length is copied whole.
                while ((bytesRead = reader.Read(buffer, 0, buffer.Length)) > 0) {
                    writer.Write(buffer, 0, bytesRead);
                }
                reader.Close();
                // The writer must be closed before chargeScript runs, because closing flushes its
                // buffered characters to disk. Without it, the loader could read a truncated file.
                writer.Close();

                chargeScript(path);

            } catch(Exception) {
                // A bare throw keeps the original stack trace, so the catch block adds nothing
                // beyond passing the exception on.
                throw;
            }
        }

        /// <summary>
        /// Turns a value returned from Lua into a double. null, meaning a nil or missing field,
        /// gives 0.0. Anything else is converted through its string form with the ToInvariantDouble
        /// extension, so numbers and numeric strings follow the same path. Many parsers below use
        /// it so that an optional numeric field quietly becomes 0.
        /// </summary>
        private double ConvertToDouble(Object o)
        {
            if (o == null)
            {
                return 0.0;
            }
            return o.ToString().ToInvariantDouble();
        }

        public double getTemperature(string departement, int altitude)
        {
            Object[] results = call("getTemperature", departement, altitude);
            if (results == null)
                return 0.0;
            return Convert.ToDouble(results[0]);
        }

        public string caracteriseBouche(string refBouche, string typeEntreesAir, string typeBoucheCuisine, string typeBoucheWc, string typeBoucheSdbWc)
        {
            // A sixth argument, fixed to true, is passed to the script in addition to the five
            // parameters. A null result array gives an empty string.
            Object[] results = call("caracteriseBouche", refBouche, typeEntreesAir, typeBoucheCuisine, typeBoucheWc, typeBoucheSdbWc, true);
            if (results == null)
                return string.Empty;
            return results[0].ToString();
        }

        /// <summary>
        /// Returns the first script result as a double, or 0.0 when call returns null.
        /// </summary>
        public double getPressionMi(string nomCaisson, double debit)
        {
            Object[] results = call("getPressionMi", nomCaisson, debit);
            if (results == null)
                return 0.0;
            return Convert.ToDouble(results[0]);
        }

        /// <summary>
        /// Fills codeE1 and codeE2 from entries 1 and 2 of the returned table, which uses Lua's
        /// 1-based indexing. Each ref argument is overwritten only when its entry exists; otherwise
        /// it keeps the value the caller passed in.
        /// </summary>
        public void getEntreesAirAtecHotel(string codeATEC, ref string codeE1, ref string codeE2)
        {
            Object[] results = call("getEntreesAirAtecHotel", codeATEC);
            if (results == null)
                return;
            // The first result must be a table, because the cast throws for any other type.
            LuaTable tableEntreesAir = (LuaTable)(results[0]);
            if (tableEntreesAir[1] != null)
                codeE1 = tableEntreesAir[1].ToString();
            if (tableEntreesAir[2] != null)
                codeE2 = tableEntreesAir[2].ToString();
        }

        /// <summary>
        /// Forwards the dwelling counts, flow and leak rate to the script and writes the outputs
        /// back through the four ref parameters. If call returns null, all four keep the caller's
        /// values.
        /// </summary>
        public void calculAtecHotel(int nb21, int nb22, int nb31, int nb32, int nb41, int nb42, double qvMaxA, double txFuite,
                                    ref double QMin, ref double QMax, ref double QMaxM, ref double txFoisonnement)
        {
            Object[] results = call("calculATECHotel", nb21, nb22, nb31, nb32, nb41, nb42, qvMaxA, txFuite);
            if (results == null)
                return;
            LuaTable t = (LuaTable)results[0];
            // Entry 6 goes to QMin, 5 to QMax, 7 to QMaxM and 8 to txFoisonnement. Any ref
            // argument whose entry is missing keeps the caller's value.
            if (t[6] != null)
                QMin = Convert.ToDouble(t[6]);
            if (t[5] != null)
                QMax = Convert.ToDouble(t[5]);
            if (t[7] != null)
                QMaxM = Convert.ToDouble(t[7]);
            if (t[8] != null)
                txFoisonnement = Convert.ToDouble(t[8]);
        }

        /// <summary>
        /// Returns the string form of each value in the returned table, in the order the table
        /// enumerates them. The result is an empty list, never null, when call returns null or the
        /// first result is nil.
        /// </summary>
        public List<string> chiffrageAtecHotel(int nb21, int nb22, int nb31, int nb32, int nb41, int nb42,
                                               double qvMaxA, double txFuite, int diamCaisson, int nbEtages)
        {
            Object[] results = call("chiffrageATECHotel", nb21, nb22, nb31, nb32, nb41, nb42, qvMaxA, txFuite, diamCaisson, nbEtages);
            if (results == null)
                return new List<string>();
            List<string> liste = new List<string>();
            LuaTable list = (LuaTable)results[0];
            if (list == null)
                return liste;
            foreach (var item in list.Values)
            {
                liste.Add(item.ToString());
            }
            return liste;
        }
        /// <summary>
        /// Each entry of the returned table is one spectrum. Its optional "Lw" field goes to lw[i],
        /// and every other value in the entry is converted to a number and appended to octave[i].
        /// Entries are indexed in the order the table enumerates them.
        /// </summary>
        public Acoustique acoustique(string code, double debitX, double pressionX, int N_calculX, double debitI, double pressionI, int N_calculI, int nbPale, double puissanceX, double puissanceI)
        {
            // res is returned even when nothing is read, so callers always get an Acoustique
            // instance.
            Acoustique res = new Acoustique();

            Object[] results = call("acoustique", code, debitX, pressionX, N_calculX, debitI, pressionI, N_calculI, nbPale, puissanceX, puissanceI);

            if (results == null)
                return res;

            // The first result must be a table of spectrum tables. The cast throws for any other
            // type.
            LuaTable tableLw = (LuaTable)results[0];
            // i is the output slot shared by res.octave and res.lw for the current entry.
            int i = 0;
            foreach (var item in tableLw.Values)
            {
                // The band list for slot i is created before the entry is checked. A null entry
                // therefore returns early, leaving an empty octave list at that slot and skipping
                // every later entry.
                res.octave[i] = new List<double>();
                LuaTable tableItem = (LuaTable)item;
                if (tableItem == null)
                    return res;
                // Lw is read separately so that it can be excluded from the band list in the loop
                // below.
                if (tableItem["Lw"] != null)
                    res.lw[i] = Convert.ToDouble(tableItem["Lw"]);
                // Bands are appended in the table's key order, so octave[i] follows whatever order
                // the table enumerates its keys. Numeric keys never equal the string "Lw", so
                // every one of them becomes a band.
                foreach (var cle in tableItem.Keys)
                {
                    try
                    {
                        // The "Lw" field is the total level, not an octave band. Any other value
                        // that does not convert to a double throws out of the whole call.
                        if ("Lw".Equals(cle))
                            continue;
                        res.octave[i].Add(Convert.ToDouble(tableItem[cle]));
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
                // Moves to the next slot only after an entry has been fully read.
                i++;    
            }

            return res;
        }

        /// <summary>
        /// Every entry of the returned table is a positional array. Position 1 is the battery
        /// description, 2 an optional outdoor-unit table, 3 the pressure drop, 4 and 5 the heating
        /// and sensible powers, 8 and 9 their minimums, 10 the absorbed heating power, and 11 and
        /// 12 the minimum and maximum airflow. Positions 6 and 7 are not read. Missing numeric
        /// positions become 0 through ConvertToDouble.
        /// </summary>
        public List<BatterieThermo> selectBatterieThermo(string typeBatterie, double debitAir, double puissanceHiver, double puissanceEte,
                                                         double tempSoufflageHiver, double tempSoufflageEte, double tempEntreeAirHiver,
	                                                     double tempEntreeAirEte, double tInterieureHiver, double tExterieureHiver,
	                                                     double tInterieureEte, double tExterieureEte, string typeDF, double debitMiniAir,
	                                                     bool ctrlConditionsMini, bool ctrlChaudSeul, double deltaTEte, double deltaTHiver)
        {
            Object[] results = call("selectBatterieThermo", typeBatterie, debitAir, puissanceHiver, puissanceEte, tempSoufflageHiver, tempSoufflageEte, tempEntreeAirHiver,
                                    tempEntreeAirEte, tInterieureHiver, tExterieureHiver, tInterieureEte, tExterieureEte, typeDF, debitMiniAir,
                                    ctrlConditionsMini, ctrlChaudSeul, deltaTEte, deltaTHiver);

            List<BatterieThermo> liste = new List<BatterieThermo>();
            LuaTable table = (LuaTable)results[0];
            if (table == null)
                return liste;
            // The foreach casts each value to LuaTable, so any entry that is not a table throws
            // InvalidCastException.
            foreach (LuaTable item in table.Values)
            {
                BatterieThermo battTherm = new BatterieThermo();
                // The battery table at position 1 must be present, because its fields are read
                // without a null check.
                LuaTable LBatterie = (LuaTable)item[1];
                if (LBatterie["nom"] != null)
                    battTherm.nom = LBatterie["nom"].ToString();
                if (LBatterie["codeD"] != null)
                    battTherm.codeD = LBatterie["codeD"].ToString();
                if (LBatterie["codeG"] != null)
                    battTherm.codeG = LBatterie["codeG"].ToString();
                if (LBatterie["codeMES"] != null)
                    battTherm.codeMes = LBatterie["codeMES"].ToString();
                if (LBatterie["photo"] != null)
                    battTherm.photo = LBatterie["photo"].ToString();
                if (LBatterie["type"] != null)
                    battTherm.type = LBatterie["type"].ToString();
                if (LBatterie["Poids"] != null)
                    battTherm.Poids = LBatterie["Poids"].ToString();
                if (LBatterie["dwg"] != null)
                    battTherm.dwg = LBatterie["dwg"].ToString();
                // The script's letter dimensions are renamed here: A becomes H, B becomes L and C
                // becomes P.
                if (LBatterie["A"] != null)
                    battTherm.H = LBatterie["A"].ToString();
                if (LBatterie["B"] != null)
                    battTherm.L = LBatterie["B"].ToString();
                if (LBatterie["C"] != null)
                    battTherm.P = LBatterie["C"].ToString();
                // Each accessory is a table. hasToiture is set true whenever a "toiture" key has
                // any non-nil value, and a Lua false counts too, because only null is tested.
                if (LBatterie["Accessoires"] != null)
                {
                    LuaTable LAccessoires = (LuaTable)LBatterie["Accessoires"];
                    foreach (LuaTable itemAcc in LAccessoires.Values)
                    {
                        AccessoireBatterie accBatt = new AccessoireBatterie();
                        if (itemAcc["intitule"] != null)
                            accBatt.intitule = itemAcc["intitule"].ToString();
                        if (itemAcc["code"] != null)
                            accBatt.code = itemAcc["code"].ToString();
                        if (itemAcc["toiture"] != null)
                            accBatt.hasToiture = true;
                        battTherm.accessoires.Add(accBatt);
                    }
                }
                if (LBatterie["Pdc"] != null)
                {
                    LuaTable LPdc = (LuaTable)LBatterie["Pdc"];
                    if (LPdc["a"] != null)
                        battTherm.pdcA = Convert.ToDouble(LPdc["a"]);
                    if (LPdc["b"] != null)
                        battTherm.pdcB = Convert.ToDouble(LPdc["b"]);
                    if (LPdc["c"] != null)
                        battTherm.pdcC = Convert.ToDouble(LPdc["c"]);
                    if (LPdc["d"] != null)
                        battTherm.pdcD = Convert.ToDouble(LPdc["d"]);
                }
                // The outdoor-unit table is optional. Every read below checks LUE for null, and a
                // battery without one keeps the default values for all of these fields.
                LuaTable LUE = (LuaTable)item[2];
                if (LUE != null && LUE["nomUE"] != null)
                    battTherm.nomUE = LUE["nomUE"].ToString();
                if (LUE != null && LUE["codeUE"] != null)
                    battTherm.codeUE = LUE["codeUE"].ToString();
                if (LUE != null && LUE["alim"] != null)
                    battTherm.alim = LUE["alim"].ToString();
                if (LUE != null && LUE["Codeliaison5m"] != null)
                    battTherm.Codeliaison5m = LUE["Codeliaison5m"].ToString();
                if (LUE != null && LUE["DiametreLiquide"] != null)
                    battTherm.DiametreLiquide = LUE["DiametreLiquide"].ToString();
                if (LUE != null && LUE["DiametreGaz"] != null)
                    battTherm.DiametreGaz = LUE["DiametreGaz"].ToString();
                if (LUE != null && LUE["DiametreEvac"] != null)
                    battTherm.DiametreEvac = LUE["DiametreEvac"].ToString();
                if (LUE != null && LUE["LongMin"] != null)
                    battTherm.LongMin = LUE["LongMin"].ToString();
                if (LUE != null && LUE["LongMax"] != null)
                    battTherm.LongMax = LUE["LongMax"].ToString();
                if (LUE != null && LUE["DeniveleMax"] != null)
                    battTherm.DeniveleMax = LUE["DeniveleMax"].ToString();
                if (LUE != null && LUE["ChargeAdd"] != null)
                    battTherm.ChargeAdd = LUE["ChargeAdd"].ToString();
                if (LUE != null && LUE["COP"] != null)
                    battTherm.COP = LUE["COP"].ToString();
                if (LUE != null && LUE["EER"] != null)
                    battTherm.EER = LUE["EER"].ToString();
                if (LUE != null && LUE["PminiCalo"] != null)
                    battTherm.PminiCalo = LUE["PminiCalo"].ToString();
                if (LUE != null && LUE["Pminisensible"] != null)
                    battTherm.Pminisensible = LUE["Pminisensible"].ToString();
                if (LUE != null && LUE["Pabsnomcalo"] != null)
                    battTherm.pAbsNomCalo = LUE["Pabsnomcalo"].ToString();
                if (LUE != null && LUE["Pabsnomfrigo"] != null)
                    battTherm.pAbsNomFrigo = LUE["Pabsnomfrigo"].ToString();
                // Position 3 is written to both pdc and pdcEte, so the two always hold the same
                // value.
                battTherm.pdc = ConvertToDouble(item[3]);
                battTherm.pdcEte = ConvertToDouble(item[3]);
                battTherm.puissanceCalo = ConvertToDouble(item[4]);
                battTherm.puissanceSensible = ConvertToDouble(item[5]);
                battTherm.puissanceMiniCalo = ConvertToDouble(item[8]);
                battTherm.puissanceMiniSensible = ConvertToDouble(item[9]);
                battTherm.puissanceCaloAbs = ConvertToDouble(item[10]);
                battTherm.debitMini = ConvertToDouble(item[11]);
                battTherm.debitMaxi = ConvertToDouble(item[12]);

                liste.Add(battTherm);
            }
            return liste;
        }

        /// <summary>
        /// Spaces are removed from typeVentilation before the call, so "Hygro B" reaches the script
        /// as "HygroB". The result is an empty list when the first result is nil.
        /// </summary>
        public List<string> rapidMI(string typeVentilation, string codeProduit, string logement, int nbSdb, int nbWc, int nbSalleEau, int nbSdbWc, string typeBouche, 
                                    string typeReseau, int nbEtages, int puitsCanadien, string typeEntreeAir, string typeRejet, string typePriseAir, string exclureReseau)
        {
            Object[] results = call("rapidMI", typeVentilation.Replace(" ", ""), codeProduit, logement, nbSdb, nbWc, nbSalleEau, nbSdbWc, typeBouche,
                                   typeReseau, nbEtages, puitsCanadien, typeEntreeAir, typeRejet, typePriseAir, exclureReseau);
            List<string> liste = new List<string>();
            LuaTable table = (LuaTable)results[0];
            if (table == null)
                return liste;
            foreach (var item in table.Values)
            {
                liste.Add(item.ToString());
            }
            return liste;
        }

        /// <summary>
        /// Same argument handling and result conversion as rapidMI, but calls the script function
        /// "rapidMI2".
        /// </summary>
        public List<string> rapidMI2(string typeVentilation, string codeProduit, string logement, int nbSdb, int nbWc, int nbSalleEau, int nbSdbWc, string typeBouche,
                                   string typeReseau, int nbEtages, int puitsCanadien, string typeEntreeAir, string typeRejet, string typePriseAir, string exclureReseau)
        {
            Object[] results = call("rapidMI2", typeVentilation.Replace(" ", ""), codeProduit, logement, nbSdb, nbWc, nbSalleEau, nbSdbWc, typeBouche,
                                   typeReseau, nbEtages, puitsCanadien, typeEntreeAir, typeRejet, typePriseAir, exclureReseau);
            List<string> liste = new List<string>();
            LuaTable table = (LuaTable)results[0];
            if (table == null)
                return liste;
            foreach (var item in table.Values)
            {
                liste.Add(item.ToString());
            }
            return liste;
        }

        /// <summary>
        /// All arguments are passed to the script unchanged. The string form of each value in the
        /// returned table is collected in enumeration order.
        /// </summary>
        public List<string> corel(int monophase, string moteur, int utilisation, int version, int typeProtection, int typeMoteur, string amperage)
        {
            Object[] results = call("corel", monophase, moteur, utilisation, version, typeProtection, typeMoteur, amperage);
            List<string> liste = new List<string>();
            LuaTable table = (LuaTable)results[0];
            if (table == null)
                return liste;
            foreach (var item in table.Values)
            {
                liste.Add(item.ToString());
            }
            return liste;
        }

        /// <summary>
        /// monophase is sent as 1 or 0. It is copied into the result only when the script returns a
        /// table; otherwise a default BatterieAntiGivre is returned. The script function is named
        /// "getBatterie".
        /// </summary>
        public BatterieAntiGivre getBatterieAntiGivre(bool monophase, int puissance, int debitAir)
        {
            Object[] results = call("getBatterie", monophase ? 1 : 0, puissance, debitAir);
            BatterieAntiGivre batt = new BatterieAntiGivre();
            if (results == null)
                return batt;
            LuaTable table = (LuaTable)results[0];
            if (table == null)
                return batt;
            batt.monophase = monophase;
            if (table["puissance"] != null)
                batt.puissance = table["puissance"].ToString();
            if (table["code"] != null)
                batt.code = table["code"].ToString();
            // Convert.ToInt32 rounds a fractional value to the nearest integer, and a tie goes to
            // the even integer: 124.5 gives 124 and 125.5 gives 126.
            if (table["diametre"] != null)
                batt.diametre = Convert.ToInt32(table["diametre"]);
            return batt;
        }

        public string getCodePRS(string codeCaisson, int diametre)
        {
            // The script function is named "getPRS". A null result array gives an empty string.
            Object[] results = call("getPRS", codeCaisson, diametre);
            if (results == null)
                return string.Empty;
            return results[0].ToString();
        }

        public Double getPuissanceVentilateurParCode(string codeProduit, Double pression, Double debit, Boolean bSoufflage)
        {
            // The script takes debit before pression, the reverse of this method's parameter
            // order.
            Object[] results = call("getPuissanceVentilateurParCode", codeProduit, debit, pression, bSoufflage);

            // The direct cast unboxes the first result, so it must arrive as a boxed double.
            return (Double)results[0];
        }

        /// <summary>
        /// Computes everything here except the dwelling data from getInfo. It finds the dwelling's
        /// exhaust flow, adds that flow times qte to the running total qvRepMoyen, and sets cop, Ua
        /// and Pabs from piecewise-linear fits of that flow. The caller owns the qvRepMoyen total
        /// and must initialise it before summing over several lines.
        /// </summary>
        public void calculLigneAeraulixCollectif(String typeVentilation, String typeHabitation, Int32 qte, 
                                                Int32 nbSdbWc, Int32 nbSdb, Int32 nbWc, Int32 nbSalleEau, ref Double qvRepMoyen, 
                                                String configLogement, Boolean bCollectif, 
                                                ref Double Ua, ref Double cop, ref Double Pabs, Boolean bBoucheCuisineManuelle)
        {
            // The house flag sent to getInfo is the opposite of bCollectif. The product name is
            // left empty.
            InfoLogement inf = this.getInfo(typeVentilation, "", typeHabitation, nbSdb, nbWc, nbSalleEau, nbSdbWc, !bCollectif);
            // The script's QvRep gets a 10% margin: 50 becomes 55.
            Double qvReponse = inf.Qvrep * 1.1;	
            // The 24-hour fallback runs only when the scaled QvRep is exactly 0. With debit 30 and
            // debitPointe 90, the default weighting gives (23*30 + 90)/24 = 32.5. With a manual
            // kitchen outlet, which weights the peak over two hours, it gives (22*30 + 2*90)/24 =
            // 35.
            if (qvReponse == 0)
            {
                if (!bBoucheCuisineManuelle)
                    qvReponse = (23 * inf.debit + 1 * inf.debitPointe) / 24; //un débit base en moyenne sur 23 heures et un débit pointe en moyenne sur une heure
                else
                    qvReponse = (22 * inf.debit + 2 * inf.debitPointe) / 24; 
            }

			// Accumulated, not assigned: with a flow of 32.5 and qte 4, qvRepMoyen grows by 130.
			qvRepMoyen += (qvReponse * qte);	
			cop = 0.0; Ua = 0.0; Pabs = 0.0;

			//calcul des perfo Aéraulix
            cop = qvReponse < 57 ? 0.0341 * qvReponse + 1.527 : 0.0037 * qvReponse + 3.262;
            Ua = qvReponse < 57 ? 0.01 * qvReponse + 1.868 : -0.0001 * qvReponse + 2.496;
            if (qvReponse < 57)
                Pabs = -0.0005 * qvReponse + 0.186;
            else
                Pabs =  0.0001 * qvReponse + 0.154;
        }

        public Double pdcAquacosy(String aqua, Double debit)
        {
            // Returns the first result as a double, or 0.0 when call returns null.
            Object[] results = call("pdcAquacosy", aqua, debit);
            if (results == null)
                return 0.0;
            return Convert.ToDouble(results[0]);
        }

        public InfoAquacosy calculDonneesAeraulix(String typeVentilation, String aqua, Double qvRepMoyen, 
                                    ref Double Ua, ref Double cop, ref Double Pabs, Boolean isMi)
        {
            // Only the ventilation type, the aqua product, the summed flow and isMi carry data.
            // The dwelling arguments are sent as empty strings and zeros.
            Object[] results = call("performanceAquacosy", typeVentilation, aqua, qvRepMoyen, "", 0, 0, 0, 0, "", isMi);

            // The returned object keeps its defaults for every field the table omits, and for all
            // fields when the script returns nothing.
            InfoAquacosy info = new InfoAquacosy();


            if (results == null)
                return info;
            LuaTable tab = (LuaTable)(results[0]);
            if (tab == null)
                return info;

            if (tab["aqua"] != null)
                info.aqua = Convert.ToString(tab["aqua"]);
            if (tab["puissance"] != null)
                info.puissance = ConvertToDouble(tab["puissance"]);
            if (tab["cop"] != null)
                info.cop = ConvertToDouble(tab["cop"]);
            if (tab["ua"] != null)
                info.ua = ConvertToDouble(tab["ua"]);
            if (tab["pabs"] != null)
                info.pabs = ConvertToDouble(tab["pabs"]);

            return info;
        }

        public InfoLogement getInfo(String typeVentilation, String produit, String logement, int nbSdb, int nbWc, int nbSalleEau,
                                    int nbSdbWcCommun, Boolean bMaisonIndividuelle)
        {
            // The case-insensitive match happens before spaces are removed, so "hygroa" becomes
            // "HygroA" while "hygro a" reaches the script as "hygroa". A spaced but correctly
            // cased "Hygro A" still arrives as "HygroA" once the spaces are removed.
            if (typeVentilation.ToUpper() == "HYGROA")
                typeVentilation = "HygroA";
            if (typeVentilation.ToUpper() == "HYGROB")
                typeVentilation = "HygroB";
            // The eighth argument is an empty string and the ninth is fixed to true.
            Object[] results = call("getInfo", typeVentilation.Replace(" ", ""), produit, logement, nbSdb, nbWc, nbSalleEau, nbSdbWcCommun, "", true, bMaisonIndividuelle);

            InfoLogement info = new InfoLogement();
            if (results == null)
                return info;
            LuaTable log = (LuaTable)results[0];
            if (log == null)
                return info;
            // nom comes from the produit argument, not from the script.
            info.nom = produit;
            if (log["debit"] != null)
                info.debit = ConvertToDouble(log["debit"]);
            if (log["debitMin"] != null)
                info.debitMin = ConvertToDouble(log["debitMin"]);
            if (log["debitMax"] != null)
                info.debitMax = ConvertToDouble(log["debitMax"]);
            if (log["debitPointe"] != null)
                info.debitPointe = ConvertToDouble(log["debitPointe"]);
            if (log["smea"] != null)
                info.smea = ConvertToDouble(log["smea"]);
            // For a house, smeaMI replaces smea when it is present, so this must follow the smea
            // read. Otherwise the general smea stays.
            if (bMaisonIndividuelle && log["smeaMI"] != null)
                info.smea = ConvertToDouble(log["smeaMI"]);
            if (log["puissance"] != null)
                info.puissance = ConvertToDouble(log["puissance"]);
            if (log["QvPV"] != null)
                info.QvPV = ConvertToDouble(log["QvPV"]);
            if (log["QvGV"] != null)
                info.QvGV = ConvertToDouble(log["QvGV"]);
            // The script key "QvRep" fills the Qvrep field, which calculLigneAeraulixCollectif
            // scales by 1.1.
            if (log["QvRep"] != null)
                info.Qvrep = ConvertToDouble(log["QvRep"]);
            if (log["QvSou"] != null)
                info.QvSou = ConvertToDouble(log["QvSou"]);
            if (log["cdep1"] != null)
                info.cdep1 = ConvertToDouble(log["cdep1"]);
            if (log["cdep2"] != null)
                info.cdep2 = ConvertToDouble(log["cdep2"]);
            if (log["cdep3a"] != null)
                info.cdep3a = ConvertToDouble(log["cdep3a"]);
            if (log["cdep3b"] != null)
                info.cdep3b = ConvertToDouble(log["cdep3b"]);

            return info;

        }

        /// <summary>
        /// Returns one InfoAquacosy per entry of the returned table, or an empty list when the
        /// script returns nothing.
        /// </summary>
        public List<InfoAquacosy> infoAquacosy(String typeVentilation, String produit, String logement, int nbSdb, int nbWc, int nbSalleEau,
                                    int nbSdbWcCommun, Boolean bMaisonIndividuelle, String cdepCaisson)
        {
            List<InfoAquacosy> liste = new List<InfoAquacosy>();
            // Spaces are removed before the case-insensitive match, unlike getInfo, so "Hygro a"
            // becomes "Hygroa" and then "HygroA".
            typeVentilation = typeVentilation.Replace(" ", "");
            if (typeVentilation.ToUpper() == "HYGROA")
                typeVentilation = "HygroA";
            if (typeVentilation.ToUpper() == "HYGROB")
                typeVentilation = "HygroB";
            Object[] results = call("infoAquacosy", typeVentilation.Replace(" ", ""), produit, logement, nbSdb, nbWc, nbSalleEau, nbSdbWcCommun, "", bMaisonIndividuelle, cdepCaisson);

            if (results == null)
                return liste;
            LuaTable tab = (LuaTable)results[0];
            if (tab == null)
                return liste;
            foreach (var item in tab.Values)
            {
                // Every entry must be a table, because the cast throws otherwise.
                LuaTable iteminfo = (LuaTable)item;
                InfoAquacosy info = new InfoAquacosy();
                liste.Add(info);
                if (iteminfo["aqua"] != null)
                    info.aqua = Convert.ToString(iteminfo["aqua"]);
                if (iteminfo["puissance"] != null)
                    info.puissance = ConvertToDouble(iteminfo["puissance"]);
                if (iteminfo["cop"] != null)
                    info.cop = ConvertToDouble(iteminfo["cop"]);
                if (iteminfo["ua"] != null)
                    info.ua = ConvertToDouble(iteminfo["ua"]);
                if (iteminfo["pabs"] != null)
                    info.pabs = ConvertToDouble(iteminfo["pabs"]);
                if (iteminfo["debit"] != null)
                    info.debit = ConvertToDouble(iteminfo["debit"]);
                if (iteminfo["smea"] != null)
                    info.smea = ConvertToDouble(iteminfo["smea"]);
                if (iteminfo["smeaMI"] != null)
                    info.smeaMI = ConvertToDouble(iteminfo["smeaMI"]);
            }
            
            return liste;
        }

        public InfoBouche getInfoBouche(int typeFlux, String typeVentilation, String configLogement, int typePiece, 
                                        Boolean bIsMi, Boolean bSecondeBouche)
        {
            // The fifth argument is fixed to true. The script function is named "getBouche".
            Object[] results = call("getBouche", typeFlux, typeVentilation.Replace(" ", ""), configLogement, typePiece, true, bIsMi, bSecondeBouche);
            InfoBouche info = new InfoBouche();
            if (results == null)
                return info;
            LuaTable r = (LuaTable)results[0];

            if (r == null)
                return info;

            // Positions 1 and 2 (name and outlet type) must be present, because ToString is called
            // on them directly. Positions 3 to 6 are flows that become 0 when missing.
            info.nom = r[1].ToString();
            info.typeBouche = r[2].ToString();
            info.debitMin = ConvertToDouble(r[3]);
            info.debitTemp = ConvertToDouble(r[4]);
            info.debit60 = ConvertToDouble(r[5]);
            info.debitMax = ConvertToDouble(r[6]);

            return info;
        }
        /// <summary>
        /// Positions 1 to 9 are strings and must be present. Positions 10 to 12 are numbers that
        /// default to 0. Positions 13 to 19 are read only when the table has at least that many
        /// values.
        /// </summary>
        public ConfigLogementInsufflation getBoucheInsufflation(int typeFlux, String typeVentilation, String configLogement, Boolean isMi)
        {
            Object[] results = call("getBoucheInsufflation", typeFlux, typeVentilation.Replace(" ", ""), configLogement, isMi, true);
            ConfigLogementInsufflation config = new ConfigLogementInsufflation();
            if (results == null)
                return config;

            LuaTable r = (LuaTable)results[0];

            if (r == null)
                return config;

            config.configLogement = r[1].ToString();
            config.sejour1 = r[2].ToString();
            config.sejour2 = r[3].ToString();
            config.chambre1 = r[4].ToString();
            config.chambre2 = r[5].ToString();
            config.chambre3 = r[6].ToString();
            config.chambre4 = r[7].ToString();
            config.chambre5 = r[8].ToString();
            config.chambre6 = r[9].ToString();
            config.qvMax = ConvertToDouble(r[10]);
            config.qvMin = ConvertToDouble(r[11]);
            config.smea = ConvertToDouble(r[12]);

            //13=Qv rep base
            if (r.Values.Count >= 13)
                config.qvRep = ConvertToDouble(r[13]);

            //14-17=Cdep
            if (r.Values.Count >= 14)
                config.cdep1 = ConvertToDouble(r[14]);
            if (r.Values.Count >= 15)
                config.cdep2 = ConvertToDouble(r[15]);
            if (r.Values.Count >= 16)
                config.cdep3a = ConvertToDouble(r[16]);
            if (r.Values.Count >= 17)
                config.cdep3b = ConvertToDouble(r[17]);

            //18-19=régulateur et mar
            if (r.Values.Count >= 18)
                config.rm = r[18].ToString();
            if (r.Values.Count >= 19)
                config.mar = r[19].ToString();

            return config;
        }

        public CaissonResultat getCaracCaisson(string produit)
        {
            // Returns null when the script returns nil. Otherwise the table is parsed by the
            // shared lisInfosCaisson.
            LuaTable caisson = (LuaTable)(call("getCaracVentilateur", produit)[0]);
            if (caisson != null)
            {
                return lisInfosCaisson(caisson);
            }
            return null;
        }

        public CaissonResultat getCaracCaissonParCode(string codeProduit)
        {
            // Same as getCaracCaisson, but the lookup is by product code through
            // "getCaracVentilateurParCode".
            LuaTable caisson = (LuaTable)(call("getCaracVentilateurParCode", codeProduit)[0]);
            if (caisson != null)
            {
                return lisInfosCaisson(caisson);
            }
            return null;
        }

        public List<String> getAccessoiresCaisson2(Int32 diametre, Int32 nbAspirations)
        {
            // A nil result gives null here, whereas rapidMI and similar methods return an empty
            // list. Callers must check for null.
            LuaTable lesAccessoires = (LuaTable)(call("getAccessoiresCaisson", diametre, nbAspirations)[0]);
            if (lesAccessoires == null)
                return null;
            List<String> lesCode = new List<String>();
            foreach (var item in lesAccessoires.Values)
            {
                lesCode.Add(item.ToString());
            }
            
            return lesCode;
        }

        public List<String> getAccessoiresCaisson(String codeArticle)
        {
            // The script function is named "getAccessoires". It returns null for nil and otherwise
            // the string form of every value.
            LuaTable lesAccessoires = (LuaTable)(call("getAccessoires", codeArticle)[0]);
            if (lesAccessoires == null)
                return null;
            List<String> lesCode = new List<String>();
            foreach (var item in lesAccessoires.Values)
            {
                lesCode.Add(item.ToString());
            }

            return lesCode;
        }

        public List<String> getOptionsCaisson(String codeArticle)
        {
            // The script function is named "getOptions". It returns null for nil, like the
            // accessory lookups.
            LuaTable lesAccessoires = (LuaTable)(call("getOptions", codeArticle)[0]);
            if (lesAccessoires == null)
                return null;
            List<String> lesCode = new List<String>();
            foreach (var item in lesAccessoires.Values)
            {
                lesCode.Add(item.ToString());
            }

            return lesCode;
        }

        public RejetCaisson getRejet(String nomRejet)
        {
            // Reads the name and the a, b and c coefficients from "infoRejet". Coefficients left
            // out keep the RejetCaisson defaults.
            LuaTable rejet = (LuaTable)(call("infoRejet", nomRejet)[0]);
            if (rejet == null)
                return null;
            RejetCaisson lerejet = new RejetCaisson();
            if (rejet["nom"] != null)
                lerejet.nom = rejet["nom"].ToString();
            if (rejet["a"] != null)
                lerejet.a = Convert.ToDouble(rejet["a"]);
            if (rejet["b"] != null)
                lerejet.b = Convert.ToDouble(rejet["b"]);
            if (rejet["c"] != null)
                lerejet.c = Convert.ToDouble(rejet["c"]);

            return lerejet;
        }

        public RejetCaisson getAmeneeAir(String nomAmeneeAir)
        {
            // Fresh-air inlets use the same RejetCaisson shape, filled from "infoArrivee".
            LuaTable AmeneeAir = (LuaTable)(call("infoArrivee", nomAmeneeAir)[0]);
            if (AmeneeAir == null)
                return null;
            RejetCaisson leameneeAir = new RejetCaisson();
            if (AmeneeAir["nom"] != null)
                leameneeAir.nom = AmeneeAir["nom"].ToString();
            if (AmeneeAir["a"] != null)
                leameneeAir.a = Convert.ToDouble(AmeneeAir["a"]);
            if (AmeneeAir["b"] != null)
                leameneeAir.b = Convert.ToDouble(AmeneeAir["b"]);
            if (AmeneeAir["c"] != null)
                leameneeAir.c = Convert.ToDouble(AmeneeAir["c"]);

            return leameneeAir;
        }

        public Corel getCorelMoteur(String codeMoteur)
        {
            // Returns null when the script returns nil.
            LuaTable corelLua = (LuaTable)(call("getCorelMoteur", codeMoteur)[0]);
            if (corelLua != null)
            {
                return lisInfosCorel(corelLua);
            }
            return null;
        }

        /// <summary>
        /// Every value is stored as its string form, including the D and CD coefficients. The
        /// script key "code" fills codeMoteur.
        /// </summary>
        private Corel lisInfosCorel(LuaTable corelLua)
        {
            Corel corel = new Corel();
            if (corelLua["code"] != null)
                corel.codeMoteur = corelLua["code"].ToString();
            if (corelLua["D0"] != null)
                corel.D0 = corelLua["D0"].ToString();
            if (corelLua["D1"] != null)
                corel.D1 = corelLua["D1"].ToString();
            if (corelLua["D2"] != null)
                corel.D2 = corelLua["D2"].ToString();
            if (corelLua["CDstd0"] != null)
                corel.CDstd0 = corelLua["CDstd0"].ToString();
            if (corelLua["CDstd1"] != null)
                corel.CDstd1 = corelLua["CDstd1"].ToString();
            if (corelLua["CDstd2"] != null)
                corel.CDstd2 = corelLua["CDstd2"].ToString();
            if (corelLua["CDPTI0"] != null)
                corel.CDPTI0 = corelLua["CDPTI0"].ToString();
            if (corelLua["CDPTI1"] != null)
                corel.CDPTI1 = corelLua["CDPTI1"].ToString();

            return corel;
        }

        /// <summary>
        /// Builds a CaissonResultat from a fan-unit table: core curve values go to the constructor,
        /// then optional scalars, string lists, air curves and finally the variants. A key that is
        /// left out keeps the object's default.
        /// </summary>
        private CaissonResultat lisInfosCaisson(LuaTable caisson)
        {
            string cctp = string.Empty;
            if (caisson["cctp"] != null)
                cctp = caisson["cctp"].ToString();
            // The constructor receives four flow/pressure pairs and three powers, in that order.
            // Any that are missing are passed as 0.
            CaissonResultat caisMono = new CaissonResultat(cctp, ConvertToDouble(caisson["debit1"]), ConvertToDouble(caisson["pression1"]), ConvertToDouble(caisson["debit2"]),
                                                        ConvertToDouble(caisson["pression2"]), ConvertToDouble(caisson["debit3"]), ConvertToDouble(caisson["pression3"]),
                                                        ConvertToDouble(caisson["debit4"]), ConvertToDouble(caisson["pression4"]), ConvertToDouble(caisson["puissance1"]),
                                                        ConvertToDouble(caisson["puissance2"]), ConvertToDouble(caisson["puissance3"]));
            if (caisson["cdep"] != null)
                caisMono.cdep = caisson["cdep"].ToString();
            if (caisson["lien"] != null)
                caisMono.lien = caisson["lien"].ToString();
            if (caisson["bart"] != null)
                caisMono.bart = caisson["bart"].ToString();
            if (caisson["NRJ"] != null)
                caisMono.NRJ = caisson["NRJ"].ToString();
            // Convert.ToBoolean also accepts numbers (nonzero is true) and the strings "true" and
            // "false".
            if (caisson["monozoneDIP"] != null)
                caisMono.monozoneDIP = Convert.ToBoolean(caisson["monozoneDIP"]);
            if (caisson["monozoneCO2"] != null)
                caisMono.monozoneCO2 = Convert.ToBoolean(caisson["monozoneCO2"]);
            if (caisson["multizone"] != null)
                caisMono.multizone = Convert.ToBoolean(caisson["multizone"]);
            // The foreach casts each value to string, so a non-string entry in any of the three
            // extra lists throws InvalidCastException.
            LuaTable extraMonozoneDIP = (LuaTable)caisson["extraMonozoneDIP"];
            if (extraMonozoneDIP != null)
            {
                foreach (string item in extraMonozoneDIP.Values)
                {
                    caisMono.extraMonozoneDIP.Add(item);
                }
            }
            LuaTable extraMonozoneCO2 = (LuaTable)caisson["extraMonozoneCO2"];
            if (extraMonozoneCO2 != null)
            {
                foreach (string item in extraMonozoneCO2.Values)
                {
                    caisMono.extraMonozoneCO2.Add(item);
                }
            }
            LuaTable extraMultizone = (LuaTable)caisson["extraMultizone"];
            if (extraMultizone != null)
            {
                foreach (string item in extraMultizone.Values)
                {
                    caisMono.extraMultizone.Add(item);
                }                
            }
            if (caisson["vb0min"] != null)
                caisMono.vb0min = ConvertToDouble(caisson["vb0min"]);
            if (caisson["vb0max"] != null)
                caisMono.vb0max = ConvertToDouble(caisson["vb0max"]);
            if (caisson["vb1min"] != null)
                caisMono.vb1min = ConvertToDouble(caisson["vb1min"]);
            if (caisson["vb1max"] != null)
                caisMono.vb1max = ConvertToDouble(caisson["vb1max"]);
            if (caisson["vb2min"] != null)
                caisMono.vb2min = ConvertToDouble(caisson["vb2min"]);
            if (caisson["vb2max"] != null)
                caisMono.vb2max = ConvertToDouble(caisson["vb2max"]);
            if (caisson["pressionBaseCalculee"] != null)
                caisMono.pressionBaseCalculee = ConvertToDouble(caisson["pressionBaseCalculee"]);
            if (caisson["pressionPointeCalculee"] != null)
                caisMono.pressionPointeCalculee = ConvertToDouble(caisson["pressionPointeCalculee"]);
            if (caisson["QvSou"] != null)
                caisMono.QvSou = Convert.ToDouble(caisson["QvSou"]);
            if (caisson["QvRep"] != null)
                caisMono.QvRep = Convert.ToDouble(caisson["QvRep"]);
            if (caisson["vitesseRotationX"] != null)
                caisMono.vitesseRotationX = Convert.ToDouble(caisson["vitesseRotationX"]);
            if (caisson["vitesseRotationI"] != null)
                caisMono.vitesseRotationI = Convert.ToDouble(caisson["vitesseRotationI"]);
            // Script keys with a "le" prefix map to fields without it: "lemoteur" fills moteur and
            // "lecode1V" fills code1V.
            if (caisson["lemoteur"] != null)
                caisMono.moteur = caisson["lemoteur"].ToString();
            if (caisson["lecode1V"] != null)
                caisMono.code1V = caisson["lecode1V"].ToString();
            if (caisson["lecode2V1"] != null)
                caisMono.code2V1 = caisson["lecode2V1"].ToString();
            if (caisson["lecode2V2"] != null)
                caisMono.code2V2 = caisson["lecode2V2"].ToString();
            if (caisson["codeMES"] != null)
                caisMono.codeMES = caisson["codeMES"].ToString();
            if (caisson["codeMESCollectif"] != null)
                caisMono.codeMESCollectif = caisson["codeMESCollectif"].ToString();
            if (caisson["ratioPuisDeb"] != null)
                caisMono.ratioPuissanceDebit = ConvertToDouble(caisson["ratioPuisDeb"]);

            //Champs double flux
            if (caisson["doubleFlux"] != null)
                caisMono.isDoubleFlux = Convert.ToBoolean(caisson["doubleFlux"]);
            if (caisson["puissanceBaseIns"] != null)
                caisMono.puissanceBaseInsufflation = ConvertToDouble(caisson["puissanceBaseIns"]);
            if (caisson["puissancePointeIns"] != null)
                caisMono.puissancePointeInsufflation = ConvertToDouble(caisson["puissancePointeIns"]);


            //Ecriture du includes
            LuaTable t_inclus = (LuaTable)caisson["inclus"];
            if (t_inclus != null)
                foreach (string inclus in t_inclus.Values)
                {
                    caisMono.inclus.Add(inclus);
                }
            //Ecriture de l'air neuf dans le caisson
            LuaTable t_airNeuf = (LuaTable)caisson["AirNeuf"];
            int index2 = 0;
            // AirNeuf is a flat list of alternating X and Y values: {100, 50, 200, 40} gives
            // airNeufX = [100, 200] and airNeufY = [50, 40]. An odd count leaves X one value
            // longer.
            if (t_airNeuf != null)
                foreach (Double x in t_airNeuf.Values)
                {
                    if (index2 % 2 == 0)
                    {
                        caisMono.airNeufX.Add(x);
                    }
                    else
                    {
                        caisMono.airNeufY.Add(x);
                    }
                    index2++;
                }
            //Ecriture de l'air souflé dans le caisson
            LuaTable t_airRejet = (LuaTable)caisson["AirSouffle"];
            // AirSouffle is split the same way, but into the airRejet lists.
            if (t_airRejet != null)
            {
                int j = 0;
                foreach (Double x in t_airRejet.Values)
                {
                    if (j % 2 == 0)
                    {
                        caisMono.airRejetX.Add(x);
                    }
                    else
                    {
                        caisMono.airRejetY.Add(x);
                    }
                    j++;
                }
            }

            // Each variant table becomes a Declinaison linked to caisMono. Only valid variants are
            // added, but the first variant becomes the primary one whether it is valid or not.
            LuaTable liste_declinaisons = (LuaTable)caisson["declinaisons"];
            if (liste_declinaisons != null)
            {
                Declinaison _declMonoPrim = null;
                foreach (LuaTable decl in liste_declinaisons.Values)
                {
                    // The "carac" table goes to the Declinaison constructor as is and can be null.
                    LuaTable t_carac = (LuaTable)decl["carac"];
                    //On lui passe Caisson monozone en paramètre pour utilisation des caracs du prim
                    string _nom = string.Empty;
                    string _photo = string.Empty;
                    string _code = string.Empty;
                    string _codeIsole = string.Empty;
                    string _label = string.Empty;
                    if (decl["nom"] != null)
                        _nom = decl["nom"].ToString();
                    if (decl["code"] != null)
                        _code = decl["code"].ToString();
                    if (decl["codeIsole"] != null)
                        _codeIsole = decl["codeIsole"].ToString();
                    if (decl["label"] != null)
                        _label = decl["label"].ToString();
                    if (decl["photo"] != null)
                        _photo = decl["photo"].ToString();

                    Declinaison caissonDecl = new Declinaison(caisMono, _nom, _code, _label, _photo, t_carac);
                    caissonDecl.codeIsole = _codeIsole;
                    if (decl["photo2"] != null)
                        caissonDecl.photo2 = decl["photo2"].ToString();
                    if (decl["rendement"] != null)
                        caissonDecl.rendement = Convert.ToDouble(decl["rendement"]);
                    // isErp is set false only when the value's string form is "0", whether it is
                    // the number 0 or the string "0". Otherwise the constructor default stays.
                    if (decl["ERP"] != null && decl["ERP"].ToString() == "0")
                        caissonDecl.isErp = false;
                    
                    // The primary variant is set once, from the first entry, and is the fallback
                    // noise source for later variants.
                    if (_declMonoPrim == null)
                        _declMonoPrim = caissonDecl;
                    LuaTable t_corel = (LuaTable)decl["corel"];
                    if (t_corel != null)
                    {
                        caissonDecl.corel = lisInfosCorel(t_corel);
                    }
                    // A variant with no "valide" key counts as valid. Only a value that converts
                    // to false excludes it.
                    if (decl["valide"] == null || Convert.ToBoolean(decl["valide"]))
                    {
                        if (caissonDecl.listeVariateurs != null)
                        {
                            // Keys Variateur1 through Variateur8 are probed, and the ones present
                            // are added in numeric order.
                            for (int i = 1; i < 9; i++)
                            {
                                string chVariateur = string.Format("Variateur{0}", i);
                                if (decl[chVariateur] != null)
                                    caissonDecl.listeVariateurs.Add(decl[chVariateur].ToString());
                            }
                        }
                        if (decl["libelleAcoustique"]!=null)
                        {
                            caissonDecl.libelleAcoustique = decl["libelleAcoustique"].ToString();
                        }
                        LuaTable t_bruitRayonneAbs = (LuaTable)decl["BruitX"];
                        if (t_bruitRayonneAbs != null)
                        {
                            // Each noise label from BruitX goes into both the radiated and the
                            // ducted X lists, which therefore share their labels.
                            foreach (string x in t_bruitRayonneAbs.Values)
                            {
                                caissonDecl.bruitRayonneX.Add(x);
                                caissonDecl.bruitConduitX.Add(x);
                            }
                        }
                        LuaTable t_bruitRayonne = (LuaTable)decl["BruitRayonne"];
                        if (t_bruitRayonne != null)
                        {
                            // The noise level lists require double values, because the foreach
                            // casts each one.
                            foreach (double y in t_bruitRayonne.Values)
                            {
                                caissonDecl.bruitRayonneY.Add(y);
                            }
                        }
                        LuaTable t_bruitConduitRejet = (LuaTable)decl["BruitConduit"];
                        if (t_bruitConduitRejet != null)
                        {
                            foreach (double y in t_bruitConduitRejet.Values)
                            {
                                caissonDecl.bruitConduitY.Add(y);
                            }
                        }
                        LuaTable t_bruitConduitIns = (LuaTable)decl["BruitConduitIns"];
                        if (t_bruitConduitIns != null)
                        {
                            foreach (double y in t_bruitConduitIns.Values)
                            {
                                caissonDecl.bruitConduitYIns.Add(y);
                            }
                        }
                        // A variant without noise values of its own takes a copy of the primary
                        // variant's three noise lists, which are empty when it was invalid.
                        if (_declMonoPrim != null && caissonDecl.bruitRayonneY.Count == 0
                            && caissonDecl.bruitConduitY.Count == 0 && caissonDecl.bruitConduitYIns.Count == 0)
                        {
                            caissonDecl.bruitRayonneY = new List<double>(_declMonoPrim.bruitRayonneY);
                            caissonDecl.bruitConduitY = new List<double>(_declMonoPrim.bruitConduitY);
                            caissonDecl.bruitConduitYIns = new List<double>(_declMonoPrim.bruitConduitYIns);
                        }

                        if (decl["codeMES"] != null)
                            caissonDecl.codeMES = decl["codeMES"].ToString();
                        if (decl["codeMESCollectif"] != null)
                            caissonDecl.codeMESCollectif = decl["codeMESCollectif"].ToString();
                        if (decl["piquage"] != null)
                            caissonDecl.piquage = decl["piquage"].ToString();
                        if (decl["CPP"] != null)
                            caissonDecl.CPP = decl["CPP"].ToString();
                        // A variant without its own codeMES, or codeMESCollectif below, takes the
                        // unit-level value read earlier.
                        if (caissonDecl.codeMES == null || caissonDecl.codeMES.Length == 0)
                            caissonDecl.codeMES = caisMono.codeMES;
                        if (caissonDecl.codeMESCollectif == null || caissonDecl.codeMESCollectif.Length == 0)
                            caissonDecl.codeMESCollectif = caisMono.codeMESCollectif;

                        if (decl["codePRS"] != null)
                            caissonDecl.codePRS = decl["codePRS"].ToString();
                        if (decl["variateurs"] != null)
                            caissonDecl.variateurs = decl["variateurs"].ToString();
                        if (decl["geometrie"] != null)
                            caissonDecl.geometrie = decl["geometrie"].ToString();
                        if (decl["connect"] != null)
                            caissonDecl.connecteurs = decl["connect"].ToString();

                        // Only variants that passed the validity test are attached to the unit.
                        caisMono.declinaisons.Add(caissonDecl);
                    }
                }
            }

            return caisMono;
        }


        /// <summary>
        /// Calls "listeVentilateurs" with every input and returns one parsed CaissonResultat per
        /// returned table, or an empty list when call returns null.
        /// </summary>
        public List<CaissonResultat> lanceCalculs(String index, Double debitBaseExtraction, Double debitPointeExtraction,
            Int32 pressionExtraction, Double debitBaseSoufflage, Double debitPointeSoufflage, Int32 pressionSoufflage, Int32 pctfuite,
            String typeVentilation, Double debitReprise, Int32 nbSanitaires,
            bool bCaissonInsufflationDF, bool bCaissonExtractionDF, bool bypass, String nomCaisson, String logement,
            Int32 nbSdb, Int32 nbWc, Int32 nbSalleEau, Int32 nbSdbWc, Boolean bSoufflageRaccorde, string typeReseau,
            string moteur, string isolation, string raccordement, string alimentation, Double pdcAeraulix, Double crdBnr,
            Double qvRep1, Double qvRep2, Double qvRep3a, Double qvRep3b)
        {
            // When both extraction flows are exactly 0, the supply values are used instead. Base 0
            // and peak 0, with supply 300/450 m³/h at 120 Pa, send 300/450 at 120 Pa as the
            // extraction values.
            if ((debitBaseExtraction == 0.0) && (debitPointeExtraction == 0.0))
            {
                debitBaseExtraction = debitBaseSoufflage;
                debitPointeExtraction = debitPointeSoufflage;
                pressionExtraction = pressionSoufflage;
            }
            // Only the exact uppercase "AUTO" is rewritten; other casings pass through unchanged.
            if (typeVentilation =="AUTO")
            {
                typeVentilation = "Auto";
            }
            // The arguments are positional and must match the script's parameter order. The fifth
            // is always nil, an empty nomCaisson is sent as nil, and bSoufflageRaccorde is sent as
            // 1 or 0.
            Object[] results = call("listeVentilateurs", index, debitBaseExtraction, debitPointeExtraction, pressionExtraction, null,
                                    debitBaseSoufflage, debitPointeSoufflage, pressionSoufflage, pctfuite,
                                    typeVentilation.Replace(" ", ""), debitReprise, nbSanitaires, bCaissonInsufflationDF, bCaissonExtractionDF, bypass,
                                    string.IsNullOrEmpty(nomCaisson) ? null : nomCaisson, logement, nbSdb, nbWc, nbSalleEau, nbSdbWc,
                                    bSoufflageRaccorde ? 1 : 0, typeReseau, moteur, isolation, raccordement, alimentation, pdcAeraulix, crdBnr,
                                    qvRep1, qvRep2, qvRep3a, qvRep3b);
            List<CaissonResultat> listeCaissons = new List<CaissonResultat>();
            if (results == null)
                return listeCaissons;


            LuaTable listVentilo = (LuaTable)results[0];
            // Each value in the returned list must be a fan-unit table, because the foreach casts
            // it before lisInfosCaisson parses it.
            foreach (LuaTable caisson in listVentilo.Values)
            {
                listeCaissons.Add(lisInfosCaisson(caisson));
            }
            return listeCaissons;
        }
    }
}
