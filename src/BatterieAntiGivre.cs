/*
 * Data-only battery record: power and code as text, diameter, phase flag.
 */
namespace Caissons
{
    public class BatterieAntiGivre
    {
        public string puissance;
        public int diametre;
        public string code;
        public bool monophase;
    }
}
