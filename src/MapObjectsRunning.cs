/*
 * Spins the scene's moving objects each frame and offers a restart that goes back through the
 * loading scene. Update turns each of the first 35 Circle entries about one local axis, at speed1
 * or speed2 degrees per second. The sign of each call sets the direction.
 */
using UnityEngine;
	using UnityEngine.SceneManagement;

	public class MapObjectsRunning : MonoBehaviour {
		/// <summary>
		/// Must hold at least 35 entries, indexes 0 through 34, or Update throws
		/// IndexOutOfRangeException on its first frame. Entries past 34 are not rotated.
		/// </summary>
		public GameObject[] Circle; 
		// public gameobject for object relvote in scene
		public int speed1; 
		/// <summary>
		/// Degrees per second for the entries driven by speed2; speed1 drives the others.
		/// </summary>
		public int speed2;
		// publics speed
		// Use this for initialization
		void Start () {
			
		}
		
		// Update is called once per frame
		void Update () {
			// update roate y or z or x axis
			Circle [0].transform.Rotate(0,0,speed1*Time.deltaTime);
			Circle [1].transform.Rotate(0,0,speed1*Time.deltaTime);
			Circle [2].transform.Rotate(0,0,speed1*Time.deltaTime);
			// Multiplying by Time.deltaTime keeps the turn rate independent of frame rate. With
			// speed2 at 90 and 60 frames per second, each frame turns 1.5 degrees, which is 90
			// degrees per second. The minus sign reverses the turn.
			Circle [3].transform.Rotate(0,0,-speed2*Time.deltaTime);
			Circle [4].transform.Rotate(0,0,speed2*Time.deltaTime);
			Circle [5].transform.Rotate(0,0,speed2*Time.deltaTime);
			Circle [6].transform.Rotate(0,0,-speed2*Time.deltaTime);
			// Entries 7 to 20 turn about the local Y axis at speed2.
			Circle [7].transform.Rotate(0,speed2*Time.deltaTime,0);
			Circle [8].transform.Rotate(0,-speed2*Time.deltaTime,0);
			Circle [9].transform.Rotate(0,-speed2*Time.deltaTime,0);
			Circle [10].transform.Rotate(0,-speed2*Time.deltaTime,0);
			Circle [11].transform.Rotate(0,speed2*Time.deltaTime,0);
			Circle [12].transform.Rotate(0,speed2*Time.deltaTime,0);
			Circle [13].transform.Rotate(0,speed2*Time.deltaTime,0);
			Circle [14].transform.Rotate(0,-speed2*Time.deltaTime,0);
			Circle [15].transform.Rotate(0,speed2*Time.deltaTime,0);
			Circle [16].transform.Rotate(0,-speed2*Time.deltaTime,0);
			Circle [17].transform.Rotate(0,speed2*Time.deltaTime,0);
			Circle [18].transform.Rotate(0,-speed2*Time.deltaTime,0);
			Circle [19].transform.Rotate(0,speed2*Time.deltaTime,0);
			Circle [20].transform.Rotate(0,-speed2*Time.deltaTime,0);
			// Entries 21 to 25, and 30 below, turn about the local X axis at speed1.
			Circle [21].transform.Rotate(speed1*Time.deltaTime,0,0);
			Circle [22].transform.Rotate(-speed1*Time.deltaTime,0,0);
			Circle [23].transform.Rotate(-speed1*Time.deltaTime,0,0);
			Circle [24].transform.Rotate(speed1*Time.deltaTime,0,0);
			Circle [25].transform.Rotate(-speed1*Time.deltaTime,0,0);
			// Entries 26 to 29 turn about Z again, at speed1.
			Circle [26].transform.Rotate(0,0,-speed1*Time.deltaTime);
			Circle [27].transform.Rotate(0,0,speed1*Time.deltaTime);
			Circle [28].transform.Rotate(0,0,speed1*Time.deltaTime);
			Circle [29].transform.Rotate(0,0,-speed1*Time.deltaTime);
			Circle [30].transform.Rotate(speed1*Time.deltaTime,0,0);
			// Entries 31 to 34 turn about Y at speed2.
			Circle [31].transform.Rotate(0,speed2*Time.deltaTime,0);
			Circle [32].transform.Rotate(0,-speed2*Time.deltaTime,0);
			Circle [33].transform.Rotate(0,-speed2*Time.deltaTime,0);
			Circle [34].transform.Rotate(0,-speed2*Time.deltaTime,0);
			
		}
		// load this level again
		public void restart(){
			
			// Goes to the Loading scene rather than reloading this one; that scene then picks the
			// level again from the saved "map" value.
			Application.LoadLevel("Loading");
		}
	}
