using System;

namespace Caissons
{
    /// <summary>
    /// Représente une configuration de caisson. Donne des informations sur l'échangeur associé, ainsi que les caractéristiques du caisson.
    /// </summary>
    public class Solution : ICloneable
    {
        public string nom { get; set; }                      //Nom du caisson
        public int typeEchangeur { get; set; }               //Type d'échangeur utilisé
        public int largeurEchangeur { get; set; }            //Largeur dans le cas des échangeurs classiques
        public int paramEchangeur { get; set; }              //Paramètre utilisé pour Rotatif
        public double minDebit { get; set; }                 //Débit minimum admissible par le caisson
        public double maxDebit { get; set; }                 //Débit maximum admissible par le caisson
        public string dimensions { get; set; }               //Dimensions du caisson
        public double poids { get; set; }                    //Poids du caisson
        public bool isRotatif { get; set; }                  //Determine si le caisson utilise un échangeur rotatif    
        public string code { get; set; }                     //Code pour commander le produit
        //Informations spécifiques au caisson
        public double puissanceCaisson { get; set; }
        public double vitesseMaxCaisson { get; set; }
        public double tensionCaisson { get; set; }
        public string turbineCaisson { get; set; }
        public string moteurCaisson { get; set; }
        public string protectionThermiqueCaisson { get; set; }

        //Calcul des performances du caisson à un débit donné
        public double rendementMoteurCaisson(double debit)
        {
            // Returns 0 for every airflow; callers get no performance data from this method.
            return 0.0;
        }

        public double pressionStatiqueCaisson(double debit)
        {
            return 0.0;
        }

        public double pressionTotaleCaisson(double debit)
        {
            return 0.0;
        }

        //Vérifie que le débit est compris dans la plage admissible du caisson
        public bool isValid(double debit)
        {                
            // Both bounds are inclusive: for the unit 600, both 125 and 550 m3/h are accepted.
            return(debit >= minDebit && debit <= maxDebit);
        }

        /// <summary>
        /// Méthode de calcul selon la sélection du caisson
        /// </summary>
        /// <param name="tempIn">Température de l'air entrant d'hiver en °C</param>
        /// <param name="tempOut">Température de l'air sortant d'hiver en °C</param>
        /// <param name="relHumidityIn">Humidité relative de l'air entrant d'hiver en %</param>
        /// <param name="relHumidityOut">Humidité relative de l'air sortant d'hiver en %</param>
        /// <param name="tempInEte">Température de l'air entrant d'été en °C</param>
        /// <param name="tempOutEte">Température de l'air sortant d'été en °C</param>
        /// <param name="relHumidityInEte">Humidité relative de l'air entrant d'été en %</param>
        /// <param name="relHumidityOutEte">Humidité relative de l'air sortant d'été en %</param>
        /// <param name="airDebitIn">Debit de l'air entrant en m3/h</param>
        /// <param name="airDebitOut">Debit de l'air sortant en m3/h</param>
        /// <param name="recupEte">Objet REK Plus d'été à retourner par rapport au recup d'hiver</param>
        public RekPlus.Recuperator Calcul(double tempIn, double tempOut, double relHumidityIn, double relHumidityOut, double tempInEte, double tempOutEte, double relHumidityInEte, double relHumidityOutEte, double airDebitIn, double airDebitOut, ref RekPlus.Recuperator recupEte)
        {
            try
            {
                // Name matching is exact and case-sensitive; a rotary unit not in this list falls
                // to the later branches.
                if (nom == "R62" || nom == "R80" || nom == "R113" || nom == "R164" || nom == "R226")
                {
                    Hoval rotatif = new Hoval();
                    return rotatif.Calcul(nom, tempIn, tempOut, relHumidityIn, relHumidityOut,
                                  tempInEte, tempOutEte, relHumidityInEte, relHumidityOutEte,
                                  airDebitIn, airDebitOut, ref recupEte);
                }
                else if (nom == "5800" || nom == "7500")
                {
                    DuoTechXL dtxl = new DuoTechXL();
                    // Only winter conditions and airflows are passed here, so recupEte is left as
                    // the caller supplied it.
                    return dtxl.Calcul(paramEchangeur, tempIn, tempOut, relHumidityIn, relHumidityOut, airDebitIn, airDebitOut);
                }
                else if (paramEchangeur == 0)
                {
                    RekDriver rkdrv = new RekDriver();
                    RekPlus.Recuperator recup = rkdrv.Calcul(typeEchangeur, largeurEchangeur, tempIn, tempOut, relHumidityIn, relHumidityOut, airDebitIn, airDebitOut);
                    // Any status other than 1 or 2 is treated as no result, so the caller receives
                    // null instead of a partial calculation.
                    return (recup.status == 1 || recup.status == 2 ? recup : null);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception) { }
            return null;
        }

        public object Clone()
        {
            // A shallow copy is enough here because every field is a value type or an immutable
            // string.
            return MemberwiseClone();
        }
    }
}
