/*
 * Describes a battery accessory, displayed as its code followed by its label.
 */
namespace Caissons
{
    public class AccessoireBatterie
    {
        public string intitule;
        public string code;
        public bool hasToiture;
        public override string ToString()
        {
            return code + " - " + intitule;
        }
    }
}
