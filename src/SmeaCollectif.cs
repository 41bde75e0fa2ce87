/*
 * SmeaCollectif holds per-dwelling smea values by ventilation type. ListSmeaCollectif.get returns
 * the smea of the insufflation configuration that matches the flow type, ventilation type and
 * layout.
 */
using System;
using System.Collections.Generic;

namespace Caissons
{
    public class SmeaCollectif
    {
        public string typeHabitation;
        public int nbSdb;
        public int nbWc;
        public double smeaAuto;
        public double smeaHygroA;
        public double smeaHygroB;
        public double smeaHygroGaz;


        public SmeaCollectif(string typeHabitation, int nbSdb, int nbWc, double smeaAuto, double smeaHygroA, double smeaHygroB, double smeaHygroGaz)
        {
            this.typeHabitation = typeHabitation;

            this.nbSdb = nbSdb;
            this.nbWc = nbWc;

            this.smeaAuto = smeaAuto;
            this.smeaHygroA = smeaHygroA;
            this.smeaHygroB = smeaHygroB;
            this.smeaHygroGaz = smeaHygroGaz;
        }
    }

    public class ListSmeaCollectif:List<SmeaCollectif>
    {
        public double get(CaissonsMain caissonMain,int typeFlux, string typeVentilationBatiment,string configLogement)
        {
            // Normalized as in EntreeAir, so "Hygro B" becomes "HYGROB".
            String typeVentilationBatimentKey = typeVentilationBatiment.Replace(" ", "").ToUpper();
            ConfigLogementInsufflation configLogementInsufflation = caissonMain.getBoucheInsufflation(typeFlux, typeVentilationBatimentKey, configLogement, false);
            // 0 is returned when no configuration matches, which callers cannot tell apart from a
            // real smea of 0.
            if (configLogementInsufflation == null) return 0;
            return configLogementInsufflation.smea;
        }
    }
}
