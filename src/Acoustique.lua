-- Acoustique.lua : spectres par bande d'octave (63 Hz à 8 kHz) des ventilateurs des caissons.

-- Bandes d'octave de 63 Hz à 8 kHz.
BandesOctave = {63, 125, 250, 500, 1000, 2000, 4000, 8000}

-- Par caisson : niveau spécifique Kw (dB) et spectre relatif de son ventilateur (dB par bande),
-- puis l'affaiblissement de l'enveloppe (dB par bande) pour le bruit rayonné.
SpectresVentilateurs = {
    ["CAISSON 1000"] = {Kw = 42, relatif = {-6, -7, -8, -10, -13, -17, -22, -28}, enveloppe = {8, 12, 16, 20, 24, 26, 28, 30}},
    ["CAISSON 2500"] = {Kw = 40, relatif = {-5, -6, -8, -10, -12, -16, -21, -27}, enveloppe = {10, 14, 18, 22, 26, 28, 30, 32}},
    ["CAISSON 5000"] = {Kw = 38, relatif = {-4, -5, -7, -10, -12, -15, -20, -26}, enveloppe = {12, 16, 20, 24, 28, 30, 32, 34}},
    ["DUOTECH 1000"] = {Kw = 41, relatif = {-6, -7, -8, -10, -13, -17, -22, -28}, enveloppe = {14, 18, 22, 26, 30, 32, 34, 36}},
    ["ROTATECH 62"] = {Kw = 38, relatif = {-4, -5, -7, -10, -12, -15, -20, -26}, enveloppe = {16, 20, 24, 28, 32, 34, 36, 38}},
    ["DUOTECH 5800"] = {Kw = 38, relatif = {-4, -5, -7, -10, -12, -15, -20, -26}, enveloppe = {16, 20, 24, 28, 32, 34, 36, 38}}
}

-- Renfort de la bande qui contient la fréquence de passage des pales (dB).
RenfortPassagePales = 4
