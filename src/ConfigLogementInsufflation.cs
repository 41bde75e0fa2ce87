/*
 * Plain data record for one dwelling configuration used for air inlets: room inlet entries, flows,
 * smea and cdep values.
 */
namespace Caissons
{
    public class ConfigLogementInsufflation
    {
        public string configLogement="";
        /// <summary>
        /// Room entries may hold several inlet names joined by '+'; EntreeAir counts each part and
        /// skips null or empty entries.
        /// </summary>
        public string sejour1;
        public string sejour2;
        public string chambre1;
        public string chambre2;
        public string chambre3;
        public string chambre4;
        public string chambre5;
        public string chambre6;
        public double qvMax;
        public double qvMin;
        public double qvRep;
        public double smea;
        public string rm;
        public string mar;
        public double cdep1;
        public double cdep2;
        public double cdep3a;
        public double cdep3b;
    }
}
