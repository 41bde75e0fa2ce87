-- puissanceMICalculs.lua : pompes à chaleur sur air extrait (pdcAquacosy, performanceAquacosy, infoAquacosy).

-- Pompes à chaleur sur air extrait : plage de débit (m3/h), perte de charge a.Q² + b.Q + c (Pa),
-- refroidissement de l'air extrait (K), COP = cop0 + cop1.Q, UA du ballon = ua0 + ua1.Q (W/K).
ModelesAquacosy = {
    {aqua = "AQUACOSY 100", debitMin = 40, debitMax = 120, pdc = {a = 0.004, b = 0.1, c = 5}, refroidissement = 12,
     cop0 = 2.2, cop1 = 0.008, ua0 = 1.8, ua1 = 0.002},
    {aqua = "AQUACOSY 200", debitMin = 80, debitMax = 250, pdc = {a = 0.002, b = 0.08, c = 5}, refroidissement = 12,
     cop0 = 2.4, cop1 = 0.005, ua0 = 2.2, ua1 = 0.002},
    {aqua = "AQUACOSY 400", debitMin = 200, debitMax = 500, pdc = {a = 0.0008, b = 0.05, c = 5}, refroidissement = 14,
     cop0 = 2.6, cop1 = 0.003, ua0 = 2.8, ua1 = 0.001}
}

function pdcAquacosy(aqua, debit)
    local m = chercheDans(ModelesAquacosy, "aqua", aqua)
    if m == nil then
        return nil
    end
    return m.pdc.a * debit * debit + m.pdc.b * debit + m.pdc.c
end

-- Au débit moyen extrait : la chaleur prise à l'air (0.34 Wh/m3.K) plus le travail du
-- compresseur donne la puissance restituée ; pabs = puissance / COP (W).
function performanceAquacosy(typeVentilation, aqua, qvRepMoyen, inutilise1, inutilise2, inutilise3, inutilise4, inutilise5,
                             inutilise6, isMi)
    local m = chercheDans(ModelesAquacosy, "aqua", aqua)
    if m == nil then
        return nil
    end
    local cop = m.cop0 + m.cop1 * qvRepMoyen
    local puissance = 0.34 * qvRepMoyen * m.refroidissement * cop / (cop - 1)
    return {aqua = aqua, puissance = puissance, cop = cop, ua = m.ua0 + m.ua1 * qvRepMoyen, pabs = puissance / cop}
end

-- Chaque modèle dont la plage contient le débit moyen du logement (débit de référence, sinon 23 h
-- de base et une heure de pointe), multiplié par le Cdep du caisson quand il est donné.
function infoAquacosy(typeVentilation, produit, logement, nbSdb, nbWc, nbSalleEau, nbSdbWcCommun, inutilise,
                      bMaisonIndividuelle, cdepCaisson)
    local info = getInfo(typeVentilation, produit, logement, nbSdb, nbWc, nbSalleEau, nbSdbWcCommun, "", true,
                         bMaisonIndividuelle)
    local liste = {}
    if info == nil then
        return liste
    end
    local debit = info.QvRep or moyenneJournaliere(info.debit, info.debitPointe)
    debit = debit * (tonumber(cdepCaisson or "") or 1)
    for _, m in ipairs(ModelesAquacosy) do
        if debit >= m.debitMin and debit <= m.debitMax then
            local p = performanceAquacosy(typeVentilation, m.aqua, debit, "", 0, 0, 0, 0, "", bMaisonIndividuelle)
            p.debit, p.smea, p.smeaMI = debit, info.smea, info.smeaMI
            table.insert(liste, p)
        end
    end
    return liste
end
