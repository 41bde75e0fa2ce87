-- acoustCalcul.lua : puissances acoustiques aux points de fonctionnement (acoustique).

-- Somme logarithmique des niveaux d'un spectre.
function sommeNiveaux(spectre)
    local s = 0
    for i = 1, #spectre do
        s = s + 10 ^ (spectre[i] / 10)
    end
    return 10 * math.log(s, 10)
end

-- Spectre de puissance acoustique d'un ventilateur au point (débit m3/h, pression Pa, vitesse
-- tr/min) : Lw = Kw + 10 log(Q m3/s) + 20 log(p), réparti selon le spectre relatif, la bande de
-- la fréquence de passage des pales renforcée ; attenuation (ou nil) retranchée par bande.
function spectreVentilateur(donnees, debit, pression, vitesse, nbPale, attenuation)
    local lw = donnees.Kw + 10 * math.log(debit / 3600, 10) + 20 * math.log(pression, 10)
    local fPales = vitesse * nbPale / 60
    local spectre = {}
    for i, f in ipairs(BandesOctave) do
        local niveau = lw + donnees.relatif[i]
        if fPales >= f / math.sqrt(2) and fPales < f * math.sqrt(2) then
            niveau = niveau + RenfortPassagePales
        end
        if attenuation ~= nil then
            niveau = niveau - attenuation[i]
        end
        spectre[i] = niveau
    end
    spectre.Lw = sommeNiveaux(spectre)
    return spectre
end

-- Spectres du caisson code : extraction en gaine, extraction rayonnée, puis, pour un double
-- flux, soufflage en gaine et soufflage rayonné.
function acoustique(code, debitX, pressionX, N_calculX, debitI, pressionI, N_calculI, nbPale, puissanceX, puissanceI)
    local caisson = getCaracVentilateurParCode(code)
    local liste = {}
    if caisson == nil or debitX <= 0 or pressionX <= 0 then
        return liste
    end
    local donnees = SpectresVentilateurs[caisson.nom]
    table.insert(liste, spectreVentilateur(donnees, debitX, pressionX, N_calculX, nbPale, nil))
    table.insert(liste, spectreVentilateur(donnees, debitX, pressionX, N_calculX, nbPale, donnees.enveloppe))
    if caisson.doubleFlux and debitI > 0 and pressionI > 0 then
        table.insert(liste, spectreVentilateur(donnees, debitI, pressionI, N_calculI, nbPale, nil))
        table.insert(liste, spectreVentilateur(donnees, debitI, pressionI, N_calculI, nbPale, donnees.enveloppe))
    end
    return liste
end
