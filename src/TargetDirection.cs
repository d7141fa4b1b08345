/*
 * Shows an arrow toward clay slot 1 when the clay is far enough off the view. The object looks at
 * the clay, its yaw and pitch become signed offsets, and their combined size decides whether
 * targetAnchor is shown and which way it points.
 */
using UnityEngine;

public class TargetDirection : MonoBehaviour {
	
	private Transform tf;
    public GameObject targetAnchor;
	
	private float xAngle;
	private float yAngle;
    public float showLength;
	public float length;

	void Start () {
		tf = GetComponent<Transform>();	
	}
	
	void Update () {
        if (DataClass.Instance && DataClass.Instance.gameData.currentTargetObj[1])
        {
            tf.LookAt(DataClass.Instance.gameData.currentTargetObj[1].transform);

            // Yaw is shifted by 90 degrees before it is signed.
            xAngle = GetAngle2Float(tf.localEulerAngles.y + 90);
            yAngle = GetAngle2Float(tf.localEulerAngles.x);
            
            length = Mathf.Sqrt(xAngle * xAngle + yAngle * yAngle);
            if (length > this.showLength)
            {
                this.SetTargetAnchorActive(true);
                // The arrow angle is atan2(pitch, yaw): offsets of 30 and 40 give a length of 50
                // and about 53 degrees.
                targetAnchor.transform.localEulerAngles = new Vector3(Mathf.Atan2(yAngle, xAngle) * Mathf.Rad2Deg, 0, 0);
            }
            else
            {
                this.SetTargetAnchorActive(false);
            }
        }
        else
        {
            this.SetTargetAnchorActive(false);
        }
    }

	private float GetAngle2Float(float angle)
	{
		// Maps an angle into the range -180 to 180; for example, 200 becomes -160.
		if (angle > 180)
			return angle - 360;
		else if (angle < -180)
			return angle + 360;
		
		return angle;
	}

    private void SetTargetAnchorActive(bool isVisible)
    {
        if (targetAnchor.activeSelf != isVisible)
        {
            targetAnchor.SetActive(isVisible);
        }
    }
}
