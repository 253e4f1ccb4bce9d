// Stand-in for 2D Toolkit, a paid editor package that no registry serves: only what this project
// calls, and a button that sends its message to its target object when tapped.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {
	public string text = "";
}

public class tk2dSprite : MonoBehaviour {
	public string spriteName;

	public void SetSprite (string name) {
		spriteName = name;
	}
}

public class tk2dUITextInput : MonoBehaviour {
	public tk2dTextMesh inputLabel;
	public tk2dTextMesh emptyDisplayLabel;
}

public class tk2dUIButton : MonoBehaviour {
	public GameObject target;
	public string message;

	public void Tap () {
		target.SendMessage (message);
	}
}

public class tk2dUIToggleButton : tk2dUIButton {
	public bool IsOn;
}
