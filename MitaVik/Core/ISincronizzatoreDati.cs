/*
 * Declares a single parameterless Sincronizza operation that returns nothing.
 */
namespace MitaVik.Core
{
    public interface ISincronizzatoreDati
    {
        void Sincronizza();
    }
}
