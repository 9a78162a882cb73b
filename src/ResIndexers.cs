/*
 * Wraps one AssetBundle and loads named assets from it; a null bundle or unknown name logs an
 * error and returns null, and Dispose calls Unload(false), which keeps already-loaded objects
 * alive.
 */
using UnityEngine;

public class ResIndexers {
	private ResIndexers():this(null) {
		
	}
	private AssetBundle ABRes;
	public ResIndexers(AssetBundle abRes) {
		this.ABRes = abRes;
	}
	public void Dispose() {
		if (ABRes != null) {
			ABRes.Unload(false);
		}
	}
	/*
	 * Object 
	 */
	public Object this[string resName] {
		get {
			if (ABRes == null ||  ! ABRes.Contains (resName)) {
				NGUIDebug.Log("error !!!!!!!!!!!!!!! ABRes.Load is null ! resName : " + resName.ToString());
				return null;
			}
            return ABRes.Load(resName);
		}
	}
}
