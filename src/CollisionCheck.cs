using UnityEngine;

/// <summary>
/// Lights race checkpoints one at a time. At start every checkpoint is hidden and has no collider,
/// and only index next is shown.
/// </summary>
public class CollisionCheck : MonoBehaviour {
	public GameObject[] map;
	public int next=0;
	// Use this for initialization
	void Start () {
		// to make all check point unavilable in start
		foreach(GameObject go in map){
			MeshRenderer mesh = go.GetComponent<MeshRenderer>();
			CapsuleCollider col = go.GetComponent<CapsuleCollider>();
			
			col.enabled = false;
			mesh.enabled = false;
		}
		show(next);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// An index at or past map.Length does nothing, so calling past the last checkpoint leaves all
	/// hidden.
	/// </summary>
	public void show(int i){
		if (i<map.Length) {
			MeshRenderer mesh = map[i].GetComponent<MeshRenderer>();
			CapsuleCollider col = map[i].GetComponent<CapsuleCollider>();
			
			col.enabled = true;
			mesh.enabled = true;
		}
		else{
			return;
		}
	}
}
