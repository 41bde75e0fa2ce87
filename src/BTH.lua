-- BTH.lua : batteries thermodynamiques et unités extérieures (selectBatterieThermo).

-- Unités extérieures des batteries à détente directe.
UnitesExterieures = {
    UE5 = {nomUE = "UE 5 kW", codeUE = "UE5", alim = "Mono", Codeliaison5m = "LIA5-38", DiametreLiquide = "1/4",
           DiametreGaz = "1/2", DiametreEvac = "16", LongMin = "3", LongMax = "30", DeniveleMax = "20",
           ChargeAdd = "20", COP = "3.8", EER = "3.4", PminiCalo = "1.5", Pminisensible = "1.2",
           Pabsnomcalo = "1.3", Pabsnomfrigo = "1.5", cop = 3.8, miniCalo = 0.3, miniSensible = 0.3},
    UE10 = {nomUE = "UE 10 kW", codeUE = "UE10", alim = "Tri", Codeliaison5m = "LIA5-58", DiametreLiquide = "3/8",
            DiametreGaz = "5/8", DiametreEvac = "16", LongMin = "5", LongMax = "50", DeniveleMax = "30",
            ChargeAdd = "40", COP = "3.6", EER = "3.2", PminiCalo = "3", Pminisensible = "2.5",
            Pabsnomcalo = "2.8", Pabsnomfrigo = "3.1", cop = 3.6, miniCalo = 0.3, miniSensible = 0.25}
}

-- Batteries : type, plage de débit (m3/h), puissances nominales (W) au débit nominal, unité
-- extérieure (nil : batterie monobloc, non split), perte de charge a.Q³ + b.Q² + c.Q + d (Pa).
BatteriesThermo = {
    {nom = "BTH 5", codeD = "BTH5D", codeG = "BTH5G", codeMES = "MESBTH5", photo = "bth5.png", type = "DX", Poids = "25",
     dwg = "bth5.dwg", A = "600", B = "400", C = "350", debitMin = 300, debitMax = 1200, debitNominal = 800,
     caloNominal = 5000, sensibleNominal = 4000, ue = "UE5",
     Accessoires = {{intitule = "Support mural", code = "SUP5"}, {intitule = "Kit toiture", code = "TOIT5", toiture = true}},
     Pdc = {a = 0.0, b = 0.00002, c = 0.005, d = 0.0}},
    {nom = "BTH 10", codeD = "BTH10D", codeG = "BTH10G", codeMES = "MESBTH10", photo = "bth10.png", type = "DX", Poids = "40",
     dwg = "bth10.dwg", A = "900", B = "500", C = "450", debitMin = 800, debitMax = 3000, debitNominal = 2000,
     caloNominal = 10000, sensibleNominal = 8000, ue = "UE10",
     Accessoires = {{intitule = "Support mural", code = "SUP10"}},
     Pdc = {a = 0.000000001, b = 0.000005, c = 0.002, d = 1.0}},
    {nom = "BTH 6 MONOBLOC", codeD = "BTHM6D", codeG = "BTHM6G", photo = "bthm6.png", type = "DX", Poids = "60",
     A = "1000", B = "600", C = "500", debitMin = 400, debitMax = 1500, debitNominal = 1000,
     caloNominal = 6000, sensibleNominal = 4500, copMonobloc = 3.0,
     Accessoires = {}, Pdc = {a = 0.0, b = 0.00003, c = 0.004, d = 2.0}}
}

-- Capacité à ce débit : la puissance nominale varie avec le débit à la puissance 0.8 ; en chaud
-- elle baisse de 2.5 % par degré extérieur sous 7 °C, en froid de 2 % par degré au-dessus de 35 °C.
function capaciteBatterie(nominal, debit, debitNominal, facteur)
    return nominal * (debit / debitNominal) ^ 0.8 * facteur
end

-- Les batteries dont la plage contient debitAir et qui couvrent le besoin en chaud et, sauf
-- ctrlChaudSeul, en froid sensible ; le besoin est la puissance donnée ou, s'il est plus grand,
-- 0.34 Wh/m3.K x débit x écart de température (l'écart deltaT quand il est donné).
function selectBatterieThermo(typeBatterie, debitAir, puissanceHiver, puissanceEte, tempSoufflageHiver, tempSoufflageEte,
                              tempEntreeAirHiver, tempEntreeAirEte, tInterieureHiver, tExterieureHiver, tInterieureEte,
                              tExterieureEte, typeDF, debitMiniAir, ctrlConditionsMini, ctrlChaudSeul, deltaTEte, deltaTHiver)
    local ecartHiver = tempSoufflageHiver - tempEntreeAirHiver
    if deltaTHiver > 0 then
        ecartHiver = deltaTHiver
    end
    local ecartEte = tempEntreeAirEte - tempSoufflageEte
    if deltaTEte > 0 then
        ecartEte = deltaTEte
    end
    local besoinChaud = math.max(puissanceHiver, 0.34 * debitAir * ecartHiver)
    local besoinFroid = math.max(puissanceEte, 0.34 * debitAir * ecartEte)
    local liste = {}
    for _, b in ipairs(BatteriesThermo) do
        local ue = UnitesExterieures[b.ue]
        local calo = capaciteBatterie(b.caloNominal, debitAir, b.debitNominal, 1 - 0.025 * math.max(0, 7 - tExterieureHiver))
        local sensible = capaciteBatterie(b.sensibleNominal, debitAir, b.debitNominal, 1 - 0.02 * math.max(0, tExterieureEte - 35))
        local cop = b.copMonobloc
        local miniCalo, miniSensible = 0.5 * calo, 0.5 * sensible
        if ue ~= nil then
            cop = ue.cop
            miniCalo, miniSensible = ue.miniCalo * calo, ue.miniSensible * sensible
        end
        local convient = (typeBatterie == "" or b.type == typeBatterie)
                         and debitAir >= b.debitMin and debitAir <= b.debitMax and calo >= besoinChaud
                         and (ctrlChaudSeul or sensible >= besoinFroid)
                         and (not ctrlConditionsMini or debitMiniAir >= b.debitMin)
        if convient then
            local pdc = b.Pdc.a * debitAir ^ 3 + b.Pdc.b * debitAir ^ 2 + b.Pdc.c * debitAir + b.Pdc.d
            table.insert(liste, {b, ue, pdc, calo, sensible, besoinChaud, besoinFroid, miniCalo, miniSensible,
                                 calo / cop, b.debitMin, b.debitMax})
        end
    end
    return liste
end
