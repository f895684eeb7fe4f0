/*
 * Moves this object along a randomly chosen iTween path and spins it every frame. After
 * twisterStartTime it follows one child path of twisterPaths. When that tween finishes, complete
 * moves the object far below the scene, waits twisterSpawnInterval and starts another path, so the
 * cycle repeats.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TwisterScript : MonoBehaviour {

	public Transform twisterPaths;
	public float twisterStartTime = 10;
	public float twisterSpawnInterval;
	public bool IsRandomInterval;
	public float twisterMeshRotation = 10;
	public float speed = 10;
	
	private float twisterNextSpawnTime;
	private bool isEnabled;

	
	// Use this for initialization
	public virtual IEnumerator Start () {
	yield return new WaitForSeconds(twisterStartTime);
		
		SpawnTwister(true);
	}
	
	// Update is called once per frame
	public virtual void Update () {
	TwisterRoation();
	if (Time.time > twisterNextSpawnTime)
		{
			twisterNextSpawnTime = Time.time+twisterSpawnInterval;
		isEnabled = true;
	
			}
		else isEnabled = false;
	}
	
	public virtual void SpawnTwister (bool enable) {
		// Random.Range with int arguments excludes the upper bound, so the index is always a valid
		// child.
		int randomChildNum = Random.Range(0, twisterPaths.childCount);
		Transform thisPath = twisterPaths.GetChild(randomChildNum);
		iTween.MoveTo (this.gameObject, iTween.Hash(
			"path", iTweenPath.GetPath(thisPath.name), 
				"movetopath", false, 
				"speed", speed,
				"easetype", iTween.EaseType.linear,
				"oncomplete", "complete"));
	}
	public virtual void TwisterRoation () {
		transform.Rotate(0, Time.deltaTime*twisterMeshRotation,0);
	}

	public virtual IEnumerator complete () {
	// For example, an interval of 8 becomes a float between 0 and 8 on the first completion.
	if (IsRandomInterval)
		{twisterSpawnInterval = Random.Range(0, twisterSpawnInterval);
		// Cleared after the first random pick, so the interval stays fixed unless this is set
		// true again.
		IsRandomInterval = false;}
		transform.position = new Vector3(transform.position.x, -500, transform.position.z);
		yield return new WaitForSeconds(twisterSpawnInterval);
		SpawnTwister (isEnabled);
	}
}
