// Stand-in for Unity's UI image: the fill that a gauge shows.
namespace UnityEngine.UI;

public class Image : MonoBehaviour { public float fillAmount = 1; }
