using UnityEngine;

public class WidthResize : MonoBehaviour
{
	private void Start()
	{
		this.ResizeWidth();
	}

	private void ResizeWidth()
	{
		SpriteRenderer component = base.GetComponent<SpriteRenderer>();
		if (component == null)
		{
			return;
		}
		base.transform.localScale = new Vector3(1f, 1f, 1f);
		float x = component.sprite.bounds.size.x;
		float num = Camera.main.orthographicSize * 2f;
		float num2 = num / (float)Screen.height * (float)Screen.width;
		Vector3 localScale = base.transform.localScale;
		localScale.x = num2 / x;
		base.transform.localScale = localScale;
	}
}
