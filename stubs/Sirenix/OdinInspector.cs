// Stand-in for Odin Inspector (Sirenix.OdinInspector): SerializedScriptableObject, whose fields of
// any type (dictionaries, nested lists) the asset keeps; the host fills them as the asset file would.
using UnityEngine;

namespace Sirenix.OdinInspector
{
    public class SerializedScriptableObject : ScriptableObject
    {
    }
}

namespace Sirenix.Serialization
{
}
