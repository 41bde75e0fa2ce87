-- puissanceMI.lua : courbes des groupes de maison individuelle (getPressionMi).

-- Groupes de maison individuelle : plage de débit, courbe à vitesse maximale et rendement (les
-- équations de SFEquations.lua).
UnitesMI = {
    ["MI AUTO"] = {debitMin = 30, debitMax = 300, courbe = {a = 180, b = -0.1, c = -0.0012}, rendementMax = 0.25},
    ["MI HYGRO"] = {debitMin = 20, debitMax = 250, courbe = {a = 160, b = -0.1, c = -0.0015}, rendementMax = 0.28},
    ["MI DF"] = {debitMin = 50, debitMax = 350, courbe = {a = 220, b = -0.05, c = -0.001}, rendementMax = 0.3}
}

-- Pression (Pa) que donne le groupe à ce débit ; nil pour un groupe inconnu.
function getPressionMi(nomCaisson, debit)
    local unite = UnitesMI[nomCaisson]
    if unite == nil then
        return nil
    end
    return math.max(0.0, pressionCourbe(unite.courbe, debit))
end
