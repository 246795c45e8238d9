/*
 * Finds UI panels by slash-separated path under the transform stored in Start, then toggles,
 * messages or queries them; each segment S matches a direct child named Panel-S.
 */
using UnityEngine;

public class ui_manager : MonoBehaviour {
	public static Transform box_ui;

	// Use this for initialization
	void Start () {
		// The static helpers all read box_ui, so they require Start to have run.
		box_ui=transform;
	}

	public static void open(string path){
		control (path, true);
	}

	public static void close(string path){
		control (path, false);
	}

	public static void control(string path, bool bl_active){
		string[] path_sp = path.Split ('/');
		Transform trans_target = box_ui;
		for (int i = 0; i < path_sp.Length; i++) {
			// "Shop/Items" walks box_ui, Panel-Shop, Panel-Items; an unmatched segment yields
			// null.
			trans_target=trans_target.FindChild("Panel-"+path_sp[i]);
		}
		trans_target.gameObject.SetActive (bl_active);
	}

	public static void control_sendMessage(string path, string func){
		string[] path_sp = path.Split ('/');
		Transform trans_target = box_ui;
		for (int i = 0; i < path_sp.Length; i++) {
			trans_target=trans_target.FindChild("Panel-"+path_sp[i]);
		}
		trans_target.gameObject.SendMessage (func);
	}

	public static void control_Broadcast(string path, string func){
		string[] path_sp = path.Split ('/');
		Transform trans_target = box_ui;
		for (int i = 0; i < path_sp.Length; i++) {
			trans_target=trans_target.FindChild("Panel-"+path_sp[i]);
		}
		trans_target.gameObject.BroadcastMessage (func);
	}

	public static bool isOpen(string path){
		string[] path_sp = path.Split ('/');
		Transform trans_target = box_ui;
		for (int i = 0; i < path_sp.Length; i++) {
			trans_target=trans_target.FindChild("Panel-"+path_sp[i]);
		}
		// False when any ancestor is inactive, even if this panel is active.
		return trans_target.gameObject.activeInHierarchy;
	}
}
