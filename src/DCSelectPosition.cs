/*
 * Moves a target marker to one of several reference transforms, using either their local or their
 * world positions. An index outside the array hides the marker. If the marker was hidden, it
 * reappears snapped to the chosen spot; otherwise it glides there with iTween over animTime. The
 * immediate variant always shows the marker, stops its motion and snaps it into place.
 */
using UnityEngine;

public class DCSelectPosition : DCSelect
{
    public GameObject target;
    public Transform[] posSelect;
    public float animTime;
    public iTween.EaseType easeType;
    public bool isLocal = true;
    
    public override int GetSelectLength()
    {
        return posSelect.Length;
    }

    public override void ActivateSelect(int num)
    {
        if (num < 0 || num >= posSelect.Length)
        {
            target.SetActive(false);
            return;
        }
        if (!target.activeSelf)
        {
            target.SetActive(true);
            if (isLocal)
            {
                target.transform.localPosition = posSelect[num].localPosition;
            }
            else
            {
                target.transform.position = posSelect[num].position;
            }
        }
        else
        {
            // Stopping first ends any glide still running, so only the new spot is pursued.
            iTween.Stop(target);
            iTween.MoveTo(target, iTween.Hash("islocal", isLocal, "position", isLocal ? posSelect[num].localPosition : posSelect[num].position, "time", animTime, "easeType", easeType));
        }
    }

    public override void ActivateSelectImmediatley(int num)
    {
        if (num < 0 || num >= posSelect.Length)
        {
            target.SetActive(false);
            return;
        }
        target.SetActive(true);
        iTween.Stop(target);
        if (isLocal)
        {
            target.transform.localPosition = posSelect[num].localPosition;
        }
        else
        {
            target.transform.position = posSelect[num].position;
        }
    }
}
