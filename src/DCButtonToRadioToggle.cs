/*
 * Button action that toggles a panel, found by name through GameObjectProvider and/or given by
 * reference, and closes the listed sibling panels whenever it opens one. OnEnable and OnDisable
 * can also open or close the target together with this button.
 */
using UnityEngine;

	public class DCButtonToRadioToggle : DCButtonToAction {
		public string toggleObjectName;
		public GameObject toggelObject;
		public string[] siblingToggleObjName;
		public GameObject[] siblingToggleObj;
		public string arg;
		
		public bool enableTogether;
		public bool disableTogether;
		public bool startAndDisable;
		private void OnEnable() {
			// enableTogether takes priority: with both flags set, the targets are started, not
			// quit.
			if ( enableTogether || startAndDisable ) {
				if (enableTogether) {
					GameObjectProvider.Instance.StartupObject(toggleObjectName, arg);
					GameObjectProvider.Instance.StartupObject(toggelObject, arg);	
				} else {
					GameObjectProvider.Instance.QuitObject(toggleObjectName);
					GameObjectProvider.Instance.QuitObject(toggelObject);	
				}
				
			}
		}
	
		private void OnDisable() {
			if ( disableTogether ) {
				GameObjectProvider.Instance.QuitObject(toggleObjectName);
				GameObjectProvider.Instance.QuitObject(toggelObject);
			}
		}
	
		public override void ButtonAct() {
			GameObject obj = GameObjectProvider.Instance.GetObject(toggleObjectName);
			
			if (obj != null) {
				if (obj.activeSelf) {	
					GameObjectProvider.Instance.QuitObject(obj);
				}
				else {
					GameObjectProvider.Instance.StartupObject(obj, arg);
					// Siblings are closed only when a target was just opened; closing the target
					// leaves them as they are.
					DisableSibling();
				}
			}
			
			if (toggelObject != null) {
				if (toggelObject.activeSelf) {	
					GameObjectProvider.Instance.QuitObject(toggelObject);
				}
				else {
					GameObjectProvider.Instance.StartupObject(toggelObject, arg);
					DisableSibling();
				}
			}
		}
		
		/// <summary>
		/// Both sibling arrays must be non-null, since foreach over null throws; when the name and
		/// the reference targets both open, this runs twice.
		/// </summary>
		private void DisableSibling() {
			foreach (string objName in siblingToggleObjName) {
				GameObjectProvider.Instance.QuitObject(objName);
			}
			foreach (GameObject obj in siblingToggleObj) {
				GameObjectProvider.Instance.QuitObject(obj);
			}
		}
}
