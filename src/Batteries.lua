-- Batteries.lua : batteries antigivre mono et tri (getBatterie).

-- Batteries électriques antigivre, par puissance croissante (W).
BatteriesMono = {
    {puissance = 500, code = "BAG-M500"},
    {puissance = 1000, code = "BAG-M1000"},
    {puissance = 1500, code = "BAG-M1500"},
    {puissance = 2000, code = "BAG-M2000"},
    {puissance = 3000, code = "BAG-M3000"}
}
BatteriesTri = {
    {puissance = 3000, code = "BAG-T3000"},
    {puissance = 4500, code = "BAG-T4500"},
    {puissance = 6000, code = "BAG-T6000"},
    {puissance = 9000, code = "BAG-T9000"},
    {puissance = 12000, code = "BAG-T12000"}
}

-- Diamètres de gaine (mm), et vitesse d'air maximale dans la batterie (m/s).
DiametresBatterie = {160, 200, 250, 315, 400, 500, 630}
VitesseMaxBatterie = 4

-- La première batterie de la phase qui a au moins la puissance, au plus petit diamètre où l'air
-- passe à moins de VitesseMaxBatterie ; nil quand aucune ne convient.
function getBatterie(monophase, puissance, debitAir)
    local liste = BatteriesTri
    if monophase == 1 then
        liste = BatteriesMono
    end
    for _, batterie in ipairs(liste) do
        if batterie.puissance >= puissance then
            for _, d in ipairs(DiametresBatterie) do
                local vitesse = debitAir / 3600 / (math.pi * (d / 1000) ^ 2 / 4)
                if vitesse <= VitesseMaxBatterie then
                    return {puissance = batterie.puissance, code = batterie.code .. "-" .. d, diametre = d}
                end
            end
            return nil
        end
    end
    return nil
end
