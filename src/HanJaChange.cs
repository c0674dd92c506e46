using UnityEngine;

/// <summary>
/// Holds inspector references only; its callbacks do nothing.
/// </summary>
public class HanJaChange : MonoBehaviour {
    public GameObject[] Hanja;
    public Texture[] HanJaTexTure;
    public Material HanJaMaterial;
    // Use this for initialization
    void OnEnable()
    {
    }

	// Update is called once per frame
	void Update () {
	
	}
}
