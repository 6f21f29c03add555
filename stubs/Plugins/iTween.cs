// Stand-in for the iTween tween library, which no registry serves: a small working replacement of the one call that
// the game makes, written here from that call.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { loop }

	private float amount, time, elapsed, offset;
	private bool loop;

	/// <summary>
	/// Punches the object along x by args["x"] units, swinging back and settling over args["time"] seconds,
	/// again and again while args["looptype"] is loop.
	/// </summary>
	public static void PunchPosition(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.amount = Convert.ToSingle(args["x"]);
		tween.time = Convert.ToSingle(args["time"]);
		tween.loop = args["looptype"] is LoopType.loop;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		var progress = loop ? elapsed % time / time : Math.Min(elapsed / time, 1f);
		var next = amount * MathF.Sin(progress * 6f * MathF.PI) * (1f - progress);
		transform.localPosition += new Vector3(next - offset, 0f, 0f);
		offset = next;
	}
}
