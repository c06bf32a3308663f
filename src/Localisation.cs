/*
 * Does nothing when attached: both Start and Update are empty.
 */
using UnityEngine;
using Syladex;
using UnityEngine.UI;

public class Localisation : MonoBehaviour 
{
	void Start () 
	{
	}
	
	void Update () 
	{
	}
}
