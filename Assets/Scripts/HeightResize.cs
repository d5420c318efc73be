/*
 * Stretches the sprite vertically at start to span the main orthographic camera's view height,
 * keeping x at scale 1.
 */
using UnityEngine;

public class HeightResize : MonoBehaviour
{
	private void Start()
	{
		this.ResizeHeight();
	}

	private void ResizeHeight()
	{
		SpriteRenderer spriteRenderer = base.GetComponent<SpriteRenderer>();
		if (spriteRenderer == null)
		{
			return;
		}
		base.transform.localScale = new Vector3(1f, 1f, 1f);
		float y = spriteRenderer.sprite.bounds.size.y;
		float worldHeight = Camera.main.orthographicSize * 2f;
		Vector3 localScale = base.transform.localScale;
		// With orthographicSize 5 the view is 10 high, so a 4-unit sprite gets a y scale of 2.5.
		localScale.y = worldHeight / y;
		base.transform.localScale = localScale;
	}
}
