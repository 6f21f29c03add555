using UnityEngine;

/// <summary>
/// Base of the scene's effects; an effect overrides these and calls the base.
/// </summary>
public class FX : MonoBehaviour {
	public virtual void Initialize () {
	}

	public virtual void SwitchOn () {
	}

	public virtual void SwitchOff () {
	}
}
