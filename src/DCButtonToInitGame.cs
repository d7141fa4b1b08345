/*
 * A button action whose ButtonAct does nothing, so clicks have no effect.
 */
using UnityEngine;

using UnityEngine.UI;

public class DCButtonToInitGame : DCButtonToAction {
    public override void ButtonAct() {
    }
}
