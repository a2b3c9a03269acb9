using UnityEngine;
using UnityEngine.UI;

public class HouseAdEnabler : MonoBehaviour
{
	private Image _image;
	private Button _button;

	/// <summary>
	/// Fetches the components first, because Enable and Disable may be called before Awake has run
	/// on an object that has never been active.
	/// </summary>
	public void Enable()
	{
		Instantiation();
		ChangeState(true);
	}
	public void Disable()
	{
		Instantiation();
		ChangeState(false);
	}
	private void Awake()
	{
		Instantiation();
	}
	private void Instantiation()
	{
		if (_image == null)
		{
			_image = GetComponent<Image>();
		}
		if (_button == null)
		{
			_button = GetComponent<Button>();
		}
	}
	/// <summary>
	/// The image and the click are switched together, so a hidden button never takes taps.
	/// </summary>
	private void ChangeState(bool state)
	{
		ChangeImageState(state);
		ChangeButtonState(state);
	}

	private void ChangeImageState(bool state)
	{
		_image.enabled = state;
	}
	private void ChangeButtonState(bool state)
	{
		_button.interactable = state;
	}
}
