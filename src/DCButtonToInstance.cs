/*
 * On click, instantiates a prefab through PrefabProvider, or through DCResourceProvider when
 * loadResource is set. It calls the provider's overload for prefabObj and its overload for
 * prefabName in turn.
 */
using UnityEngine;

using UnityEngine.UI;

public class DCButtonToInstance : DCButtonToAction {
    public GameObject prefabObj;
    public string prefabName;

    public string arg;
    public string parentTag;
    public bool loadResource;

    public override void ButtonAct() {
        if (!loadResource) {
            // Empty arg and parentTag strings are passed on as null.
            PrefabProvider.Instance.InstancePrefab(prefabObj, !string.IsNullOrEmpty(arg) ? arg : null, !string.IsNullOrEmpty(parentTag) ? parentTag : null);
            PrefabProvider.Instance.InstancePrefab(prefabName, !string.IsNullOrEmpty(arg) ? arg : null, !string.IsNullOrEmpty(parentTag) ? parentTag : null);
        } else {
            DCResourceProvider.InstancePrefab(prefabObj, !string.IsNullOrEmpty(arg) ? arg : null, !string.IsNullOrEmpty(parentTag) ? parentTag : null);
            DCResourceProvider.InstancePrefab(prefabName, !string.IsNullOrEmpty(arg) ? arg : null, !string.IsNullOrEmpty(parentTag) ? parentTag : null);
        }
    }
}
