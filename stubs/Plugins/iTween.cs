// Stand-in for the iTween plugin: only the members the game's scripts use. A tween is an iTween
// component on the moved (or fade) object that works in Update, in scaled game time.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	// MoveTo always moves at a constant speed (linear), the only ease the game uses.
	public enum EaseType { linear }

	static GameObject cameraFade;

	float wait;
	Vector3[] path;
	int next;
	float speed;
	string oncomplete;
	GameObject oncompletetarget;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static GameObject CameraFadeAdd()
	{
		return CameraFadeAdd(null, 999999);
	}

	public static GameObject CameraFadeAdd(Texture2D texture, int depth)
	{
		if (cameraFade == null) {
			cameraFade = new GameObject("iTween Camera Fade");
			cameraFade.AddComponent<GUITexture>();
		}
		cameraFade.transform.position = new Vector3(0.5f, 0.5f, depth);
		cameraFade.GetComponent<GUITexture>().texture = texture;
		return cameraFade;
	}

	// Sends "oncomplete" to "oncompletetarget" after "delay" and "time" (1 s if absent).
	public static void CameraFadeTo(Hashtable args)
	{
		if (cameraFade == null) {
			Debug.LogError("iTween: CameraFadeTo needs CameraFadeAdd first");
			return;
		}
		Hashtable h = Lower(args);
		iTween tween = Launch(cameraFade, h);
		tween.wait = Number(h, "delay", 0) + Number(h, "time", 1);
	}

	// Moves along "path" at "speed" units per second, then sends "oncomplete" to the moved object.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Hashtable h = Lower(args);
		Vector3[] path = h["path"] as Vector3[];
		if (path == null || path.Length == 0) {
			Debug.LogError("iTween: MoveTo needs a path");
			return;
		}
		iTween tween = Launch(target, h);
		tween.path = path;
		tween.speed = Number(h, "speed", 0);
		if (h.ContainsKey("movetopath") && !(bool)h["movetopath"]) {
			target.transform.position = path[0];
			tween.next = 1;
		}
	}

	static Hashtable Lower(Hashtable args)
	{
		Hashtable h = new Hashtable();
		foreach (DictionaryEntry e in args)
			h[e.Key.ToString().ToLowerInvariant()] = e.Value;
		return h;
	}

	static float Number(Hashtable h, string key, float absent)
	{
		return h.ContainsKey(key) ? Convert.ToSingle(h[key]) : absent;
	}

	static iTween Launch(GameObject target, Hashtable h)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.oncomplete = h["oncomplete"] as string;
		tween.oncompletetarget = h["oncompletetarget"] as GameObject;
		if (tween.oncompletetarget == null)
			tween.oncompletetarget = target;
		return tween;
	}

	public void Update()
	{
		if (path == null) {
			wait -= Time.deltaTime;
			if (wait > 0)
				return;
		}
		else {
			float step = speed * Time.deltaTime;
			while (step > 0 && next < path.Length) {
				Vector3 at = transform.position;
				float distance = Vector3.Distance(at, path[next]);
				if (distance <= step) {
					transform.position = path[next++];
					step -= distance;
				}
				else {
					transform.position = at + (path[next] - at) * (step / distance);
					step = 0;
				}
			}
			if (next < path.Length)
				return;
		}
		Destroy(this);
		if (oncomplete != null && oncompletetarget != null)
			oncompletetarget.SendMessage(oncomplete);
	}
}

// A named path placed in the scene.
public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	public static Vector3[] GetPath(string requestedName)
	{
		foreach (iTweenPath p in UnityEngine.Object.FindObjectsOfType(typeof(iTweenPath)))
			if (p.pathName == requestedName)
				return p.nodes.ToArray();
		Debug.LogError("iTweenPath: no path named " + requestedName);
		return null;
	}
}
