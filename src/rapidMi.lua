-- rapidMi.lua : chiffrage rapide d'une maison individuelle en simple flux (rapidMI).

-- Ajoute la ligne "n x désignation" quand n > 0.
function ajouteLigne(liste, n, designation)
    if n > 0 then
        table.insert(liste, string.format("%d x %s", n, designation))
    end
end

-- Bouches d'extraction : la cuisine (du type de bouche choisi), puis une par pièce humide ; la
-- seconde salle de bains et le second WC prennent la seconde bouche.
function lignesExtraction(liste, typeVentilation, logement, nbSdb, nbWc, nbSalleEau, nbSdbWc, typeBouche)
    local cuisine = getBouche(0, typeVentilation, logement, 1, true, true, false)
    local designation = cuisine[1]
    if typeBouche ~= "" then
        designation = designation .. " " .. typeBouche
    end
    ajouteLigne(liste, 1, designation)
    for _, piece in ipairs({{2, nbSdb}, {3, nbWc}, {4, nbSalleEau}, {5, nbSdbWc}}) do
        ajouteLigne(liste, math.min(piece[2], 1), getBouche(0, typeVentilation, logement, piece[1], true, true, false)[1])
        ajouteLigne(liste, piece[2] - 1, getBouche(0, typeVentilation, logement, piece[1], true, true, true)[1])
    end
end

-- Entrées d'air (typeFlux 0) ou bouches de soufflage (sinon) du logement, comptées par
-- référence ; renvoie leur nombre.
function lignesEntrees(liste, typeFlux, typeVentilation, logement, variante)
    local config = getBoucheInsufflation(typeFlux, typeVentilation, logement, true, true)
    local compte, ordre, total = {}, {}, 0
    for i = 2, 9 do
        for entree in string.gmatch(config[i], "[^+]+") do
            if compte[entree] == nil then
                compte[entree] = 0
                table.insert(ordre, entree)
            end
            compte[entree] = compte[entree] + 1
            total = total + 1
        end
    end
    for _, entree in ipairs(ordre) do
        local designation = entree
        if variante ~= "" then
            designation = designation .. " " .. variante
        end
        ajouteLigne(liste, compte[entree], designation)
    end
    return total
end

-- Conduits : 3 m par bouche plus 2.5 m par étage, en Ø80 vers les pièces humides et en Ø125
-- vers la cuisine et le rejet ; aucun quand exclureReseau vaut "Oui".
function lignesReseau(liste, typeReseau, nbEtages, nbBouches, exclureReseau)
    if exclureReseau == "Oui" then
        return
    end
    table.insert(liste, string.format("%d m conduit %s Ø80", 3 * nbBouches, typeReseau))
    table.insert(liste, string.format("%d m conduit %s Ø125", math.ceil(6 + 2.5 * nbEtages), typeReseau))
end

-- Chiffrage d'une maison individuelle : le groupe, les bouches d'extraction, puis en simple flux
-- (typeFlux 0) les entrées d'air, en double flux les bouches de soufflage, la prise d'air et le
-- puits canadien quand puitsCanadien vaut 1 ; enfin les conduits et le rejet.
function chiffrageMI(typeFlux, typeVentilation, codeProduit, logement, nbSdb, nbWc, nbSalleEau, nbSdbWc, typeBouche, typeReseau,
                     nbEtages, puitsCanadien, typeEntreeAir, typeRejet, typePriseAir, exclureReseau)
    local liste = {}
    if DebitsLogement[logement] == nil then
        return liste
    end
    ajouteLigne(liste, 1, codeProduit)
    lignesExtraction(liste, typeVentilation, logement, nbSdb, nbWc, nbSalleEau, nbSdbWc, typeBouche)
    local nbBouches = nbSdb + nbWc + nbSalleEau + nbSdbWc
    if typeFlux == 0 then
        lignesEntrees(liste, 0, typeVentilation, logement, typeEntreeAir)
    else
        nbBouches = nbBouches + lignesEntrees(liste, 1, typeVentilation, logement, "")
        if typePriseAir ~= "" then
            ajouteLigne(liste, 1, typePriseAir)
        end
        if puitsCanadien == 1 then
            ajouteLigne(liste, 1, "Puits canadien")
        end
    end
    lignesReseau(liste, typeReseau, nbEtages, nbBouches, exclureReseau)
    if typeRejet ~= "" then
        ajouteLigne(liste, 1, typeRejet)
    end
    return liste
end

-- Arguments : typeVentilation, codeProduit, logement, nbSdb, nbWc, nbSalleEau, nbSdbWc, typeBouche,
-- typeReseau, nbEtages, puitsCanadien, typeEntreeAir, typeRejet, typePriseAir, exclureReseau.
function rapidMI(...)
    return chiffrageMI(0, ...)
end
