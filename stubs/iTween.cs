// Stand-in for iTween, the tweening plug-in, written from the scripts' calls. A tween is a
// component on its object: after its delay it moves a value from where it is then to the target
// over `time`, frame by frame, in a straight line (the easetype is kept, not applied). None ends;
// loop starts over; pingPong goes back and forth. At its end it sets the exact target, sends
// oncomplete to the oncompletetarget's scripts (the tweened object by default) and removes itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using V4 = System.Numerics.Vector4;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { none, loop, pingPong }

	class Channel
	{
		public Func<V4> get;
		public Action<V4> set;
		public Func<V4, V4> target;
		public V4 from, to;
	}

	List<Channel> channels;
	float time, begin;
	LoopType looptype;
	EaseType easetype;
	string oncomplete;
	GameObject oncompletetarget;
	bool running;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Launch(target, args, Vector(() => t.position, v => t.position = v, (Vector3)args["position"]));
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Launch(target, args, Vector(() => t.rotation.eulerAngles, v => t.rotation = new Quaternion { eulerAngles = v }, (Vector3)args["rotation"]));
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Launch(target, args, Vector(() => t.localScale, v => t.localScale = v, (Vector3)args["scale"]));
	}

	public static void ColorTo(GameObject target, Hashtable args)
	{
		Color c = (Color)args["color"];
		Launch(target, args, Renderers(target, args).Select(r => Tint(r, from => new V4(c.r, c.g, c.b, c.a))).ToArray());
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		float alpha = Convert.ToSingle(args["alpha"]);
		Launch(target, args, Renderers(target, args).Select(r => Tint(r, from => new V4(from.X, from.Y, from.Z, alpha))).ToArray());
	}

	static Channel Vector(Func<Vector3> get, Action<Vector3> set, Vector3 target)
	{
		return new Channel { get = () => { Vector3 v = get(); return new V4(v.x, v.y, v.z, 0); }, set = v => set(new Vector3(v.X, v.Y, v.Z)), target = from => new V4(target.x, target.y, target.z, 0) };
	}

	static Channel Tint(SpriteRenderer r, Func<V4, V4> target)
	{
		return new Channel { get = () => new V4(r.color.r, r.color.g, r.color.b, r.color.a), set = v => r.color = new Color(v.X, v.Y, v.Z, v.W), target = target };
	}

	/// <summary>The object's SpriteRenderer, and with includechildren those of all below it.</summary>
	static IEnumerable<SpriteRenderer> Renderers(GameObject target, Hashtable args)
	{
		var own = new[] { target.GetComponent<SpriteRenderer>() }.Where(r => r != null);
		if (!(args["includechildren"] is true)) return own;
		return own.Concat(target.transform.children.SelectMany(c => Renderers(c.gameObject, args)));
	}

	static void Launch(GameObject target, Hashtable args, params Channel[] channels)
	{
		var tween = target.AddComponent<iTween>();
		tween.channels = channels.ToList();
		tween.time = Convert.ToSingle(args["time"] ?? 1);
		tween.begin = Time.time + Convert.ToSingle(args["delay"] ?? 0);
		tween.looptype = args["looptype"] is LoopType l ? l : LoopType.none;
		tween.easetype = args["easetype"] is EaseType e ? e : EaseType.linear;
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
	}

	void Update()
	{
		if (Time.time < begin) return;
		if (!running)
		{
			running = true;
			foreach (var c in channels) { c.from = c.get(); c.to = c.target(c.from); }
		}
		float k = time <= 0 ? 1 : Math.Min(1, (Time.time - begin) / time);
		foreach (var c in channels) c.set(V4.Lerp(c.from, c.to, k));
		if (k < 1) return;
		begin = Time.time;
		if (looptype == LoopType.pingPong)
			foreach (var c in channels) (c.from, c.to) = (c.to, c.from);
		if (looptype != LoopType.none) return;
		Destroy(this);
		if (oncomplete != null) oncompletetarget.Send(oncomplete);
	}
}
