using UnityEngine;

public class HeightResize : MonoBehaviour
{
	private void Start()
	{
		this.ResizeHeight();
	}

	private void ResizeHeight()
	{
		SpriteRenderer component = base.GetComponent<SpriteRenderer>();
		if (component == null)
		{
			return;
		}
		base.transform.localScale = new Vector3(1f, 1f, 1f);
		float y = component.sprite.bounds.size.y;
		float num = Camera.main.orthographicSize * 2f;
		Vector3 localScale = base.transform.localScale;
		localScale.y = num / y;
		base.transform.localScale = localScale;
	}
}
