-- rejet.lua : rejets et arrivées d'air, coefficients de perte de charge (infoRejet, infoArrivee).

-- Pertes de charge des rejets et des arrivées d'air : dp (Pa) = a.Q² + b.Q + c (Q en m3/h).
Rejets = {
    {nom = "Rejet vertical", a = 0.00002, b = 0.001, c = 0.0},
    {nom = "Rejet horizontal", a = 0.00003, b = 0.002, c = 0.0},
    {nom = "Chapeau de toiture", a = 0.00005, b = 0.0, c = 2.0}
}
ArriveesAir = {
    {nom = "Grille murale", a = 0.00004, b = 0.001, c = 0.0},
    {nom = "Prise d'air en toiture", a = 0.00006, b = 0.0, c = 3.0}
}

-- Le premier élément de la liste dont le champ vaut valeur.
function chercheDans(liste, champ, valeur)
    for _, element in ipairs(liste) do
        if element[champ] == valeur then
            return element
        end
    end
    return nil
end

function infoRejet(nom)
    return chercheDans(Rejets, "nom", nom)
end

function infoArrivee(nom)
    return chercheDans(ArriveesAir, "nom", nom)
end
