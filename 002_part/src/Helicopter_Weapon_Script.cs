using UnityEngine;
using System.Linq;

/// <summary>
/// The mission's targets and the weapons that destroy them: each missile or bomb run destroys one
/// target while both are left.
/// </summary>
public class Helicopter_Weapon_Script : MonoBehaviour {
	public GameObject[] TargetObjects;
	public int No_of_Targets;
	public float HealthValue;
	public int GuidedMissileCount;
	public int DropBombsCount;

	void Start () {
		No_of_Targets = TargetObjects.Length;
	}

	public void FireMissile () {
		if (GuidedMissileCount > 0 && DestroyTarget ())
			GuidedMissileCount--;
	}

	public void AlliedAttack () {
		if (DropBombsCount > 0 && DestroyTarget ())
			DropBombsCount--;
	}

	bool DestroyTarget () {
		if (TargetObjects.Length == 0)
			return false;
		Destroy (TargetObjects[0]);
		TargetObjects = TargetObjects.Skip (1).ToArray ();
		return true;
	}
}
