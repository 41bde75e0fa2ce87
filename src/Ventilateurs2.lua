-- Ventilateurs2.lua : catalogue des caissons double flux.

-- Centrales double flux : mêmes champs que Ventilateurs.lua, avec la courbe du ventilateur de
-- soufflage (courbeIns) et les courbes d'air neuf et d'air soufflé (x1, y1, x2, y2 ...).
Ventilateurs2 = {
    {
        nom = "DUOTECH 1000", doubleFlux = true,
        cctp = "Centrale double flux à échangeur à plaques, 1000 m3/h.",
        debitMin = 290, debitMax = 950, courbe = {a = 500, b = 0, c = -0.00025}, courbeIns = {a = 480, b = 0, c = -0.00025},
        rendementMax = 0.4, nMax = 3200, cdep = "0.25", lien = "duotech-1000.html", NRJ = "A",
        lemoteur = "M1", codeMES = "MESDT1000", ratioPuisDeb = 0.3,
        inclus = {"Filtres F7 et M5", "Bypass"},
        AirNeuf = {290.0, 420.0, 600.0, 380.0, 950.0, 270.0}, AirSouffle = {290.0, 400.0, 600.0, 360.0, 950.0, 250.0},
        declinaisons = {
            {
                nom = "DUOTECH 1000", code = "549001", label = "Mono 230 V", photo = "dt1000.png", moteur = "M1",
                BruitX = {"125", "250", "500", "1000"}, BruitRayonne = {50.0, 47.0, 43.0, 39.0},
                BruitConduit = {62.0, 60.0, 57.0, 53.0}, BruitConduitIns = {64.0, 62.0, 59.0, 55.0},
                carac = {A = 1400, B = 800, C = 560, raccord = "250", diamRaccord = 250, diamRejet = 250,
                         nbAspirations = 2, nbPales = 7, alimentation = "Mono", Poids = 110, PuissanceMoteur = 514}
            }
        }
    },
    {
        nom = "ROTATECH 62", doubleFlux = true,
        cctp = "Centrale double flux à échangeur rotatif, 6000 m3/h.",
        debitMin = 1500, debitMax = 6000, courbe = {a = 900, b = 0, c = -0.000016}, courbeIns = {a = 900, b = 0, c = -0.000016},
        rendementMax = 0.6, nMax = 2800, cdep = "0.12", lien = "rotatech-62.html", NRJ = "A+",
        lemoteur = "M3", codeMES = "MESR62", ratioPuisDeb = 0.2,
        AirNeuf = {1500.0, 850.0, 6000.0, 320.0}, AirSouffle = {1500.0, 840.0, 6000.0, 310.0},
        declinaisons = {
            {
                nom = "ROTATECH 62", code = "549421", label = "Tri 400 V", photo = "r62.png", moteur = "M3",
                carac = {A = 2400, B = 1400, C = 1400, raccord = "500x400", diamRaccord = 500, diamRejet = 500,
                         nbAspirations = 2, nbPales = 9, alimentation = "Tri", Poids = 600, PuissanceMoteur = 2250}
            }
        }
    },
    {
        nom = "DUOTECH 5800", doubleFlux = true,
        cctp = "Centrale double flux XL à échangeur à contre-courant, 5800 m3/h.",
        debitMin = 1500, debitMax = 5800, courbe = {a = 850, b = 0, c = -0.000015}, courbeIns = {a = 850, b = 0, c = -0.000015},
        rendementMax = 0.6, nMax = 2300, cdep = "0.12", lien = "duotech-5800.html", NRJ = "A+",
        lemoteur = "M3", codeMES = "MESDT5800", ratioPuisDeb = 0.2,
        declinaisons = {
            {
                nom = "DUOTECH 5800", code = "549036", label = "Tri 400 V", photo = "dt5800.png", moteur = "M3",
                carac = {A = 2600, B = 1040, C = 815, raccord = "500", diamRaccord = 500, diamRejet = 500,
                         nbAspirations = 2, nbPales = 9, alimentation = "Tri", Poids = 110, PuissanceMoteur = 1950}
            }
        }
    }
}
