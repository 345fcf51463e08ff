// Stand-in for Unity's UI: what the scripts call.
namespace UnityEngine.UI;

public class Text : MonoBehaviour { public string text; }
public class Image : MonoBehaviour { }
