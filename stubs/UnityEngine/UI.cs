namespace UnityEngine.UI;

// For SoundManager's `using UnityEngine.UI;`: a namespace exists only while it holds a type.
internal class Placeholder { }
