using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Tells whether the press on its object has been held long enough to count as a long press, so
/// the click that ends it can be told apart from a plain click.
/// </summary>
public class LongPressTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	[SerializeField] float duration = 0.5f;

	bool isPressed = false;
	float pressTime = 0f;

	public bool isLongPress { get; private set; }

	public void OnPointerDown(PointerEventData eventData)
	{
		isPressed = true;
		isLongPress = false;
		pressTime = Time.unscaledTime;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		isPressed = false;
	}

	void Update()
	{
		if (isPressed && !isLongPress && duration <= Time.unscaledTime - pressTime)
			isLongPress = true;
	}
}
