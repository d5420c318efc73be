/*
 * Stretches the sprite once at start to fill the main orthographic camera's view exactly in both
 * width and height, without keeping its aspect ratio.
 */
using UnityEngine;

public class SpriteResizer : MonoBehaviour
{
	private void Start()
	{
		this.Resize();
	}

	private void Update()
	{
	}

	private void Resize()
	{
		SpriteRenderer spriteRenderer = base.GetComponent<SpriteRenderer>();
		if (spriteRenderer == null)
		{
			return;
		}
		base.transform.localScale = new Vector3(1f, 1f, 1f);
		float x = spriteRenderer.sprite.bounds.size.x;
		float y = spriteRenderer.sprite.bounds.size.y;
		float worldHeight = Camera.main.orthographicSize * 2f;
		// The view width follows the screen's aspect: orthographicSize 5 on 1920×1080 gives 10
		// high and about 17.78 wide, so a sprite 4 units wide gets an x scale of 4.44.
		float worldWidth = worldHeight / Screen.height * Screen.width;
		Vector3 localScale = base.transform.localScale;
		localScale.x = worldWidth / x;
		base.transform.localScale = localScale;
		Vector3 localScale2 = base.transform.localScale;
		localScale2.y = worldHeight / y;
		base.transform.localScale = localScale2;
	}
}
