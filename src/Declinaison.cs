/*
 * Describes one fan variant: its identity, dimensions, connection data, acoustic series and a
 * property/value list for display. The NLua constructor fills it from a Lua table of
 * characteristics. It copies known keys into typed fields and appends every key, with a unit
 * suffix, to proprietes and valeurs. getDiametrePiquage derives a connection diameter from the
 * duct diameter for a few product codes and otherwise falls back to diamRaccord.
 */
using System;
using System.Collections.Generic;

namespace Caissons
{
    /// <summary>
    /// Valeurs et infos sur un ventilateur
    /// </summary>
    public class Declinaison
    {
        public string label;
        private String _nom;
        public string nom { 
            get{return _nom;}
            set{_nom = value;}
        }

        public string code;
        public string codeIsole; // acoustique
        public string photo;
        public string photo2;
        public string codeMES;
        public string codeMESCollectif;
        public string codePRS;
        public string piquage;
        public string CPP;
        public string A, B, C;
        public string raccord;
        public string raccord2;
        public int diamRaccord;
        public int diamRejet;
        public int nbAspirations;
        public int nbPales;
        public double rendement = -1;
        public string variateurs = String.Empty;
        public string geometrie = "0";
        public string connecteurs = "1";
        public string libelleAcoustique;
        /// <summary>
        /// proprietes and valeurs are filled together by the Lua constructor, so the same index
        /// gives a label and its value.
        /// </summary>
        public List<string> proprietes = new List<string>();
        public List<string> valeurs = new List<string>();
        public bool monophase = true;
        public Corel corel;
        public List<String> bruitRayonneX = new List<String>();
        public List<double> bruitRayonneY = new List<double>();
        public List<String> bruitConduitX = new List<String>();
        public List<double> bruitConduitY = new List<double>();
        public List<double> bruitConduitYIns = new List<double>();
        public bool isErp = true;
        public List<String> listeVariateurs = new List<string>();
        public String variateurChoisi = "";

        /// <summary>
        /// XmlIgnore keeps XmlSerializer from writing or reading this back-reference, so a
        /// deserialized instance has it null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public CaissonResultat caissonResultat;
        /// <summary>
        /// Joins nom and label with '-', so nom "X" and label "Y" give "X-Y"; a null part prints as
        /// empty.
        /// </summary>
        public override string ToString()
        {
            return this.nom + "-" +this.label;
        }

        public Declinaison()
        {
        }

        /// <summary>
        /// Renvoie le diamètre de piquage en fonction du diamettre du conduit d'insufflation
        /// </summary>
        /// <param name="diametreConduit"></param>
        /// <returns></returns>
        public int getDiametrePiquage(int diametreConduit)
        {
            // Starts from diamRaccord, which is returned unchanged for other codes or when
            // diametreConduit is 0. For the two code groups the duct diameter is clamped: with
            // 512021, 200 gives 250 and 500 gives 400; with 512022 the upper bound is 450 instead.
            int retour = this.diamRaccord;
            switch (this.code)
            {
                case "512021":
                case "512654":
                    if (diametreConduit == 0) break;
                    retour = diametreConduit;
                    if (retour < 250) retour = 250;
                    if (retour > 400) retour = 400;
                    break;
                case "512022":
                case "512655":
                    if (diametreConduit == 0) break;
                    retour = diametreConduit;
                    if (retour < 250) retour = 250;
                    if (retour > 450) retour = 450;
                    break;
            }

            return retour;
        }

        public Declinaison(CaissonResultat caissonResultat, string nom, string code, string label, string photo, NLua.LuaTable Carac)
        {
            this.code = code;
            this.nom = nom;
            this.label = label;
            this.photo = photo;
            this.caissonResultat = caissonResultat;

            // With no table, only the identity fields are set and both property lists stay empty.
            if (Carac == null) return;
            // Each key is cast to String, so the table's keys must be strings.
            foreach (String s in Carac.Keys)
            {
                // Only the exact value "Tri" switches to three-phase; any other alimentation keeps
                // the default monophase true.
                if (s == "alimentation" && Carac[s].ToString() == "Tri") monophase = false;

                if (s == "A") A = Carac[s].ToString();
                if (s == "B") B = Carac[s].ToString();
                if (s == "C") C = Carac[s].ToString();
                // raccord seeds raccord2 only while raccord2 is still empty, so an explicit
                // raccord2 key wins whichever order the keys come in.
                if (s == "raccord") { 
                    raccord = Carac[s].ToString();
                    if (this.raccord2 == null || this.raccord2.Length == 0)
                        this.raccord2 = raccord;
                }
                if (s == "raccord2") { raccord2 = Carac[s].ToString(); }
                if (s == "diamRaccord") diamRaccord = Convert.ToInt32(Carac[s]);
                if (s == "diamRejet") diamRejet = Convert.ToInt32(Carac[s]);
                if (s == "nbAspirations") nbAspirations = Convert.ToInt32(Carac[s]);
                if (s == "nbPales") nbPales = Convert.ToInt32(Carac[s]);
                
                
                // The unit suffix is chosen on the upper-cased key. "poids" becomes "poids(Kg)",
                // nbAspirations and alimentation get none, and the acoustic keys get "dB(A)" with
                // no parenthesis before it. Any other key, including A, B, C and raccord, gets
                // "(mm)".
                String prop = s;
                switch (s.ToUpper())
                {
                    case "POIDS":
                        prop += "(Kg)";
                        break;
                    case "INTENSITEPROTECTION":
                        prop += "(A)";
                        break;
                    case "NBASPIRATIONS":
                        break;
                    case "ALIMENTATION":
                        break;
                    case "PUISSANCEMOTEUR":
                        prop += "(W)";
                        break;
                    case "LWCUISINE":
                    case "LPCUISINE":
                    case "LP2M":
                    case "LWSOUFFLAGE":
                    case "LWCAISSON":
                        prop += "dB(A)";
                        break;
                    default:
                        prop += "(mm)";
                        break;

                }


                // Every key is listed here with its raw value text, including keys already copied
                // to fields.
                proprietes.Add(prop);
                valeurs.Add(Carac[s].ToString());
            }
            
        }

    }
}
