/*
 * Shows a level button's earned stars from its "<name>_stars" preference. On first run the key is
 * created as 0 for 1_1, 2_1 and 3_1, and as -1 for every other level.
 */
using UnityEngine;

public class Level_Stars : MonoBehaviour
{
    public GameObject[] stars;

    public ParticleSystem particles;

	// Use this for initialization
	void Start ()
    {
	    if(!PlayerPrefs.HasKey(gameObject.name+"_stars"))
        {
            print("here");
            if(gameObject.name.Equals("1_1") || gameObject.name.Equals("2_1") || gameObject.name.Equals("3_1"))
                PlayerPrefs.SetInt(gameObject.name + "_stars", 0);
            else
                PlayerPrefs.SetInt(gameObject.name + "_stars", -1);
        }

        int starsOwned = PlayerPrefs.GetInt(gameObject.name + "_stars");

        // -1 marks a locked level, so the whole button is hidden.
        if(starsOwned == -1)
        {
            print("not enough stars");
            gameObject.SetActive(false);
        }
        
        if(starsOwned >= 0)
        {
            // Turns on the first starsOwned entries, so 2 stars lights stars[0] and stars[1].
            for(int i = 0; i <= starsOwned - 1; i++)
            {
                stars[i].SetActive(true);
            }
        }

        // Particles keep emitting only on an open level that has 0 stars.
        if (starsOwned != 0)
            particles.enableEmission = false;
	}
}
