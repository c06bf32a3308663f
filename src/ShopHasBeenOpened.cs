/*
 * Marks shop_opened in PlayerPrefs: a missing key becomes 0, and 0 becomes 1.
 */
using UnityEngine;

public class ShopHasBeenOpened : MonoBehaviour 
{
	
	public void CheckIfFirstTimeOpened()
	{
		if(!PlayerPrefs.HasKey("shop_opened"))
			PlayerPrefs.SetInt("shop_opened", 0);
		if(PlayerPrefs.GetInt("shop_opened") == 0)
		{
			PlayerPrefs.SetInt("shop_opened", 1);
		}
	}
}
