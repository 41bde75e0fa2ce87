/*
 * A plain result record. One constructor fills the base and peak extraction and supply flows and
 * pressures, plus the three powers. Every other field is left for callers to assign, including the
 * options, the codes, the point lists and the declinaisons. ToString reports the first
 * declinaison's name, so the order of that list decides the display label.
 */
using System.Collections.Generic;
namespace Caissons
{
    //Classe contenant les résultats d'un calcul CCTP de caissons de ventilation
    public class CaissonResultat
    {
        /// <summary>
        /// Leaves every scalar at its default, so isDoubleFlux is false and strings are null; the
        /// lists still exist through their field initializers.
        /// </summary>
        public CaissonResultat()
        {
        }

        /// <summary>
        /// Sets flows, pressures and powers only; isDoubleFlux stays false, lists stay empty.
        /// </summary>
        public CaissonResultat(string cctp, double debitBaseExtraction, double pressionBaseExtraction, double debitPointeExtraction, double pressionPointeExtraction, double debitBaseSoufflage, double pressionBaseSoufflage, double debitPointeSoufflage, double pressionPointeSoufflage, double puissanceBase, double puissancePointe, double puissanceMoy)
        {
            this.cctp = cctp;
            this.debitBaseExtraction = debitBaseExtraction;
            this.pressionBaseExtraction = pressionBaseExtraction;
            this.debitPointeExtraction = debitPointeExtraction;
            this.pressionPointeExtraction = pressionPointeExtraction;
            this.debitBaseSoufflage = debitBaseSoufflage;
            this.pressionBaseSoufflage = pressionBaseSoufflage;
            this.debitPointeSoufflage = debitPointeSoufflage;
            this.pressionPointeSoufflage = pressionPointeSoufflage;
            this.puissanceBase = puissanceBase;
            this.puissancePointe = puissancePointe;
            this.puissanceMoy = puissanceMoy;
            isDoubleFlux = false;
        }

        public override string ToString()
        {
            // The label comes from the first declinaison only, so list order decides it; "?" is
            // returned when the list is empty.
            if (declinaisons.Count != 0)
                return declinaisons[0].nom;
            return "?";
        }

        public string cctp, lien, bart, NRJ, cdep;
        public bool monozoneDIP, monozoneCO2, multizone;
        public double vb0min, vb0max, vb1min, vb1max, vb2min, vb2max;
        /// <summary>
        /// The calculated pressures here are set by neither constructor and stay 0 until assigned.
        /// </summary>
        public double debitBaseExtraction, pressionBaseExtraction, pressionBaseCalculee;
        public double debitPointeExtraction, pressionPointeExtraction, pressionPointeCalculee;
        public double debitBaseSoufflage, pressionBaseSoufflage;
        public double debitPointeSoufflage, pressionPointeSoufflage;
        public double puissanceBase, puissancePointe, puissanceMoy;
        public List<string> extraMonozoneDIP = new List<string>();
        public List<string> extraMonozoneCO2 = new List<string>();
        public List<string> extraMultizone = new List<string>();
        public double QvSou, QvRep;
        public double vitesseRotationX, vitesseRotationI;
        public double puissanceBaseInsufflation, puissancePointeInsufflation;
        /// <summary>
        /// Starts empty and nothing in this class adds to it; ToString depends on its first entry.
        /// </summary>
        public List<Declinaison> declinaisons = new List<Declinaison>();
        public string moteur;
        public string code1V;
        public string code2V1, code2V2;
        public string codeMES, codeMESCollectif;
        public List<string> inclus = new List<string>();
        /// <summary>
        /// All four point lists start empty; nothing here keeps the X and Y lists the same length.
        /// </summary>
        public List<double> airNeufX = new List<double>();
        public List<double> airNeufY = new List<double>();
        public List<double> airRejetX = new List<double>();
        public List<double> airRejetY = new List<double>();
        public double ratioPuissanceDebit;
        /// <summary>
        /// Only the parameterized constructor touches this, setting it to false, which is also the
        /// default.
        /// </summary>
        public bool isDoubleFlux;
    }
}
