using UnityEngine;
using UnityEngine.UI;

/*		Сообщает, прокручивается ли список домов		*/
public class FixedScroll : MonoBehaviour
{
	public bool isScrolling;

	void Update ()
	{
		// The ScrollRect on this object moves while it has any velocity left.
		isScrolling = GetComponent<ScrollRect>().velocity != Vector2.zero;
	}
}
