/*
 * Stretches the sprite horizontally at start to span the main orthographic camera's view width,
 * keeping y at scale 1.
 */
using UnityEngine;

public class WidthResize : MonoBehaviour
{
	private void Start()
	{
		this.ResizeWidth();
	}

	private void ResizeWidth()
	{
		SpriteRenderer spriteRenderer = base.GetComponent<SpriteRenderer>();
		if (spriteRenderer == null)
		{
			return;
		}
		base.transform.localScale = new Vector3(1f, 1f, 1f);
		float x = spriteRenderer.sprite.bounds.size.x;
		float worldHeight = Camera.main.orthographicSize * 2f;
		// The width is the view height times the screen aspect, for example 10 × 1920 / 1080 ≈
		// 17.78.
		float worldWidth = worldHeight / Screen.height * Screen.width;
		Vector3 localScale = base.transform.localScale;
		localScale.x = worldWidth / x;
		base.transform.localScale = localScale;
	}
}
