/*
 * Stretches the sprite to fill the main orthographic camera's view.
 */
using UnityEngine;

public class FitSpriteToScreen : MonoBehaviour
{
	private void Start()
	{
		this.ResizeSpriteToScreen();
	}

	private void ResizeSpriteToScreen()
	{
		SpriteRenderer spriteRenderer = base.GetComponent<SpriteRenderer>();
		base.transform.localScale = new Vector3(1f, 1f, 1f);
		float x = spriteRenderer.sprite.bounds.size.x;
		float y = spriteRenderer.sprite.bounds.size.y;
		float worldHeight = Camera.main.orthographicSize * 2f;
		// For example, size 5 on a 1920x1080 screen gives a height of 10 and a width of about
		// 17.78.
		float worldWidth = worldHeight / Screen.height * Screen.width;
		base.transform.localScale = new Vector3(worldWidth / x, worldHeight / y, 1f);
	}
}
