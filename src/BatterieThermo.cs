/*
 * Describes a battery through text attributes, numeric coefficients and powers, plus a list of
 * attached accessories. Besides its display text, it evaluates a cubic in pdcA to pdcD, reports
 * whether nomUE is set, and picks codeG or codeD from a model string.
 */
using System;
using System.Collections.Generic;

namespace Caissons
{
    public class BatterieThermo
    {
        public string nom;
        public string photo;
        public string type;
        public string Poids;
        public string dwg;
        public string H;
        public string L;
        public string P;
        public string codeD;
        public string codeG;
        public string codeMes;
        public string nomUE;
        public string codeUE;
        public string alim;
        public string Codeliaison5m;
        public string DiametreLiquide;
        public string DiametreGaz;
        public string DiametreEvac;
        public string LongMin;
        public string LongMax;
        public string DeniveleMax;
        public string ChargeAdd;
        public string COP;
        public string EER;
        public string PminiCalo;
        public string Pminisensible;
        public string pAbsNomCalo;
        public string pAbsNomFrigo;
        public double pdcA;
        public double pdcB;
        public double pdcC;
        public double pdcD;
        public double pdc;
        public double pdcEte;
        public double puissanceCalo;
        public double puissanceCaloAbs;
        public double puissanceSensible;
        public double puissanceMiniCalo;
        public double puissanceMiniSensible;
        public double debitMini;
        public double debitMaxi;

        public override string ToString()
        {
            // A null nomUE shows nom alone, but an empty one still adds empty brackets, unlike
            // isSplit, which treats empty as unset.
            if (nomUE == null)
                return nom;
            return nom + " [" + nomUE + "]";
        }

        public List<AccessoireBatterie> accessoires = new List<AccessoireBatterie>();

        /// <summary>
        /// Evaluates A·X³+B·X²+C·X+D; for example A=1, B=0, C=2, D=3 and X=2 give 8+0+4+3=15.
        /// </summary>
        public double calculPdc(double X)
        {
            return pdcA * X * X * X + pdcB * X * X + pdcC * X + pdcD;
        }

        public bool isSplit()
        {
            // False for null or empty nomUE; the null test runs first, so Length is never read on
            // null.
            return nomUE != null && nomUE.Length > 0;
        }

        public string getCode(string modele)
        {
            // Case-sensitive substring test: a model such as "XVG2" gets codeG, any model without
            // VG or HG gets codeD, and a null modele throws.
            if (modele.IndexOf("VG") >= 0 || modele.IndexOf("HG") >= 0)
                return codeG;
            else return codeD;
        }
    }
}
