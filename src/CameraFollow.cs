using UnityEngine;

/// <summary>
/// Keeps the camera at its starting offset from the runner, and shakes it for a moment whenever
/// startCameraShake is set.
/// </summary>
public class CameraFollow : MonoBehaviour
{
	public Transform target;
	public bool startCameraShake;
	public float shakeDuration = 0.3f;
	public float shakeAmount = 0.5f;

	Vector3 offset;
	float shakeTime;

	void Start()
	{
		offset = transform.position - target.position;
	}

	void LateUpdate()
	{
		Vector3 position = target.position + offset;
		if (startCameraShake)
		{
			shakeTime += Time.deltaTime;
			if (shakeTime < shakeDuration)
			{
				position += Random.insideUnitSphere * shakeAmount;
			}
			else
			{
				shakeTime = 0;
				startCameraShake = false;
			}
		}
		transform.position = position;
	}
}
