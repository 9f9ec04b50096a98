// Stand-in for NGUI: widgets log what they are set to; nothing is drawn.
using UnityEngine;

public class UITexture : MonoBehaviour {
    Texture texture;
    public Texture mainTexture { get => texture; set => Debug.Log("UITexture " + gameObject.name + " shows " + (texture = value)?.name); }
}

public class UILabel : MonoBehaviour {
    public string text;
}

public class UIGrid : MonoBehaviour {
    /// <summary>
    /// NGUI's Reposition arranges children into a grid. This one positions nothing and logs each
    /// child's UILabel text, finding children through the stub's parent field.
    /// </summary>
    public void Reposition() => Engine.objects.FindAll(o => o.parent == gameObject).ForEach(row => Debug.Log("UIGrid row " + row.GetComponent<UILabel>().text));
}

public static class NGUITools {
    /// <summary>
    /// NGUI's AddChild also resets the child's transform and layer; this only clones and sets
    /// parent.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab) {
        var child = Object.Instantiate(prefab);
        child.parent = parent;
        return child;
    }
}
