// Stand-in for the UnityEngine.UI.Extensions plug-in: a paged horizontal snap and a scroll position
// controller, plain page state with no drawing.
namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : MonoBehaviour
    {
        public int StartingScreen;
        public int _currentPage;
        public int pages = 10;
        public void NextScreen() { if (_currentPage < pages - 1) _currentPage++; }
        public void PreviousScreen() { if (_currentPage > 0) _currentPage--; }
    }

    public class ScrollPositionController : MonoBehaviour
    {
        public int currentIndex;
        public void ScrollTo(int index, float duration) { currentIndex = index; }
    }
}
