/*
 * At start, replaces this object's Text content with Localization.GetString(alias).
 */
using UnityEngine;
using Syladex;
using UnityEngine.UI;

public class GetStringByALias : MonoBehaviour {

	public string alias;
	// Use this for initialization
	void Start () 
	{
		GetComponent<Text>().text = Localization.GetString(alias);
	}
}
