namespace UnityEngine.UI;

public class Text : MonoBehaviour { public string text; }
public class Image : MonoBehaviour { }
