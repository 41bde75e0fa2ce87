/*
 * Counts the air inlets and regulators a building needs. ajoutEntreeAir looks up the dwelling
 * configuration for the flow type, ventilation type and layout. AddListe then adds nbLogements of
 * each room's inlets to liste, and the matching rm or mar entry to regulateurs. Both dictionaries
 * belong to the caller and keep accumulating across calls.
 */
using System;
using System.Collections.Generic;

namespace Caissons
{
    public class EntreeAir
    {
        public static void ajoutEntreeAir(CaissonsMain caissonMain, int typeFlux, string typeVentilationBatiment, string configLogement, int nbLogements, Dictionary<string, int> liste, Dictionary<string, int> regulateurs)
        {
            // Spaces are removed and the text upper-cased before the lookup, so "Hygro B" becomes
            // "HYGROB".
            String typeVentilationBatimentKey = typeVentilationBatiment.Replace(" ", "").ToUpper();
            ConfigLogementInsufflation configLogementInsufflation = caissonMain.getBoucheInsufflation(typeFlux, typeVentilationBatimentKey, configLogement, false);
            // When no configuration is found, both dictionaries are left untouched.
            if (configLogementInsufflation == null) return;
            // Living rooms use rm as their regulator key; bedrooms use mar.
            AddListe(liste, configLogementInsufflation.sejour1, nbLogements, regulateurs, configLogementInsufflation.rm);
            AddListe(liste, configLogementInsufflation.sejour2, nbLogements, regulateurs, configLogementInsufflation.rm) ;
            AddListe(liste, configLogementInsufflation.chambre1, nbLogements, regulateurs, configLogementInsufflation.mar);
            AddListe(liste, configLogementInsufflation.chambre2, nbLogements, regulateurs, configLogementInsufflation.mar);
            AddListe(liste, configLogementInsufflation.chambre3, nbLogements, regulateurs, configLogementInsufflation.mar);
            AddListe(liste, configLogementInsufflation.chambre4, nbLogements, regulateurs, configLogementInsufflation.mar);
            AddListe(liste, configLogementInsufflation.chambre5, nbLogements, regulateurs, configLogementInsufflation.mar);
            AddListe(liste, configLogementInsufflation.chambre6, nbLogements, regulateurs, configLogementInsufflation.mar);

        }

        private static void AddListe(Dictionary<string, int> listeEA, string entree, int qte, Dictionary<string, int> regulateurs, string regulateurOuMar)
        {
            switch (entree)
            {
                case "":break;
                case null: break;
                // Each '+'-separated part counts on its own, and the regulator gets qte per part.
                // So "E1+E2" with qte 10 adds 10 to E1, 10 to E2 and 20 to the regulator.
                default: foreach (String s in entree.Split('+')) {
                    if (!listeEA.ContainsKey(s)) listeEA.Add(s, 0);
                    listeEA[s] += qte;
                    switch (regulateurOuMar)
                    {
                        case "":break;
                        case null: break;
                        default:
                            if (!regulateurs.ContainsKey(regulateurOuMar)) regulateurs.Add(regulateurOuMar, 0);
                            regulateurs[regulateurOuMar] = regulateurs[regulateurOuMar] + qte;
                            break;
                    }
                
                }break;
            }
        }


    }
}
