/*
 * Animates an Image's fill toward a target value, easing a little each frame. The first Val set
 * after enabling jumps the fill straight to the target. Later sets toggle the optional effect
 * object so it replays, and leave Update to ease the fill. Disabling resets that first-set state.
 */
using UnityEngine;
using UnityEngine.UI;

public class DCGaugeLerpAnim : MonoBehaviour
{
    public float Val
    {
        get { return val; }
        set
        {
            val = value;
            if (!isStarted)
            {
                gaugeImage.fillAmount = val;
                isStarted = true;
            }
            else if (effectObject != null)
            {
                effectObject.SetActive(false);
                effectObject.SetActive(true);
            }
        }
    }

    public float FillAmount
    {
        get
        {
            if (gaugeImage != null)
                return gaugeImage.fillAmount;
            return 0;
        }
        set
        {
            if (gaugeImage != null)
                gaugeImage.fillAmount = value;
        }
    }

    public float val;

    public GameObject effectObject;
    public Image gaugeImage;

    public float speed = 0.5f;
    bool isStarted = false;

    void Awake()
    {
        if (gaugeImage == null)
            gaugeImage = GetComponent<Image>();
    }

    void OnEnable()
    {
        if (effectObject != null)
            effectObject.SetActive(false);
    }

    void OnDisable()
    {
        isStarted = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Lerping by smoothDeltaTime times speed closes a share of the gap each frame. Within 0.01
        // it snaps, so a fill of 0.995 heading to 1 ends at exactly 1.
        if (Mathf.Abs(gaugeImage.fillAmount - val) < 0.01f)
         gaugeImage.fillAmount = val;
        else
         gaugeImage.fillAmount = Mathf.Lerp(gaugeImage.fillAmount, val, Time.smoothDeltaTime * speed);
    }
}
