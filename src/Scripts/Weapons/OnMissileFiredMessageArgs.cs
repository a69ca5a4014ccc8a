/*
 * Holds a missile's target point and trail flag as one string: Serialize joins them with a pipe,
 * and Deserialize splits on that pipe and reads parts 0 and 1.
 */
using System;
using UnityEngine;

public class OnMissileFiredMessageArgs {
	public Vector3 Target;
	public bool WithTrail;

	public string Serialize () {
		return String.Format("{0}|{1}", Vector3Helper.Serialize(Target), BoolHelper.Serialize(WithTrail));
	}

	public static OnMissileFiredMessageArgs Deserialize (string v) {
		string[] parts = v.Split(new char[]{'|'});
		return new OnMissileFiredMessageArgs()
		{
			Target = Vector3Helper.Deserialize(parts[0]),
			WithTrail = BoolHelper.Deserialize(parts[1])
		};
	}
}
