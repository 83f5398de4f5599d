/*
 * Static wrappers that call native functions linked into the player ("__Internal" means the same
 * binary). The calls are skipped in the macOS editor, where that native code is not loaded.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class UIBinding {
	[DllImport ("__Internal")]
	private static extern void _activateUIWithController(string controllerName);

	[DllImport ("__Internal")]
	private static extern void _deactivateUI();
	
    public static void activateUIWithController(string controllerName) {
        if (Application.platform != RuntimePlatform.OSXEditor) {
            _activateUIWithController(controllerName);
        }
    }
    
    public static void deactivateUI() {
        if (Application.platform != RuntimePlatform.OSXEditor) {
            _deactivateUI();
        }
    }
}
