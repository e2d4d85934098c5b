// Stand-ins for two widgets of the NGUI toolkit (not the toolkit itself).
using UnityEngine;

/// <summary>A button; its name is its object's. The host's press command plays its click.</summary>
public class UIButton : MonoBehaviour
{
}

public class UIProgressBar : MonoBehaviour
{
	float value;

	/// <summary>Clamped to 0..1.</summary>
	public float Value { get => value; set => this.value = Mathf.Clamp01(value); }
}
