using UnityEngine;

public class ScoreTracker : MonoBehaviour
{
    /// <summary>
    /// A public field is serialized already; the attribute changes nothing.
    /// </summary>
    [SerializeField]
    public int globalStars;

    // Use this for initialization
    void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
