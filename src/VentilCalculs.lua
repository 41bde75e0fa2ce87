-- VentilCalculs.lua : sélection et recherche des caissons (listeVentilateurs, getCaracVentilateur, getCaracVentilateurParCode).

-- Le premier caisson des deux catalogues dont une déclinaison satisfait trouve(caisson, decl).
function chercheCaisson(trouve)
    for _, catalogue in ipairs({Ventilateurs, Ventilateurs2}) do
        for _, caisson in ipairs(catalogue) do
            for _, decl in ipairs(caisson.declinaisons) do
                if trouve(caisson, decl) then
                    return caisson
                end
            end
        end
    end
    return nil
end

-- Le caisson dont le nom, ou celui d'une déclinaison, est nom.
function getCaracVentilateur(nom)
    return chercheCaisson(function(caisson, decl) return caisson.nom == nom or decl.nom == nom end)
end

-- Le caisson dont une déclinaison a ce code.
function getCaracVentilateurParCode(code)
    return chercheCaisson(function(caisson, decl) return decl.code == code end)
end

-- Vrai quand le débit de pointe est dans la plage du caisson et que sa courbe atteint la pression.
function caissonConvient(caisson, courbe, debitPointe, pression)
    return debitPointe >= caisson.debitMin and debitPointe <= caisson.debitMax
           and pressionCourbe(courbe, debitPointe) >= pression
end

-- Une copie du caisson, avec les seules déclinaisons de cette alimentation ("" : toutes).
function copieCaisson(caisson, alimentation)
    local copie = {}
    for k, v in pairs(caisson) do
        copie[k] = v
    end
    copie.declinaisons = {}
    for _, decl in ipairs(caisson.declinaisons) do
        if alimentation == nil or alimentation == "" or decl.carac.alimentation == alimentation then
            table.insert(copie.declinaisons, decl)
        end
    end
    return copie
end

-- Points de fonctionnement d'un côté : la pression de base suit le réseau (quadratique).
function pointsFonctionnement(caisson, courbe, debitBase, debitPointe, pression)
    local pressionBase = pression * (debitBase / debitPointe) ^ 2
    local pBase = puissanceAbsorbee(caisson, debitBase, pressionBase)
    local pPointe = puissanceAbsorbee(caisson, debitPointe, pression)
    return pressionBase, pBase, pPointe, vitesseRotation(courbe, caisson.nMax, debitPointe, pression)
end

function listeVentilateurs(index, debitBaseX, debitPointeX, pressionX, inutilise, debitBaseS, debitPointeS, pressionS,
                           pctfuite, typeVentilation, debitReprise, nbSanitaires, bCaissonInsufflationDF,
                           bCaissonExtractionDF, bypass, nomCaisson, logement, nbSdb, nbWc, nbSalleEau, nbSdbWc,
                           bSoufflageRaccorde, typeReseau, moteur, isolation, raccordement, alimentation, pdcAeraulix,
                           crdBnr, qvRep1, qvRep2, qvRep3a, qvRep3b)
    local fuite = 1 + pctfuite / 100
    local qbX, qpX = debitBaseX * fuite, debitPointeX * fuite
    local qbS, qpS = debitBaseS * fuite, debitPointeS * fuite
    local doubleFlux = bCaissonInsufflationDF or bCaissonExtractionDF
    local catalogue = Ventilateurs
    if doubleFlux then
        catalogue = Ventilateurs2
    end
    local liste = {}
    for _, caisson in ipairs(catalogue) do
        local nomConvient = nomCaisson == nil or getCaracVentilateur(nomCaisson) == caisson
        local convient = nomConvient and caissonConvient(caisson, caisson.courbe, qpX, pressionX)
        if convient and doubleFlux and qpS > 0 then
            convient = caissonConvient(caisson, caisson.courbeIns, qpS, pressionS)
        end
        local c = convient and copieCaisson(caisson, alimentation)
        if c and #c.declinaisons > 0 then
            c.debit1, c.debit2, c.pression1, c.pression2 = qbX, qpX, pressionX, pressionX
            c.pressionBaseCalculee, c.puissance1, c.puissance2, c.vitesseRotationX =
                pointsFonctionnement(caisson, caisson.courbe, qbX, qpX, pressionX)
            c.pressionPointeCalculee = pressionX
            c.puissance3 = moyenneJournaliere(c.puissance1, c.puissance2)
            c.QvRep = debitReprise
            if doubleFlux and qpS > 0 then
                c.debit3, c.debit4, c.pression3, c.pression4 = qbS, qpS, pressionS, pressionS
                local _
                _, c.puissanceBaseIns, c.puissancePointeIns, c.vitesseRotationI =
                    pointsFonctionnement(caisson, caisson.courbeIns, qbS, qpS, pressionS)
                c.QvSou = qbS
            end
            table.insert(liste, c)
        end
    end
    return liste
end
