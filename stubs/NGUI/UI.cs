// Stand-in for NGUI, the UI package: labels, sprites, the touch that UICamera saw last, and the spring
// panel with its centring that make the menu's carousel.
using UnityEngine;
using System.Linq;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIAtlas : MonoBehaviour
{
}

public class UISprite : MonoBehaviour
{
	public Color color = Color.white;
	public UIAtlas atlas;
	public string spriteName;
}

public class UICamera : MonoBehaviour
{
	// What the last touch hit; the host sets it when it touches an object.
	public static RaycastHit lastHit;
}

public static class NGUITools
{
	// Both ends are included.
	public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}

// Moves its object's local position toward target, then turns itself off on arrival.
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 13f;

	void Update()
	{
		transform.localPosition = Vector3.Lerp(transform.localPosition, target, strength * Time.deltaTime);
		if (Vector3.Distance(transform.localPosition, target) < 0.01f)
		{
			transform.localPosition = target;
			enabled = false;
		}
	}
}

// When enabled, springs the panel so that its child nearest the centre of the view (the origin of the
// panel's parent) sits on that centre.
public class UICenterOnChild : MonoBehaviour
{
	public GameObject centeredObject;

	void OnEnable()
	{
		Transform panel = transform;
		Vector3 centre = panel.parent != null ? panel.parent.position : Vector3.zero;
		Transform child = Enumerable.Range(0, panel.childCount).Select(i => panel.GetChild(i))
			.OrderBy(c => Vector3.Distance(c.position, centre)).FirstOrDefault();
		if (child == null) return;
		centeredObject = child.gameObject;
		SpringPanel spring = GetComponent<SpringPanel>() ?? gameObject.AddComponent<SpringPanel>();
		spring.target = panel.localPosition - (child.position - centre);
		spring.enabled = true;
	}
}
