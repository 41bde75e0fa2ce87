/*
 * Plain data record grouping numeric performance values under one name.
 */
namespace Caissons
{
    public class InfoAquacosy
    {
        public string aqua;
        public double puissance;
        public double cop;
        public double ua;
        public double pabs;
        public double debit;
        public double smea;
        public double smeaMI;
    }
}
