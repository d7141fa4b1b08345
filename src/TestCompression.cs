using UnityEngine;

/// <summary>
/// Serializable, so Unity shows these fields in the inspector and saves them with the object.
/// </summary>
[System.Serializable]
public class TestClass {
	public string myString;
	public GameObject go;
	public string go_id;
	public int[] myArray = { 2, 43, 12};
	public Vector3 somePosition;
	public Color color;
}

public class TestCompression : MonoBehaviour {
    // Use this for initialization
    void Start () {
        
    }
    
    // Update is called once per frame
    void Update () {
        
    }
}
