-- Ventilateurs.lua : catalogue des caissons simple flux.

-- Chaque caisson : plage de débit (m3/h), courbe à vitesse maximale (SFEquations.lua), rendement
-- maximal du ventilateur, vitesse maximale (tr/min), puis les champs lus par la bibliothèque.
Ventilateurs = {
    {
        nom = "CAISSON 1000",
        cctp = "Caisson d'extraction basse consommation 1000 m3/h, moteur à commutation électronique.",
        debitMin = 100, debitMax = 1200, courbe = {a = 450, b = 0, c = -0.0002}, rendementMax = 0.35, nMax = 2800,
        cdep = "0.2", lien = "caisson-1000.html", bart = "BART1000", NRJ = "A",
        monozoneDIP = true, monozoneCO2 = false, multizone = false,
        extraMonozoneDIP = {"Pressostat"}, extraMonozoneCO2 = {}, extraMultizone = {},
        vb0min = 100.0, vb0max = 400.0, vb1min = 300.0, vb1max = 800.0, vb2min = 600.0, vb2max = 1200.0,
        lemoteur = "M1", lecode1V = "511001", lecode2V1 = "511002", lecode2V2 = "511003",
        codeMES = "MES1000", codeMESCollectif = "MESC1000", ratioPuisDeb = 0.25,
        inclus = {"Interrupteur de proximité", "Pressostat"},
        declinaisons = {
            {
                nom = "CAISSON 1000 MONO", code = "512001", codeIsole = "512101", label = "Mono 230 V", photo = "c1000.png",
                photo2 = "c1000b.png", rendement = 0.35, moteur = "M1", Variateur1 = "VAR1", Variateur2 = "VAR2",
                libelleAcoustique = "Caisson 1000", BruitX = {"125", "250", "500", "1000", "2000"},
                BruitRayonne = {52.0, 49.0, 45.0, 41.0, 36.0}, BruitConduit = {63.0, 61.0, 58.0, 54.0, 50.0},
                codeMES = "MES1000M", piquage = "250", CPP = "CPP250", codePRS = "PRS250", variateurs = "VAR1;VAR2",
                geometrie = "1", connect = "2",
                carac = {A = 600, B = 450, C = 450, raccord = "250", diamRaccord = 250, diamRejet = 250, nbAspirations = 1,
                         nbPales = 7, alimentation = "Mono", Poids = 28, PuissanceMoteur = 180, LwCaisson = 58}
            },
            {
                nom = "CAISSON 1000 MONO ANCIEN", code = "512002", label = "Ancien modèle", photo = "c1000.png", valide = false,
                carac = {A = 600, B = 450, C = 450, diamRaccord = 250, nbAspirations = 1, nbPales = 7, alimentation = "Mono"}
            }
        }
    },
    {
        nom = "CAISSON 2500",
        cctp = "Caisson d'extraction 2500 m3/h, double ouïe, moteur à commutation électronique.",
        debitMin = 400, debitMax = 3000, courbe = {a = 600, b = 0, c = -0.00004}, rendementMax = 0.45, nMax = 2200,
        cdep = "0.15", lien = "caisson-2500.html", bart = "BART2500", NRJ = "A+",
        monozoneDIP = true, monozoneCO2 = true, multizone = true,
        extraMonozoneDIP = {"Pressostat"}, extraMonozoneCO2 = {"Sonde CO2"}, extraMultizone = {"Boîtier multizone", "Sonde CO2"},
        vb0min = 400.0, vb0max = 1000.0, vb1min = 800.0, vb1max = 2000.0, vb2min = 1800.0, vb2max = 3000.0,
        lemoteur = "M2", lecode1V = "511011", lecode2V1 = "511012", lecode2V2 = "511013",
        codeMES = "MES2500", codeMESCollectif = "MESC2500", ratioPuisDeb = 0.2,
        inclus = {"Interrupteur de proximité"},
        declinaisons = {
            {
                nom = "CAISSON 2500 MONO", code = "512021", codeIsole = "512121", label = "Mono 230 V", photo = "c2500.png",
                rendement = 0.45, moteur = "M2", Variateur1 = "VAR2", libelleAcoustique = "Caisson 2500",
                BruitX = {"125", "250", "500", "1000", "2000"}, BruitRayonne = {56.0, 53.0, 49.0, 45.0, 40.0},
                BruitConduit = {67.0, 65.0, 62.0, 58.0, 54.0}, piquage = "315", codePRS = "PRS315",
                carac = {A = 800, B = 600, C = 600, raccord = "315", raccord2 = "355", diamRaccord = 315, diamRejet = 355,
                         nbAspirations = 2, nbPales = 9, alimentation = "Mono", Poids = 45, PuissanceMoteur = 500, LwCaisson = 62}
            },
            {
                nom = "CAISSON 2500 TRI", code = "512654", codeIsole = "512754", label = "Tri 400 V", photo = "c2500.png",
                rendement = 0.45, moteur = "M3", Variateur1 = "VAR3", Variateur2 = "VAR4", Variateur3 = "VAR5",
                BruitX = {"125", "250", "500", "1000", "2000"}, BruitRayonne = {57.0, 54.0, 50.0, 46.0, 41.0},
                BruitConduit = {68.0, 66.0, 63.0, 59.0, 55.0},
                carac = {A = 800, B = 600, C = 600, raccord = "315", diamRaccord = 315, diamRejet = 355,
                         nbAspirations = 2, nbPales = 9, alimentation = "Tri", Poids = 47, PuissanceMoteur = 550, LwCaisson = 62}
            }
        }
    },
    {
        nom = "CAISSON 5000",
        cctp = "Caisson d'extraction 5000 m3/h, moteur triphasé.",
        debitMin = 1000, debitMax = 6000, courbe = {a = 800, b = 0, c = -0.000014}, rendementMax = 0.55, nMax = 1800,
        cdep = "0.1", lien = "caisson-5000.html", bart = "BART5000", NRJ = "A+",
        monozoneDIP = false, monozoneCO2 = true, multizone = true,
        extraMonozoneCO2 = {"Sonde CO2"}, extraMultizone = {"Boîtier multizone"},
        vb0min = 1000.0, vb0max = 2500.0, vb1min = 2000.0, vb1max = 4500.0, vb2min = 4000.0, vb2max = 6000.0,
        lemoteur = "M3", lecode1V = "511021", codeMES = "MES5000", codeMESCollectif = "MESC5000", ratioPuisDeb = 0.18,
        declinaisons = {
            {
                nom = "CAISSON 5000 TRI", code = "512022", label = "Tri 400 V", photo = "c5000.png", rendement = 0.55,
                moteur = "M3", Variateur1 = "VAR5", BruitX = {"125", "250", "500", "1000", "2000"},
                BruitRayonne = {60.0, 57.0, 53.0, 49.0, 44.0}, BruitConduit = {71.0, 69.0, 66.0, 62.0, 58.0},
                carac = {A = 1100, B = 800, C = 800, raccord = "400", diamRaccord = 400, diamRejet = 450,
                         nbAspirations = 1, nbPales = 11, alimentation = "Tri", Poids = 80, PuissanceMoteur = 1500, LwCaisson = 66}
            },
            {
                nom = "CAISSON 5000 TRI HORS ERP", code = "512655", label = "Tri 400 V, hors ERP", photo = "c5000.png", ERP = "0",
                moteur = "M3",
                carac = {A = 1100, B = 800, C = 800, raccord = "400", diamRaccord = 400, diamRejet = 450,
                         nbAspirations = 1, nbPales = 11, alimentation = "Tri", Poids = 78, PuissanceMoteur = 1500, LwCaisson = 68}
            }
        }
    }
}
