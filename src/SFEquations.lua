-- SFEquations.lua : équations des courbes de pression et des puissances absorbées (getPuissanceVentilateurParCode).

-- Courbe d'un caisson à vitesse maximale : pression (Pa) = a + b.Q + c.Q² (Q en m3/h).
function pressionCourbe(courbe, debit)
    return courbe.a + courbe.b * debit + courbe.c * debit * debit
end

-- Rendement du ventilateur : maximal vers les deux tiers du débit maximal.
function rendementVentilateur(caisson, debit)
    local x = debit / caisson.debitMax
    return caisson.rendementMax * (0.55 + 0.45 * (1 - (x - 0.66) * (x - 0.66) / 0.44))
end

-- Moyenne sur une journée de 23 heures au régime de base et d'une heure au régime de pointe.
function moyenneJournaliere(base, pointe)
    return (23 * base + pointe) / 24
end

-- Puissance absorbée (W) au point (débit, pression).
function puissanceAbsorbee(caisson, debit, pression)
    if debit <= 0 then
        return 0.0
    end
    return debit / 3600 * pression / rendementVentilateur(caisson, debit)
end

-- Vitesse de rotation (tr/min) qui fait passer la courbe par le point, par les lois de similitude :
-- a.r² + b.Q.r + c.Q² = P, r = N / Nmax.
function vitesseRotation(courbe, nMax, debit, pression)
    local delta = (courbe.b * debit) ^ 2 - 4 * courbe.a * (courbe.c * debit * debit - pression)
    local r = (-courbe.b * debit + math.sqrt(delta)) / (2 * courbe.a)
    return r * nMax
end

function getPuissanceVentilateurParCode(codeProduit, debit, pression, bSoufflage)
    local caisson = getCaracVentilateurParCode(codeProduit)
    if caisson == nil then
        return 0.0
    end
    return puissanceAbsorbee(caisson, debit, pression)
end
