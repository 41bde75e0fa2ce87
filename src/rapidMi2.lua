-- rapidMi2.lua : chiffrage rapide d'une maison individuelle en double flux (rapidMI2).

-- Le kit double flux : le groupe, les bouches d'extraction, les bouches de soufflage du logement,
-- la prise d'air, le puits canadien quand puitsCanadien vaut 1, les conduits et le rejet
-- (fonctions de rapidMi.lua).
function rapidMI2(typeVentilation, codeProduit, logement, nbSdb, nbWc, nbSalleEau, nbSdbWc, typeBouche, typeReseau, nbEtages,
                  puitsCanadien, typeEntreeAir, typeRejet, typePriseAir, exclureReseau)
    local liste = {}
    if DebitsLogement[logement] == nil then
        return liste
    end
    ajouteLigne(liste, 1, codeProduit)
    lignesExtraction(liste, typeVentilation, logement, nbSdb, nbWc, nbSalleEau, nbSdbWc, typeBouche)
    local nbSoufflage = lignesEntrees(liste, 1, typeVentilation, logement, "")
    if typePriseAir ~= "" then
        ajouteLigne(liste, 1, typePriseAir)
    end
    if puitsCanadien == 1 then
        ajouteLigne(liste, 1, "Puits canadien")
    end
    lignesReseau(liste, typeReseau, nbEtages, nbSdb + nbWc + nbSalleEau + nbSdbWc + nbSoufflage, exclureReseau)
    if typeRejet ~= "" then
        ajouteLigne(liste, 1, typeRejet)
    end
    return liste
end
