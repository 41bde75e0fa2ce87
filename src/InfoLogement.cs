/*
 * Plain data record of one dwelling's flows, smea, power and cdep values, with no behavior of its
 * own.
 */
namespace Caissons
{
    public class InfoLogement
    {
        public string nom;
        public double debit;
        public double debitPointe;
        public double debitMin;
        public double debitMax;

        public double QvPV;
        public double QvGV;
        public double smea;
        public double puissance;

        public double Qvrep;
        public double QvSou;
        public double cdep1;
        public double cdep2;
        public double cdep3a;
        public double cdep3b;
    }
}
