using UnityEngine;

public class FitSpriteToScreen : MonoBehaviour
{
	private void Start()
	{
		this.ResizeSpriteToScreen();
	}

	private void ResizeSpriteToScreen()
	{
		SpriteRenderer component = base.GetComponent<SpriteRenderer>();
		base.transform.localScale = new Vector3(1f, 1f, 1f);
		float x = component.sprite.bounds.size.x;
		float y = component.sprite.bounds.size.y;
		float num = Camera.main.orthographicSize * 2f;
		float num2 = num / (float)Screen.height * (float)Screen.width;
		base.transform.localScale = new Vector3(num2 / x, num / y, 1f);
	}
}
