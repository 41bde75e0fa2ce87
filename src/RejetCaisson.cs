/*
 * Plain data record holding three coefficients a, b and c for one ID.
 */
namespace Caissons
{
    public class RejetCaisson
    {
        public string nom; //ID du rejet
        public double a;
        public double b;
        public double c;
    }
}
