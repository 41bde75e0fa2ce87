/*
 * Builds the regulatory XML export of a ventilation unit and writes it to a file. creeXml fills a
 * composite-format template whose numbered placeholders map to XML elements. It picks values by
 * ventilation type, single or double flux, tertiary use and the bMi flag. For double flux it first
 * gets the exchanger efficiency from calculRendementDF, which maps the unit name either to a fixed
 * value or to an exchanger solution whose calculation it runs. The returned string is exactly what
 * was written to the file.
 */
using System;
using System.Linq;

using RekPlus;
using System.Xml.Serialization;


namespace Caissons
{
    public class ExportRT
    {
        static public string creeXml(   String filename, 
                                        String typeVentilation, int typeFlux, 
                                        String nomCaisson, String nomCaissonExt, bool bT3Optimise,
                                        double debitBaseX, double debitPointeX, double QvRep, 
                                        double debitBaseI, double debitPointeI, double QvSouf,
                                        double puissanceBaseX, double puissancePointeX, 
                                        double puissanceBaseI, double puissancePointeI,
                                        double rendementX, double temperatureExterieure,
                                        bool bTertiaire, bool bMi, bool bCollectif , 
                                        double smea,int nbSanitaires,string typeCDep)
        {
            // The caller's unit name is kept for the efficiency lookup, because nomCaisson is then
            // replaced by a fixed project name used for placeholder {19}.
            string nomIc = nomCaisson;
            nomCaisson = "Ventilia";

            string xml = @"<?xml version=""1.0"" encoding=""utf-8""?>
<Projet>
  <Name>{19}</Name>
  <Comment>{30}</Comment>
  <Lien>http://www.ventilia.example/</Lien>
  <Description_CTA>
    <Index>1</Index>
    <Name>{20}</Name>
    <Usage>1</Usage>
    <Type_Systeme>{0}</Type_Systeme>
    <Type_SystHygro>{1}</Type_SystHygro>
    <Type_Ventilation_Mecanique>{2}</Type_Ventilation_Mecanique>
    <Niveau_Pression>0</Niveau_Pression>
    <Type_Echangeur>{26}</Type_Echangeur>
    <Type_Echangeur_Detaille>{27}</Type_Echangeur_Detaille>
    <Certificat_Efficacite_Echangeur>{28}</Certificat_Efficacite_Echangeur>
    <Epsilon>{3}</Epsilon>
    <UA>-1</UA>
    <Is_ByPass>{29}</Is_ByPass>
    <T_ext_bp_hiver>{4}</T_ext_bp_hiver>
    <T_int_bp_hiver>{5}</T_int_bp_hiver>
    <T_ext_bp_ete>{6}</T_ext_bp_ete>
    <T_int_bp_ete>{7}</T_int_bp_ete>
    <Pvent_base_souf>{8}</Pvent_base_souf>
    <Pvent_pointe_souf>{9}</Pvent_pointe_souf>
    <Pvent_base_rep>{10}</Pvent_base_rep>
    <Pvent_pointe_rep>{11}</Pvent_pointe_rep>
    <Pvent_souf_occ>{21}</Pvent_souf_occ>
    <Pvent_souf_inocc>-1</Pvent_souf_inocc>
    <Pvent_rep_occ>{22}</Pvent_rep_occ>
    <Pvent_rep_inocc>-1</Pvent_rep_inocc>
    <P_elec_ech>0</P_elec_ech>
    <Optimise>{12}</Optimise>
    <Cdep_type>{13}</Cdep_type>
    <Cdep_val>{14}</Cdep_val>
    <smea>{25}</smea>
    <Q_base_rep>{15}</Q_base_rep>
    <Q_pointe_rep>{16}</Q_pointe_rep>
    <Q_base_souf>{17}</Q_base_souf>
    <Q_pointe_souf>{18}</Q_pointe_souf>
    <Q_occ_rep>{23}</Q_occ_rep>
    <Q_inocc_rep>0</Q_inocc_rep>
    <Q_occ_souf>{24}</Q_occ_souf>
    <Q_inocc_souf>0</Q_inocc_souf>
    <Type_Regul_Res>1</Type_Regul_Res>
    <Cdep_2018>{31}</Cdep_2018>
  </Description_CTA>
</Projet>
";
            
            // Normalized like the other lookups, so "Hygro A" and "HYGROA" reach the same case.
            typeVentilation = typeVentilation.Replace(" ", "").ToUpper();
                                    
            String Mode_Systeme = string.Empty;
            String Epsilon = "";
            String Type_Systeme;
            // AUTO gives system type 1 with an empty hygro mode and comment. Every other value is
            // treated as hygro-adjustable: system type 2, both extraction flows replaced by QvRep,
            // and a fixed text in the string named Epsilon, which fills the Comment placeholder
            // {30]. Unknown names fall back to mode 1.
            if (typeVentilation == "AUTO")
                Type_Systeme = "1";
            else
            {
                Type_Systeme = "2";
                debitPointeX = debitBaseX = QvRep;
                Epsilon = "Système de ventilation mécanique hygroréglable VENTILIA sous avis technique 14.5/17-2279";
                switch (typeVentilation)
                {
                    case "HYGROA": Mode_Systeme = "1"; break;
                    case "HYGROB": Mode_Systeme = "2"; break;
                    case "HYGROGAZ": Mode_Systeme = "3"; break;
                    default : Mode_Systeme = "1"; break;
                }                
            }
            String Optimise = bT3Optimise? "1":"0";
            String Pvent_souf_occ = "-1", Pvent_rep_occ = "-1";
            // These -1 strings are what gets written for the single-flux exchanger fields and the
            // occupancy values whenever they are not overwritten below.
            String Type_Echangeur_SF = "-1", Type_Echangeur_Detaille_SF = "-1", Certificat_Efficacite_Echangeur_SF = "-1", Is_ByPass = "-1";
            String Debit_Extraction_Collectif="-1", Debit_Pulsion_Collectif = "-1";
            // typeEchangeur and typeEchangeurDetaille fill placeholders {13} and {14}, the
            // Cdep_type and Cdep_val elements.
            String typeEchangeur = "3";
            String typeEchangeurDetaille = "1";
            if (bTertiaire)
            {
                typeEchangeur = "2";
                typeEchangeurDetaille = "1.1";
            }
            String xmlRt;
            // typeFlux 0 is the single-flux branch; any other value takes the double-flux branch.
            if (typeFlux == 0)
            {
                // In tertiary mode the base values are captured as text for the occupancy fields
                // before being set to -1, so the order of these lines matters.
                if (bTertiaire)
                {
                    Pvent_souf_occ = puissanceBaseX.ToString();
                    puissanceBaseX = -1;
                    puissancePointeX = -1;
                    Debit_Extraction_Collectif = debitBaseX.ToString();
                    Debit_Pulsion_Collectif = debitBaseI.ToString();
                    debitBaseX = -1;
                    debitPointeX = -1;
                }
                // {3} Epsilon, {4} to {7} the bypass temperatures and {8}, {9} the supply powers
                // all get -1. {10} and {11} take the extraction powers, {15} and {16} the
                // extraction flows, and {17}, {18} the supply flows as -1. Pvent_rep_occ fills
                // {21}, the Pvent_souf_occ element, and Pvent_souf_occ fills {22}, the
                // Pvent_rep_occ element.
                xmlRt = String.Format( xml, Type_Systeme, Mode_Systeme
                                                , /*indiceVentilation*/ "0"
                                                , /*Epsilon*/ -1, -1, -1, -1, -1, -1, -1, puissanceBaseX, puissancePointeX
                                                                                   , Optimise, typeEchangeur, typeEchangeurDetaille
                                                , /*debit_base_rep */ debitBaseX,/*debit_pointe_rep*/ debitPointeX
                                                , -1, -1
                                                ,/*nomProjet*/nomCaisson, nomCaissonExt
                                                , Pvent_rep_occ
                                                , Pvent_souf_occ
                                                , Debit_Extraction_Collectif
                                                , Debit_Pulsion_Collectif
                                                , smea
                                                , Type_Echangeur_SF, Type_Echangeur_Detaille_SF, Certificat_Efficacite_Echangeur_SF, Is_ByPass
                                                , Epsilon
                                                , typeCDep);
                if (bMi)
                {
                    puissanceBaseX /= 2;
                    puissanceBaseI /= 2;
                    smea = -1;
                }
            }
            else
            {
                String Type_Echangeur = "0";
                String Certificat_Efficacite_Echangeur = "-1";
                String Type_Echangeur_Detaille = "0";
                String typeEchangeurNonHygro = "1";

                // The (int) cast truncates toward zero, so -7.8 is passed as -7. The certificate
                // flag comes back through Type_Echangeur_Detaille, and rendementX is replaced by
                // the result, which is -1 when no efficiency is found.
                rendementX = calculRendementDF( (int)temperatureExterieure, nomIc, debitBaseX, debitBaseI, nbSanitaires, ref Type_Echangeur_Detaille);

                //DOUBLE FLUX
                if (bTertiaire)
                {
                    Pvent_souf_occ = puissanceBaseX.ToString();
                    Pvent_rep_occ = puissanceBaseI.ToString();
                    Debit_Extraction_Collectif = debitBaseX.ToString();
                    Debit_Pulsion_Collectif = debitBaseI.ToString();
                    debitBaseX = -1;
                    debitPointeX = -1;
                    debitBaseI = -1;
                    debitPointeI = -1;
                    puissanceBaseX = -1;
                    puissanceBaseI = -1;
                    puissancePointeX = -1;
                    puissancePointeI = -1;
                    smea = -1;
                }                
                // bMi sets the supply flows to QvSouf and halves the extraction powers, and the
                // supply powers then take the same halves: a base of 120 gives 60 for both.
                if (bMi)
                {
                    debitBaseI = QvSouf;
                    debitPointeI = QvSouf;
                    puissanceBaseX /= 2;
                    puissanceBaseI = puissanceBaseX;
                    puissancePointeX /= 2;
                    puissancePointeI = puissancePointeX;
                    smea = -1;
                    //MI en WXX et pas equilibre
                    if (typeVentilation == "AUTO" && typeFlux == 1 && !nomCaissonExt.Contains("HR HY"))
                    {
                        debitBaseI = debitBaseX;
                        debitPointeI = debitPointeX;
                    }
                }
                // Here {3} gets the efficiency, {4} to {7} get the fixed bypass temperatures 20,
                // 19, 12 and 24, {8}, {9} the supply powers and {10}, {11} the extraction powers.
                // {26} to {29} take Type_Echangeur, Certificat_Efficacite_Echangeur,
                // Type_Echangeur_Detaille and typeEchangeurNonHygro in that order. Doubles are
                // formatted with the current culture, so the decimal separator follows it.
                xmlRt = String.Format( xml, Type_Systeme, Mode_Systeme
                                , /*indiceVentilation*/ "1", /*Epsilon*/ rendementX, 20, 19, 12, 24
                                , puissanceBaseI, puissancePointeI, puissanceBaseX, puissancePointeX
                                , Optimise ,typeEchangeur,typeEchangeurDetaille
                                , debitBaseX, debitPointeX, debitBaseI, debitPointeI,nomCaisson,nomCaissonExt
                                , Pvent_rep_occ, Pvent_souf_occ, Debit_Extraction_Collectif, Debit_Pulsion_Collectif
                                , smea, Type_Echangeur, Certificat_Efficacite_Echangeur, Type_Echangeur_Detaille, typeEchangeurNonHygro
                                , Epsilon
                                , typeCDep);
            }

            try
            {
                // The file is written with the StreamWriter default UTF-8 encoding, matching the
                // XML declaration. The writer is closed even when the write throws.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filename))
                    sw.Write(xmlRt);
            }
            catch (Exception)
            {
                throw;
            }
            // Reached only after a successful write, since write errors propagate to the caller.
            return xmlRt;
        }


        /// <summary>
        ///  Calcul du rendement de l'échangeur en double flux
        /// </summary>
        /// <param name="temperatureExterieure"></param>
        /// <param name="nomCaisson"></param>
        /// <param name="debitBaseX"></param>
        /// <param name="debitBaseI"></param>
        /// <returns></returns>
        public static double calculRendementDF(int temperatureExterieure, String nomCaisson, double debitBaseX, double debitBaseI, int nbSanitaires, ref string Certificat_Efficacite_Echangeur)
        {
            // Reset first, so the caller's flag is "0" unless the fixed-name table below sets "1".
            Certificat_Efficacite_Echangeur = "0";
            //DF
            string solveur = string.Empty;
            
            // Upper-casing makes both the prefix tests and the fixed-name table case-insensitive.
            nomCaisson = nomCaisson.ToUpper();
            // The prefix tests run in sequence and later ones overwrite earlier ones, so a longer
            // prefix wins. A name with the ten-character "-H" prefix first passes the
            // eight-character test and gets "RV" plus a suffix starting with "-H". It is then
            // replaced by "RH" plus the rest, so a suffix " 80" gives "RH80".
            if (nomCaisson.Length >= 7 && nomCaisson.Substring(0, 7) == "DUOTECH")
            {
                solveur = nomCaisson.Substring(7).Replace(" ", "");
            }
            if (nomCaisson.Length >= 7 && nomCaisson.Substring(0, 7) == "DUOFLEX")
            {
                solveur = "F" + nomCaisson.Substring(7).Replace(" ", "");
            }
            if (nomCaisson.Length >= 10 && nomCaisson.Substring(0, 10) == "DUOTECH XP")
            {
                solveur = "XP"+nomCaisson.Substring(10).Replace(" ", "");
            }
            if (nomCaisson.Length >= 8 && nomCaisson.Substring(0, 8) == "ROTATECH")
            {
                // Only the five listed sizes map to "R" plus the size; any other suffix, including
                // an empty one, gets "RV".
                String drive = nomCaisson.Substring(8).Replace(" ", "");
                if (drive == "62" || drive=="80" || drive =="113" || drive=="164" || drive =="226")
                {
                    solveur = "R" + drive;
                }
                else
                {
                    solveur = "RV" + drive;
                }

            }
            if (nomCaisson.Length >= 10 && nomCaisson.Substring(0, 10) == "ROTATECH-H")
            {              
                solveur = "RH" + nomCaisson.Substring(10).Replace(" ", "");
            }

            // Names in this table return a fixed efficiency without running any solver. Only one
            // of them can set the certificate flag, and only when nbSanitaires exceeds 5.
            switch (nomCaisson)
            {
                case "DUOCOSY HR": return 89;
                case "DUOCOSY HR HY": return 90;
                case "OPTIMOCOSY":
                    if (nbSanitaires > 5) Certificat_Efficacite_Echangeur = "1";
                    return 91;
                case "OPTIMOCOSY HR PLUS":                
                case "OPTIMOCOSY HR ACCESS":
                    return 91;
                case "PRIMOCOSY": return 65;
                case "PRIMOCOSY SRI": return 65;

                case "PRIMOCOSY HR BP":
                case "PRIMOCOSY HR BP SRI": return 90;
                case "PRIMOCOSY HR": return 92;
                case "PRIMOCOSY HR SRI":return 92;
                case "PRIMOCOSY HR HY": return 92;
                case "DUOCOSYHRECO": return 90;
                case "DF ROTO-V350": return 80;
            }

            // Two suffixes are renamed before the search; for example "550" becomes "600".
            switch (solveur)
            {
                case "550":  solveur = "600"; break;
                case "950": solveur = "1000"; break;
            }

            ListeSolution Bdd = new ListeSolution();
            Solution solution = null;
            // The first solution whose nom equals solveur is used; no match returns -1.
            foreach (Solution s in Bdd)
            {
                if (s.nom == solveur)
                {
                    solution = s;
                    break;
                }
            } 
            double temperature_supplyIn = 28, temperature_exhaustIn = 23, relHumidity_supplyIn = 30, relHumidity_exhaustIn = 30;
            if (solution == null)
                return -1;

            Recuperator RecupEte = null;
            
            // The winter exterior temperature is passed with fixed inside values and fixed summer
            // values, debitBaseI before debitBaseX. The summer result left in RecupEte is not
            // used.
            Recuperator r =solution.Calcul(temperatureExterieure, 21, 90, 50, temperature_supplyIn, temperature_exhaustIn, relHumidity_supplyIn, relHumidity_exhaustIn, debitBaseI, debitBaseX, ref RecupEte);
            if (r == null)
                return -1;
            // Only the wet supply-side exchange efficiency of the winter result is returned.
            return r.exchangeEfficiencyWet_supply;
        }
    }
}
