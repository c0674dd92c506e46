using UnityEngine;

public class GradeLevelData : MonoBehaviour {

	/// <summary>
	/// Unity may call this constructor during serialization, so keep setup in Awake or Start.
	/// </summary>
	public GradeLevelData()
	{
		
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
