-- BaseACV.Lua : températures de base par département et débits réglementaires des logements (getTemperature, getInfo).

-- Températures extérieures de base (°C) jusqu'à 200 m d'altitude, par département.
TemperaturesBase = {
    ["06"] = -2, ["13"] = -5, ["25"] = -12, ["29"] = -4, ["33"] = -5, ["38"] = -10, ["59"] = -9,
    ["67"] = -15, ["69"] = -10, ["74"] = -10, ["75"] = -5, ["2A"] = -2
}

-- Un degré de moins par tranche de 200 m entamée au-dessus de 200 m ; nil pour un département inconnu.
function getTemperature(departement, altitude)
    local t = TemperaturesBase[departement]
    if t == nil then
        return nil
    end
    if altitude > 200 then
        t = t - math.ceil((altitude - 200) / 200)
    end
    return t
end

-- Nom de ventilation en capitales sans espaces : "AUTO", "HYGROA", "HYGROB", "HYGROGAZ".
function cleVentilation(typeVentilation)
    return string.upper(string.gsub(typeVentilation, " ", ""))
end

-- Arrêté du 24 mars 1982 : débit de pointe de la cuisine et débit total minimal (m3/h) selon le
-- nombre de pièces principales (T1 .. T7).
DebitsLogement = {
    T1 = {cuisine = 75, total = 35}, T2 = {cuisine = 90, total = 60}, T3 = {cuisine = 105, total = 75},
    T4 = {cuisine = 120, total = 90}, T5 = {cuisine = 135, total = 105}, T6 = {cuisine = 135, total = 120},
    T7 = {cuisine = 135, total = 135}
}

-- Réduction hygroréglable : débit minimal et débit de référence en part du débit de base.
ReductionsHygro = {
    HYGROA = {min = 0.75, rep = 0.85}, HYGROB = {min = 0.6, rep = 0.75}, HYGROGAZ = {min = 0.7, rep = 0.8}
}

-- Coefficients Cdep des systèmes autoréglables et hygroréglables.
CdepVentilation = {AUTO = {1.25, 1.15, 1.1, 1.05}, HYGRO = {1.2, 1.1, 1.05, 1.0}}

-- Somme de modules arrondie au multiple de 15 supérieur.
function arrondiModule(debit)
    return math.ceil(debit / 15) * 15
end

-- Puissance moyenne (W) du produit aux débits du logement : groupe de maison individuelle à sa
-- pression, ou caisson du catalogue à 100 Pa ; 0 sans produit connu.
function puissanceProduit(produit, debit, debitPointe)
    local unite = UnitesMI[produit]
    local caisson = unite or getCaracVentilateur(produit) or getCaracVentilateurParCode(produit)
    if caisson == nil then
        return 0.0
    end
    local function puissance(q)
        local p = 100
        if unite ~= nil then
            p = getPressionMi(produit, q)
        end
        return puissanceAbsorbee(caisson, q, p)
    end
    return moyenneJournaliere(puissance(debit), puissance(debitPointe))
end

function getInfo(typeVentilation, produit, logement, nbSdb, nbWc, nbSalleEau, nbSdbWcCommun, inutilise, bReglementaire,
                 bMaisonIndividuelle)
    local d = DebitsLogement[logement]
    if d == nil then
        return nil
    end
    local cle = cleVentilation(typeVentilation)
    local grand = logement ~= "T1" and logement ~= "T2"
    local nbBains = nbSdb + nbSdbWcCommun
    -- Salles de bains : 30 (15 en T1 et T2) ; WC unique : 30 à partir du T4, sinon 15 par WC ;
    -- autre salle d'eau : 15.
    local qBains = nbBains * (grand and 30 or 15)
    local qWc = nbWc * 15
    if nbWc == 1 and logement ~= "T3" and grand then
        qWc = 30
    end
    local debitPointe = d.cuisine + qBains + qWc + 15 * nbSalleEau
    -- Chaque pièce humide au-delà d'une salle de bains et d'un WC ajoute 15 au débit de base.
    local debit = d.total + 15 * (math.max(0, nbBains - 1) + math.max(0, nbWc - 1) + nbSalleEau)
    local info = {debit = debit, debitPointe = debitPointe, debitMin = debit, debitMax = debitPointe,
                  QvPV = debit, QvGV = debitPointe, QvSou = debit}
    local cdep = CdepVentilation.AUTO
    local reduction = ReductionsHygro[cle]
    if reduction ~= nil then
        info.debitMin = reduction.min * debit
        info.debit = info.debitMin
        info.QvRep = reduction.rep * debit
        cdep = CdepVentilation.HYGRO
    end
    info.smea = arrondiModule(info.debit)
    info.smeaMI = arrondiModule(info.debit * 1.25)
    info.cdep1, info.cdep2, info.cdep3a, info.cdep3b = cdep[1], cdep[2], cdep[3], cdep[4]
    info.puissance = puissanceProduit(produit, info.debit, debitPointe)
    return info
end
