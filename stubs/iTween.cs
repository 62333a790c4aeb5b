// Stand-in for the iTween tweening plug-in: moves, scales or fades one object linearly (eases are not
// modelled), then sends onComplete. It runs as a component of the moved object, so it waits while
// that object is inactive.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	string kind;
	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 from;
	float fromAlpha;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);
	public static void FadeTo(GameObject target, Hashtable args) => Launch(target, "fade", args);

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Number(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	void Update()
	{
		elapsed += 1 / 60f;
		// Without a time key the tween ends on its first frame after the delay, while iTween's
		// default time is one second.
		float delay = Number("delay", 0), time = Number("time", 0);
		if (elapsed < delay)
			return;
		if (!begun)
		{
			begun = true;
			from = kind == "move" ? transform.position : transform.localScale;
			fromAlpha = kind == "fade" ? guiTexture.color.a : 0;
		}
		float part = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time);
		if (kind == "fade")
		{
			var color = guiTexture.color;
			color.a = fromAlpha + (Number("alpha", fromAlpha) - fromAlpha) * part;
			guiTexture.color = color;
		}
		else
		{
			var to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
			var now = new Vector3(from.x + (to.x - from.x) * part, from.y + (to.y - from.y) * part, from.z + (to.z - from.z) * part);
			if (kind == "move")
				transform.position = now;
			else
				transform.localScale = now;
		}
		if (part < 1)
			return;
		Destroy(this, 0);
		if (args["onComplete"] is string method)
			((args["onCompleteTarget"] as GameObject) ?? gameObject).transform.SendMessage(method);
	}
}
