-- rapidMi2.lua : chiffrage rapide d'une maison individuelle en double flux (rapidMI2).

-- Le kit double flux (chiffrageMI de rapidMi.lua), mêmes arguments que rapidMI.
function rapidMI2(...)
    return chiffrageMI(1, ...)
end
