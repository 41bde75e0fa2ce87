/* Stand-in for the native GS.dll, which can't be had here: a counter-flow plate exchanger
   calculation with the input and output arrays in the order that DuoTechXL uses. */
#include <math.h>

static double psat(double t)
{
    return 610.94 * exp(17.625 * t / (t + 243.04));
}

/* humidite absolue en kg/kg */
static double xabs(double t, double hr, double p)
{
    double pv = hr / 100 * psat(t);
    return 0.622 * pv / (p - pv);
}

static double hrel(double t, double x, double p)
{
    double hr = 100 * (x * p / (0.622 + x)) / psat(t);
    return hr > 100 ? 100 : hr;
}

/* in : 0 pression (hPa), 1 debit neuf, 2 temperature neuf, 3 HR neuf, 4 debit extrait,
   5 temperature extrait, 6 HR extrait, 7 HR limite de condensation, 8 longueur echangeur (mm).
   out : bloc air neuf a partir de 10, bloc air extrait a partir de 23 :
   +0 temperature entree, +1 humidite absolue entree (g/kg), +2 HR entree, +3 temperature sortie,
   +4 HR sortie, +6 efficacite seche (%), +7 efficacite humide (%), +9 puissance (W),
   +11 vitesse frontale (m/s), +12 perte de charge (Pa). */
static void bloc(double *out, int b, double t, double x, double hr, double ts, double xs, double p,
                 double effSec, double effHum, double puissance, double vitesse, double longueur)
{
    out[b] = t;
    out[b + 1] = x * 1000;
    out[b + 2] = hr;
    out[b + 3] = ts;
    out[b + 4] = hrel(ts, xs, p);
    out[b + 6] = effSec;
    out[b + 7] = effHum;
    out[b + 9] = puissance;
    out[b + 11] = vitesse;
    out[b + 12] = (20 * vitesse + 2 * vitesse * vitesse) * longueur;
}

/* efficacite d'un echangeur a contre-courant (methode NTU) */
static double efficacite(double ua, double c1, double c2)
{
    double cMin = c1 < c2 ? c1 : c2, cr = cMin / (c1 < c2 ? c2 : c1), ntu = ua / cMin;
    if (cr > 0.999)
        return ntu / (1 + ntu);
    return (1 - exp(-ntu * (1 - cr))) / (1 - cr * exp(-ntu * (1 - cr)));
}

void GS_CALCULATION(void *z1, void *z2, double *in, void *z3, void *z4, double *out)
{
    double p = in[0] * 100, L = in[8] / 1000, dT = in[5] - in[2];
    double mE = p / (287.05 * (in[5] + 273.15)) * in[4] / 3600;
    double cN = p / (287.05 * (in[2] + 273.15)) * in[1] / 3600 * 1006, cE = mE * 1006, cEh;
    double ua, eps, q, qh, tN, tE, xN, xE, xEs, face = 0.4;
    int i;
    (void)z1; (void)z2; (void)z3; (void)z4;
    for (i = 0; i < 37; i++)
        out[i] = 0;
    if (in[1] <= 0 || in[4] <= 0 || L <= 0)
        return;
    /* paquet de 400 plaques de 0.8 m de haut, U = 20 W/m2.K */
    ua = 20 * 400 * 0.8 * L;
    eps = efficacite(ua, cN, cE);
    q = eps * (cN < cE ? cN : cE) * dT;
    tE = in[5] - q / cE;
    xN = xabs(in[2], in[3], p);
    xE = xabs(in[5], in[6], p);
    xEs = xabs(tE, in[7], p);
    cEh = cE;
    qh = q;
    if (q > 0 && xEs < xE)
    {
        /* l'air extrait condense : sa chaleur latente le fait agir comme un debit plus grand */
        cEh = cE * (1 + mE * (xE - xEs) * 2501000 / q);
        qh = efficacite(ua, cN, cEh) * (cN < cEh ? cN : cEh) * dT;
        tE = in[5] - qh / cEh;
    }
    tN = in[2] + qh / cN;
    bloc(out, 10, in[2], xN, in[3], tN, xN, p, 100 * eps * (cN < cE ? cN : cE) / cN,
         q == 0 ? 100 * eps * (cN < cE ? cN : cE) / cN : 100 * qh / (cN * dT), qh, in[1] / 3600 / face, L);
    bloc(out, 23, in[5], xE, in[6], tE, xE < xEs ? xE : xEs, p, 100 * eps * (cN < cE ? cN : cE) / cE,
         q == 0 ? 100 * eps * (cN < cE ? cN : cE) / cE : 100 * qh / (cEh * dT), qh, in[4] / 3600 / face, L);
}
