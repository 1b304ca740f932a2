using UnityEngine;

public class EffectSeatSight : MonoBehaviour {
    // Use this for initialization
    void Start () {
        // Only child renderers active at start are moved to the Top sorting layer; later ones are
        // left unchanged.
        Renderer[] renders = gameObject.GetComponentsInChildren<Renderer>();
        foreach (Renderer tempRenderer in renders)
        {
            tempRenderer.sortingLayerName = "Top";
                }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
