namespace Caissons
{
    /// <summary>
    /// Spécifie les différents systèmes d'options de fonctionnement du recup
    /// </summary>
    public enum TypeFlux
    {
        /// <summary>
        /// The numeric values are explicit, so stored or exchanged values stay stable if members
        /// are reordered.
        /// </summary>
        simpleFlux = 1,
        doubleFluxDuolix = 2,
        doubleFluxCentralise = 3,
        autre = 99
    }
}
