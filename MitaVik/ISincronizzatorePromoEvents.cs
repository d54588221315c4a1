/*
 * IDispatch event sink with a fixed IID whose Step reports progress as a current step, a maximum
 * and a description.
 */
using System.Runtime.InteropServices;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("7F12C56F-8616-4839-9FBF-6C5B4EAEA94B")]
    public interface ISincronizzatorePromoEvents
    {
        void Step(int numStep, int maxStep, string description);
    }

}
