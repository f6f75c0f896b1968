// Stand-in for the Energy Bar Toolkit plug-in (EnergyBarToolkit.EnergyBar, namespace Mad.SCore):
// the bar's value as plain state.
namespace Mad.SCore { public static class Marker { } }

namespace EnergyBarToolkit
{
    public class EnergyBar : UnityEngine.MonoBehaviour
    {
        public int valueMin = 0, valueMax = 100, valueCurrent = 100;
    }
}
