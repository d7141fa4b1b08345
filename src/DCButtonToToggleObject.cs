/*
 * Button action that switches a panel, found by name through GameObjectProvider and/or given by
 * reference, between quit and started with arg. OnEnable and OnDisable can start or quit it along
 * with this button.
 */
using UnityEngine;

	public class DCButtonToToggleObject : DCButtonToAction {
		public GameObject toggelObject;
		public string toggleObjectName;
		public string arg;
		
		public bool enableTogether;
		public bool disableTogether;
		public bool startAndDisable;
		private void OnEnable() {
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

		
			// Presses are ignored while the game FSM is in the vs state and isVSPlay is set.
			if (GameControl.Instance.fsm.ActiveStateName.Equals("vs")&&DataClass.Instance.gameData.isVSPlay)return;

			switch(toggleObjectName)
			{
			// Toggling the creditShop panel, whether it opens or closes, first shows the cash-shop
			// ad.
			case "creditShop":
				SDK.ShowAD(ADType.AD_CASHSHOP );
				break;
			default:
				break;
			}



			GameObject obj = GameObjectProvider.Instance.GetObject(toggleObjectName);
			
			if (obj != null) {
				if (obj.activeSelf) {	
					GameObjectProvider.Instance.QuitObject(obj);
				}
				else {
					GameObjectProvider.Instance.StartupObject(obj, arg);
				}
			}
			
			// The name target and the reference target are toggled independently, each by its own
			// active state.
			if (toggelObject != null) {
				if (toggelObject.activeSelf) {	
					GameObjectProvider.Instance.QuitObject(toggelObject);
				}
				else {
					GameObjectProvider.Instance.StartupObject(toggelObject, arg);
				}
			}
		}
	}
