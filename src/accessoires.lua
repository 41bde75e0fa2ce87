-- accessoires.lua : accessoires, options et PRS des caissons (getAccessoires, getAccessoiresCaisson, getOptions, getPRS).

-- Accessoires et options par code article (déclinaison).
Accessoires = {
    ["512001"] = {"ACC-MS250", "ACC-CAR250", "ACC-PRES"},
    ["512021"] = {"ACC-MS315", "ACC-CAR315", "ACC-PRES"},
    ["512654"] = {"ACC-MS315", "ACC-CAR315", "ACC-INT-TRI"},
    ["512022"] = {"ACC-MS400", "ACC-CAR400", "ACC-INT-TRI"},
    ["549001"] = {"ACC-FILT-F7", "ACC-BAG"}
}
Options = {
    ["512021"] = {"OPT-ISOLE", "OPT-CO2"},
    ["512022"] = {"OPT-ISOLE", "OPT-TOIT"},
    ["549001"] = {"OPT-BATT-EAU"}
}

-- Manchette souple et clapet antiretour de chaque diamètre de raccordement.
AccessoiresDiametre = {
    [250] = {"MS250", "CAR250"},
    [315] = {"MS315", "CAR315"},
    [355] = {"MS355", "CAR355"},
    [400] = {"MS400", "CAR400"},
    [500] = {"MS500", "CAR500"}
}

-- Pièces de raccordement spéciales par code de caisson et diamètre.
PRS = {
    ["512021"] = {[315] = "PRS315-2500", [355] = "PRS355-2500"},
    ["512022"] = {[400] = "PRS400-5000", [450] = "PRS450-5000"}
}

function getAccessoires(codeArticle)
    return Accessoires[codeArticle]
end

function getOptions(codeArticle)
    return Options[codeArticle]
end

-- Une manchette et un clapet par aspiration, plus un plénum au-delà d'une aspiration.
function getAccessoiresCaisson(diametre, nbAspirations)
    local parDiametre = AccessoiresDiametre[diametre]
    if parDiametre == nil then
        return nil
    end
    local liste = {}
    for i = 1, nbAspirations do
        for _, code in ipairs(parDiametre) do
            table.insert(liste, code)
        end
    end
    if nbAspirations > 1 then
        table.insert(liste, "PLENUM" .. diametre)
    end
    return liste
end

function getPRS(codeCaisson, diametre)
    local parCaisson = PRS[codeCaisson]
    if parCaisson == nil or parCaisson[diametre] == nil then
        return ""
    end
    return parCaisson[diametre]
end
