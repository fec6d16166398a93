/*
 * Ends the run when the car falls too low and counts its collisions. Start reads the current level
 * from ToLevel, and each frame the car's height is compared with that level's floor. Collisions
 * raise tempCrash in PlayerPrefs, which CarToPoint turns into the life bar and a loss.
 */
using UnityEngine;

public class CarState : MonoBehaviour {

    public int ToLevel;

	// Use this for initialization
	void Start () {
        ToLevel = PlayerPrefs.GetInt("ToLevel");
	}
	
	// Update is called once per frame
	void Update () {
        // Each level from 1 to 20 has its own floor height; for level 3 a y of 130 or less ends
        // the run, and any other ToLevel has no floor. GameOver is called every frame the car
        // stays below, and CarToPoint ignores the repeats through flagGameOver.
        switch (ToLevel)
        {
            case 1: if (this.transform.position.y <= 100f) { GameOver(); } break;
            case 2: if (this.transform.position.y <= 230f) { GameOver(); } break;
            case 3: if (this.transform.position.y <= 130f) { GameOver(); } break;
            case 4: if (this.transform.position.y <= 170f) { GameOver(); } break;
            case 5: if (this.transform.position.y <= 270f) { GameOver(); } break;
            case 6: if (this.transform.position.y <= 120f) { GameOver(); } break;
            case 7: if (this.transform.position.y <= 160f) { GameOver(); } break;
            case 8: if (this.transform.position.y <= 170f) { GameOver(); } break;
            case 9: if (this.transform.position.y <= 160f) { GameOver(); } break;
            case 10: if (this.transform.position.y <= 230f) { GameOver(); } break;
            
            case 11: if (this.transform.position.y <= 220f) { GameOver(); } break;
            case 12: if (this.transform.position.y <= 300f) { GameOver(); } break;
            case 13: if (this.transform.position.y <= 270f) { GameOver(); } break;
            case 14: if (this.transform.position.y <= 220f) { GameOver(); } break;
            case 15: if (this.transform.position.y <= 290f) { GameOver(); } break;
            case 16: if (this.transform.position.y <= 180f) { GameOver(); } break;
            case 17: if (this.transform.position.y <= 230f) { GameOver(); } break;
            case 18: if (this.transform.position.y <= 230f) { GameOver(); } break;
            case 19: if (this.transform.position.y <= 100f) { GameOver(); } break;
            case 20: if (this.transform.position.y <= 250f) { GameOver(); } break;
        }
	}

    /// <summary>
    /// Every contact adds one, including repeated hits on the same object, since no collider is
    /// filtered.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        PlayerPrefs.SetInt("tempCrash", PlayerPrefs.GetInt("tempCrash") + 1);
    }

    /// <summary>
    /// Looks up GAME_SETTINGS by name on each call, so that object must exist in the level scene.
    /// </summary>
    public void GameOver()
    {
        GameObject.Find("GAME_SETTINGS").GetComponent<CarToPoint>().GameOver();
    }
}
