/*
 * Acoustic data in five slots: the per-band lists start as null entries, and the lw values start
 * at zero.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Caissons
{
    public class Acoustique
    {
        public List<double>[] octave = new List<double>[5];
        public double[] lw = new double[5];
    }
}
