// Stand-in for the NGUI UI kit's widgets and helpers that the game's scripts use: labels, sprites,
// sliders, tweens, buttons, textures, sprite animations, NGUIDebug and NGUITools.
using UnityEngine;
using AnimationOrTween;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

/// <summary>Plays forward or in reverse; the direction shows which way it last played.</summary>
public class UITweener : MonoBehaviour
{
	public Direction direction;

	public void Play(bool forward)
	{
		enabled = true;
		direction = forward ? Direction.Forward : Direction.Reverse;
	}
}

public class UIButtonColor : MonoBehaviour { }
public class UIButton : UIButtonColor { }

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

/// <summary>Steps one frame per update; Reset starts it again from the first frame.</summary>
public class UISpriteAnimation : MonoBehaviour
{
	public int frameIndex;
	void Update() { frameIndex++; }
	public void Reset() { frameIndex = 0; }
}

public static class NGUIDebug
{
	public static void Log(string text) { Debug.Log(text); }
}

public static class NGUITools
{
	/// <summary>Both ends included.</summary>
	public static int RandomRange(int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}
