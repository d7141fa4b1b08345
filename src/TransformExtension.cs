/*
 * Extension methods for tidying transforms: they reset a local pose, destroy or disable all
 * children, stretch a RectTransform over its parent and compute a signed 2D angle. FillObject and
 * FillObjectFromResource leave a transform holding one prefab instance. They either rebuild it or,
 * with dontTouchSameObj, reuse children whose name without "(Clone)" matches the prefab.
 */
using UnityEngine;

public static class TransformExtension {
    public static void Reset(this Transform trans){
        trans.localScale = Vector3.one;
        trans.localEulerAngles = Vector3.zero;
        trans.localPosition = Vector3.zero;
    }
    public static void Clear(this Transform trans){
        // Destroy is deferred to the end of the frame, so the destroyed children still count in
        // childCount until then.
        for(int i = trans.childCount - 1 ; i >= 0; i --){
            GameObject.Destroy(trans.GetChild(i).gameObject);
        }
    }
    public static void DisableChild(this Transform trans){
        for(int i = trans.childCount - 1 ; i >= 0; i --){
            trans.GetChild(i).gameObject.SetActive(false);
        }
    }
    public static Transform FillObject(this Transform trans, GameObject prefab , bool dontTouchSameObj = false) {
        if(!dontTouchSameObj){
            // Because Clear's destruction is deferred, old children remain beside the new instance
            // for the rest of this frame.
            Clear(trans);
            GameObject obj = GameObject.Instantiate(prefab);
            obj.transform.SetParent(trans);
            obj.transform.Reset();
            return obj.transform;
        }else{
            GameObject obj = null;
            for(int i = trans.childCount - 1; i >= 0; i --){
                // Every matching child is kept and reset, and the others are destroyed. With
                // several matches, the loop runs downward and the lowest-index one is returned.
                if(trans.GetChild(i).name.Replace("(Clone)",string.Empty) == prefab.name){
                    obj = trans.GetChild(i).gameObject;
                    obj.gameObject.SetActive(true);
                    obj.transform.Reset();
                }else{
                    GameObject.Destroy(trans.GetChild(i).gameObject);
                }
            }
            // With no match, a fresh instance is created exactly as in the rebuild path.
            if(obj == null){
                GameObject newobj = GameObject.Instantiate(prefab);
                newobj.transform.SetParent(trans);
                newobj.transform.Reset();
                return newobj.transform;
            }else{
                return obj.transform;
            }
        }
    }
    public static Transform FillObjectFromResource(this Transform trans, string resourcePath, bool dontTouchSameObj = false) {
        // If nothing is loadable at resourcePath, Resources.Load returns null and the Instantiate
        // or prefab.name below throws.
        GameObject prefab = Resources.Load<GameObject>(resourcePath);

        if (!dontTouchSameObj) {
            Clear(trans);
            GameObject obj = GameObject.Instantiate(prefab);
            obj.transform.SetParent(trans);
            obj.transform.Reset();
            return obj.transform;
        } else {
            GameObject obj = null;
            for (int i = trans.childCount - 1; i >= 0; i--) {
                if (trans.GetChild(i).name.Replace("(Clone)", string.Empty) == prefab.name) {
                    obj = trans.GetChild(i).gameObject;
                    obj.gameObject.SetActive(true);
                    obj.transform.Reset();
                } else {
                    GameObject.Destroy(trans.GetChild(i).gameObject);
                }
            }
            if (obj == null) {
                GameObject newobj = GameObject.Instantiate(prefab);
                newobj.transform.SetParent(trans);
                newobj.transform.Reset();
                return newobj.transform;
            } else {
                return obj.transform;
            }
        }
    }

    public static void RectToFill(this RectTransform rect, float extendSize = 0){
        // With anchors spanning the parent, sizeDelta is the extra size: extendSize 10 makes the
        // rect 10 wider and taller, 5 past each edge.
        rect.sizeDelta = new Vector2(extendSize,extendSize);
        rect.anchorMin = Vector2.zero;
        rect.anchorMax = Vector2.one;
        rect.transform.localPosition = Vector3.zero;
        rect.transform.localScale = Vector3.one;
        rect.pivot = Vector2.one * 0.5f;
    }
    
    /// <summary>Returns the angle of a transform RELATIVE to it's target</summary>
    public static float AngleToTarget2D(this Transform t, Transform target) 
    {
        Vector3 vec = target.position - t.position; // This is the vector of this transform to the target transform
     
        //Find the angle to the target 
        float angLeft = Vector3.Angle(Vector3.left, vec);
        float angUp;
         // A direction under 90 degrees from left counts as leftward and gives a positive angle
         // from up. For example (-1,1,0) gives +45 and (1,1,0) gives -45. Vector3.Angle also
         // counts any z difference.
         if (angLeft < 90) {
             angUp = Vector3.Angle(Vector3.up, vec);
         } else {
            angUp = Vector3.Angle(Vector3.up, vec) * -1;
         }
        
        return angUp;
    }
    /// <summary>
    /// Same signed angle as AngleToTarget2D, measured to a position instead of a transform.
    /// </summary>
    public static float AngleToPoint2D(this Transform t, Vector3 targetPos) 
    {
        Vector3 vec = targetPos - t.position; // This is the vector of this transform to the target transform
     
        //Find the angle to the target 
        float angLeft = Vector3.Angle(Vector3.left, vec);
        float angUp;
         if (angLeft < 90) {
             angUp = Vector3.Angle(Vector3.up, vec);
         } else {
            angUp = Vector3.Angle(Vector3.up, vec) * -1;
         }
        
        return angUp;
    }
}
