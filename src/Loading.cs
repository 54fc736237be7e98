using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour {
	private AsyncOperation asy ;
	public Scrollbar scr;
	// Use this for initialization
	void Start () {
		// "map" 1 loads Level1 and 2 loads Level2. Any other value, including 0 from a missing
		// key, loads Level3.
		int map = PlayerPrefs.GetInt ("map");// choose map
		if (map == 1) {
			
			asy = Application.LoadLevelAsync("Level1"); // start loading level1
		
			
		} else if (map == 2) {
			
		
		
			asy = Application.LoadLevelAsync("Level2");// start loading level2
			
		}  else  {
			
		
		
			asy = Application.LoadLevelAsync("Level3");// start loading level3
			
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		// progress runs from 0 to 1, which matches the scrollbar's size range.
		scr.size= asy.progress;// update progress bar
	}
}
