// Stand-in for NGUI: the label, sprite and grid widgets and NGUITools.AddChild, holding the values
// that the game's scripts set. Nothing is drawn; NGUI's tap is the engine's SendMessage("OnClick").
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISprite : MonoBehaviour {
	public string spriteName;
	public Color color = Color.white;
	public float fillAmount = 1f;
}

// Lays out its children in a row, in the order of their names, when it is enabled.
public class UIGrid : MonoBehaviour {
	public float cellWidth = 200f;

	void OnEnable() {
		int i = 0;
		foreach (Transform child in transform.children.OrderBy(c => c.gameObject.name, StringComparer.Ordinal)) {
			child.localPosition = new Vector3(i++ * cellWidth, 0f, 0f);
		}
	}
}

public static class NGUITools {
	public static GameObject AddChild(GameObject parent, GameObject prefab) {
		var go = (GameObject)GameObject.Instantiate(prefab);
		go.transform.parent = parent.transform;
		return go;
	}
}
