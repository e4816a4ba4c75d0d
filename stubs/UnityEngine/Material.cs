// Stand-in for Unity's Material: the texture scale and offset set by name (nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, Vector2> textureScales = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();

        public void SetTextureScale(string name, Vector2 value) { textureScales[name] = value; }

        public void SetTextureOffset(string name, Vector2 value) { textureOffsets[name] = value; }
    }
}
