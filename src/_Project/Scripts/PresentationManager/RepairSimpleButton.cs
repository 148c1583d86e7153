/*
 * A SimpleButton whose shadow text object is active only while the base class reports the button
 * as enabled.
 */
using UnityEngine;

public class RepairSimpleButton : SimpleButton {
	
	public GUIText buttonTextShadow;
	
	public override void SetButtonEnabled( bool enable ) {
		base.SetButtonEnabled( enable );
		
		buttonTextShadow.gameObject.active = IsButtonEnable();
	}
}
