using UnityEngine;

/// <summary>
/// The "bonusHitMessage" prefab: a hit or miss message shown where the bonus shot went, removed
/// after lifeTime seconds.
/// </summary>
public class BonusHitMessageUI : MonoBehaviour
{
	public GameObject hitObj;
	public GameObject missObj;
	public float lifeTime = 1f;

	public void Init(bool hit, Vector2 canvasPos)
	{
		GetComponent<RectTransform>().anchoredPosition = canvasPos;
		hitObj.SetActive(hit);
		missObj.SetActive(!hit);
		Destroy(gameObject, lifeTime);
	}
}
