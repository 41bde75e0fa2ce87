/*
 * Wraps RekCalculator. Calcul copies the exchanger type, width and air conditions into a new
 * Recuperator, lets process compute on it and returns that same object.
 */
using RekPlus;


namespace Caissons
{
    class RekDriver
    {
        public Recuperator Calcul(int echangeurType, double largeurEchangeur, double tempIn, double tempOut, double relHumidityIn, double relHumidityOut, double airDebitIn, double airDebitOut)
        {
            Recuperator r = new Recuperator();
            RekCalculator rekCalculator = new RekCalculator();

            double altitude = 100; //RT2012: thermique zone ouest et sud. 
            
            r.type = echangeurType;
            r.packageWidth = largeurEchangeur;
            r.altitude = altitude;
            r.temperature_supplyIn = tempIn;
            r.temperature_exhaustIn = tempOut;
            r.relHumidity_supplyIn = relHumidityIn;
            r.relHumidity_exhaustIn = relHumidityOut;
            r.airVolume_supplyIn = airDebitIn;
            r.airVolume_exhaustIn = airDebitOut;
            // There is no catch here, so exceptions from process reach the caller instead of
            // producing a null result.
            rekCalculator.process(r);
            return r;
        }
    }
}
