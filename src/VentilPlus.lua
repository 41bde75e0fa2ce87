-- VentilPlus.lua : moteurs et leurs entrées Corel (getCorelMoteur, corel).

-- Entrées Corel des moteurs : D0..D2 les codes de base selon la version, CDstd0..2 les
-- commandes standard selon l'utilisation, CDPTI0/1 les commandes avec protection thermique
-- (0 mono, 1 tri).
Moteurs = {
    M1 = {code = "M1", D0 = "D10M1", D1 = "D11M1", D2 = "D12M1", CDstd0 = "CD10", CDstd1 = "CD11", CDstd2 = "CD12", CDPTI0 = "PTI10", CDPTI1 = "PTI11"},
    M2 = {code = "M2", D0 = "D20M2", D1 = "D21M2", CDstd0 = "CD20", CDstd1 = "CD21", CDPTI0 = "PTI20", CDPTI1 = "PTI21"},
    M3 = {code = "M3", D0 = "D30M3", D1 = "D31M3", D2 = "D32M3", CDstd0 = "CD30", CDstd1 = "CD31", CDstd2 = "CD32", CDPTI1 = "PTI31"}
}

-- Chaque déclinaison des catalogues reçoit l'entrée Corel de son moteur.
for _, catalogue in ipairs({Ventilateurs, Ventilateurs2}) do
    for _, caisson in ipairs(catalogue) do
        for _, decl in ipairs(caisson.declinaisons) do
            decl.corel = Moteurs[decl.moteur]
        end
    end
end

function getCorelMoteur(codeMoteur)
    return Moteurs[codeMoteur]
end

-- Codes à commander pour le moteur selon les options : le code de base de la version, puis la
-- commande standard de l'utilisation, ou la commande avec protection thermique (typeProtection 1)
-- selon la phase ; un moteur EC (typeMoteur 1) n'a pas de commande. Le calibre s'ajoute à la
-- commande avec protection.
function corel(monophase, moteur, utilisation, version, typeProtection, typeMoteur, amperage)
    local m = Moteurs[moteur]
    local liste = {}
    if m == nil then
        return liste
    end
    table.insert(liste, m["D" .. version])
    if typeMoteur == 1 then
        return liste
    end
    if typeProtection == 1 then
        local cd = m["CDPTI" .. (monophase == 1 and 0 or 1)]
        if cd ~= nil and amperage ~= "" then
            cd = cd .. "-" .. amperage
        end
        table.insert(liste, cd)
    else
        table.insert(liste, m["CDstd" .. utilisation])
    end
    return liste
end
