/*
 * Describes a vent by its type and flow values; calcule derives its maximum and minimum flows from
 * them.
 */
namespace Caissons
{
    public class InfoBouche
    {
        public string nom = "";
        public string typeBouche = "";
        public double debitMin;
        public double debitTemp;
        public double debit60;
        public double debitMax;

        public override string ToString()
        {
            return nom;
        }
        /// <summary>
        /// All outputs are reset, and QMin is always debitMin. Types T and HT blend debitTemp with
        /// weight k: for T, with k 0.5, debitTemp 90 and debitMin 15, QMax is 52.5 and the
        /// unweighted value is 90. H and Non use debit60 and debitMax directly, and any other type
        /// leaves QMax at 0.
        /// </summary>
        public void calcule(double k,ref double QMax, ref  double QMin, ref double QMaxNonFoisonne)
        {
            QMax = 0;
            QMin = 0;
            QMaxNonFoisonne = 0;
            QMin = debitMin;
            switch (typeBouche)
            {
                case "T":
                    QMax = k*debitTemp+(1-k)*debitMin;
                    QMaxNonFoisonne = debitTemp;
                    break;
                case "HT":
                    QMax = k*debitTemp + (1 - k) * debit60;
                    QMaxNonFoisonne = debitTemp;
                    break;
                case "H":
                    QMax = debit60;
                    QMaxNonFoisonne = QMax;
                    break;
                case "Non":
                    QMax = debitMax;
                    QMaxNonFoisonne = QMax;
                    break;
            }

        }

    }
}
