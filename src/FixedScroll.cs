using UnityEngine;
using UnityEngine.UI;

/*		Tells whether the list of houses is scrolling		*/
public class FixedScroll : MonoBehaviour
{
	public bool isScrolling;

	void Update ()
	{
		// The ScrollRect on this object moves while it has any velocity left.
		isScrolling = GetComponent<ScrollRect>().velocity != Vector2.zero;
	}
}
