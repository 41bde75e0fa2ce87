/*
 * Plain string data record that a Declinaison refers to through its corel field.
 */
namespace Caissons
{
    public class Corel
    {
        public string codeMoteur;
        public string D0,D1,D2;
        public string CDstd0, CDstd1, CDstd2,CDPTI0,CDPTI1;
    }
}
