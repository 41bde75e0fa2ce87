-- bouches.lua : bouches d'extraction, entrées d'air et bouches d'insufflation (getBouche, getBoucheInsufflation, caracteriseBouche).

-- Bouches d'extraction par ventilation et par pièce ; typePiece : 1 cuisine, 2 salle de bains,
-- 3 WC, 4 autre salle d'eau, 5 salle de bains avec WC. typeBouche : "T" temporisée, "HT"
-- hygroréglable temporisée, "H" hygroréglable, "Non" fixe. Débits (m3/h) : minimal,
-- temporisé, à 60 % d'humidité, maximal. La cuisine prend le débit de pointe du logement
-- (BaseACV.Lua) pour débit temporisé ou maximal.
BouchesExtraction = {
    AUTO = {
        {nom = "BA cuisine", typeBouche = "T", debitMin = 45},
        {nom = "BA 30", typeBouche = "Non", debitMax = 30},
        {nom = "BA 15", typeBouche = "Non", debitMax = 15},
        {nom = "BA 15", typeBouche = "Non", debitMax = 15},
        {nom = "BA 30", typeBouche = "Non", debitMax = 30}
    },
    HYGROA = {
        {nom = "BH cuisine", typeBouche = "HT", debitMin = 15, debit60 = 45},
        {nom = "BH 5/40", typeBouche = "H", debitMin = 5, debit60 = 30, debitMax = 40},
        {nom = "BT 5/30", typeBouche = "T", debitMin = 5, debitTemp = 30},
        {nom = "BH 5/30", typeBouche = "H", debitMin = 5, debit60 = 20, debitMax = 30},
        {nom = "BH 10/45", typeBouche = "HT", debitMin = 10, debitTemp = 45, debit60 = 30}
    },
    HYGROB = {
        {nom = "BH cuisine", typeBouche = "HT", debitMin = 10, debit60 = 40},
        {nom = "BH 5/40", typeBouche = "H", debitMin = 5, debit60 = 25, debitMax = 40},
        {nom = "BT 5/30", typeBouche = "T", debitMin = 5, debitTemp = 30},
        {nom = "BH 5/30", typeBouche = "H", debitMin = 5, debit60 = 15, debitMax = 30},
        {nom = "BH 5/45", typeBouche = "HT", debitMin = 5, debitTemp = 45, debit60 = 25}
    }
}
BouchesExtraction.HYGROGAZ = BouchesExtraction.HYGROA

-- Seconde bouche d'une pièce (second WC, seconde salle de bains) : fixe à 15.
BoucheSeconde = {nom = "BA 15", typeBouche = "Non", debitMax = 15}

function getBouche(typeFlux, typeVentilation, configLogement, typePiece, bReglementaire, bIsMi, bSecondeBouche)
    local bouches = BouchesExtraction[cleVentilation(typeVentilation)]
    local logement = DebitsLogement[configLogement]
    if bouches == nil or logement == nil or bouches[typePiece] == nil then
        return nil
    end
    local b = bouches[typePiece]
    if bSecondeBouche and (typePiece == 2 or typePiece == 3) then
        b = BoucheSeconde
    end
    local nom, debitTemp, debitMax = b.nom, b.debitTemp or 0, b.debitMax or 0
    if typePiece == 1 and not bSecondeBouche then
        nom = nom .. " " .. logement.cuisine
        debitTemp, debitMax = logement.cuisine, logement.cuisine
    end
    return {nom, b.typeBouche, b.debitMin or 0, debitTemp, b.debit60 or 0, debitMax}
end

-- Modules (m3/h sous 20 Pa) des entrées d'air ; une bouche de soufflage n'en a pas.
Modules = {EA15 = 15, EA30 = 30, EA45 = 45, ["EH5-35"] = 35, ["EH5-45"] = 45, BS30 = 0, BS45 = 0}

-- Entrées d'air (simple flux) ou bouches de soufflage (double flux) : celle du séjour et celle
-- de chaque chambre ; un T1 a deux entrées dans sa pièce, un logement de T5 à T7 un second
-- séjour ; puis le régulateur (rm) des séjours et la mar des chambres.
EntreesAir = {
    AUTO = {sejourT1 = "EA30+EA15", sejour = "EA45", chambre = "EA30", rm = "RM-EA", mar = "MAR-EA"},
    HYGRO = {sejourT1 = "EH5-35+EH5-35", sejour = "EH5-45", chambre = "EH5-35", rm = "RM-EH", mar = "MAR-EH"},
    DF = {sejourT1 = "BS45", sejour = "BS45", chambre = "BS30", rm = "RD-BS45", mar = "RD-BS30"}
}

function getBoucheInsufflation(typeFlux, typeVentilation, configLogement, isMi, bReglementaire)
    local info = getInfo(typeVentilation, "", configLogement, 1, 1, 0, 0, "", true, isMi)
    if info == nil then
        return nil
    end
    local entrees = EntreesAir.HYGRO
    if typeFlux ~= 0 then
        entrees = EntreesAir.DF
    elseif cleVentilation(typeVentilation) == "AUTO" then
        entrees = EntreesAir.AUTO
    end
    local nbPieces = tonumber(string.sub(configLogement, 2))
    local t = {configLogement, entrees.sejour, "", "", "", "", "", "", ""}
    if nbPieces == 1 then
        t[2] = entrees.sejourT1
    elseif nbPieces >= 5 then
        t[3] = entrees.chambre
    end
    for i = 1, nbPieces - 1 do
        t[3 + i] = entrees.chambre
    end
    local smea = 0
    for i = 2, 9 do
        for entree in string.gmatch(t[i], "[^+]+") do
            smea = smea + Modules[entree]
        end
    end
    local qvRep = info.QvRep or 0
    for _, v in ipairs({info.debitPointe, info.debitMin, smea, qvRep, info.cdep1, info.cdep2, info.cdep3a, info.cdep3b,
                        entrees.rm, entrees.mar}) do
        table.insert(t, v)
    end
    return t
end

-- Références des bouches et entrées d'air selon la pièce et le type choisi.
ReferencesBouches = {
    Cuisine = {Hygro = "BH 10/45-120", Temporisee = "BT 45/135", Fixe = "BA 135"},
    WC = {Temporisee = "BT 5/30", Pile = "BP 5/30", Fixe = "BA 30"},
    SdbWc = {Hygro = "BH 10/45", Temporisee = "BT 15/45", Fixe = "BA 45"},
    Sdb = {Hygro = "BH 5/40", Fixe = "BA 30"},
    Sejour = {Auto = "EA45", Hygro = "EH5-45", Acoustique = "EA45 A"},
    Chambre = {Auto = "EA30", Hygro = "EH5-35", Acoustique = "EA30 A"}
}

function caracteriseBouche(refBouche, typeEntreesAir, typeBoucheCuisine, typeBoucheWc, typeBoucheSdbWc, bReglementaire)
    local choix = {Cuisine = typeBoucheCuisine, WC = typeBoucheWc, SdbWc = typeBoucheSdbWc, Sdb = typeBoucheSdbWc,
                   Sejour = typeEntreesAir, Chambre = typeEntreesAir}
    local references = ReferencesBouches[refBouche]
    if references == nil or references[choix[refBouche]] == nil then
        return ""
    end
    return references[choix[refBouche]]
end
