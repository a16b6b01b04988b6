using UnityEngine;

/// <summary>
/// Awake in GuiALRORIO registers the singleton and its PanelTween; this class adds no behaviour.
/// </summary>
public class P_FaceBook : GuiALRORIO<P_FaceBook>{

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
