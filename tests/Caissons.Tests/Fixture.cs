using Caissons;
using Xunit;

namespace Caissons.Tests
{
    /// <summary>
    /// Un seul CaissonsMain pour tous les tests : son constructeur change de dossier courant et
    /// écrit puis efface les scripts à côté de l'assembly.
    /// </summary>
    public class CaissonsFixture
    {
        public CaissonsMain main = new CaissonsMain();
    }

    [CollectionDefinition("Caissons")]
    public class CaissonsCollection : ICollectionFixture<CaissonsFixture>
    {
    }
}
