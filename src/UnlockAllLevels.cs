using UnityEngine;

public class UnlockAllLevels : MonoBehaviour 
{
	void Start () 
	{
		for (int j = 1; j <=3; j++) // number of world in range
		{
			for (int i = 1; i <=26; i++)  // number of stage in range
			{
				// Key format is world_stage_stars, e.g. world 2, stage 5 gives "2_5_stars"; all 78
				// stages get 3.
				PlayerPrefs.SetInt(j+"_"+i+"_stars", 3);
			}
		}
	}
}
