-- AtecHotel.lua : hôtels sous avis technique (getEntreesAirAtecHotel, calculATECHotel, chiffrageATECHotel).

-- Les deux entrées d'air de chaque avis technique.
AvisTechniquesHotel = {
    ["14.5/17-2279"] = {"EH5-35", "EH5-45"},
    ["14.5/19-2310"] = {"EA30 A", "EA45 A"}
}

function getEntreesAirAtecHotel(codeATEC)
    return AvisTechniquesHotel[codeATEC] or {}
end

-- Chambres par genre (21, 22, 31, 32, 41, 42) : débits minimal et maximal par chambre (m3/h) et
-- référence de la bouche.
ChambresHotel = {
    {min = 15, max = 45, bouche = "BH 15/45"}, {min = 15, max = 60, bouche = "BH 15/60"},
    {min = 20, max = 60, bouche = "BH 20/60"}, {min = 20, max = 75, bouche = "BH 20/75"},
    {min = 25, max = 75, bouche = "BH 25/75"}, {min = 25, max = 90, bouche = "BH 25/90"}
}

-- 1 nombre de chambres, 2 débit minimal moyen par chambre, 3 débit maximal moyen par chambre,
-- 4 coefficient de fuite ; 5 débit maximal foisonné, 6 débit minimal, 7 débit maximal non
-- foisonné, 8 taux de foisonnement. qvMaxA, s'il est donné, est le débit maximal de chaque
-- chambre ; txFuite est en %. Le taux de foisonnement vaut 0.5 + 1.5 / racine du nombre de
-- chambres, au plus 1.
function calculATECHotel(nb21, nb22, nb31, nb32, nb41, nb42, qvMaxA, txFuite)
    local nombres = {nb21, nb22, nb31, nb32, nb41, nb42}
    local fuite = 1 + txFuite / 100
    local n, qMin, qMaxM = 0, 0, 0
    for i, chambre in ipairs(ChambresHotel) do
        local max = chambre.max
        if qvMaxA > 0 then
            max = qvMaxA
        end
        n = n + nombres[i]
        qMin = qMin + nombres[i] * chambre.min * fuite
        qMaxM = qMaxM + nombres[i] * max * fuite
    end
    if n == 0 then
        return {0, 0, 0, fuite, 0, 0, 0, 1}
    end
    local tx = math.min(1, 0.5 + 1.5 / math.sqrt(n))
    return {n, qMin / n, qMaxM / n, fuite, qMin + tx * (qMaxM - qMin), qMin, qMaxM, tx}
end

-- Les bouches par genre de chambre, le caisson de ce diamètre qui donne le débit foisonné, un té
-- par étage et 3 m de conduit par étage.
function chiffrageATECHotel(nb21, nb22, nb31, nb32, nb41, nb42, qvMaxA, txFuite, diamCaisson, nbEtages)
    local nombres = {nb21, nb22, nb31, nb32, nb41, nb42}
    local t = calculATECHotel(nb21, nb22, nb31, nb32, nb41, nb42, qvMaxA, txFuite)
    local liste = {}
    for i, chambre in ipairs(ChambresHotel) do
        ajouteLigne(liste, nombres[i], chambre.bouche)
    end
    for _, caisson in ipairs(Ventilateurs) do
        local decl = caisson.declinaisons[1]
        if decl.carac.diamRaccord == diamCaisson and t[5] >= caisson.debitMin and t[5] <= caisson.debitMax then
            ajouteLigne(liste, 1, decl.nom .. " (" .. decl.code .. ")")
            break
        end
    end
    ajouteLigne(liste, nbEtages, "té Ø" .. diamCaisson)
    table.insert(liste, string.format("%d m conduit Ø%d", 3 * nbEtages, diamCaisson))
    return liste
end
